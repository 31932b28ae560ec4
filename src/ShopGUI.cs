/*
 * Runs an in-game shop screen drawn with Unity's immediate-mode GUI. It shows a row of category
 * slots, a horizontally scrolling item list, a detail panel for the selected item, a buy button
 * and modal popups. InitStore is the entry point: it finds the StoreManager, then either builds
 * everything (StartStore: textures, layout, first list) or only resets layout and reloads the
 * list. SetItemList fills itemList and the parallel price and icon arrays from StoreManager, and
 * OnGUI reads those arrays every frame and turns clicks into store.PurchaseItem calls. Update
 * animates page scrolling, maps Android Escape to Back and polls Tapjoy points into the saved
 * money about once a second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ShopGUI : MonoBehaviour
{
	/// <summary>
	/// Resolved in InitStore; InitMySlot and SetItemList call into it, so InitStore must run before
	/// either.
	/// </summary>
	public StoreManager store;
	/// <summary>
	/// Set by LoadStore; InitStore reads it so textures are loaded and the layout is built in full
	/// only on the first open.
	/// </summary>
	public bool	isStoreStarted;
	
	/// <summary>
	/// Used both as the GUI.Window id and as the popup kind PopupWindow switches on;
	/// ClosePopupWindow sets it to -1.
	/// </summary>
	public int windowType;
	/// <summary>
	/// Updated only by SetItemList after a valid category is built; RefreshItemList, EquipItems and
	/// CheckItemUpgrade all act on this category.
	/// </summary>
	public int curSlotIndex = 1;
	
	
	//static	
	public static int itemCountPerPage = 5;
	/// <summary>
	/// These totals size every per-slot and per-item array below when the component is constructed,
	/// so the arrays and these loops stay in step only if the values are not changed later.
	/// </summary>
	public static int totalMySlot = 15;
	public static int totalItemList = 15;
	/// <summary>
	/// The sign matches SetFlowMySlot/SetFlowItemList: -1 advances a page (page++), 1 goes back
	/// (page--), and the same sign is the direction the flow area's x moves each frame.
	/// </summary>
	public static int dirNext = -1;
	public static int dirPrev = 1;
	public static TextAnchor fontAlignment = TextAnchor.LowerCenter;
	/// <summary>
	/// One shared instance; EmptyItemList and InitItemList put this same object into every unused
	/// list entry and into itemSelected.
	/// </summary>
	public static Items itemEmpty = new Items();
	
	public int			curItemListCount;
	/// <summary>
	/// Distance the flow area moves per frame; SetVars sets it to a tenth of the showing width, so
	/// a page turn takes about ten frames.
	/// </summary>
	public float speed;
	public bool isFlowMySlot;
	
	/// <summary>
	/// Page counters are 1-based; the prev values are saved by SetFlow* before the current page
	/// changes.
	/// </summary>
	public int totalMySlotPage;
	public int curMySlotPage;
	public int prevMySlotPage;
	
	public bool isFlowItemList;
	
	public int totalItemListPage;
	public int curItemListPage;
	public int prevItemListPage;
	
	/// <summary>
	/// Target x of the flow area for the current page: -(page - 1) * page width, e.g. page 2 with a
	/// 320-wide page gives -320.
	/// </summary>
	public float startPointMySlot;
	public float startPointItemList;
	
	public float widthPageMySlot;
	public float widthPageItemList;
	
	/// <summary>
	/// Flow width minus one page width; for the base rects 960 - 320 gives 640, the offset of the
	/// last of three pages.
	/// </summary>
	public float limitedStartPointMySlot;
	public float limitedStartPointItemList;
	
	/// <summary>
	/// Shared by both scroll animations, so each moves in the direction set by the most recent
	/// SetFlow* call.
	/// </summary>
	public int dirFlow;
	
	//textures
	public Texture2D textureBackground;
	public Texture2D texturePopup;
	
	/// <summary>
	/// Each button pair holds the normal texture at [0] and the pressed texture at [1], as SetVars
	/// assigns them.
	/// </summary>
	public Texture2D[] textureStart = new Texture2D[2];
	public Texture2D[] textureBuy = new Texture2D[2];
	public Texture2D[] textureOK = new Texture2D[2];
	public Texture2D[] textureCancel = new Texture2D[2];
	public Texture2D[] textureMoreCoin = new Texture2D[2];
	public Texture2D[] textureBack = new Texture2D[2];
	
	public Texture2D textureMySlotSelected;
	public Texture2D textureMySlot;
	public Texture2D textureMySlotEmpty;
	
	public Texture2D textureItemListSelected;
	public Texture2D textureItemListOwned;
	public Texture2D textureItemList;
	public Texture2D textureItemListEmpty;
	
	
	//control
	public bool isPopupWindowOpen;
	
	//gui variable
	public float money;
	
	public Rect rectBackground;
	public Rect rectPopup;
	public GUIStyle stylePopupWindow;
	
	public Rect rectPlayerMoney;
	
	public Rect rectButtonBack;
	public Rect rectButtonStart;
	
	public GUIStyle buttonEmpty;
	public GUIStyle buttonBack;
	public GUIStyle buttonStart;
	public GUIStyle buttonMoreCoin;
	public GUIStyle buttonBuy;
	public GUIStyle buttonOK;
	public GUIStyle buttonCancel;
	
	public Rect rectMySlotPrev;		
	public Rect rectMySlotNext;
	
	public Rect rectMySlotShowingArea;
	public Rect rectMySlotFlowArea;
	
	/// <summary>
	/// Slot rects are relative to rectMySlotFlowArea, not the screen, because OnGUI draws them
	/// inside that group.
	/// </summary>
	public Rect[]	rectMySlot = new Rect[totalMySlot];
	public Rect[]	rectMySlotIcon = new Rect[totalMySlot];
	public Rect[]	rectMySlotName = new Rect[totalMySlot];
	
	public Rect rectMySlotSelected;
	
	public GUIStyle[]	buttonMySlot = new GUIStyle[totalMySlot];
	public string[]		textMySlotName = new string[totalMySlot];
	
	/// <summary>
	/// Set to 0, 1 and 2 in InitStore before any list is built; SetItemList dispatches on them and
	/// InitMySlot styles slots above slotIndexSpecial as empty.
	/// </summary>
	public int slotIndexCoin;
	public int slotIndexUpgrade;
	public int slotIndexSpecial;
	
	public Rect rectItemListPrev;
	public Rect rectItemListNext;
	
	public Rect rectItemListShowingArea;
	public Rect rectItemListFlowArea;
	
	/// <summary>
	/// Item rects are relative to rectItemListFlowArea; the price, icon and style arrays share the
	/// same index.
	/// </summary>
	public Rect[]	rectItemList = new Rect[totalItemList];
	
	public GUIStyle[] buttonItemList = new GUIStyle[totalItemList];
	
	public Rect[]	rectPriceTexture = new Rect[totalItemList];
	public Rect[]	rectPrice = new Rect[totalItemList];
	
	public string[] textPrice = new string[totalItemList];
	
	public Texture2D[] texturePrice = new Texture2D[totalItemList];
	public Texture2D[] textureItemListIcon = new Texture2D[totalItemList];
	
	public Rect rectItemListSelected;
	
	public Rect rectItemListOwned;
	
	public Rect rectSelectedItemDetailArea;
	public Rect rectSelectedItemName;
	public Rect rectSelectedItemDetail;
	public Rect rectSelectedItemBuy;
	
	public GUIStyle fontHelveticaWhite;
	public GUIStyle fontHelveticaYellow;
	
	public Items itemSelected = new Items();
	/// <summary>
	/// The item shown in each slot; SetItemList and EquipItems compare its index with list entries
	/// to find the owned rect.
	/// </summary>
	public Items[] itemMySlot = new Items[totalMySlot];
	public Items[] itemList = new Items[totalItemList];
	
	public Texture2D textureArea;
	public GUIStyle	buttonArea;
	
	public Texture2D textureFreeCoin;
	public Rect 	rectFreeCoin;
	/// <summary>
	/// Update polls Tapjoy when more than one second has passed since this time.
	/// </summary>
	public float 	prevTapjoyCheckTime;
	
	/// <summary>
	/// The order matters: SetVars reads texture sizes and assigns backgrounds, so LoadTextures must
	/// come first, and LoadStore fills rect arrays that SetVars creates.
	/// </summary>
	public virtual void StartStore()
	{
		textureArea = (Texture2D)Resources.Load( WelriNorFilePath.TextureArea, typeof(Texture2D));
		buttonArea.normal.background = textureArea;
		
		LoadTextures();
		SetVars();
		LoadStore();
	}
	
	public virtual void InitStore()
	{
		#region init StoreManager class
		// Looks on this object first, then falls back to a scene object named "Store".
		store = (StoreManager)gameObject.GetComponent(typeof(StoreManager));
		if(!store) store = (StoreManager)GameObject.Find("Store").GetComponent(typeof(StoreManager));
		#endregion
		
		store.GetUnlockText();
		
		// Reloads the saved balance so the shown money matches storage each time the shop opens.
		GlobalData.gPlayerMoney = PlayerData.GetMoney();
		slotIndexCoin = 0;
		slotIndexUpgrade = 1;
		slotIndexSpecial = 2;
		
		// Collects coin-item prices bought during this visit (CalculateMoney) until ReturnMoney
		// adds them to the balance.
		money = 0;
		
		if(isStoreStarted)
		{
			ResetStore();
			LoadStore();
		}
		else
		{
			StartStore();
		}
	}
	
	public virtual void ResetStore()
	{
		Debug.Log("reset store");
		SetVars();
	}
	
	public virtual void LoadStore()
	{
		
		// slotIndexCoin is 0, so GotoMoreCoin and SetItemList(0) both build the coin list; the
		// shop opens on coins with the slot row on its first page.
		GotoMoreCoin();
		SetItemList(0);
		
		isStoreStarted = true;
	}
	
	public virtual void RefreshItemList()
	{
		Debug.Log("refresh item list");
		// Rebuilds the current category so prices, owned marks and selection reflect store
		// changes.
		SetItemList(curSlotIndex);
	}
	
	//textures
	public virtual void LoadTextures()
	{
		// Resources.Load returns null for a missing path, and SetVars then throws when it reads
		// that texture's width or height.
		textureBackground	= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXBackground, typeof(Texture2D));
		
		texturePopup		= (Texture2D)Resources.Load( WelriNorFilePath.TexturePopupWindow, typeof(Texture2D));
		
		textureStart[0]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXStart1, typeof(Texture2D));
		textureStart[1]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXStart2, typeof(Texture2D));
		
		textureBuy[0]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXBuy1, typeof(Texture2D));
		textureBuy[1]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXBuy2, typeof(Texture2D));
		
		textureOK[0]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureButtonOK1, typeof(Texture2D));
		textureOK[1]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureButtonOK2, typeof(Texture2D));
		
		textureCancel[0]	= (Texture2D)Resources.Load( WelriNorFilePath.TextureButtonCancel1, typeof(Texture2D));
		textureCancel[1]	= (Texture2D)Resources.Load( WelriNorFilePath.TextureButtonCancel2, typeof(Texture2D));
		
		textureMoreCoin[0]	= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXMoreCoin1, typeof(Texture2D));
		textureMoreCoin[1]	= (Texture2D)Resources.Load( WelriNorFilePath.TextureBXMoreCoin2, typeof(Texture2D));
		
		textureBack[0]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureButtonBack1, typeof(Texture2D));
		textureBack[1]		= (Texture2D)Resources.Load( WelriNorFilePath.TextureButtonBack2, typeof(Texture2D));
		
		
		
		textureMySlotSelected = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXMySlotSelected, typeof(Texture2D));;
		textureMySlot = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXMySlotBG, typeof(Texture2D));
		textureMySlotEmpty = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXMySlotBGEmpty, typeof(Texture2D));
		
		textureItemListSelected = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXItemListSelected, typeof(Texture2D));
		textureItemListOwned = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXItemListOwned, typeof(Texture2D));
		textureItemList = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXItemListBG, typeof(Texture2D));
		textureItemListEmpty = (Texture2D)Resources.Load( WelriNorFilePath.TextureBXItemListBGEmpty, typeof(Texture2D));
		
		// Drawn at rectFreeCoin under an invisible button that opens Tapjoy offers.
		textureFreeCoin = (Texture2D)Resources.Load(WelriNorFilePath.TextureBXCoin5, typeof(Texture2D));
	}
	
	
	//initialize variables
	public virtual void SetVars()
	{
		//set Rects
		rectBackground = ScreenResolution.RectX( new Rect( 0, 0, 480, 320));
		
		// Centres the popup in the 480x320 base layout: a 300x150 texture gives x = (480-300)/2 =
		// 90, y = (320-150)/2 = 85.
		float width = texturePopup.width;
		float height = texturePopup.height;
		rectPopup = ScreenResolution.RectX( new Rect( (480-width)/2, (320-height)/2, width, height));
		
		stylePopupWindow.normal.background = texturePopup;
		
		rectPlayerMoney = ScreenResolution.RectX( new Rect(108,288,90,20));
	
		rectButtonBack	= 	ScreenResolution.RectX(new Rect(445,	5,	textureBack[0].width,	textureBack[0].height));	
		rectButtonStart = 	ScreenResolution.RectX(new Rect(368,	281,	textureStart[0].width,	textureStart[0].height));
		
		//mySlot
		rectMySlotPrev = 		ScreenResolution.RectX(new Rect( 15,45,		60,50));		
		rectMySlotNext = 		ScreenResolution.RectX(new Rect( 405,45,		60,50));
		rectMySlotShowingArea = ScreenResolution.RectX(new Rect( 80,25,		320,72));
		// The flow area is three showing-areas wide and its x is shifted to scroll; the showing
		// area clips it.
		rectMySlotFlowArea = 	ScreenResolution.RectX(new Rect( 0,0,		960,72));
			
		widthPageMySlot = rectMySlotShowingArea.width;
		limitedStartPointMySlot = rectMySlotFlowArea.width - widthPageMySlot;
		
		//ItemList
		rectItemListPrev = 	ScreenResolution.RectX( new Rect( 15,102,	60,70));		
		rectItemListNext = 	ScreenResolution.RectX( new Rect( 405,102,	60,70));
		
		rectItemListShowingArea = ScreenResolution.RectX( new Rect( 80,101,	320,75));
		rectItemListFlowArea = ScreenResolution.RectX( new Rect( 0,0,		960,75));
		
		widthPageItemList = rectItemListShowingArea.width;
		limitedStartPointItemList = rectItemListFlowArea.width - widthPageItemList;
		
		//selected item
		rectSelectedItemDetailArea = ScreenResolution.RectX(new Rect(45,180,390,90));
		rectSelectedItemName = ScreenResolution.RectX(new Rect(0,0,	390,18));
		rectSelectedItemDetail = ScreenResolution.RectX(new Rect(10,22,370,65));
		rectSelectedItemBuy = ScreenResolution.RectX(new Rect(210,281,textureBuy[0].width, textureBuy[1].height));
		
		//set buttons
		buttonBack.normal.background = textureBack[0];
		buttonBack.active.background = textureBack[1];
		
		buttonStart.normal.background = textureStart[0];
		buttonStart.active.background = textureStart[1];
		
		buttonMoreCoin.normal.background = textureMoreCoin[0];
		buttonMoreCoin.active.background = textureMoreCoin[1];
		
		buttonBuy.normal.background = textureBuy[0];
		buttonBuy.active.background = textureBuy[1];
		
		buttonOK.normal.background = textureOK[0];
		buttonOK.active.background = textureOK[1];
		
		buttonCancel.normal.background = textureCancel[0];
		buttonCancel.active.background = textureCancel[1];
		
		
		// Both text styles use the font path ScreenResolution picks and share fontAlignment as
		// their resting alignment.
		fontHelveticaWhite.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelveticaWhite.normal.textColor = Color.white;
		fontHelveticaWhite.alignment = fontAlignment;
		fontHelveticaWhite.wordWrap = true;
		
		fontHelveticaYellow.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelveticaYellow.normal.textColor = Color.yellow;
		fontHelveticaYellow.alignment = fontAlignment;
		fontHelveticaYellow.wordWrap = true;
		
		rectFreeCoin = ScreenResolution.RectX( new Rect(20,102,62,62));
		
		// Page and direction state is reset here, so ResetStore also returns both rows to page 1;
		// totalItemListPage is recomputed by SetItemList.
		speed = rectMySlotShowingArea.width/10;
		totalMySlotPage = 2;
		curMySlotPage = 1;
		prevMySlotPage = 1;
		
		totalItemListPage = 1;
		curItemListPage = 1;
		prevItemListPage = 1;
		
		// Rect arrays must exist before SetItemList runs, since it copies rectItemList entries.
		InitMySlot(string.Empty);
		InitItemList(string.Empty);
	}
	public virtual void InitMySlot(string tmp)
	{
		// Slots are laid out 64 units apart; slot i=2 has its name at x=128, button at 138 and
		// icon at 139, and 15 slots span 960, the flow width, i.e. three pages of five.
		float		width = 64;
		for (int i = 0; i < totalMySlot; i++)
		{
			itemMySlot[i] = new Items();
			
			rectMySlotName[i] = ScreenResolution.RectX(new Rect( width*i,		3,		width,	20));
			rectMySlot[i] =  ScreenResolution.RectX(new Rect( (width*i)+10,		-3,		60-18,	64+8)); 
			rectMySlotIcon[i] = ScreenResolution.RectX(new Rect( (width*i)+11,		27,	60-18,	60-18));
			
			// Only slots 0 through slotIndexSpecial get the normal background; the rest show the
			// empty texture.
			buttonMySlot[i].normal.background = i <= slotIndexSpecial ? textureMySlot :textureMySlotEmpty;
		}
		
		textMySlotName[slotIndexCoin] = "Coin";
		textMySlotName[slotIndexUpgrade] = "Upgrade";
		textMySlotName[slotIndexSpecial] = "Special";
		
		// Needs store assigned and the slot indices set, which InitStore does before StartStore.
		itemMySlot[slotIndexCoin] = store.GetItem(StoreManager.ListItemCoinDefault);
		itemMySlot[slotIndexUpgrade] = store.GetItem(StoreManager.ListItemUpgradeDefault);
		itemMySlot[slotIndexSpecial] = store.GetItem(StoreManager.ListItemSpecialDefault);
	}
	public virtual void InitItemList(string tmp)
	{
		float		width = 64;
		
		for (int i = 0; i < totalItemList; i++)
		{
			itemList[i] = new Items();
			// The fresh Items is replaced at once by the shared itemEmpty, so all empty entries
			// are the same object.
			itemList[i] = itemEmpty;
			
			// Item i sits at x = 64i+1, 62 wide, with its price strip below at y=63; e.g. i=5
			// starts at 321, the first entry of page 2.
			rectItemList[i] = ScreenResolution.RectX(new Rect( (width*i)+1,	0,		width-2,	62));
			rectPriceTexture[i] = ScreenResolution.RectX( new Rect( (width*i),	63,	width,	12));
			rectPrice[i] = ScreenResolution.RectX(new Rect(width*i, 58.5f, 62, 20));
			
			buttonItemList[i].normal.background = textureItemList;
		}
	}
	
	public virtual void SetItemListCoin()
	{
		// The slot highlight is drawn over this slot's name rect in OnGUI.
		rectMySlotSelected = rectMySlotName[slotIndexCoin];
		
		// Must equal the number of entries filled below; SetItemList processes exactly this many.
		curItemListCount = 4;
		
		itemList[0] = store.GetItem( StoreManager.ListItemCoin100 );
		itemList[1] = store.GetItem( StoreManager.ListItemCoin50 );
		itemList[2] = store.GetItem( StoreManager.ListItemCoin23 );
		itemList[3] = store.GetItem( StoreManager.ListItemCoin10 );
	}
	public virtual void SetItemListUpgrade()
	{
		rectMySlotSelected = rectMySlotName[slotIndexUpgrade];
		
		curItemListCount = 5;
		
		itemList[0] = store.GetItem(StoreManager.ListIndexBulletCashUpgradeBox);
		itemList[1] = store.GetItem(StoreManager.ListIndexBulletCashUpgradeDamage);
		itemList[2] = store.GetItem(StoreManager.ListIndexArmorCashUpgradeStat);
		itemList[3] = store.GetItem(StoreManager.ListItemPinupGirlCashUpgrade);
		itemList[4] = store.GetItem(StoreManager.ListItemCashAdFree);
	}
	public virtual void SetItemListSpecial()
	{
		rectMySlotSelected = rectMySlotName[slotIndexSpecial];
		
		curItemListCount = 5;
		
		itemList[0] = store.GetItem(StoreManager.ListItemCashCrossFire);
		itemList[1] = store.GetItem(StoreManager.ListItemUnlockRank);
		itemList[2] = store.GetItem(StoreManager.ListItemUnlockNormal);
		itemList[3] = store.GetItem(StoreManager.ListItemUnlockHard);
		itemList[4] = store.GetItem(StoreManager.ListItemUnlockExtreme);
	}
	
	/// <summary>
	/// Each valid branch empties the list first, so entries left from a longer category are cleared
	/// before the shorter one is written.
	/// </summary>
	public virtual void SetItemList(int index)
	{
		// Only the else branch sets this false, and it returns at once, so SetSelectedItem runs
		// for every valid category.
		bool isValid = true;
		
		if(index == slotIndexCoin)
		{
			EmptyItemList();
			SetItemListCoin();
		}
		else if(index == slotIndexUpgrade)
		{
			EmptyItemList();
			SetItemListUpgrade();
		}
		else if(index == slotIndexSpecial)
		{
			EmptyItemList();
			SetItemListSpecial();
		}
		else
		{
			// Any index other than the three category slots only logs. The old list, selection and
			// slot are kept.
			Debug.LogError("indexError, " + index);
			isValid = false;
			return;
		}
		
		// Cleared before the search so a match from the previous category does not carry over when
		// none matches now.
		rectItemListOwned = new Rect(0,0,0,0);
		for (int i = 0; i < curItemListCount; i++)
		{
			// A price of zero or less shows as "-".
			textPrice[i] = itemList[i].price <= 0 ? "-" : itemList[i].price.ToString();
			texturePrice[i] = itemList[i].texturePrice;
			textureItemListIcon[i] = itemList[i].textureItemList;
			
			if(itemMySlot[index].index == itemList[i].index)
				rectItemListOwned = rectItemList[i];
		}
		// Unused positions get the empty icon so all 15 cells still draw a background icon.
		for (int i = curItemListCount; i < totalItemList; i++)
			textureItemListIcon[i] = textureItemListEmpty;
		
		if(isValid)
			SetSelectedItem(0);
		
		curSlotIndex = index;
		
		// Integer division gives pages of five: 5 items give (4/5)+1 = 1 page, 6 give (5/5)+1 = 2,
		// and 0 gives (-1/5)+1 = 1 because C# truncates toward zero.
		totalItemListPage = ((curItemListCount-1)/itemCountPerPage) + 1;
	}
	
	/// <summary>
	/// An index at or past curItemListCount is ignored and the previous selection stays, e.g. after
	/// EmptyItemList sets the count to 0.
	/// </summary>
	public virtual void SetSelectedItem(int index)
	{
		if(index >= curItemListCount)
			return;
		
		rectItemListSelected = rectItemList[index];
		itemSelected = itemEmpty;
		itemSelected = itemList[index];
	}
	
	/// <summary>
	/// Resets count, selection, items, prices and icons, but not the selection or owned rects.
	/// </summary>
	public virtual void EmptyItemList()
	{
		curItemListCount = 0;
		itemSelected = itemEmpty;
		
		for (int i = 0; i < totalItemList; i++)
		{
			itemList[i] = itemEmpty;
			
			texturePrice[i] = null;
			textPrice[i] = string.Empty;
			textureItemListIcon[i] = null;
		}
	}
	
	/// <summary>
	/// Jumps to page 1 with no animation; prevMySlotPage is left as it was.
	/// </summary>
	public virtual void InitPageMySlot()
	{
		rectMySlotFlowArea.x = 0;
		curMySlotPage = 1;
	}
	public virtual void InitPageItemList()
	{
		rectItemListFlowArea.x = 0;
	}
	
	/// <summary>
	/// No bounds check is made; callers must keep curMySlotPage within 1..totalMySlotPage. From
	/// page 1, dir -1 gives page 2 and a target of -320 for a 320-wide page.
	/// </summary>
	public virtual void SetFlowMySlot(int dir)
	{
		prevMySlotPage = curMySlotPage;
		
		isFlowMySlot = true;
		
		switch (dir)
		{
			case 1:
				curMySlotPage--;
				dirFlow = dir;
				break;
			case -1:
				curMySlotPage++;
				dirFlow = dir;
				break;
			// An unknown dir leaves page and dirFlow unchanged, yet the flow flag is still set and
			// the target recomputed for the current page.
			default:
				Debug.LogError("dir error");
				break;
		}
		startPointMySlot = widthPageMySlot*(curMySlotPage-1)*-1;
		Debug.Log("startPointMySlot: " + startPointMySlot);
	}
	
	/// <summary>
	/// Same scheme as SetFlowMySlot, applied to the item list.
	/// </summary>
	public virtual void SetFlowItemList(int dir)
	{
		prevItemListPage = curItemListPage;
		
		isFlowItemList = true;
		
		switch (dir)
		{
			case 1:
				curItemListPage--;
				dirFlow = dir;
				break;
			case -1:
				curItemListPage++;
				dirFlow = dir;
				break;
			default:
				Debug.LogError("dir error");
				break;
		}	
		startPointItemList = widthPageItemList*(curItemListPage-1)*-1;
		Debug.Log("startPointItemList: " + startPointItemList);
		
	}
	
	/// <summary>
	/// Moves x by speed*dir each frame and stops once it is within one step of the target, then
	/// snaps exactly: with speed 32 and target -320, frame 9 leaves x=-288 (diff 32, continue) and
	/// frame 10 reaches -320 (diff 0, stop).
	/// </summary>
	public virtual void  FlowMySlot()
	{
		int		dir = dirFlow;
		float 	flow = speed*dir;
		
		rectMySlotFlowArea.x += flow;
		
		// Absolute values are compared, which works because page targets and x stay at or below
		// zero.
		float 	curX = Mathf.Abs(rectMySlotFlowArea.x);
		float 	stX = Mathf.Abs(startPointMySlot);
		float 	diff = Mathf.Abs(stX - curX);
		
		isFlowMySlot = ((diff >= speed)? true : false);
		if(!isFlowMySlot)
			rectMySlotFlowArea.x = startPointMySlot;
	}
	
	/// <summary>
	/// Same stepping and snap as FlowMySlot, toward startPointItemList.
	/// </summary>
	public virtual void FlowItemList()
	{
		int		dir = dirFlow;
		float 	flow = speed*dir;
		
		rectItemListFlowArea.x += flow;
		
		float 	curX = Mathf.Abs(rectItemListFlowArea.x);
		float 	stX = Mathf.Abs(startPointItemList);
		float 	diff = Mathf.Abs(stX - curX);
		
		isFlowItemList = ((diff >= speed)? true : false);
		if(!isFlowItemList)
			rectItemListFlowArea.x = startPointItemList;
		
	}
	
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Scroll animations advance once per frame only while their flags are set by SetFlow*.
		if(isFlowMySlot)
			FlowMySlot();
		
		if(isFlowItemList)
			FlowItemList();		
		
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Debug.Log("On Escape");
				// On Android the Escape key does what the Back button does: shop purchases are kept,
				// per-run item flags are cleared and the shop leaves to the menu.
				ResetItem();
				if(GlobalData.gDifficulty < 4)
					transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);							
				else
					transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);									
			}
		}
		
		// Looked up by name every frame and told to hide its banner while the shop is active.
		GameObject viewer = GameObject.Find("MobclixViewer");
		if(viewer != null)
			viewer.SendMessage("showBanner", false);
		
		// Runs at most about once a second; the balance is reloaded from storage before the points
		// are added and saved.
		if(Time.time - 1 > prevTapjoyCheckTime)
		{
			int 	point = TapjoyManager.getTapPoints();
			if(point > 0)
			{
				Debug.Log("Get Tapjoy Point: " + point);
				GlobalData.gPlayerMoney = PlayerData.GetMoney();
				GlobalData.gPlayerMoney += point;
				PlayerData.SaveMoney( GlobalData.gPlayerMoney );
			}
			
			prevTapjoyCheckTime = Time.time;
		}
	}
	
	/// <summary>
	/// Callback for GUI.Window; windowID is windowType as passed in OnGUI, and any unknown id shows
	/// the error window.
	/// </summary>
	public virtual void PopupWindow(int 		windowID)
	{
		if(windowID == StoreManager.WinTypeWaiting)
			WindowWaiting();
		else if(windowID == StoreManager.WinTypeNoCoin)
			WindowNoCoin();
		else if(windowID == StoreManager.WinTypePinup)
			WindowPinup();
		else if(windowID == StoreManager.WinTypeFailed)
			WindowFailed();
		else if(windowID == StoreManager.WinTypeAlreadyGot)
			WindowAlreadyGot();
		else
		{
			WindowError();
			Debug.LogError("win type error");
		}
		
	}
	
	/// <summary>
	/// Alignment is switched to centred for this label and restored to fontAlignment afterward, as
	/// in every popup below.
	/// </summary>
	public virtual void WindowWaiting()
	{
		String 	message = MessageLoader.GetCommonMessage(86);
		
		Rect rect = new Rect( 0,0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rect, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		// The close button exists only in the editor, so on a device this popup stays until code
		// calls ClosePopupWindow.
		if(Application.isEditor)
		{
			if(GUI.Button(rect, string.Empty, buttonEmpty))
			{
				ClosePopupWindow();
			}
		}
	}
	
	public virtual void WindowNoCoin()
	{
		String 	message = "You don't have enough game coin.\nDo you want to get more game coin?";
		
		// The label area is shortened by the cancel button height to leave room for the two
		// buttons below it.
		Rect rectLabel = new Rect( 0,0, rectPopup.width, rectPopup.height-textureCancel[0].height);
		
		Rect rectButtonCancel = ScreenResolution.RectX(new Rect(10, 90, textureCancel[0].width, textureCancel[0].height));
		Rect rectButtonMoreCoin = ScreenResolution.RectX(new Rect(178, 90, textureMoreCoin[0].width, textureMoreCoin[0].height));
		
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rectLabel, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		if(GUI.Button(rectButtonCancel, string.Empty, buttonCancel))
		{
			ClosePopupWindow();
		}
		
		// GotoMoreCoin also closes the popup, then switches the list to the coin category.
		if(GUI.Button(rectButtonMoreCoin, string.Empty, buttonMoreCoin))
		{
			GotoMoreCoin();
		}
	}
	
	public virtual void WindowPinup()
	{
		// The value is scaled by 10 and truncated, e.g. 2.57 becomes "25 %".
		int pp = (int)(GlobalData.gItemPinupgirl * 10);
		String message = pp + " %";
		
		Rect rect = new Rect( 0,0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rect, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		if(GUI.Button(rect, string.Empty, buttonEmpty))
		{
			ClosePopupWindow();
		}
	}
	
	public virtual void WindowFailed()
	{
		String 	message = MessageLoader.GetCommonMessage(12);
		
		Rect rect = new Rect( 0,0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rect, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		if(GUI.Button(rect, string.Empty, buttonEmpty))
		{
			ClosePopupWindow();
		}
	}
	
	public virtual void WindowAlreadyGot()
	{
		String 	message = MessageLoader.GetCommonMessage(13);
		
		Rect rect = new Rect( 0,0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rect, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		if(GUI.Button(rect, string.Empty, buttonEmpty))
		{
			ClosePopupWindow();
		}
	}
	
	/// <summary>
	/// Shows the same message id as WindowAlreadyGot.
	/// </summary>
	public virtual void WindowError()
	{
		String 	message = MessageLoader.GetCommonMessage(13);
		
		Rect rect = new Rect( 0,0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rect, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		if(GUI.Button(rect, string.Empty, buttonEmpty))
		{
			ClosePopupWindow();
		}
	}
	
	/// <summary>
	/// OnGUI draws the popup and dims the rest while isPopupWindowOpen is true.
	/// </summary>
	public virtual void OpenPopupWindow(int type)
	{
		isPopupWindowOpen = true;
		windowType = type;
	}
	
	public virtual void ClosePopupWindow()
	{
		isPopupWindowOpen = false;
		windowType = -1;
	}
	
	/// <summary>
	/// SendMessageUpwards calls LoadMenu on this object and its parents, asking for the loading
	/// page.
	/// </summary>
	public virtual void LoadGame()
	{
		transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuLoading);
		
	}
	
	public virtual void GotoMoreCoin()
	{
		ClosePopupWindow();
		
		InitPageMySlot();
		SetItemList(slotIndexCoin);
	}
	
	/// <summary>
	/// Only coin-type items add to money; any other type is ignored.
	/// </summary>
	public virtual void CalculateMoney(Items item)
	{
		if( item.type == StoreManager.ItemTypeCoin)
			money += item.price;
	}
	
	/// <summary>
	/// money is not cleared here, so each call adds the whole accumulated total again.
	/// </summary>
	public virtual void ReturnMoney()
	{
		GlobalData.gPlayerMoney += money;
		PlayerData.SaveMoney( GlobalData.gPlayerMoney);
	}
	
	/// <summary>
	/// Clears per-run bullet, oil, telescope and pinup flags and returns armor to the basic value;
	/// money and stored purchases are left alone.
	/// </summary>
	public virtual void ResetItem()
	{
		
		GlobalData.gBulletAPI99 = false;
		GlobalData.gBulletAPI108 = false;
		
		GlobalData.gItemOil = 0;
		GlobalData.gItemOilSmall = false;
		GlobalData.gItemOilLarge = false;
		GlobalData.gItemOilCash = false;
		GlobalData.gItemOilUsed = false;
		
		GlobalData.gItemTelescope = false;
		GlobalData.gItemTelescopeNew = false;
		
		GlobalData.gCurPinupGirl = 0;
		GlobalData.gItemPinupgirl = 0;		
		
		GlobalData.gItemArmor = GlobalData.gItemArmorBasic;
	}
	
	/// <summary>
	/// Replaces the current slot's item with the store item and moves the owned mark; if no list
	/// entry matches, rectItemListOwned keeps its earlier value.
	/// </summary>
	public virtual void EquipItems(int index)
	{
		Debug.Log("equip: " + index);
		
		Items		item = null;
		item = store.GetItem(index);
		
		itemMySlot[curSlotIndex] = item;
		
		for (int i = 0; i < curItemListCount; i++)
		{
			if(itemMySlot[curSlotIndex].index == itemList[i].index)
				rectItemListOwned = rectItemList[i];
		}
	}
	
	/// <summary>
	/// Returns false when the selected item cannot be bought now: unlock items with a price of zero
	/// or less, upgrades PlayerData reports as done, an owned cross-fire item or active ad-free.
	/// OnGUI uses it both to show Buy and to allow purchase on a second click.
	/// </summary>
	public virtual bool SetBuyButton()
	{
		bool isValid = true;
		
		if(itemSelected.index == StoreManager.ListItemUnlockRank && itemSelected.price <= 0)
			isValid = false;
		if(itemSelected.index == StoreManager.ListItemUnlockNormal && itemSelected.price <= 0)
			isValid = false;
		if(itemSelected.index == StoreManager.ListItemUnlockHard && itemSelected.price <= 0)
			isValid = false;
		if(itemSelected.index == StoreManager.ListItemUnlockExtreme && itemSelected.price <= 0)
			isValid = false;
		if(itemSelected.index == StoreManager.ListIndexBulletCashUpgradeBox && PlayerData.GetUpgradeBulletBoxStatus())
			isValid = false;
		if(itemSelected.index == StoreManager.ListIndexBulletCashUpgradeDamage && PlayerData.GetUpgradeBulletDamageStatus())
			isValid = false;
		if(itemSelected.index == StoreManager.ListIndexArmorCashUpgradeStat && PlayerData.GetUpgradeArmorStatus())
			isValid = false;
		if(itemSelected.index == StoreManager.ListItemPinupGirlCashUpgrade && PlayerData.GetUpgradePinupStatus())
			isValid = false;
		if(itemSelected.index == StoreManager.ListItemCashCrossFire && PlayerData.GetItemCrossFire())
			isValid = false;
		if(itemSelected.index == StoreManager.ListItemCashAdFree && MobclixViewer.gAdFree)
			isValid = false;
		return isValid;
	}
	
	/// <summary>
	/// Overlays the owned texture by fixed list position, so these positions must follow the order
	/// used in SetItemListUpgrade and SetItemListSpecial.
	/// </summary>
	public virtual void CheckItemUpgrade()
	{
		if(curSlotIndex == slotIndexUpgrade)
		{
			if(PlayerData.GetUpgradeBulletBoxStatus())
				GUI.DrawTexture(rectItemList[0], textureItemListOwned);
			if(PlayerData.GetUpgradeBulletDamageStatus())
				GUI.DrawTexture(rectItemList[1], textureItemListOwned);
			if(PlayerData.GetUpgradeArmorStatus())
				GUI.DrawTexture(rectItemList[2], textureItemListOwned);
			if(PlayerData.GetUpgradePinupStatus())
				GUI.DrawTexture(rectItemList[3], textureItemListOwned);
			if(MobclixViewer.gAdFree)
				GUI.DrawTexture(rectItemList[4], textureItemListOwned);
		}
		else if(curSlotIndex == slotIndexSpecial)
		{
			if(PlayerData.GetItemCrossFire())
				GUI.DrawTexture(rectItemList[0], textureItemListOwned);
		}
		
	}
	
	/// <summary>
	/// Draw order matters: later calls draw on top, and state set early (enabled, color, alignment)
	/// affects everything drawn after it in this pass.
	/// </summary>
	public virtual void  OnGUI()
	{
		fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
		fontHelveticaYellow.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture(rectBackground, textureBackground);
		
		#region popup window
		if(isPopupWindowOpen)
		{
			// GUI.Window returns the window's possibly moved rect, which is stored for the next
			// frame.
			rectPopup = GUI.Window(windowType, rectPopup, PopupWindow, string.Empty, stylePopupWindow);
			
			// Everything drawn after this in the pass is disabled and 70% transparent, so only the
			// popup responds while it is open.
			GUI.enabled = false;
			float a = 0.7f;
			Color c = GUI.color;
			c.a = a;
			GUI.color = c;
		}
		else
		{
			GUI.enabled = true;
		}
		#endregion
		
		if(GUI.Button(rectButtonBack, string.Empty , buttonBack))
		{	
			ResetItem();
			if(GlobalData.gDifficulty < 4)
				transform.SendMessageUpwards("LoadMenu",MenuManager.PageMenuMain);
			else
				transform.SendMessageUpwards("LoadMenu",MenuManager.PageMenuMain);
		}
		
		GUI.DrawTexture(rectFreeCoin, textureFreeCoin);
		// An invisible button over the free-coin texture opens Tapjoy offers.
		if(GUI.Button(rectFreeCoin, string.Empty, buttonEmpty))
			TapjoyManager.showOffers();
		
		bool	isUpdate = false;
		int 	i;
		
		#region draw & input Slots
		// The outer group clips to the visible page and the inner group's x offset scrolls the
		// content; rects inside are relative to the flow area.
		GUI.BeginGroup( rectMySlotShowingArea );
		
		GUI.BeginGroup( rectMySlotFlowArea );
		
		// The highlight is drawn first so the slot buttons and icons appear over it.
		GUI.DrawTexture(rectMySlotSelected, textureMySlotSelected);
		
		for (i = 0; i < totalMySlot; i++)
		{
			GUI.Label(rectMySlotName[i], textMySlotName[i], fontHelveticaWhite);
			
			if(GUI.Button(rectMySlot[i], string.Empty, buttonMySlot[i]))
			{
				// Every one of the 15 slots is clickable and passes its index to SetItemList.
				SetItemList(i);
			}
			
			if(itemMySlot[i].textureMySlot != null)
				GUI.DrawTexture(rectMySlotIcon[i], itemMySlot[i].textureMySlot);
		}
		
		GUI.EndGroup();
		
		GUI.EndGroup();
		
		#endregion
		
		#region draw & input Inventory
		GUI.BeginGroup( rectItemListShowingArea );
		
		GUI.BeginGroup( rectItemListFlowArea );
		
		GUI.DrawTexture(rectItemListSelected, textureItemListSelected);
		
		for (i = 0; i < totalItemList; i++)
		{
			if(texturePrice[i] != null)
				GUI.DrawTexture(rectPriceTexture[i], texturePrice[i]);
			
			// Cash-type items have their price in yellow, all others in white.
			GUI.Label(rectPrice[i], textPrice[i], (itemList[i].type == StoreManager.ItemTypeCash)? fontHelveticaYellow : fontHelveticaWhite);
			
			if(GUI.Button(rectItemList[i], string.Empty, buttonItemList[i]))
			{
				// The first click on an entry selects it; a second click on the selected entry
				// buys it if SetBuyButton allows.
				if(itemList[i].index == itemSelected.index && SetBuyButton())
				{
					isUpdate = store.PurchaseItem(itemSelected);
					// After an unlock purchase the special list is rebuilt so unlock prices and
					// texts refresh, then entry 1 is selected again.
					if(itemSelected.index == StoreManager.ListItemUnlockRank || 
						itemSelected.index == StoreManager.ListItemUnlockNormal || 
						itemSelected.index == StoreManager.ListItemUnlockHard || 
						itemSelected.index == StoreManager.ListItemUnlockExtreme)
					{
						store.GetUnlockText();
						SetItemList(slotIndexSpecial);
						SetSelectedItem(1);
					}
					// Only a purchase the store reports as done is counted toward money.
					if(isUpdate)
						CalculateMoney(itemSelected);
				}
				else
					SetSelectedItem(i);
				
			}
			
			// Icons are drawn after the button so they appear on top of its background.
			if(textureItemListIcon[i] != null)
				GUI.DrawTexture(rectItemList[i], textureItemListIcon[i]);
		}
		
		// Called inside the groups so its rectItemList positions use flow-area coordinates.
		CheckItemUpgrade();
		
		GUI.EndGroup();
		
		GUI.EndGroup();
		
		#endregion
		
		#region Item detail
		GUI.BeginGroup(rectSelectedItemDetailArea);
		
		GUI.Label(rectSelectedItemName, itemSelected.name, fontHelveticaWhite);
		
		// Detail text is drawn top-left for wrapped paragraphs, then the resting alignment is
		// restored.
		fontHelveticaWhite.alignment = TextAnchor.UpperLeft;
		GUI.Label(rectSelectedItemDetail, itemSelected.textDetail, fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
		
		GUI.EndGroup();
		
		// The Buy button is drawn and clickable only while SetBuyButton is true and uses the same
		// purchase path as the second click.
		if(SetBuyButton())
		{
			if(GUI.Button(rectSelectedItemBuy, string.Empty, buttonBuy))
			{
				isUpdate = store.PurchaseItem(itemSelected);
				if(itemSelected.index == StoreManager.ListItemUnlockRank || 
					itemSelected.index == StoreManager.ListItemUnlockNormal || 
					itemSelected.index == StoreManager.ListItemUnlockHard || 
					itemSelected.index == StoreManager.ListItemUnlockExtreme)
				{
					store.GetUnlockText();
					SetItemList(slotIndexSpecial);
					SetSelectedItem(1);
				}
				if(isUpdate)
					CalculateMoney(itemSelected);
			}
		}
		#endregion
		
		// Shows the global balance, which Update's Tapjoy polling and purchases can change between
		// frames.
		GUI.Label(rectPlayerMoney, GlobalData.gPlayerMoney.ToString(), fontHelveticaWhite);
		fontHelveticaWhite.alignment = fontAlignment;
	}
}
