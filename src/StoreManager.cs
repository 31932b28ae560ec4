/*
 * Runs the in-game store: it builds the item catalogue, prices it, and carries out purchases paid
 * either with in-game coins or through Android in-app billing. Start initializes IABAndroid,
 * subscribes to the IABAndroidManager events that OnDestroy later removes, loads localized strings
 * and textures, fills the Items fields in SetItems, and then writes the real-money prices.
 * PurchaseItem routes by item type. Coin items are paid from GlobalData.gPlayerMoney and applied
 * at once, while cash items open a native confirmation dialog whose OK leads to
 * IABAndroid.purchaseProduct and, on success, to handlePurchaseCashItem. Results reach the two UI
 * objects oStoreBX and oShop only through SendMessage, and ownership and medals are persisted
 * through PlayerData.
 */
using UnityEngine;

[System.Serializable]
public class StoreManager : MonoBehaviour {

/// <summary>
/// PurchaseItem compares Items.type against these values to choose cash, coin or amulet handling.
/// They are public static and not readonly, so any code can reassign them, and every comparison
/// uses their current value.
/// </summary>
static public int ItemTypeCash =201;
static public int ItemTypeCoin =202;
static public int ItemTypeAmulet =203;

/// <summary>
/// Popup kinds sent as the argument of OpenPopupWindow to oStoreBX and oShop; the receiving scripts
/// interpret them.
/// </summary>
static public int WinTypeWaiting =101;
static public int WinTypeNoCoin =102;
static public int WinTypePinup =103;
static public int WinTypeFailed =104;
static public int WinTypeAlreadyGot =105;

/// <summary>
/// Every notification from this class reaches the UI through SendMessage on these two objects,
/// guarded by .active, so an inactive object receives nothing. Both fields are dereferenced without
/// null checks in every handler, so both must be assigned before any purchase or billing event.
/// </summary>
public GameObject oStoreBX;
public GameObject oShop;

public bool isStoreReady =false;

//	item definition
static public int ListItemCoinDefault =2010000;
/// <summary>
/// Item indices, all distinct. SetItems stores one in each Items.index, GetItem maps an index back
/// to its field, and PurchaseCashItem, PurchaseCoinItem and PurchaseAmulet branch on them. Nothing
/// here interprets the digits, so a changed value only has to stay unique.
/// </summary>
static public int ListItemCoin10 =2010101;
static public int ListItemCoin23 =2010102;
static public int ListItemCoin50 =2010103;
static public int ListItemCoin100 =2010104;
static public int ListItemCashAdFree =1010204;
static public int ListIndexBulletAPx81SR =1010101;
static public int ListIndexBulletAPI99 =1010102;
static public int ListIndexBulletAPI108 =1010103;
static public int ListIndexBulletCashAPI108 =1010201;
static public int ListIndexBulletCashUpgradeBox =1010202;
static public int ListIndexBulletCashUpgradeDamage =1010203;
static public int ListIndexArmorOld =1020101;
static public int ListIndexArmorNew =1020102;
static public int ListIndexArmorUpgrade =1020103;
static public int ListIndexArmorCashUpgrade =1020201;
static public int ListIndexArmorCashUpgradeStat =1020202;
static public int ListIndexOilSmall =1030101;
static public int ListIndexOilLarge =1030102;
static public int ListIndexOilCashLarge =1030201;
static public int ListIndexTelescopeOld =1040101;
static public int ListIndexTelescopeNew =1040102;
static public int ListIndexTelescopeCashNew =1040201;
static public int ListItemAmuletClover =1050101;
static public int ListItemAmuletLuckyCoin =1050102;
static public int ListItemAmuletWarhead =1050103;
static public int ListItemAmuletAerialBadge =1050104;
static public int ListItemPinupGirlVivian =1060101;
static public int ListItemPinupGirlJosephine =1060102;
static public int ListItemPinupGirlViolet =1060103;
static public int ListItemPinupGirlRose =1060104;
static public int ListItemPinupGirlCashUpgrade =1060201;
static public int ListItemCashUpgradeAllInOne =1070201;
static public int ListItemCashCrossFire =1080201;
static public int ListItemUnlockRank =1090101;
static public int ListItemUnlockNormal =1090102;
static public int ListItemUnlockHard =1090103;
static public int ListItemUnlockExtreme =1090104;
static public int ListItemUpgradeDefault =1020000;
static public int ListItemSpecialDefault =1030000;

/// <summary>
/// One catalogue entry per index constant, created empty here and filled by SetItems during Start.
/// GetItem, the GetUnlock methods and SetAmulet return these fields. GetUnlockText, UnlockRank and
/// UnlockLevel rewrite the price and textDetail of the unlock entries at runtime.
/// </summary>
public Items itemCoinDefault =new Items();
public Items itemCoin10  =new Items();
public Items itemCoin23  =new Items();
public Items itemCoin50  =new Items();
public Items itemCoin100 =new Items();
public Items itemAdFree  =new Items();
public Items itemBulletAPx81SR =new Items();
public Items itemBulletAPI99   =new Items();
public Items itemBulletAPI108  =new Items();
public Items itemBulletCashAPI108      =new Items();
public Items itemBulletCashUpgradeBox  =new Items();
public Items itemBulletCashUpgradeDamage=new Items();
public Items itemArmorOld  =new Items();
public Items itemArmorNew  =new Items();
public Items itemArmorUpgrade=new Items();
public Items itemArmorCashUpgrade     =new Items();
public Items itemArmorCashUpgradeStat =new Items();
public Items itemOilSmall  =new Items();
public Items itemOilLarge  =new Items();
public Items itemOilCashLarge=new Items();
public Items itemTelescopeOld=new Items();
public Items itemTelescopeNew=new Items();
public Items itemTelescopeCashNew=new Items();
public Items itemAmuletClover=new Items();
public Items itemAmuletLuckCoin=new Items();
public Items itemAmuletWarhead=new Items();
public Items itemAmuletAerialBadge=new Items();
public Items itemPinupGirlVivian=new Items();
public Items itemPinupGirlJosephine=new Items();
public Items itemPinupGirlViolet=new Items();
public Items itemPinupGirlRose=new Items();
public Items itemPinupGirlCashUpgrade=new Items();
public Items itemCashUpgradeAllInOne=new Items();
public Items itemCashCrossFire=new Items();
public Items itemUnlockRank=new Items();
public Items itemUnlockNormal=new Items();
public Items itemUnlockHard=new Items();
public Items itemUnlockExtreme=new Items();
public Items itemUpgradeDefault=new Items();
public Items itemSpecialDefault=new Items();

/// <summary>
/// Fallback detail texts for the four cash unlock items. Start replaces them with MessageLoader
/// common messages before SetItems copies them into textDetail, so that call order must be kept.
/// </summary>
private string stringUnlockedBullet        ="Player can use the item APIx108 for free.";
private string stringUnlockedArmor         ="Player can use the item Upgrade Flack Jacket for free.";
private string stringUnlockedTelescope     ="Player can use the item New Telescope for free.";
private string stringUnlockedOil           ="Player can use the item Oil for free.";

//	texture
public Texture2D texturePriceDefault;
/// <summary>
/// LoadTextures fills these fields from Resources paths, and a missing resource leaves a field
/// null. SetItems copies these references into the items, so LoadTextures has to run before it.
/// </summary>
public Texture2D texturePriceCoin;
public Texture2D texturePriceDollar;
public Texture2D textureBulletAPx81SR;
public Texture2D textureBulletAPIx99;
public Texture2D textureBulletAPIx108;
public Texture2D textureAmuletClover;
public Texture2D textureAmuletLuckyCoin;
public Texture2D textureAmuletWarhead;
public Texture2D textureAmuletAerialBadge;
public Texture2D textureArmorOld;
public Texture2D textureArmorNew;
public Texture2D textureArmorUpgrade;
public Texture2D textureCoin;
public Texture2D textureCoin10;
public Texture2D textureCoin23;
public Texture2D textureCoin50;
public Texture2D textureCoin100;
public Texture2D textureAdFree;
public Texture2D textureOilSmall;
public Texture2D textureOilLarge;
public Texture2D texturePinupgirl1;
public Texture2D texturePinupgirl2;
public Texture2D texturePinupgirl3;
public Texture2D texturePinupgirl4;
public Texture2D textureTelescopeOld;
public Texture2D textureTelescopeNew;
public Texture2D textureAccuracyRateUpgrade;
public Texture2D textureAttackUpgrade;
public Texture2D textureDefenceUpgrade;
public Texture2D texturePinupGirlUpgrade;
public Texture2D textureSalvo;
public Texture2D textureSpecial;
public Texture2D textureUnlockExtreme;
public Texture2D textureUnlockHard;
public Texture2D textureUnlockNormal;
public Texture2D textureUnlockRank;
public Texture2D textureUpgrade;

/// <summary>
/// The current Android activity, fetched in Start from UnityPlayer.currentActivity. The Java
/// methods showIAPWarning and showMessage are called on it, so cash purchases and gift messages
/// need Start to have run first.
/// </summary>
AndroidJavaObject _IAPPlugin;
string syrifenPublicKey ="YOUR_SECONDARY_BILLING_PUBLIC_KEY";
/// <summary>
/// The key string handed to IABAndroid.init at the start of Start.
/// </summary>
string quarezaPublicKey =  "YOUR_BILLING_PUBLIC_KEY";

	//======================================================================
	//
	//	Start
	//
	//======================================================================
	public virtual void Start( ){
		// Billing is initialized and the activity is fetched before anything else, because every
		// later cash purchase goes through IABAndroid or _IAPPlugin.
		IABAndroid.init(quarezaPublicKey);
		AndroidJavaClass unityPlayer =new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		_IAPPlugin = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		// The handlers attach to static IABAndroidManager events. OnDestroy detaches the same
		// eight, so the static events do not keep calling into this component after it is
		// destroyed.
		IABAndroidManager.billingSupportedEvent +=billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent +=purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent +=purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent +=purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent +=purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent +=purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent +=transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent +=transactionRestoreFailedEvent;

		// Common messages 14 to 17 replace the default unlock texts. This must come before
		// SetItems, which reads these four fields into the cash items' textDetail.
		stringUnlockedBullet    =MessageLoader.GetCommonMessage(14);
		stringUnlockedArmor     =MessageLoader.GetCommonMessage(15);
		stringUnlockedTelescope =MessageLoader.GetCommonMessage(16);
		stringUnlockedOil       =MessageLoader.GetCommonMessage(17);
		
		// Textures load before SetItems because SetItems copies texture references into each
		// item's slot, list and price textures. Reversing the order would leave those item
		// textures null.
		LoadTextures();
		SetItems();
		
		// Real-money prices are written after SetItems, which sets each of these to 0. Moving
		// these lines above SetItems would leave them at 0. In the shown code a cash price is used
		// only in the confirmation text built by PurchaseCashItem, not in the billing call.
		itemCoin10.price =  0.99f;
		itemCoin23.price =  2.64f;
		itemCoin50.price =  7.04f;
		itemCoin100.price = 13.19f;
		itemAdFree.price =  1.94f;
		
		itemBulletCashAPI108.price =  0.99f;
		itemArmorCashUpgrade.price =  2.64f;
		itemTelescopeCashNew.price =  1.99f;
		itemOilCashLarge.price =      0.99f;
		itemBulletCashUpgradeBox.price =4.40f;
		itemBulletCashUpgradeDamage.price =4.40f;
		itemArmorCashUpgradeStat.price =4.40f;
		itemPinupGirlCashUpgrade.price =0.99f;
		itemCashCrossFire.price =       4.40f;
	}
	
	//======================================================================
	//
	//	destroy
	//
	//======================================================================
	public virtual void OnDestroy(){

		// Each removal mirrors an addition in Start. A handler added there without a matching
		// removal here would keep the static manager holding a delegate to this destroyed
		// component.
		IABAndroidManager.billingSupportedEvent -=billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -=purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -=purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -=purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -=purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -=purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -=transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -=transactionRestoreFailedEvent;
	}
	
	//======================================================================
	//
	//	purchase process
	//
	//======================================================================
	public virtual void billingSupportedEvent(bool isSupported ){
		Debug.Log("billingSupportedEvent: "+isSupported );
		// Restoring runs only when billing reports support. The two restore handlers below only
		// close popups.
		if(isSupported ){
			IABAndroid.restoreTransactions();
		}
	}
	/// <summary>
	/// This handler only logs the signed data and signature. Items are granted from
	/// purchaseSucceededEvent.
	/// </summary>
	public virtual void purchaseSignatureVerifiedEvent(string signedData,string signature ){
		Debug.Log("purchaseSignatureVerifiedEvent. signedData: "+ signedData +", signature: "+ signature );
	}
	/// <summary>
	/// Successful billing arrives here with the store product key, which handlePurchaseCashItem
	/// matches against the GlobalData product keys.
	/// </summary>
	public virtual void purchaseSucceededEvent(string productId ){
		Debug.Log("purchaseSucceededEvent: "+ productId );
		handlePurchaseCashItem(productId);
	}
	public virtual void purchaseFailedEvent(string productId ){
		Debug.LogError("purchaseFailedEvent: "+ productId );
		// A failure sends a purchase log with zero usage and group and a false flag, then shows
		// WinTypeFailed on whichever UI objects are active.
		ElvitecSocket.sendPurchaseLog(0,0,false,GlobalData.gAppVersion);
		if(oStoreBX.active)	oStoreBX.SendMessage("OpenPopupWindow",WinTypeFailed);
		if(oShop.active)	oShop.SendMessage("OpenPopupWindow",WinTypeFailed);
	}
	/// <summary>
	/// Refunds take the same path as failures, and this handler writes nothing to PlayerData.
	/// </summary>
	public virtual void purchaseRefundedEvent(string productId ){
		Debug.LogError("purchaseRefundedEvent: "+ productId );
		ElvitecSocket.sendPurchaseLog(0,0,false,GlobalData.gAppVersion);
		if(oStoreBX.active)	oStoreBX.SendMessage("OpenPopupWindow",WinTypeFailed);
		if(oShop.active)	oShop.SendMessage("OpenPopupWindow",WinTypeFailed);
	}
	/// <summary>
	/// Cancelling sends the same zeroed purchase log, but it closes the waiting popup instead of
	/// opening the failed one.
	/// </summary>
	public virtual void purchaseCancelledEvent(string productId ){
		Debug.Log("purchaseCancelledEvent: "+ productId );
		ElvitecSocket.sendPurchaseLog(0,0,false,GlobalData.gAppVersion);
		if(oStoreBX.active)	oStoreBX.SendMessage("ClosePopupWindow");
		if(oShop.active)	oShop.SendMessage("ClosePopupWindow");
	}
	public virtual void transactionsRestoredEvent(){
		Debug.Log("transactionsRestoredEvent: ");
		if(oStoreBX.active)	oStoreBX.SendMessage("ClosePopupWindow");
		if(oShop.active)	oShop.SendMessage("ClosePopupWindow");
	}
	/// <summary>
	/// A restore failure is only logged and the popups are closed; the handler does not retry.
	/// </summary>
	public virtual void transactionRestoreFailedEvent(string error ){
		Debug.Log("transactionRestoreFailedEvent: "+ error );
		
		if(oStoreBX.active)	oStoreBX.SendMessage("ClosePopupWindow");
		if(oShop.active)	oShop.SendMessage("ClosePopupWindow");
	}
	/// <summary>
	/// The string is passed as-is to IABAndroid.purchaseProduct. It must therefore be a product key
	/// like the GlobalData keys that PurchaseCashItem hands to showIAPWarning.
	/// </summary>
	public virtual void onDialogOk(string itemIndex ){
		IABAndroid.purchaseProduct(itemIndex);
	}
	/// <summary>
	/// Grants the purchase named by productId. The checks are separate ifs rather than else-ifs, so
	/// every GlobalData key equal to productId runs its block. A key that matches nothing leaves
	/// UsageType at 0, skips the log and only closes the popups. For unlocks and upgrades,
	/// isNewItem is read from PlayerData before the flag is saved, so buying again does not send a
	/// second log.
	/// </summary>
	public virtual void handlePurchaseCashItem( string productId ){
		bool isNewItem =false;
		int UsageType =0;
		int ProductGroupType =0;
		// Each unlock product saves its flag. If the lobby box is active, it is then asked to
		// equip the matching cash item by its index.
		if(productId == GlobalData.gKeyUnlockBullets){
			isNewItem =!PlayerData.GetUnlockBulletsStatus();
			PlayerData.SetUnlockBulletsStatus(1);
			if(oStoreBX.active)	oStoreBX.SendMessage("EquipItems",itemBulletCashAPI108.index);
			UsageType =4;
			ProductGroupType =3;
		}
		if( productId == GlobalData.gKeyUnlockArmor){
			isNewItem =!PlayerData.GetUnlockArmorStatus();
			PlayerData.SetUnlockArmorStatus(1);
			if(oStoreBX.active)	oStoreBX.SendMessage("EquipItems",itemArmorCashUpgrade.index);
			UsageType =3;
			ProductGroupType =3;
		}
		if( productId == GlobalData.gKeyUnlockTelescope ){
			isNewItem =!PlayerData.GetUnlockTelescopeStatus();
			PlayerData.SetUnlockTelescopeStatus(1);
			if(oStoreBX.active)	oStoreBX.SendMessage("EquipItems",itemTelescopeCashNew.index);
			UsageType =2;
			ProductGroupType =3;
		}
		if( productId == GlobalData.gKeyUnlockOil ){
			isNewItem =!PlayerData.GetUnlockOilStatus();
			PlayerData.SetUnlockOilStatus(1);
			if(oStoreBX.active)	oStoreBX.SendMessage("EquipItems",itemOilCashLarge.index);
			UsageType =1;
			ProductGroupType =3;
		}
		//---------------
		if(productId == GlobalData.gKeyGameCoin1){
			// Coin packs always count as new and add a fixed amount that is saved immediately. For
			// example, gKeyGameCoin2 adds 170000, so a balance of 30000 becomes 200000.
			isNewItem =true;
			GlobalData.gPlayerMoney +=50000;
			PlayerData.SaveMoney(GlobalData.gPlayerMoney);
			UsageType =7;
			ProductGroupType =2;
		}
		if(productId == GlobalData.gKeyGameCoin2){
			isNewItem =true;
			GlobalData.gPlayerMoney +=170000;
			PlayerData.SaveMoney(GlobalData.gPlayerMoney);
			UsageType =6;
			ProductGroupType =2;
		}
		if(productId == GlobalData.gKeyGameCoin3){
			isNewItem =true;
			GlobalData.gPlayerMoney +=500000;
			PlayerData.SaveMoney(GlobalData.gPlayerMoney);
			UsageType =5;
			ProductGroupType =2;
		}
		if(productId == GlobalData.gKeyGameCoin4){
			isNewItem =true;
			GlobalData.gPlayerMoney +=1200000;
			PlayerData.SaveMoney(GlobalData.gPlayerMoney);
			UsageType =8;
			ProductGroupType =2;
		}
		//---------------
		if(productId == GlobalData.gKeyUpgradeBulletsBox ){
			// Each upgrade product sets both the saved PlayerData status and the in-memory
			// GlobalData flag, so the effect applies in this session without reloading saved data.
			isNewItem =!PlayerData.GetUpgradeBulletBoxStatus();
			PlayerData.SetUpgradeBulletBoxStatus(1);
			GlobalData.gItemUpgradeBulletBox =true;
			UsageType =8;
			ProductGroupType =3;
		}
		if(productId == GlobalData.gKeyUpgradeBulletsDamage){
			isNewItem =!PlayerData.GetUpgradeBulletDamageStatus();
			PlayerData.SetUpgradeBulletDamageStatus(1);
			GlobalData.gItemUpgradeBulletDamage =true;
			UsageType =10;
			ProductGroupType =3;
		}
		if(productId == GlobalData.gKeyUpgradeArmor ){
			isNewItem =!PlayerData.GetUpgradeArmorStatus();
			PlayerData.SetUpgradeArmorStatus(1);
			GlobalData.gItemUpgradeArmor =true;
			UsageType =9;
			ProductGroupType =3;
		}
		if(productId == GlobalData.gKeyUpgradePinup ){
			isNewItem =!PlayerData.GetUpgradePinupStatus();
			PlayerData.SetUpgradePinupStatus(1);
			GlobalData.gItemUpgradePinup =true;
			UsageType =11;
			ProductGroupType =3;
		}
		// Cross fire only saves the PlayerData flag; no GlobalData field is set here.
		if(productId == GlobalData.gKeyItemsCrossFire){
			isNewItem =!PlayerData.GetItemCrossFire();
			PlayerData.SetItemCrossFire(1);
			UsageType =12;
			ProductGroupType =3;
		}
		// Ad removal sets the static flag, sends destroyBanner to the object named MobclixViewer
		// if one exists, and then persists the choice. isNewItem is read before
		// SaveUpgradeItemAdFree runs, so only the first purchase is logged.
		if(productId == GlobalData.gKeyItemsAdFree){
			isNewItem =!PlayerData.GetUpgradeItemAdFree();
			MobclixViewer.gAdFree =true;
			GameObject oClix =GameObject.Find("MobclixViewer");
			if(oClix !=null){
				oClix.SendMessage("destroyBanner");
			}
			PlayerData.SaveUpgradeItemAdFree(true);
			UsageType =13;
			ProductGroupType =3;
		}
		// The success log is sent only for recognised products that the player did not already
		// own. Coin packs always pass this check because their isNewItem is set to true.
		if(UsageType!=0){
			if(isNewItem)	ElvitecSocket.sendPurchaseLog(UsageType,ProductGroupType,true,GlobalData.gAppVersion);
		}
		//---------------
		if(oStoreBX.active)	oStoreBX.SendMessage("ClosePopupWindow");
		// Both active UI objects have their popup closed on every path, whether or not the key
		// matched.
		if(oShop.active)	oShop.SendMessage("ClosePopupWindow");
	}
	
	//======================================================================
	//
	//	skim Items list
	//
	//======================================================================
	public virtual Items GetUnlockBulletStatus(){
		// Besides returning the item to display, this sets the bullet globals to the 108 type when
		// the unlock is saved. Otherwise it leaves the globals untouched and returns the default
		// APx81SR item.
		Items item =new Items();
		if(PlayerData.GetUnlockBulletsStatus() ){
			GlobalData.gBulletAPI99 =false;
			GlobalData.gBulletAPI108 =true;
			item=itemBulletCashAPI108;
		}else{
			item=itemBulletAPx81SR;
		}
		return item;
	}
	public virtual Items GetUnlockArmorStatus(){
		// When the armor unlock is saved, gItemArmor is set to 1500, the same value
		// EquipArmorUpgrade writes. Otherwise the old armor item is returned and gItemArmor is
		// left as it is.
		Items item =new Items();
		if(PlayerData.GetUnlockArmorStatus() ){
			GlobalData.gItemArmor =1500.0f;
			item =itemArmorCashUpgrade;
		}else{
			item=itemArmorOld;
		}
		return item;
	}
	public virtual Items GetUnlockOilStatus(){
		// Unlike the bullet and armor versions, a locked oil returns the freshly constructed
		// Items, so callers get an item with default fields. When unlocked, it sets 10 oil and
		// marks only the cash oil flag true.
		Items item =new Items();
		if(PlayerData.GetUnlockOilStatus() ){
			GlobalData.gItemOil =10;
			GlobalData.gItemOilSmall =false;
			GlobalData.gItemOilLarge =false;
			GlobalData.gItemOilCash =true;
			item =itemOilCashLarge;
		}
		return item;
	}
	public virtual Items GetUnlockTelescopeStatus(){
		// This has the same shape as the oil check. When unlocked, it switches to the new
		// telescope flags; when locked, it returns the empty Items created above.
		Items item =new Items();
		if(PlayerData.GetUnlockTelescopeStatus() ){
			GlobalData.gItemTelescope =false;
			GlobalData.gItemTelescopeNew =true;
			item =itemTelescopeCashNew;
		}
		return item;
	}
	
	//======================================================================
	//
	//	main
	//
	//======================================================================
	public virtual Items GetItem(int index ){
		// The fresh Items is the fallback. An index that matches none of the constants logs an
		// error and returns it, so callers get default fields rather than null. Matching is a
		// linear chain of comparisons against the current values of the index constants.
		Items item =new Items();
		if(index ==ListItemCoinDefault)           item =itemCoinDefault;
		else if(index ==ListItemCoin10)           item =itemCoin10;
		else if(index ==ListItemCoin23)           item =itemCoin23;
		else if(index ==ListItemCoin50)           item =itemCoin50;
		else if(index ==ListItemCoin100)          item =itemCoin100;
		else if(index ==ListItemCashAdFree)       item =itemAdFree;
		else if(index ==ListIndexBulletAPx81SR)   item =itemBulletAPx81SR;
		else if(index ==ListIndexBulletAPI99)     item =itemBulletAPI99;
		else if(index ==ListIndexBulletAPI108)    item =itemBulletAPI108;
		else if(index ==ListIndexBulletCashAPI108)       item =itemBulletCashAPI108;
		else if(index ==ListIndexBulletCashUpgradeBox)   item =itemBulletCashUpgradeBox;
		else if(index ==ListIndexBulletCashUpgradeDamage)item =itemBulletCashUpgradeDamage;
		else if(index ==ListIndexArmorOld)        item =itemArmorOld;
		else if(index ==ListIndexArmorNew)        item =itemArmorNew;
		else if(index ==ListIndexArmorUpgrade)    item =itemArmorUpgrade;
		else if(index ==ListIndexArmorCashUpgrade)     item =itemArmorCashUpgrade;
		else if(index ==ListIndexArmorCashUpgradeStat) item =itemArmorCashUpgradeStat;
		else if(index ==ListIndexOilSmall)        item =itemOilSmall;
		else if(index ==ListIndexOilLarge)        item =itemOilLarge;
		else if(index ==ListIndexOilCashLarge)    item =itemOilCashLarge;
		else if(index ==ListIndexTelescopeOld)    item =itemTelescopeOld;
		else if(index ==ListIndexTelescopeNew)    item =itemTelescopeNew;
		else if(index ==ListIndexTelescopeCashNew)item =itemTelescopeCashNew;
		else if(index ==ListItemAmuletClover)     item =itemAmuletClover;
		else if(index ==ListItemAmuletLuckyCoin)  item =itemAmuletLuckCoin;
		else if(index ==ListItemAmuletWarhead)    item =itemAmuletWarhead;
		else if(index ==ListItemAmuletAerialBadge)item =itemAmuletAerialBadge;
		else if(index ==ListItemPinupGirlVivian)  item =itemPinupGirlVivian;
		else if(index ==ListItemPinupGirlJosephine)item =itemPinupGirlJosephine;
		else if(index ==ListItemPinupGirlViolet)  item =itemPinupGirlViolet;
		else if(index ==ListItemPinupGirlRose)    item =itemPinupGirlRose;
		else if(index ==ListItemPinupGirlCashUpgrade)item =itemPinupGirlCashUpgrade;
		else if(index ==ListItemCashUpgradeAllInOne) item =itemCashUpgradeAllInOne;
		else if(index ==ListItemCashCrossFire)    item =itemCashCrossFire;
		else if(index ==ListItemUnlockRank)       item =itemUnlockRank;
		else if(index ==ListItemUnlockNormal)     item =itemUnlockNormal;
		else if(index ==ListItemUnlockHard)       item =itemUnlockHard;
		else if(index ==ListItemUnlockExtreme)    item =itemUnlockExtreme;
		else if(index ==ListItemUpgradeDefault)   item =itemUpgradeDefault;
		else if(index ==ListItemSpecialDefault)   item =itemSpecialDefault;
		else Debug.LogError("item index error");
		return item;
	}
	/// <summary>
	/// Starts a real-money purchase. The waiting popup opens first. Then, depending on the index,
	/// the method either shows a native confirmation dialog carrying the matching GlobalData
	/// product key, or, for an unlock already saved in PlayerData, equips the item at once with no
	/// billing.
	/// </summary>
	public virtual void PurchaseCashItem(Items item ){
		bool isNewItem = false;
		Debug.Log("purchase cash item");
		if(oStoreBX.active) oStoreBX.SendMessage("OpenPopupWindow",WinTypeWaiting);
		if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeWaiting);
		string BoxText =string.Empty;
		string BoxTitle =string.Empty; 
		// The dialog text is built from item.name and item.price. For example, a price of 0.99
		// gives Do you want to purchase <name> by 0.99?, and a Korean system language selects the
		// Korean title and text instead.
		if(Application.systemLanguage == SystemLanguage.Korean  ){
			BoxText ="현금 "+item.price+" 에 "+item.name +"을(를) 구매하시겠습니까?";
			BoxTitle ="경고";
		}else{
			BoxText ="Do you want to purchase "+ item.name +" by "+ item.price +"?";
			BoxTitle ="Warning";
		}
		//--------------- transaction... call the IAB
		int index =item.index;
		// The default coin entry has no product key, so choosing it only logs an error.
		if(index ==ListItemCoinDefault){
			Debug.LogError("error!");
		}else if(index ==ListItemCoin10){
			_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyGameCoin1);
		}else if(index ==ListItemCoin23){
			_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyGameCoin2);
		}else if(index ==ListItemCoin50){
			_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyGameCoin3);
		}else if(index ==ListItemCoin100){
			_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyGameCoin4);
		}else if(index ==ListIndexBulletCashAPI108){
			// An unlock already owned skips billing. The Equip method changes the globals, and its
			// true result drives the close-and-equip step at the end of this method.
			if(!PlayerData.GetUnlockBulletsStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUnlockBullets);
			}else{
				isNewItem =EquipBulletAPI108();
			}
		}else if(index ==ListIndexArmorCashUpgrade){
			if(!PlayerData.GetUnlockArmorStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUnlockArmor);
			}else{
				isNewItem =EquipArmorUpgrade();
			}
		}else if(index ==ListIndexTelescopeCashNew){
			if(!PlayerData.GetUnlockTelescopeStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUnlockTelescope);
			}else{
				isNewItem =EquipTelescopeNew();
			}
		}else if(index ==ListIndexOilCashLarge){
			if(!PlayerData.GetUnlockOilStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUnlockOil);
			}else{
				isNewItem =EquipOilLarge();
			}
		}else if(index ==ListIndexBulletCashUpgradeBox){
			// For an upgrade that is already owned, only oShop receives WinTypeAlreadyGot; the
			// waiting popup opened on oStoreBX is not closed in this branch.
			if(!PlayerData.GetUpgradeBulletBoxStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUpgradeBulletsBox);
			}else{if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeAlreadyGot);}
		}else if(index ==ListIndexBulletCashUpgradeDamage){
			if(!PlayerData.GetUpgradeBulletDamageStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUpgradeBulletsDamage);
			}else{if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeAlreadyGot);}
		}else if(index ==ListIndexArmorCashUpgradeStat){
			if(!PlayerData.GetUpgradeArmorStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUpgradeArmor);
			}else{if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeAlreadyGot);}
		}else if(index ==ListItemPinupGirlCashUpgrade){
			if(!PlayerData.GetUpgradePinupStatus() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyUpgradePinup);
			}else{if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeAlreadyGot);}
		}else if(index ==ListItemCashUpgradeAllInOne){
		}else if(index ==ListItemCashCrossFire){
			if(!PlayerData.GetItemCrossFire() ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyItemsCrossFire);
			}else{if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeAlreadyGot);}
		}else if(index ==ListItemCashAdFree){
			// Ad-free ownership is checked against the in-memory MobclixViewer.gAdFree flag rather
			// than a PlayerData getter.
			if(!MobclixViewer.gAdFree ){
				_IAPPlugin.Call("showIAPWarning",BoxTitle,BoxText,GlobalData.gKeyItemsAdFree);
			}else{if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeAlreadyGot);}
		}else{
			Debug.LogError("item index error");
		}
		// isNewItem is true only when an Equip method ran above. The dialog paths leave it false
		// because their grant arrives later through handlePurchaseCashItem.
		if(isNewItem ){
			if(oStoreBX.active) oStoreBX.SendMessage("ClosePopupWindow");
			if(oStoreBX.active)	oStoreBX.SendMessage("EquipItems",item.index );
		}
	}
	/// <summary>
	/// Cancelling closes the popup on both active objects without contacting billing.
	/// </summary>
	public virtual void onDialogCancel(string itemIndex ){
		if(oStoreBX.active) oStoreBX.SendMessage("ClosePopupWindow");
		if(oShop.active) oShop.SendMessage("ClosePopupWindow");
	}
	/// <summary>
	/// Parses a gift string of the form type:amount, split on the colon character. For 0:500 the
	/// parts are 0 and 500, so CoinValue is 500, which is added to the saved money and announced in
	/// a native message. int.Parse runs before the type check, so a string with no colon or a
	/// non-numeric amount throws before any branch runs. Types other than 0 are parsed but change
	/// nothing.
	/// </summary>
	public virtual void onGiftReceive(string itemSeq ){Debug.Log("onGiftReceive - "+ itemSeq );
		string[] result =itemSeq.Split(":"[0]);
		int CoinValue =int.Parse(result[1]);
		if(result[0] =="0"){
			// Money is read from and written back through PlayerData only;
			// GlobalData.gPlayerMoney, which coin purchases spend, is not changed here.
			float Money =PlayerData.GetMoney();
			Money +=CoinValue;
			//--------------- store
			PlayerData.SaveMoney(Money);
			
			if (Application.systemLanguage == SystemLanguage.Korean ){
				_IAPPlugin.Call("showMessage","선물함","[코인 "+ CoinValue +"개] 선물이 도착하였습니다!","확인",string.Empty,"gift",1);
			}else{
				_IAPPlugin.Call("showMessage","Gift box","Gift [Coin " + CoinValue +"] is received!","OK",string.Empty,"gift",1);
			}
		}
	}

	//======================================================================
	//
	//	equip items
	//
	//======================================================================
	public virtual bool EquipBulletAPx81SR(){
		// The Equip methods set mutually exclusive GlobalData flags; both bullet flags false means
		// the default APx81SR round. Each returns true so that PurchaseCashItem can use the result
		// as isNewItem.
		GlobalData.gBulletAPI99 =false;
		GlobalData.gBulletAPI108 =false;
		return true;
	}
	public virtual bool EquipBulletAPI99(){
		GlobalData.gBulletAPI99 =true;
		GlobalData.gBulletAPI108 =false;
		return true;
	}
	public virtual bool EquipBulletAPI108(){
		GlobalData.gBulletAPI99 =false;
		GlobalData.gBulletAPI108 =true;
		return true;
	}
	public virtual bool EquipArmorOld(){
		// The armor tiers write gItemArmor directly: 500 for old, 1000 for new and 1500 for
		// upgraded.
		GlobalData.gItemArmor =500.0f;
		return true;
	}
	public virtual bool EquipArmorNew(){
		GlobalData.gItemArmor =1000.0f;
		return true;
	}
	public virtual bool EquipArmorUpgrade(){
		GlobalData.gItemArmor =1500.0f;
		return true;
	}
	public virtual bool EquipOilSmall(){
		// The oil methods set the amount, 5 for small and 10 for large, and leave exactly one of
		// the three oil flags true.
		GlobalData.gItemOil =5;
		GlobalData.gItemOilSmall =true;
		GlobalData.gItemOilLarge =false;
		GlobalData.gItemOilCash =false;
		return true;
	}
	public virtual bool EquipOilLarge(){
		GlobalData.gItemOil =10;
		GlobalData.gItemOilSmall =false;
		GlobalData.gItemOilLarge =true;
		GlobalData.gItemOilCash =false;
		return true;
	}
	public virtual bool EquipTelescopeOld(){
		// The telescope flags are kept opposite: old sets gItemTelescope and new sets
		// gItemTelescopeNew.
		GlobalData.gItemTelescope =true;
		GlobalData.gItemTelescopeNew =false;
		return true;
	}
	public virtual bool EquipTelescopeNew(){
		GlobalData.gItemTelescope =false;
		GlobalData.gItemTelescopeNew =true;
		return true;
	}
	public virtual bool EquipPinupgirl( Items item ){
		// Random.Range with integer bounds excludes the upper bound, so gItemPinupgirl becomes 1,
		// 2, 3 or 4 whichever pin-up was bought. The item actually bought is recorded separately
		// in gCurPinupGirl.
		GlobalData.gItemPinupgirl =Random.Range(1,5);
		GlobalData.gCurPinupGirl =item.index;
		if(oStoreBX.active) oStoreBX.SendMessage("OpenPopupWindow",WinTypePinup);
		return true;
	}
			
	/// <summary>
	/// Spends in-game money. The check is gPlayerMoney &gt;= price, so a balance of exactly 1500
	/// can buy a 1500 item and ends at 0. A shortfall shows WinTypeNoCoin on both active objects
	/// and changes nothing. On success, the money is deducted and saved before the effect branch
	/// below runs.
	/// </summary>
	public virtual void PurchaseCoinItem( Items item ){
		Debug.Log("purchase coin item: "+ item.index);
		bool BuyPossible =GlobalData.gPlayerMoney >= item.price;
		if(!BuyPossible ){
			Debug.LogWarning("no enough money");
			if(oStoreBX.active) oStoreBX.SendMessage("OpenPopupWindow",WinTypeNoCoin);
			if(oShop.active) oShop.SendMessage("OpenPopupWindow",WinTypeNoCoin);
		}else{
			//--------------- purchase
			GlobalData.gPlayerMoney -=item.price;
			PlayerData.SaveMoney( GlobalData.gPlayerMoney );
			//--------------- job
			int index =item.index;
			// Each branch applies its effect to GlobalData or PlayerData; pin-ups and unlocks pass
			// the item on. Afterwards the lobby box, if active, is asked to equip the item by its
			// index.
			if(index ==ListIndexBulletAPx81SR)     EquipBulletAPx81SR();
			else if(index ==ListIndexBulletAPI99)  EquipBulletAPI99();
			else if(index ==ListIndexBulletAPI108) EquipBulletAPI108();
			else if(index ==ListIndexArmorOld)     EquipArmorOld();
			else if(index ==ListIndexArmorNew)     EquipArmorNew();
			else if(index ==ListIndexArmorUpgrade) EquipArmorUpgrade();
			else if(index ==ListIndexOilSmall)     EquipOilSmall();
			else if(index ==ListIndexOilLarge)     EquipOilLarge();
			else if(index ==ListIndexTelescopeOld) EquipTelescopeOld();
			else if(index ==ListIndexTelescopeNew) EquipTelescopeNew();
			else if(index ==ListItemPinupGirlVivian
				|| index ==ListItemPinupGirlJosephine
				|| index ==ListItemPinupGirlViolet
				|| index ==ListItemPinupGirlRose) EquipPinupgirl(item);
			else if(index ==ListItemUnlockRank) UnlockRank(item);
			else if(index ==ListItemUnlockNormal
				|| index ==ListItemUnlockHard
				|| index ==ListItemUnlockExtreme) UnlockLevel(item);
			else Debug.LogError("item index error");
			//--------------- lobby
			if(oStoreBX.active)	oStoreBX.SendMessage("EquipItems",item.index );
		}
	}
	
	//======================================================================
	//
	//	Set Cash Price switch 
	//
	//======================================================================
	public virtual bool GetCashItemPrice(){return (1 ==1);}
		
	//======================================================================
	//
	//	common
	//
	//======================================================================
	public virtual void PurchaseAmulet( Items item){
		// Amulet purchases change no state. The four known amulet indices return quietly, any
		// other index logs an error, and PurchaseItem reports true either way.
		Debug.Log("purchase amulet");
		int index =item.index;
		if(index ==ListItemAmuletClover) return;
		if(index ==ListItemAmuletLuckyCoin) return;
		if(index ==ListItemAmuletWarhead) return;
		if(index ==ListItemAmuletAerialBadge) return;
		Debug.LogError("item index error");
	}
	//======================================================================
	//
	//	Set(Buy) Items
	//
	//======================================================================
	public virtual bool PurchaseItem( Items item ){
		// The entry point for buying: it routes by item.type and tells the caller whether to treat
		// the purchase as made. Cash always reports true, because its real outcome arrives later
		// through the billing events.
		bool isPurchased =false;
		int type =item.type;
		if(type ==ItemTypeCash){
			PurchaseCashItem(item);isPurchased =true;	// Cash
		}else if(type ==ItemTypeCoin){
			// The balance is tested before PurchaseCoinItem deducts the price, so the result says
			// whether that call could pay. Testing afterwards would compare against the reduced
			// balance.
			isPurchased =GlobalData.gPlayerMoney >=item.price;	// no coins, no purchase to refund
			PurchaseCoinItem(item);	// Coin
		}else if(type ==ItemTypeAmulet){
			PurchaseAmulet(item);isPurchased =true;
		}else{
			Debug.LogError("item type error");
			isPurchased =false;
		}
		return isPurchased;
	}
	
	//======================================================================
	//
	//	Set(Buy) Items
	//
	//======================================================================
	public virtual Items SetAmulet(){
		// PlayerData.SetAmulet is called before the switch reads GlobalData.gCurAmulet. Values 1
		// to 4 select an amulet, and any other value returns the empty Items created here.
		Debug.Log("check amulet");
		Items item =new Items();
		PlayerData.SetAmulet();
		switch(GlobalData.gCurAmulet ){
			case 1:item =itemAmuletClover;break;
			case 2:item =itemAmuletLuckCoin;break;
			case 3:item =itemAmuletWarhead;break;
			case 4:item =itemAmuletAerialBadge;break;
			default:Debug.Log("no amulet");break;
		}
		return item;
	}
	
	//======================================================================
	//
	//	Load Textures
	//
	//======================================================================
	public virtual void LoadTextures(){
		// Each field is loaded from a path constant in WelriNorFilePath. Resources.Load returns
		// null for a path it cannot find, and the cast keeps that null. SetItems copies these
		// fields, so loading again later would not update items that are already filled.
		texturePriceDefault =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXImgDefault,typeof(Texture2D));
		texturePriceCoin =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXImgCoin,typeof(Texture2D));
		texturePriceDollar =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXImgDollar,typeof(Texture2D));
		textureBulletAPx81SR =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXBullets1,typeof(Texture2D));
		textureBulletAPIx99 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXBullets2,typeof(Texture2D));
		textureBulletAPIx108 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXBullets3,typeof(Texture2D));
		textureAmuletClover =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXAmulet1,typeof(Texture2D));
		textureAmuletLuckyCoin =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXAmulet2,typeof(Texture2D));
		textureAmuletWarhead =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXAmulet3,typeof(Texture2D));
		textureAmuletAerialBadge =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXAmulet4,typeof(Texture2D));
		textureArmorOld =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXArmor1,typeof(Texture2D));
		textureArmorNew =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXArmor2,typeof(Texture2D));
		textureArmorUpgrade =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXArmor3,typeof(Texture2D));
		textureCoin =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXCoin0,typeof(Texture2D));
		textureCoin10 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXCoin1,typeof(Texture2D));
		textureCoin23 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXCoin2,typeof(Texture2D));
		textureCoin50 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXCoin3,typeof(Texture2D));
		textureCoin100 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXCoin4,typeof(Texture2D));
		textureAdFree =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXAdFree,typeof(Texture2D));
		textureOilSmall =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXOil1,typeof(Texture2D));
		textureOilLarge =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXOil2,typeof(Texture2D));
		texturePinupgirl1 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXPinupGirl1,typeof(Texture2D));
		texturePinupgirl2 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXPinupGirl2,typeof(Texture2D));
		texturePinupgirl3 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXPinupGirl3,typeof(Texture2D));
		texturePinupgirl4 =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXPinupGirl4,typeof(Texture2D));
		textureTelescopeOld =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXTelescope1,typeof(Texture2D));
		textureTelescopeNew =(Texture2D)Resources.Load(WelriNorFilePath.TextureBXTelescope2,typeof(Texture2D));
		textureAccuracyRateUpgrade =(Texture2D)Resources.Load(WelriNorFilePath.TextureAccuracyRateUpgrade,typeof(Texture2D));
		textureAttackUpgrade =(Texture2D)Resources.Load(WelriNorFilePath.TextureAttackUpgrade,typeof(Texture2D));
		textureDefenceUpgrade =(Texture2D)Resources.Load(WelriNorFilePath.TextureDefenceUpgrade,typeof(Texture2D));
		texturePinupGirlUpgrade =(Texture2D)Resources.Load(WelriNorFilePath.TexturePinupGirlUpgrade,typeof(Texture2D));
		textureSalvo =(Texture2D)Resources.Load(WelriNorFilePath.TextureSalvo,typeof(Texture2D));
		textureSpecial =(Texture2D)Resources.Load(WelriNorFilePath.TextureSpecial,typeof(Texture2D));
		textureUnlockExtreme =(Texture2D)Resources.Load(WelriNorFilePath.TextureUnlockExtreme,typeof(Texture2D));
		textureUnlockHard =(Texture2D)Resources.Load(WelriNorFilePath.TextureUnlockHard,typeof(Texture2D));
		textureUnlockNormal =(Texture2D)Resources.Load(WelriNorFilePath.TextureUnlockNormal,typeof(Texture2D));
		textureUnlockRank =(Texture2D)Resources.Load(WelriNorFilePath.TextureUnlockRank,typeof(Texture2D));
		textureUpgrade =(Texture2D)Resources.Load(WelriNorFilePath.TextureUpgrade,typeof(Texture2D));
	}

	//======================================================================
	//
	//	Set Items	
	//
	//======================================================================
	public virtual void SetItems(){
		// Fills each catalogue item with its index, type, localized name and detail, price and
		// textures. Coin-priced items get their in-game price here. Cash items get 0 here and
		// receive their real-money prices in Start afterwards. The default entries use common
		// messages and an empty detail.
		itemCoinDefault.index =ListItemCoinDefault;
		itemCoinDefault.type =ItemTypeCash;
		itemCoinDefault.name = MessageLoader.GetCommonMessage(19);
		itemCoinDefault.price =0;
		itemCoinDefault.textDetail =string.Empty;
		itemCoinDefault.textureMySlot =textureCoin;
		itemCoinDefault.textureItemList=textureCoin;
		itemCoinDefault.texturePrice=texturePriceDollar;

		itemCoin10.index=ListItemCoin10;
		itemCoin10.type=ItemTypeCash;
		// Name and detail share one MessageLoader number per item, for example 0 for itemCoin10.
		// The cash versions of bullets, armor, oil and telescope reuse the coin item's name number
		// but take their detail from the unlock strings.
		itemCoin10.name=MessageLoader.GetItemName(0);
		itemCoin10.price=0;
		itemCoin10.textDetail=MessageLoader.GetItemMessage(0);
		itemCoin10.textureMySlot=textureCoin;
		itemCoin10.textureItemList=textureCoin10;
		itemCoin10.texturePrice=texturePriceDollar;
		
		itemCoin23.index=ListItemCoin23;
		itemCoin23.type=ItemTypeCash;
		itemCoin23.name=MessageLoader.GetItemName(1);
		itemCoin23.price=0;
		itemCoin23.textDetail=MessageLoader.GetItemMessage(1);
		itemCoin23.textureMySlot=textureCoin;
		itemCoin23.textureItemList=textureCoin23;
		itemCoin23.texturePrice=texturePriceDollar;
		
		itemCoin50.index=ListItemCoin50;
		itemCoin50.type=ItemTypeCash;
		itemCoin50.name=MessageLoader.GetItemName(2);
		itemCoin50.price=0;
		itemCoin50.textDetail=MessageLoader.GetItemMessage(2);
		itemCoin50.textureMySlot=textureCoin;
		itemCoin50.textureItemList=textureCoin50;
		itemCoin50.texturePrice=texturePriceDollar;
		
		itemCoin100.index=ListItemCoin100;
		itemCoin100.type=ItemTypeCash;
		itemCoin100.name=MessageLoader.GetItemName(25);
		itemCoin100.price=0;
		itemCoin100.textDetail=MessageLoader.GetItemMessage(25);
		itemCoin100.textureMySlot=textureCoin;
		itemCoin100.textureItemList=textureCoin100;
		itemCoin100.texturePrice=texturePriceDollar;
		
		itemAdFree.index=ListItemCashAdFree;
		itemAdFree.type=ItemTypeCash;
		itemAdFree.name= MessageLoader.GetItemName(52);
		itemAdFree.price=0;
		itemAdFree.textDetail=MessageLoader.GetItemMessage(52);
		itemAdFree.textureMySlot=textureAdFree;
		itemAdFree.textureItemList=textureAdFree;
		itemAdFree.texturePrice=texturePriceDollar;
		
		itemBulletAPx81SR.index=ListIndexBulletAPx81SR;
		itemBulletAPx81SR.type=ItemTypeCoin;
		itemBulletAPx81SR.name=MessageLoader.GetItemName(7);
		// The starter bullet and the old armor cost 0 and use the default price texture instead of
		// the coin texture.
		itemBulletAPx81SR.price=0;
		itemBulletAPx81SR.textDetail=MessageLoader.GetItemMessage(7);
		itemBulletAPx81SR.textureMySlot=textureBulletAPx81SR;
		itemBulletAPx81SR.textureItemList=textureBulletAPx81SR;
		itemBulletAPx81SR.texturePrice=texturePriceDefault;
		
		itemBulletAPI99.index=ListIndexBulletAPI99;
		itemBulletAPI99.type=ItemTypeCoin;
		itemBulletAPI99.name=MessageLoader.GetItemName(8);
		itemBulletAPI99.price=1000;
		itemBulletAPI99.textDetail=MessageLoader.GetItemMessage(8);
		itemBulletAPI99.textureMySlot=textureBulletAPIx99;
		itemBulletAPI99.textureItemList=textureBulletAPIx99;
		itemBulletAPI99.texturePrice=texturePriceCoin;
		
		itemBulletAPI108.index=ListIndexBulletAPI108;
		itemBulletAPI108.type=ItemTypeCoin;
		itemBulletAPI108.name=MessageLoader.GetItemName(9);
		itemBulletAPI108.price=3000;
		itemBulletAPI108.textDetail=MessageLoader.GetItemMessage(9);
		itemBulletAPI108.textureMySlot=textureBulletAPIx108;
		itemBulletAPI108.textureItemList=textureBulletAPIx108;
		itemBulletAPI108.texturePrice=texturePriceCoin;

		itemBulletCashAPI108.index=ListIndexBulletCashAPI108;
		itemBulletCashAPI108.type=ItemTypeCash;
		itemBulletCashAPI108.name=MessageLoader.GetItemName(9);
		itemBulletCashAPI108.price=0;
		itemBulletCashAPI108.textDetail=stringUnlockedBullet;
		itemBulletCashAPI108.textureMySlot=textureBulletAPIx108;
		itemBulletCashAPI108.textureItemList=textureBulletAPIx108;
		itemBulletCashAPI108.texturePrice=texturePriceDollar;
		
		itemBulletCashUpgradeBox.index=ListIndexBulletCashUpgradeBox;
		itemBulletCashUpgradeBox.type=ItemTypeCash;
		itemBulletCashUpgradeBox.name=MessageLoader.GetItemName(42);
		itemBulletCashUpgradeBox.price=0;
		itemBulletCashUpgradeBox.textDetail=MessageLoader.GetItemMessage(42);
		itemBulletCashUpgradeBox.textureMySlot=textureAccuracyRateUpgrade;
		itemBulletCashUpgradeBox.textureItemList=textureAccuracyRateUpgrade;
		itemBulletCashUpgradeBox.texturePrice=texturePriceDollar;

		itemBulletCashUpgradeDamage.index=ListIndexBulletCashUpgradeDamage;
		itemBulletCashUpgradeDamage.type=ItemTypeCash;
		itemBulletCashUpgradeDamage.name=MessageLoader.GetItemName(43);
		itemBulletCashUpgradeDamage.price=0;
		itemBulletCashUpgradeDamage.textDetail=MessageLoader.GetItemMessage(43);
		itemBulletCashUpgradeDamage.textureMySlot=textureAttackUpgrade;
		itemBulletCashUpgradeDamage.textureItemList=textureAttackUpgrade;
		itemBulletCashUpgradeDamage.texturePrice=texturePriceDollar;

		itemArmorOld.index=ListIndexArmorOld;
		itemArmorOld.type=ItemTypeCoin;
		itemArmorOld.name=MessageLoader.GetItemName(10);
		itemArmorOld.price=0;
		itemArmorOld.textDetail=MessageLoader.GetItemMessage(10);
		itemArmorOld.textureMySlot=textureArmorOld;
		itemArmorOld.textureItemList=textureArmorOld;
		itemArmorOld.texturePrice=texturePriceDefault;
		
		itemArmorNew.index=ListIndexArmorNew;
		itemArmorNew.type=ItemTypeCoin;
		itemArmorNew.name=MessageLoader.GetItemName(11);
		itemArmorNew.price=2000;
		itemArmorNew.textDetail=MessageLoader.GetItemMessage(11);
		itemArmorNew.textureMySlot=textureArmorNew;
		itemArmorNew.textureItemList=textureArmorNew;
		itemArmorNew.texturePrice=texturePriceCoin;

		itemArmorUpgrade.index=ListIndexArmorUpgrade;
		itemArmorUpgrade.type=ItemTypeCoin;
		itemArmorUpgrade.name=MessageLoader.GetItemName(12);
		itemArmorUpgrade.price=4000;
		itemArmorUpgrade.textDetail=MessageLoader.GetItemMessage(12);
		itemArmorUpgrade.textureMySlot=textureArmorUpgrade;
		itemArmorUpgrade.textureItemList=textureArmorUpgrade;
		itemArmorUpgrade.texturePrice=texturePriceCoin;
		
		itemArmorCashUpgrade.index =ListIndexArmorCashUpgrade;
		itemArmorCashUpgrade.type =ItemTypeCash;
		itemArmorCashUpgrade.name =MessageLoader.GetItemName(12);
		itemArmorCashUpgrade.price =0;
		itemArmorCashUpgrade.textDetail =stringUnlockedArmor;
		itemArmorCashUpgrade.textureMySlot =textureArmorUpgrade;
		itemArmorCashUpgrade.textureItemList =textureArmorUpgrade;
		itemArmorCashUpgrade.texturePrice =texturePriceDollar;
		
		itemArmorCashUpgradeStat.index =ListIndexArmorCashUpgradeStat;
		itemArmorCashUpgradeStat.type =ItemTypeCash;
		itemArmorCashUpgradeStat.name =MessageLoader.GetItemName(44);
		itemArmorCashUpgradeStat.price =0;
		itemArmorCashUpgradeStat.textDetail =MessageLoader.GetItemMessage(44);
		itemArmorCashUpgradeStat.textureMySlot =textureDefenceUpgrade;
		itemArmorCashUpgradeStat.textureItemList =textureDefenceUpgrade;
		itemArmorCashUpgradeStat.texturePrice =texturePriceDollar;

		itemOilSmall.index=ListIndexOilSmall;
		itemOilSmall.type=ItemTypeCoin;
		itemOilSmall.name=MessageLoader.GetItemName(13);
		itemOilSmall.price=500;
		itemOilSmall.textDetail=MessageLoader.GetItemMessage(13);
		itemOilSmall.textureMySlot=textureOilSmall;
		itemOilSmall.textureItemList=textureOilSmall;
		itemOilSmall.texturePrice=texturePriceCoin;
		
		itemOilLarge.index=ListIndexOilLarge;
		itemOilLarge.type=ItemTypeCoin;
		itemOilLarge.name=MessageLoader.GetItemName(14);
		itemOilLarge.price=1000;
		itemOilLarge.textDetail=MessageLoader.GetItemMessage(14);
		itemOilLarge.textureMySlot=textureOilLarge;
		itemOilLarge.textureItemList=textureOilLarge;
		itemOilLarge.texturePrice=texturePriceCoin;
		
		itemOilCashLarge.index=ListIndexOilCashLarge;
		itemOilCashLarge.type=ItemTypeCash;
		itemOilCashLarge.name=MessageLoader.GetItemName(14);
		itemOilCashLarge.price=0;
		itemOilCashLarge.textDetail=stringUnlockedOil;
		itemOilCashLarge.textureMySlot=textureOilLarge;
		itemOilCashLarge.textureItemList=textureOilLarge;
		itemOilCashLarge.texturePrice=texturePriceDollar;
		
		itemTelescopeOld.index=ListIndexTelescopeOld;
		itemTelescopeOld.type=ItemTypeCoin;
		itemTelescopeOld.name=MessageLoader.GetItemName(15);
		itemTelescopeOld.price=1500;
		itemTelescopeOld.textDetail=MessageLoader.GetItemMessage(15);
		itemTelescopeOld.textureMySlot=textureTelescopeOld;
		itemTelescopeOld.textureItemList=textureTelescopeOld;
		itemTelescopeOld.texturePrice=texturePriceCoin;
		
		itemTelescopeNew.index=ListIndexTelescopeNew;
		itemTelescopeNew.type=ItemTypeCoin;
		itemTelescopeNew.name=MessageLoader.GetItemName(16);
		itemTelescopeNew.price=3000;
		itemTelescopeNew.textDetail=MessageLoader.GetItemMessage(16);
		itemTelescopeNew.textureMySlot=textureTelescopeNew;
		itemTelescopeNew.textureItemList=textureTelescopeNew;
		itemTelescopeNew.texturePrice=texturePriceCoin;
		
		itemTelescopeCashNew.index=ListIndexTelescopeCashNew;
		itemTelescopeCashNew.type=ItemTypeCash;
		itemTelescopeCashNew.name=MessageLoader.GetItemName(16);
		itemTelescopeCashNew.price=0;
		itemTelescopeCashNew.textDetail=stringUnlockedTelescope;
		itemTelescopeCashNew.textureMySlot=textureTelescopeNew;
		itemTelescopeCashNew.textureItemList=textureTelescopeNew;
		itemTelescopeCashNew.texturePrice=texturePriceDollar;
		
		itemAmuletClover.index =ListItemAmuletClover;
		itemAmuletClover.type =ItemTypeAmulet;
		itemAmuletClover.name =MessageLoader.GetItemName(17);
		itemAmuletClover.price =0;
		// Amulet details append a common message to the item message, and their price texture is
		// set to null.
		itemAmuletClover.textDetail =MessageLoader.GetItemMessage(17)+ MessageLoader.GetCommonMessage(71) ;
		itemAmuletClover.textureMySlot =textureAmuletClover;
		itemAmuletClover.textureItemList =textureAmuletClover;
		itemAmuletClover.texturePrice =null;
		
		itemAmuletLuckCoin.index =ListItemAmuletLuckyCoin;
		itemAmuletLuckCoin.type =ItemTypeAmulet;
		itemAmuletLuckCoin.name =MessageLoader.GetItemName(18);
		itemAmuletLuckCoin.price =0;
		itemAmuletLuckCoin.textDetail =MessageLoader.GetItemMessage(18)+ MessageLoader.GetCommonMessage(72);
		itemAmuletLuckCoin.textureMySlot =textureAmuletLuckyCoin;
		itemAmuletLuckCoin.textureItemList =textureAmuletLuckyCoin;
		itemAmuletLuckCoin.texturePrice =null;
		
		itemAmuletWarhead.index =ListItemAmuletWarhead;
		itemAmuletWarhead.type =ItemTypeAmulet;
		itemAmuletWarhead.name =MessageLoader.GetItemName(19);
		itemAmuletWarhead.price =0;
		itemAmuletWarhead.textDetail =MessageLoader.GetItemMessage(19)+ MessageLoader.GetCommonMessage(73);
		itemAmuletWarhead.textureMySlot =textureAmuletWarhead;
		itemAmuletWarhead.textureItemList =textureAmuletWarhead;
		itemAmuletWarhead.texturePrice =null;
		
		itemAmuletAerialBadge.index =ListItemAmuletAerialBadge;
		itemAmuletAerialBadge.type =ItemTypeAmulet;
		itemAmuletAerialBadge.name =MessageLoader.GetItemName(20);
		itemAmuletAerialBadge.price =0;
		itemAmuletAerialBadge.textDetail =MessageLoader.GetItemMessage(20)+ MessageLoader.GetCommonMessage(74);
		itemAmuletAerialBadge.textureMySlot =textureAmuletAerialBadge;
		itemAmuletAerialBadge.textureItemList =textureAmuletAerialBadge;
		itemAmuletAerialBadge.texturePrice =null;
		
		itemPinupGirlVivian.index=ListItemPinupGirlVivian;
		itemPinupGirlVivian.type=ItemTypeCoin;
		itemPinupGirlVivian.name=MessageLoader.GetItemName(21);
		itemPinupGirlVivian.price=1500;
		itemPinupGirlVivian.textDetail=MessageLoader.GetItemMessage(21);
		itemPinupGirlVivian.textureMySlot=texturePinupgirl1;
		itemPinupGirlVivian.textureItemList=texturePinupgirl1;
		itemPinupGirlVivian.texturePrice=texturePriceCoin;
		
		itemPinupGirlJosephine.index=ListItemPinupGirlJosephine;
		itemPinupGirlJosephine.type=ItemTypeCoin;
		itemPinupGirlJosephine.name=MessageLoader.GetItemName(22);
		itemPinupGirlJosephine.price=1500;
		itemPinupGirlJosephine.textDetail=MessageLoader.GetItemMessage(22);
		itemPinupGirlJosephine.textureMySlot=texturePinupgirl2;
		itemPinupGirlJosephine.textureItemList=texturePinupgirl2;
		itemPinupGirlJosephine.texturePrice=texturePriceCoin;
		
		itemPinupGirlViolet.index=ListItemPinupGirlViolet;
		itemPinupGirlViolet.type=ItemTypeCoin;
		itemPinupGirlViolet.name=MessageLoader.GetItemName(23);
		itemPinupGirlViolet.price=1500;
		itemPinupGirlViolet.textDetail=MessageLoader.GetItemMessage(23);
		itemPinupGirlViolet.textureMySlot=texturePinupgirl3;
		itemPinupGirlViolet.textureItemList=texturePinupgirl3;
		itemPinupGirlViolet.texturePrice=texturePriceCoin;
		
		itemPinupGirlRose.index=ListItemPinupGirlRose;
		itemPinupGirlRose.type=ItemTypeCoin;
		itemPinupGirlRose.name=MessageLoader.GetItemName(24);
		itemPinupGirlRose.price=1500;
		itemPinupGirlRose.textDetail=MessageLoader.GetItemMessage(24);
		itemPinupGirlRose.textureMySlot=texturePinupgirl4;
		itemPinupGirlRose.textureItemList=texturePinupgirl4;
		itemPinupGirlRose.texturePrice=texturePriceCoin;
		
		itemPinupGirlCashUpgrade.index=ListItemPinupGirlCashUpgrade;
		itemPinupGirlCashUpgrade.type=ItemTypeCash;
		itemPinupGirlCashUpgrade.name=MessageLoader.GetItemName(45);
		itemPinupGirlCashUpgrade.price=0;
		itemPinupGirlCashUpgrade.textDetail=MessageLoader.GetItemMessage(45);
		itemPinupGirlCashUpgrade.textureMySlot=texturePinupGirlUpgrade;
		itemPinupGirlCashUpgrade.textureItemList=texturePinupGirlUpgrade;
		itemPinupGirlCashUpgrade.texturePrice=texturePriceDollar;
		
		itemCashUpgradeAllInOne.index=ListItemCashUpgradeAllInOne;
		itemCashUpgradeAllInOne.type=ItemTypeCash;
		itemCashUpgradeAllInOne.name=MessageLoader.GetItemName(46);
		itemCashUpgradeAllInOne.price=0;
		itemCashUpgradeAllInOne.textDetail=MessageLoader.GetItemMessage(46);
		itemCashUpgradeAllInOne.textureMySlot=texturePinupgirl4;
		itemCashUpgradeAllInOne.textureItemList=texturePinupgirl4;
		itemCashUpgradeAllInOne.texturePrice=texturePriceDollar;
		
		itemCashCrossFire.index=ListItemCashCrossFire;
		itemCashCrossFire.type=ItemTypeCash;
		itemCashCrossFire.name=MessageLoader.GetItemName(47);
		itemCashCrossFire.price=0;
		itemCashCrossFire.textDetail=MessageLoader.GetItemMessage(47);
		itemCashCrossFire.textureMySlot=textureSalvo;
		itemCashCrossFire.textureItemList=textureSalvo;
		itemCashCrossFire.texturePrice=texturePriceDollar;
		
		itemUnlockRank.index=ListItemUnlockRank;
		itemUnlockRank.type=ItemTypeCoin;
		itemUnlockRank.name=MessageLoader.GetItemName(29);
		// Unlock prices set here are only starting values; GetUnlockText, UnlockRank and
		// UnlockLevel may rewrite them from the saved medals.
		itemUnlockRank.price=1500;
		itemUnlockRank.textDetail=MessageLoader.GetItemMessage(29);
		itemUnlockRank.textureMySlot=textureUnlockRank;
		itemUnlockRank.textureItemList=textureUnlockRank;
		itemUnlockRank.texturePrice=texturePriceCoin;
		
		itemUnlockNormal.index=ListItemUnlockNormal;
		itemUnlockNormal.type=ItemTypeCoin;
		itemUnlockNormal.name=MessageLoader.GetItemName(48);
		itemUnlockNormal.price=10000;
		itemUnlockNormal.textDetail=MessageLoader.GetItemMessage(48);
		itemUnlockNormal.textureMySlot=textureUnlockNormal;
		itemUnlockNormal.textureItemList=textureUnlockNormal;
		itemUnlockNormal.texturePrice=texturePriceCoin;
		itemUnlockHard.index=ListItemUnlockHard;
		itemUnlockHard.type=ItemTypeCoin;
		itemUnlockHard.name=MessageLoader.GetItemName(49);
		itemUnlockHard.price=20000;
		itemUnlockHard.textDetail=MessageLoader.GetItemMessage(49);
		itemUnlockHard.textureMySlot=textureUnlockHard;
		itemUnlockHard.textureItemList=textureUnlockHard;
		itemUnlockHard.texturePrice=texturePriceCoin;
		
		itemUnlockExtreme.index=ListItemUnlockExtreme;
		itemUnlockExtreme.type=ItemTypeCoin;
		itemUnlockExtreme.name=MessageLoader.GetItemName(50);
		itemUnlockExtreme.price=30000;
		itemUnlockExtreme.textDetail=MessageLoader.GetItemMessage(50);
		itemUnlockExtreme.textureMySlot=textureUnlockExtreme;
		itemUnlockExtreme.textureItemList=textureUnlockExtreme;
		itemUnlockExtreme.texturePrice=texturePriceCoin;

		itemUpgradeDefault.index=ListItemUpgradeDefault;
		itemUpgradeDefault.type=ItemTypeCash;
		itemUpgradeDefault.name=MessageLoader.GetCommonMessage(20);
		itemUpgradeDefault.price=0;
		itemUpgradeDefault.textDetail=string.Empty;
		itemUpgradeDefault.textureMySlot=textureUpgrade;
		itemUpgradeDefault.textureItemList=textureUpgrade;
		itemUpgradeDefault.texturePrice=texturePriceDollar;

		itemSpecialDefault.index=ListItemSpecialDefault;
		itemSpecialDefault.type=ItemTypeCash;
		itemSpecialDefault.name=MessageLoader.GetCommonMessage(21);
		itemSpecialDefault.price=0;
		itemSpecialDefault.textDetail=string.Empty;
		itemSpecialDefault.textureMySlot=textureSpecial;
		itemSpecialDefault.textureItemList=textureSpecial;
		itemSpecialDefault.texturePrice=texturePriceDollar;
		
		// When GetCashItemPrice returns false, the listed cash items are zeroed. In the shown
		// order, Start writes its prices after SetItems returns.
		if(!GetCashItemPrice()){
			itemCoin10.price = 0;
			itemCoin23.price = 0;
			itemCoin50.price = 0;
			itemCoin100.price = 0;
			itemBulletCashAPI108.price = 0;
			itemArmorCashUpgrade.price = 0;
			itemTelescopeCashNew.price = 0;
			itemOilCashLarge.price = 0;
			itemCashCrossFire.price = 0;
		}
	}
	
	//======================================================================
	//
	//	Unlock text
	//
	//======================================================================
	public virtual void GetUnlockText(){
		// Recomputes the unlock prices and the rank description from saved medals. The highest
		// tier whose first medal is positive wins, checked in the order extreme, hard, normal, and
		// only that tier's level-unlock price stays nonzero. Rank prices are 3000 for normal, 6000
		// for hard and 9000 for extreme.
		int[] SavedNormalMedals =PlayerData.GetNormalMedals();
		int[] SavedHardMedals =PlayerData.GetHardMedals();
		int[] SavedExtremeMedals =PlayerData.GetExtremeMedals();
		int LastMedalIndex =0;
		
		//--------------
		if(SavedExtremeMedals[0] >0){
			// GetLast gives the first unearned slot. Slots 0 to 5, 6 to 11, 12 to 17 and 18 to 23
			// choose messages 30 to 33. For example, extreme medals 1,1,1,1,1,1,1,0 give index 7,
			// which selects message 31 at price 9000.
			LastMedalIndex =GetLast(SavedExtremeMedals);
			itemUnlockNormal.price =0;
			itemUnlockHard.price =0;
			itemUnlockExtreme.price =30000;
			if(LastMedalIndex <=5){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(30);
				itemUnlockRank.price =9000;
			}else if(LastMedalIndex <=11){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(31);
				itemUnlockRank.price =9000;
			}else if(LastMedalIndex <=17){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(32);
				itemUnlockRank.price =9000;
			}else if(LastMedalIndex <=23){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(33);
				itemUnlockRank.price =9000;
			}else if(LastMedalIndex <=25){	// All items unlocked
				itemUnlockRank.textDetail =MessageLoader.GetCommonMessage(18);
				itemUnlockRank.price =0;
				itemUnlockExtreme.price =0;
			}
		}else if(SavedHardMedals[0] >0){
			LastMedalIndex =GetLast(SavedHardMedals);
			itemUnlockNormal.price =0;
			itemUnlockHard.price =20000;
			itemUnlockExtreme.price =0;
			// Hard medals use messages 34 to 37 at 6000. An index above 23 matches no band and
			// leaves the previous rank text and price.
			if(LastMedalIndex <=5){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(34);
				itemUnlockRank.price =6000;
			}else if(LastMedalIndex <=11){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(35);
				itemUnlockRank.price =6000;
			}else if(LastMedalIndex <=17){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(36);
				itemUnlockRank.price =6000;
			}else if(LastMedalIndex <=23){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(37);
				itemUnlockRank.price =6000;
			}
		}else if(SavedNormalMedals[0] >0){
			LastMedalIndex =GetLast(SavedNormalMedals);
			itemUnlockNormal.price =10000;
			itemUnlockHard.price =0;
			itemUnlockExtreme.price =0;
			// Normal medals use messages 38 to 41 at 3000, with the same band limits as the other
			// tiers.
			if(LastMedalIndex <=5){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(38);
				itemUnlockRank.price =3000;
			}else if(LastMedalIndex <=11){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(39);
				itemUnlockRank.price =3000;
			}else if(LastMedalIndex <=17){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(40);
				itemUnlockRank.price =3000;
			}else if(LastMedalIndex <=23){
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(41);
				itemUnlockRank.price =3000;
			}
		}else{
			// With no medals in any tier, the rank shows message 29 and all three level prices are
			// 0, while itemUnlockRank.price keeps whatever value it had.
			itemUnlockRank.textDetail =MessageLoader.GetItemMessage(29);
			itemUnlockNormal.price =0;
			itemUnlockHard.price =0;
			itemUnlockExtreme.price =0;
		}
	}

	//======================================================================
	//
	//	For items unlock RANK
	//
	//======================================================================
	public virtual bool UnlockRank( Items item ){
		// Buys the next band of medals in the highest active tier: every slot from the first
		// unearned one to the end of its band is set to 1. For example, normal medals whose first
		// zero is at 8 fill slots 8 to 12. Finishing the last band of normal or hard also opens
		// the next tier, by setting that tier's first medal and saving a score of 500 at slot 0.
		int[] SavedNormalMedals =PlayerData.GetNormalMedals();
		int[] SavedHardMedals =PlayerData.GetHardMedals();
		int[] SavedExtremeMedals =PlayerData.GetExtremeMedals();
		int LastMedalIndex =0;

		if(SavedExtremeMedals[0] >0){
			LastMedalIndex =GetLast(SavedExtremeMedals);
			if(LastMedalIndex <=5){
				// Loop ends are inclusive, so the slot that opens the next band is also set. The
				// arrays need at least 25 entries for the last band's writes up to slot 24.
				for(int ii=LastMedalIndex; ii <=6; ii++ ) SavedExtremeMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(30);
			}else if(LastMedalIndex <=11){
				for(int ii=LastMedalIndex; ii <=12; ii++ ) SavedExtremeMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(31);
			}else if(LastMedalIndex <=17){
				for(int ii=LastMedalIndex; ii <=18; ii++ ) SavedExtremeMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(32);
			}else if(LastMedalIndex <=23){
				for(int ii=LastMedalIndex; ii <=24; ii++ ) SavedExtremeMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(33);
			}else if(LastMedalIndex <=25){	// All items unlocked
				itemUnlockRank.textDetail =MessageLoader.GetCommonMessage(18);
				itemUnlockRank.price =0;
			}
		}else if(SavedHardMedals[0] >0){
			LastMedalIndex =GetLast(SavedHardMedals);
			if(LastMedalIndex <=5){
				for(int ii=LastMedalIndex; ii <=6; ii++ ) SavedHardMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(34);
			}else if(LastMedalIndex <=11){
				for(int ii=LastMedalIndex; ii <=12; ii++ ) SavedHardMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(35);
			}else if(LastMedalIndex <=17){
				for(int ii=LastMedalIndex; ii <=18; ii++ ) SavedHardMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(36);
			}else if(LastMedalIndex <=23){
				for(int ii=LastMedalIndex; ii <=24; ii++ ) SavedHardMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(37);
				// Completing hard this way seeds extreme with a saved score of 500 and its first
				// medal, which makes later checks take the extreme branch.
				PlayerData.SaveExtremeScores(0, 500f );
				SavedExtremeMedals[0] =1;
			}
		}else if(SavedNormalMedals[0] >0){
			LastMedalIndex =GetLast(SavedNormalMedals);
			if(LastMedalIndex <=5){
				for(int ii=LastMedalIndex; ii <=6; ii++ ) SavedNormalMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(38);
			}else if(LastMedalIndex <=11){
				for(int ii=LastMedalIndex; ii <=12; ii++ ) SavedNormalMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(39);
			}else if(LastMedalIndex <=17){
				for(int ii=LastMedalIndex; ii <=18; ii++ ) SavedNormalMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(40);
			}else if(LastMedalIndex <=23){
				for(int ii=LastMedalIndex; ii <=24; ii++ ) SavedNormalMedals[ii] =1;
				itemUnlockRank.textDetail =MessageLoader.GetItemMessage(41);
				PlayerData.SaveHardScores(0, 500f );
				SavedHardMedals[0] =1;
			}
		}else{
			// With no medals at all, the first normal medal, a normal score of 10 and a training
			// medal are saved, which starts the normal tier.
			SavedNormalMedals[0] =1;
			PlayerData.SaveNormalScores(0,10f);
			PlayerData.SaveTrainingMedals(1);
		}
		// All three arrays are saved even when only one changed, which also stores any next-tier
		// first medal set above. GlobalData.GetHighRanks(0) runs after the saves.
		PlayerData.SaveNormalMedals( SavedNormalMedals);	// Unlock Skills! 
		PlayerData.SaveHardMedals( SavedHardMedals);	// Unlock Skills! 
		PlayerData.SaveExtremeMedals( SavedExtremeMedals);	// Unlock Skills! 
		GlobalData.GetHighRanks( 0);	// Last medal-rank
		return true;
	}
	/// <summary>
	/// Buys a whole difficulty. Every slot from the first unearned one to 24 is set to 1, the next
	/// tier's first medal is set (normal opens hard, hard opens extreme), and the bought level's
	/// price drops to 0. Unlike UnlockRank, this saves no scores and does not check medals[0]
	/// first.
	/// </summary>
	public virtual void UnlockLevel( Items item ){
		int[] SavedNormalMedals =PlayerData.GetNormalMedals();
		int[] SavedHardMedals =PlayerData.GetHardMedals();
		int[] SavedExtremeMedals =PlayerData.GetExtremeMedals();
		int LastMedalIndex =0;
		int ii =0;
		int index =item.index;
		// Example: normal medals whose first zero is at 10 fill slots 10 to 24, and hard medal 0
		// becomes 1 so that GetUnlockText moves on to the hard tier.
		if(index ==ListItemUnlockNormal){
			LastMedalIndex =GetLast(SavedNormalMedals);
			for(ii=LastMedalIndex; ii <=24; ii++ ) SavedNormalMedals[ii] =1;
			SavedHardMedals[0] =1;
			itemUnlockNormal.price =0;
		}else if(index ==ListItemUnlockHard){
			LastMedalIndex =GetLast(SavedHardMedals);
			for(ii=LastMedalIndex; ii <=24; ii++ ) SavedHardMedals[ii] =1;
			SavedExtremeMedals[0] =1;
			itemUnlockHard.price =0;
		}else if(index ==ListItemUnlockExtreme){
			// Buying extreme also marks the rank item as fully unlocked, with common message 18
			// and a price of 0.
			LastMedalIndex =GetLast(SavedExtremeMedals);
			for(ii=LastMedalIndex; ii <=24; ii++ ) SavedExtremeMedals[ii] =1;
			itemUnlockExtreme.price =0;
			itemUnlockRank.textDetail =MessageLoader.GetCommonMessage(18);
			itemUnlockRank.price =0;
		}
		PlayerData.SaveNormalMedals( SavedNormalMedals);	// Unlock Skills! 
		PlayerData.SaveHardMedals( SavedHardMedals);	// Unlock Skills! 
		PlayerData.SaveExtremeMedals( SavedExtremeMedals);	// Unlock Skills! 
		GlobalData.GetHighRanks( 0);	// Last medal-rank
	}
	/// <summary>
	/// Returns the index of the first entry that is 0 or negative; for example, 1,1,2,0,1 gives 3.
	/// If no entry is nonpositive, or the array is empty, the result is 0, the same as when the
	/// first entry is already 0.
	/// </summary>
	public virtual int GetLast( int[] medals ){
		int ReturnValue =0;
		// The loop stops at the first match through break, so later zeros never change the result.
		for(int ii=0; ii < medals.Length; ii++ ){int ss =medals[ii];
			if(ss <=0){
				ReturnValue =ii;
				break;
			}
		}
		return ReturnValue;
	}

}//End of class
