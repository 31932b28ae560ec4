/*
 * Draws an immediate-mode store screen and keeps its state. The screen has a strip of equipment
 * slots across the top, a strip listing the items for the selected slot's category, a detail panel
 * with a Buy button, and modal popups. InitStore must run first: it finds the StoreManager and
 * fixes the slot indices, then either builds everything (textures, layout rects, slot contents)
 * or, on later visits, only rebuilds layout and reloads the lists. OnGUI redraws every frame and
 * turns clicks into SetItemList, SetSelectedItem and store.PurchaseItem calls, while Update
 * animates the page slides those clicks start. Coin purchases accumulate in money and are added to
 * the saved balance when the player leaves through Back or Android Escape.
 */
using UnityEngine;

[System.Serializable]
public class StoreGUI : MonoBehaviour {
	// state
	public StoreManager store;
	/// <summary>
	/// Set by LoadStore once the first full setup has run. InitStore reads it to choose between the
	/// full StartStore path and the lighter ResetStore plus LoadStore path.
	/// </summary>
	public bool isStoreStarted		= false;

	/// <summary>
	/// Id of the popup to show while isPopupWindowOpen is set. OnGUI passes it to GUI.Window as the
	/// window id, PopupWindow maps it to a StoreManager window type, and ClosePopupWindow sets it
	/// to -1.
	/// </summary>
	public int windowType;

	// item list old
	[System.NonSerialized]
	public static int itemCountPerPage	= 5;
	
	/// <summary>
	/// Each strip has 15 cells spaced 64 layout units apart. The 960-unit flow areas hold all of
	/// them, while the 320-unit showing areas show five at a time, which matches itemCountPerPage
	/// above.
	/// </summary>
	[System.NonSerialized]
	public static int totalMySlot		= 15;
	[System.NonSerialized]
	public static int totalItemList		= 15;
	
	/// <summary>
	/// Slot whose category fills the item list. SetItemList changes it only for a known slot index,
	/// and SetBuyButton and EquipItems read itemMySlot at this index.
	/// </summary>
	public int curSlotIndex = 1;	
	/// <summary>
	/// Number of leading itemList entries that are real items (3 or 4 in the listed categories).
	/// Cells from here up to totalItemList hold itemEmpty and show the empty icon.
	/// </summary>
	public int curItemListCount;

	/// <summary>
	/// Distance a strip moves per Update during a page slide. SetVars sets it to a tenth of the
	/// slot showing area's width, and both strips use it.
	/// </summary>
	public float speed;
	
	/// <summary>
	/// Sign of a slide step: Next lowers the flow area's x to reveal later cells, and Prev raises
	/// it.
	/// </summary>
	[System.NonSerialized]
	public static int dirNext		= -1;
	[System.NonSerialized]
	public static int dirPrev		= 1;
	
	/// <summary>
	/// True while the slot strip is sliding. Update calls FlowMySlot every frame until FlowMySlot
	/// clears it.
	/// </summary>
	public bool isFlowMySlot = false;
	public int totalMySlotPage;
	/// <summary>
	/// Pages are numbered from 1. SetFlowMySlot copies the old page into prevMySlotPage before
	/// changing curMySlotPage.
	/// </summary>
	public int curMySlotPage;
	public int prevMySlotPage;
	
	public bool isFlowItemList = false;
	public int totalItemListPage;
	public int curItemListPage;
	public int prevItemListPage;

	/// <summary>
	/// Target x of the slot flow area for the current page, equal to -(page - 1) * widthPageMySlot,
	/// so it is zero or negative.
	/// </summary>
	public float startPointMySlot;
	public float startPointItemList;
	
	public float widthPageMySlot;
	public float widthPageItemList;
	
	public float limitedStartPointMySlot;
	public float limitedStartPointItemList;
	
	/// <summary>
	/// Direction of the running slide. Both strips share it, and SetFlowMySlot and SetFlowItemList
	/// each overwrite it.
	/// </summary>
	public int dirFlow;
	
	// gui assets
	public Texture2D textureBackground;
	public Texture2D texturePopup;
	
	/// <summary>
	/// Two-state button art. SetVars uses element 0 as the style's normal background and element 1
	/// as its pressed (active) background.
	/// </summary>
	public Texture2D[] textureStart	= new Texture2D[2];
	public Texture2D[] textureBuy	= new Texture2D[2];
	public Texture2D[] textureOK	= new Texture2D[2];
	public Texture2D[] textureCancel= new Texture2D[2];
	public Texture2D[] textureMoreCoin	= new Texture2D[2];
	public Texture2D[] textureBack	= new Texture2D[2];
	
	public Texture2D textureMySlotSelected;
	public Texture2D textureMySlot;
	public Texture2D textureMySlotEmpty;
	public Texture2D textureMySlotUpgrade;
	
	public Texture2D textureItemListSelected;
	public Texture2D textureItemListOwned;
	public Texture2D textureItemList;
	public Texture2D textureItemListEmpty;
	/// <summary>
	/// Element 0 marks one upgrade. Element 1 marks both bullet upgrades, as chosen in
	/// CheckItemUpgrade.
	/// </summary>
	public Texture2D[] textureItemUpgrade = new Texture2D[2];
	
	public Texture2D textureEmptyOilSlot;
	public Texture2D textureEmptyTelescope;
	public Texture2D textureEmptyPinupGirl;
	
	public Texture2D texturePinupEffectBG;
	
	// gui area
	public bool isPopupWindowOpen	= false;
	
	/// <summary>
	/// Coin total bought during this visit. InitStore clears it, and ReturnMoney adds it to the
	/// player's saved balance.
	/// </summary>
	public float money;

	public Rect rectBackground;
	
	public Rect rectPopup;
	
	public GUIStyle stylePopupWindow;
	
	public Rect rectPlayerMoney;
	
	// button area
	public Rect rectButtonBack;
	public Rect rectButtonStart;
	
	public GUIStyle buttonEmpty;
	public GUIStyle buttonBack;
	public GUIStyle buttonStart;
	public GUIStyle buttonMoreCoin;
	public GUIStyle buttonBuy;
	public GUIStyle buttonOK;
	public GUIStyle buttonCancel;
	
	// my slot area
	public Rect rectMySlotPrev;
	public Rect rectMySlotNext;
	
	/// <summary>
	/// The showing area is a 320-wide clipping group. The 960-wide flow area inside it is shifted
	/// along x to scroll the cells.
	/// </summary>
	public Rect rectMySlotShowingArea;
	public Rect rectMySlotFlowArea;
	
	public Rect[] rectMySlot	= new Rect[totalMySlot];
	public Rect[] rectMySlotIcon = new Rect[totalMySlot];
	public Rect[] rectMySlotName = new Rect[totalMySlot];
	
	/// <summary>
	/// Highlight drawn behind the selected category's name. Each SetItemList* method points it at
	/// that slot's name rect.
	/// </summary>
	public Rect rectMySlotSelected;
	
	public GUIStyle[] buttonMySlot				= new GUIStyle[totalMySlot];
	public string[] textMySlotName				= new string[totalMySlot];
	
	/// <summary>
	/// Slot positions for each category. InitStore assigns 0 to 6, and SetItemList matches its
	/// argument against them. Cells after the pinup slot are placeholders with no category.
	/// </summary>
	public int slotIndexCoin		= 0;
	public int slotIndexBullet;
	public int slotIndexArmor;
	public int slotIndexOil;
	public int slotIndexTelescope;
	public int slotIndexAmulet;
	public int slotIndexPinupgirl;
	
	// item list area
	public Rect rectItemListPrev;
	public Rect rectItemListNext;
	
	public Rect rectItemListShowingArea;
	public Rect rectItemListFlowArea;
	
	public Rect[] rectItemList					= new Rect[totalItemList];
	public GUIStyle[] buttonItemList			= new GUIStyle[totalItemList];
	
	public Rect[] rectPriceTexture				= new Rect[totalItemList];
	public Rect[] rectPrice						= new Rect[totalItemList];
	public string[] textPrice					= new string[totalItemList];
	public Texture2D[] texturePrice				= new Texture2D[totalItemList];
	
	public Texture2D[] textureItemListIcon						= new Texture2D[totalItemList];
	
	/// <summary>
	/// rectItemListSelected marks the selected item's cell. rectItemListOwned marks the cell
	/// holding the item already in the current slot, or is a zero rect when no cell matches.
	/// </summary>
	public Rect rectItemListSelected;
	public Rect rectItemListOwned;
	
	public Rect rectPinupEffectBG;
	
	// selected item area
	public Rect rectSelectedItemDetailArea;
	public Rect rectSelectedItemName;
	public Rect rectSelectedItemDetail;
	public Rect rectSelectedItemBuy;
	
	// font
	public GUIStyle fontHelveticaWhite;
	public GUIStyle fontHelveticaYellow;
	
	[System.NonSerialized]
	public static TextAnchor fontAlignment	= TextAnchor.LowerCenter;
	
	// item
	public Items itemSelected				= new Items();
	/// <summary>
	/// Single static placeholder. EmptyItemList and InitItemList put this one object into every
	/// unused list cell, so a change to it shows in all of them.
	/// </summary>
	[System.NonSerialized]
	public static Items itemEmpty			= new Items();
	/// <summary>
	/// Item currently in each slot. OnGUI draws its textureMySlot, and SetItemList, EquipItems and
	/// SetBuyButton compare its index with list items.
	/// </summary>
	public Items[] itemMySlot				= new Items[totalMySlot];
	public Items[] itemList					= new Items[totalItemList];
	
	// texture
	public Texture2D textureArea;
	
	public GUIStyle buttonArea;

	
	/// <summary>
	/// Full first-time build. LoadTextures must come before SetVars, because SetVars reads texture
	/// sizes and assigns the textures to styles. LoadStore then needs the slot contents that
	/// SetVars creates. buttonArea must already hold a GUIStyle, since its background is written
	/// directly.
	/// </summary>
	public void StartStore() {
		textureArea		= (Texture2D)Resources.Load(WelriNorFilePath.TextureArea, typeof(Texture2D));
		buttonArea.normal.background		= textureArea;
		
		LoadTextures();
		SetVars();
		LoadStore();
	}

	/// <summary>
	/// Entry point for each visit. It must set store and the slot indices before StartStore or
	/// ResetStore runs, because InitMySlot reads both through SetVars.
	/// </summary>
	public void InitStore() {
		store			= (StoreManager)gameObject.GetComponent(typeof(StoreManager));

		// Prefers a StoreManager on this GameObject and falls back to the one on the object named
		// Store.
		if(!store) store		= (StoreManager)GameObject.Find("Store").GetComponent(typeof(StoreManager));
		
		// Reloads the saved balance so the balance label and purchases start from the stored
		// value.
		GlobalData.gPlayerMoney = PlayerData.GetMoney();
		
		slotIndexCoin		= 0;
		slotIndexBullet		= 1;
		slotIndexArmor		= 2;
		slotIndexOil		= 3;
		slotIndexTelescope	= 4;
		slotIndexAmulet		= 5;
		slotIndexPinupgirl	= 6;
		
		money			= 0;
		
		// Later visits skip LoadTextures and keep the textures loaded the first time.
		if(isStoreStarted){
			ResetStore();
			LoadStore();
		}
		else{
			StartStore();
		}
	}
	
	/// <summary>
	/// Rebuilds layout, styles, page counters and slot contents. It does not load a category list;
	/// LoadStore does that afterwards.
	/// </summary>
	public void ResetStore() {
		Debug.Log("reset store");
		
		SetVars();
	}
	
	/// <summary>
	/// GotoMoreCoin closes any popup, puts the slot strip on page 1 and loads the coin list.
	/// SetItemList(1) then switches to the bullet slot, so each visit opens on the bullet list with
	/// its first item selected.
	/// </summary>
	public void LoadStore() {
		GotoMoreCoin();
	
		SetItemList(1);
		
		isStoreStarted		= true;
	}
	
	/// <summary>
	/// Reloads the current category so prices, icons and the owned marker match the store's state.
	/// The selection returns to the first item.
	/// </summary>
	public void RefreshItemList() {
		Debug.Log("refresh item list");
		
		SetItemList(curSlotIndex);
	}
	
	/// <summary>
	/// Loads every texture the screen uses from Resources by path. SetVars reads the width and
	/// height of the popup, pinup background, Back, Start, Buy, and later Cancel and More Coin
	/// textures, so those resources must exist.
	/// </summary>
	public void LoadTextures() {
		// bg
		textureBackground		= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXBackground, typeof(Texture2D));
		texturePopup			= (Texture2D)Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D));
		
		// button
		textureStart[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXStart1, typeof(Texture2D));
		textureStart[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXStart2, typeof(Texture2D));

		textureBuy[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXBuy1, typeof(Texture2D));
		textureBuy[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXBuy2, typeof(Texture2D));

		textureOK[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK1, typeof(Texture2D));
		textureOK[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK2, typeof(Texture2D));

		textureCancel[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonCancel1, typeof(Texture2D));
		textureCancel[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonCancel2, typeof(Texture2D));

		textureMoreCoin[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXMoreCoin1, typeof(Texture2D));
		textureMoreCoin[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXMoreCoin2, typeof(Texture2D));

		textureBack[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D));
		textureBack[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D));

		// list
		textureMySlotSelected	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXMySlotSelected, typeof(Texture2D));
		textureMySlot			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXMySlotBG, typeof(Texture2D));
		textureMySlotEmpty			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXMySlotBGEmpty, typeof(Texture2D));
		
		textureItemListSelected	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemListSelected, typeof(Texture2D));
		textureItemListOwned	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemListOwned, typeof(Texture2D));
		textureItemList			= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemListBG, typeof(Texture2D));
		textureItemListEmpty	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemListBGEmpty, typeof(Texture2D));
		
		textureItemUpgrade[0]	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemUpgrade1, typeof(Texture2D));
		textureItemUpgrade[1]	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemUpgrade2, typeof(Texture2D));
		textureMySlotUpgrade	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemUpgradeSlot, typeof(Texture2D));

		textureEmptyOilSlot		= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemEmptyOil, typeof(Texture2D));
		textureEmptyTelescope	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXItemEmptyTelescope, typeof(Texture2D));
		textureEmptyPinupGirl	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXEmptyPinupGirl, typeof(Texture2D));
		
		// pinup effect bg
		texturePinupEffectBG	= (Texture2D)Resources.Load(WelriNorFilePath.TextureBXPinupEffectBG, typeof(Texture2D));
	}
	
	/// <summary>
	/// Computes each layout rect in a 480 by 320 frame and passes it through
	/// ScreenResolution.RectX. It also sets up the button styles and fonts, resets both strips'
	/// page counters, and rebuilds the slot and list contents.
	/// </summary>
	public void SetVars() {
		rectBackground			= ScreenResolution.RectX(new Rect(0, 0, 480, 320));
		
		
		// popup window
		float popupWidth		= texturePopup.width;
		float popupHeight		= texturePopup.height;
		float posX				= (480 - popupWidth) / 2f;
		float posY				= (320 - popupHeight) / 2f;
		
		rectPopup				= ScreenResolution.RectX(new Rect(posX, posY, popupWidth, popupHeight));
		stylePopupWindow.normal.background		= texturePopup;

		// pinup effect bg
		float bgWidth			= texturePinupEffectBG.width;
		float bgHeight			= texturePinupEffectBG.height;
		float posBgX			= (popupWidth - bgWidth) / 2f;
		float posBgY			= (popupHeight - bgHeight) / 2f;
		rectPinupEffectBG		= ScreenResolution.RectX(new Rect(posBgX, posBgY, bgWidth, bgHeight));

		// player money
		rectPlayerMoney			= ScreenResolution.RectX(new Rect(108, 288, 90, 20));
		
		// button area
		rectButtonBack			= ScreenResolution.RectX(new Rect(445, 5, textureBack[0].width, textureBack[0].height));
		rectButtonStart			= ScreenResolution.RectX(new Rect(368, 281, textureStart[0].width, textureStart[0].height));
		
		
		// my slot area	
		rectMySlotPrev			= ScreenResolution.RectX(new Rect(15, 45, 60, 50));
		rectMySlotNext			= ScreenResolution.RectX(new Rect(405, 45, 60, 50));
		
		rectMySlotShowingArea	= ScreenResolution.RectX(new Rect(80, 25, 320, 72));
		rectMySlotFlowArea		= ScreenResolution.RectX(new Rect(0, 0, 960, 72));
		
		// One page equals one showing-area width. limitedStartPointMySlot is the flow width minus
		// one page.
		widthPageMySlot			= rectMySlotShowingArea.width;	
		limitedStartPointMySlot	= rectMySlotFlowArea.width - widthPageMySlot;
		

		// item list area
		rectItemListPrev			= ScreenResolution.RectX(new Rect(15, 102, 60, 70));
		rectItemListNext			= ScreenResolution.RectX(new Rect(405, 102, 60, 70));
		
		rectItemListShowingArea		= ScreenResolution.RectX(new Rect(80, 101, 320, 75));
		rectItemListFlowArea		= ScreenResolution.RectX(new Rect(0, 0, 960, 75));
		
		widthPageItemList			= rectItemListShowingArea.width;	
		limitedStartPointItemList	= rectItemListFlowArea.width - widthPageItemList;
			
		
		// selected item area
		rectSelectedItemDetailArea	= ScreenResolution.RectX(new Rect(45, 180, 390, 90));
		rectSelectedItemName		= ScreenResolution.RectX(new Rect(0, 0, 390, 18));
		rectSelectedItemDetail		= ScreenResolution.RectX(new Rect(10, 22, 370, 65));
		rectSelectedItemBuy		= ScreenResolution.RectX(new Rect(210, 281, textureBuy[0].width, textureBuy[1].height));
		
		
		// button
		buttonBack.normal.background			= textureBack[0];
		buttonBack.active.background			= textureBack[1];
		
		buttonStart.normal.background			= textureStart[0];
		buttonStart.active.background			= textureStart[1];
		
		buttonMoreCoin.normal.background		= textureMoreCoin[0];
		buttonMoreCoin.active.background		= textureMoreCoin[1];
		
		buttonBuy.normal.background				= textureBuy[0];
		buttonBuy.active.background				= textureBuy[1];
		
		buttonOK.normal.background				= textureOK[0];
		buttonOK.active.background				= textureOK[1];
		
		buttonCancel.normal.background			= textureCancel[0];
		buttonCancel.active.background			= textureCancel[1];
	
		
		// font
		fontHelveticaWhite.font				= (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelveticaWhite.normal.textColor	= Color.white;
		fontHelveticaWhite.alignment		= fontAlignment;
		fontHelveticaWhite.wordWrap		= true;
		
		fontHelveticaYellow.font			= (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelveticaYellow.normal.textColor= Color.yellow;
		fontHelveticaYellow.alignment		= fontAlignment;
		fontHelveticaYellow.wordWrap		= true;

		// A tenth of a page, so a slide takes ten Update steps when the width divides evenly.
		// FlowMySlot snaps the final position.
		speed					= rectMySlotShowingArea.width / 10;
		
		// The slot strip has two pages: cells 0 to 4, then cells 5 to 9. The item list starts with
		// one page, and SetItemList recalculates that count.
		totalMySlotPage			= 2;
		curMySlotPage			= 1;
		prevMySlotPage			= 1;
		
		totalItemListPage		= 1;
		curItemListPage			= 1;
		prevItemListPage		= 1;
		
		// InitMySlot uses store, so SetVars may run only after InitStore has set it.
		InitMySlot(string.Empty);
		InitItemList(string.Empty);
	}
	
	/// <summary>
	/// Lays out the 15 slot cells, names the seven category slots, and fills the coin, bullet,
	/// armor and amulet slots with defaults. The store's unlock status then sets bullet, armor, oil
	/// and telescope. The pinup slot keeps the new Items from the loop. tmp is not read.
	/// </summary>
	public void InitMySlot(string tmp) {
		float slotWidth			= 64.0f;
		
		// Cell i puts its name at x = 64i, its button at 64i + 10 and its icon at 64i + 11; for
		// example, cell 2 puts its button at 138. Each buttonMySlot element must already hold a
		// GUIStyle.
		for(int i= 0; i < totalMySlot; i++){
			itemMySlot[i]		= new Items();
			
			rectMySlotName[i]		= 
				ScreenResolution.RectX(new Rect(slotWidth * i, 3, slotWidth, 20));
			rectMySlot[i]			= 
				ScreenResolution.RectX(new Rect((slotWidth * i) + 10, -3, 44, 72));
			rectMySlotIcon[i]		= 
				ScreenResolution.RectX(new Rect((slotWidth * i) + 11, 27, 42, 42));
		
			// Cells past the pinup slot (7 to 14) get the empty background.
			buttonMySlot[i].normal.background			= (i > slotIndexPinupgirl) ? textureMySlotEmpty : textureMySlot;
		}
		
		// init slot name
		textMySlotName[slotIndexCoin]	= "Coin";
		textMySlotName[slotIndexBullet]	= "Ammo.";
		textMySlotName[slotIndexArmor]	= "Armor";
		textMySlotName[slotIndexOil]	= "Oil";
		textMySlotName[slotIndexTelescope] = "Scope";
		textMySlotName[slotIndexAmulet]	= "Amulet";
		textMySlotName[slotIndexPinupgirl]	= "Pinup";
		
		
		// init slot default item
		itemMySlot[slotIndexCoin]	= store.GetItem(StoreManager.ListItemCoinDefault);
		itemMySlot[slotIndexBullet]	= store.GetItem(StoreManager.ListIndexBulletAPx81SR);
		itemMySlot[slotIndexArmor]	= store.GetItem(StoreManager.ListIndexArmorOld);
		itemMySlot[slotIndexAmulet] = store.SetAmulet();
		
		// set equipped item
		itemMySlot[slotIndexBullet]	= store.GetUnlockBulletStatus();
		itemMySlot[slotIndexArmor]	= store.GetUnlockArmorStatus();
		itemMySlot[slotIndexOil]	= store.GetUnlockOilStatus();
		itemMySlot[slotIndexTelescope]	= store.GetUnlockTelescopeStatus();
	}
		
	/// <summary>
	/// Sets all 15 list cells to the shared itemEmpty and lays them out. Each cell has a 62-unit
	/// icon square at 64i + 1, a price strip at y 63, and a price label starting at y 58.5 that
	/// overlaps the strip. Each buttonItemList element must already hold a GUIStyle. tmp is not
	/// read.
	/// </summary>
	public void InitItemList(string tmp) {
		float itemWidth			= 64.0f;
	
		for(int i = 0; i < totalItemList; i++){
			itemList[i] = new Items();
			itemList[i] = itemEmpty;
			
			rectItemList[i]	= 
				ScreenResolution.RectX(new Rect((itemWidth * i) + 1, 0, 62, 62));
			
			rectPriceTexture[i]	= 
				ScreenResolution.RectX(new Rect(itemWidth * i, 63, itemWidth, 12));
			rectPrice[i]	= 
				ScreenResolution.RectX(new Rect(itemWidth * i, 58.5f, 62, 20));
		
			
		
			buttonItemList[i].normal.background		= 
				textureItemList;
		}	
	}
	
	/// <summary>
	/// Each SetItemList* method points the slot highlight at its category and fills the first
	/// curItemListCount cells in display order. SetItemList empties the list before calling one of
	/// them.
	/// </summary>
	public void SetItemListCoin() {
		rectMySlotSelected			= rectMySlotName[slotIndexCoin];

		curItemListCount		= 4;
		
		itemList[0]				= store.GetItem(StoreManager.ListItemCoin100);
		itemList[1]				= store.GetItem(StoreManager.ListItemCoin50);
		itemList[2]				= store.GetItem(StoreManager.ListItemCoin23);
		itemList[3]				= store.GetItem(StoreManager.ListItemCoin10);
	}
	
	public void SetItemListBullet() {
		rectMySlotSelected			= rectMySlotName[slotIndexBullet];

		curItemListCount		= 4;
		
		itemList[0]				= store.GetItem(StoreManager.ListIndexBulletCashAPI108);
		itemList[1]				= store.GetItem(StoreManager.ListIndexBulletAPx81SR);
		itemList[2]				= store.GetItem(StoreManager.ListIndexBulletAPI99);
		itemList[3]				= store.GetItem(StoreManager.ListIndexBulletAPI108);
	}
	
	public void SetItemListArmor() {
		rectMySlotSelected			= rectMySlotName[slotIndexArmor];

		curItemListCount		= 4;
		
		itemList[0]				= store.GetItem(StoreManager.ListIndexArmorCashUpgrade);
		itemList[1]				= store.GetItem(StoreManager.ListIndexArmorOld);
		itemList[2]				= store.GetItem(StoreManager.ListIndexArmorNew);
		itemList[3]				= store.GetItem(StoreManager.ListIndexArmorUpgrade);
	}
	
	public void SetItemListOil() {
		rectMySlotSelected			= rectMySlotName[slotIndexOil];

		curItemListCount		= 3;
		
		itemList[0]				= store.GetItem(StoreManager.ListIndexOilCashLarge);
		itemList[1]				= store.GetItem(StoreManager.ListIndexOilSmall);
		itemList[2]				= store.GetItem(StoreManager.ListIndexOilLarge);
	}
	
	public void SetItemListTelescope() {
		rectMySlotSelected			= rectMySlotName[slotIndexTelescope];

		curItemListCount		= 3;
		
		itemList[0]				= store.GetItem(StoreManager.ListIndexTelescopeCashNew);
		itemList[1]				= store.GetItem(StoreManager.ListIndexTelescopeOld);
		itemList[2]				= store.GetItem(StoreManager.ListIndexTelescopeNew);
	}
	
	public void SetItemListAmulet() {
		rectMySlotSelected			= rectMySlotName[slotIndexAmulet];

		
		curItemListCount		= 4;
		
		itemList[0]				= store.GetItem(StoreManager.ListItemAmuletClover);
		itemList[1]				= store.GetItem(StoreManager.ListItemAmuletLuckyCoin);
		itemList[2]				= store.GetItem(StoreManager.ListItemAmuletWarhead);
		itemList[3]				= store.GetItem(StoreManager.ListItemAmuletAerialBadge);
	}
	
	public void SetItemListPinupgirl() {
		rectMySlotSelected			= rectMySlotName[slotIndexPinupgirl];

		curItemListCount		= 4;
		
		itemList[0]				= store.GetItem(StoreManager.ListItemPinupGirlVivian);
		itemList[1]				= store.GetItem(StoreManager.ListItemPinupGirlJosephine);
		itemList[2]				= store.GetItem(StoreManager.ListItemPinupGirlViolet);
		itemList[3]				= store.GetItem(StoreManager.ListItemPinupGirlRose);
	}
	
	/// <summary>
	/// Switches the item list to the category of slot index. For a known index it refills the list,
	/// builds price text, price textures, icons and the owned marker, blanks the remaining icons,
	/// selects the first item and records the slot. The page count follows from the item count: 4
	/// items give ((4 - 1) / 5) + 1 = 1 page, and 6 would give 2.
	/// </summary>
	public void SetItemList(int index) {
		bool isSelectItem = true;
		
		if(index == slotIndexCoin) {
			EmptyItemList();
			SetItemListCoin();
		}
		else if(index == slotIndexBullet) {
			EmptyItemList();
			SetItemListBullet();
		}
		else if(index == slotIndexArmor) {
			EmptyItemList();
			SetItemListArmor();
		}
		else if(index == slotIndexOil) {
			EmptyItemList();
			SetItemListOil();
		}
		else if(index == slotIndexTelescope) {
			EmptyItemList();
			SetItemListTelescope();
		}
		else if(index == slotIndexAmulet) {
			EmptyItemList();
			SetItemListAmulet();
		}
		else if(index == slotIndexPinupgirl) {
			EmptyItemList();
			SetItemListPinupgirl();
		}
		else {
			// An unknown slot index (an empty slot) keeps the previous item list, selection and
			// slot in place.
			Debug.LogError("indexError, " + index);
			isSelectItem	= false;
			return;
		}
		
		// Cleared first so that a category with no cell matching the slot's item shows no owned
		// marker, since a zero rect is drawn at zero size.
		rectItemListOwned		= new Rect(0, 0, 0, 0);
		
		// A price of zero or less shows as a dash. The owned marker ends on the last cell whose
		// index equals that of the item in this slot.
		for(var i= 0; i < curItemListCount; i++){
			// price
			textPrice[i]				= (itemList[i].price <= 0) ? "-" : itemList[i].price.ToString();
			
			// texture price
			texturePrice[i]			= itemList[i].texturePrice;
			
			// texture item list
			textureItemListIcon[i]		= itemList[i].textureItemList;
			
			// item list bg
			if(itemMySlot[index].index == itemList[i].index)
				rectItemListOwned		= rectItemList[i];
		}
		
		
		// Cells past the category's items show the empty-cell icon.
		for(var i= curItemListCount; i < totalItemList; i++){
			textureItemListIcon[i]		= textureItemListEmpty;
		}
		
		// selected item
		if(isSelectItem)
			SetSelectedItem(0);

		// Recorded after the list is rebuilt. The unknown-index branch returns before reaching
		// this line, so curSlotIndex keeps naming the category still on screen.
		curSlotIndex				= index;
		totalItemListPage		= ((curItemListCount - 1) / itemCountPerPage) + 1;
	}
	
	/// <summary>
	/// Selects list cell index: it moves the highlight there and makes that item the one shown in
	/// the detail panel and bought by Buy. Indexes at or past curItemListCount are ignored, so
	/// tapping a placeholder cell never selects it.
	/// </summary>
	public void SetSelectedItem(int index) {
		if(index >= curItemListCount) return;
		
		rectItemListSelected		= rectItemList[index];
		
		itemSelected				= itemEmpty;
		itemSelected				= itemList[index];
	}
	
	/// <summary>
	/// Returns every cell to the placeholder state: itemEmpty, no price texture, empty price text
	/// and no icon. itemSelected also becomes itemEmpty. SetItemList refills the list right after
	/// calling this.
	/// </summary>
	public void EmptyItemList() {
		curItemListCount		= 0;
		
		itemSelected			= itemEmpty;

		for(var i= 0; i < totalItemList; i++){
			itemList[i]			= itemEmpty;
			texturePrice[i]		= null;
			textPrice[i]		= string.Empty;
			textureItemListIcon[i]	= null;
		}
	}
	
	/// <summary>
	/// Jumps the slot strip back to page 1 without animating.
	/// </summary>
	public void InitPageMySlot() {
		rectMySlotFlowArea.x	= 0;
		
		curMySlotPage		= 1;
	}
	
	/// <summary>
	/// Resets only the item list's scroll position and leaves curItemListPage unchanged.
	/// </summary>
	public void InitPageItemList() {
		rectItemListFlowArea.x	= 0;
	}
	
	/// <summary>
	/// Starts a one-page slide of the slot strip. OnGUI checks the page bounds before calling, so
	/// curMySlotPage stays between 1 and totalMySlotPage. An unknown dir only logs, leaving the
	/// page unchanged while isFlowMySlot is still set.
	/// </summary>
	public void SetFlowMySlot(int dir) {
		prevMySlotPage	= curMySlotPage;
		
		isFlowMySlot	= true;
		
		if(dir == dirPrev){
			curMySlotPage--;
			dirFlow	= dir;
		}
		else if(dir == dirNext){
			curMySlotPage++;
			dirFlow	= dir;
		}
		else{
			Debug.LogError("dir error");
		}
			
		// Target x for the new page: with a width of 320, page 2 gives -320 and page 1 gives 0.
		startPointMySlot	= (widthPageMySlot) * (curMySlotPage - 1) * (-1);
		Debug.Log("startPointMySlot: " + startPointMySlot);
	}
	
	/// <summary>
	/// Same steps as SetFlowMySlot, applied to the item list strip through curItemListPage and
	/// startPointItemList.
	/// </summary>
	public void SetFlowItemList(int dir) {
		prevItemListPage	= curItemListPage;
		
		isFlowItemList	= true;
		
		if(dir == dirPrev){
			curItemListPage--;
			dirFlow	= dir;
		}
		else if(dir == dirNext){
			curItemListPage++;
			dirFlow	= dir;
		}
		else{
			Debug.LogError("dir error");
		}
		
		startPointItemList	= (widthPageItemList) * (curItemListPage - 1) * (-1);
		Debug.Log("startPointItemList: " + startPointItemList);
	}
	
	/// <summary>
	/// One animation step, called from Update while isFlowMySlot is true. The strip moves one speed
	/// step in dirFlow's direction. Once it is less than one step from the target it stops and
	/// snaps to startPointMySlot. For example, going from x 0 to -320 at speed 32 passes -32, -64
	/// and so on to -320, where the distance is 0 and the slide ends.
	/// </summary>
	public void FlowMySlot() {
		int dir			= dirFlow;
		float moveX		= speed * dir;
		
		// move point
		rectMySlotFlowArea.x	+= moveX;
		
		//point calculate
		float absPoint		= Mathf.Abs(rectMySlotFlowArea.x);
		// Comparing absolute values works because both x and the target are zero or negative.
		float absStartPoint	= Mathf.Abs(startPointMySlot);
		float absMinusPoint	= Mathf.Abs(absStartPoint - absPoint);
		
		// flow loop
		isFlowMySlot		= (absMinusPoint >= speed) ? true : false;
		
		// fit x
		if(!isFlowMySlot){
			rectMySlotFlowArea.x	= startPointMySlot;
		}
	}
	
	/// <summary>
	/// Same step for the item list strip, moving toward startPointItemList.
	/// </summary>
	public void FlowItemList() {
		int dir			= dirFlow;
		float moveX		= speed * dir;
		
		// move point
		rectItemListFlowArea.x		+= moveX;
		
		//point calculate
		float absPoint		= Mathf.Abs(rectItemListFlowArea.x);
		float absStartPoint	= Mathf.Abs(startPointItemList);
		float absMinusPoint	= Mathf.Abs(absStartPoint - absPoint);
		
		// flow loop
		isFlowItemList		= (absMinusPoint >= speed) ? true : false;
		
		// fit x
		if(!isFlowItemList){
			rectItemListFlowArea.x	= startPointItemList;
		}
	}
	
	/// <summary>
	/// Advances any running slide by one step each frame and handles the Android back key.
	/// </summary>
	public void Update() {
		if(isFlowMySlot) FlowMySlot();
		if(isFlowItemList) FlowItemList();
		
		// Escape on Android repeats the Back button: it credits this visit's coins, clears the
		// per-run item flags and asks a parent for the main menu page.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("On Escape");
			ReturnMoney();
			ResetItem();

			if(GlobalData.gDifficulty < 4)
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
			else
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
		}
		
		// Looked up every frame. When a GameObject with this name exists, it is told to hide its
		// banner.
		GameObject mobclixObject = GameObject.Find("MobclixViewer");
		if(mobclixObject != null){
			mobclixObject.SendMessage("showBanner", false);
		}	
	}
	
	/// <summary>
	/// Window callback for GUI.Window, where windowID is the windowType that OnGUI passed in. Any
	/// id that is not a known StoreManager window type shows the error window.
	/// </summary>
	public void PopupWindow(int windowID) {
		if(windowID == StoreManager.WinTypeWaiting){
			WindowWaiting();
		}
		else if(windowID == StoreManager.WinTypeNoCoin){
			WindowNoCoin();
		}
		else if(windowID == StoreManager.WinTypePinup){
			WindowPinup();
		}
		else if(windowID == StoreManager.WinTypeFailed){
			WindowFailed();
		}
		else{
			WindowError();
			Debug.LogError("win type error");
		}
	}
	
	/// <summary>
	/// Shows a centered message filling the popup. Only in the editor does a full-size invisible
	/// button close it; elsewhere it stays open until some code calls ClosePopupWindow.
	/// </summary>
	public void WindowWaiting() {
		string message		= MessageLoader.GetCommonMessage(86);
		
		Rect rectLabelMessage		 = new Rect(0, 0, rectPopup.width, rectPopup.height);
		
		// The font style is shared with the rest of OnGUI, so each popup centers it for its label
		// and then resets it to fontAlignment.
		fontHelveticaWhite.alignment	= TextAnchor.MiddleCenter;
		GUI.Label(rectLabelMessage, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment	= fontAlignment;
		
		if(Application.isEditor){
			if(GUI.Button(rectLabelMessage, string.Empty, buttonEmpty)){
				ClosePopupWindow();
			}
		}
	}
	
	public void WindowNoCoin() {
		string message		= MessageLoader.GetCommonMessage(11);
		
		// The message area leaves room at the bottom for the button row, whose two buttons sit at
		// x 10 and x 178, y 90 in layout units.
		Rect rectLabelMessage		= new Rect(0, 0, rectPopup.width, rectPopup.height - textureCancel[0].height);
		Rect rectButtonCancel		= ScreenResolution.RectX(new Rect(10, 90, textureCancel[0].width, textureCancel[0].height));
		Rect rectButtonMoreCoin		= ScreenResolution.RectX(new Rect(178, 90, textureMoreCoin[0].width, textureMoreCoin[0].height));
		
		fontHelveticaWhite.alignment	= TextAnchor.MiddleCenter;
		GUI.Label(rectLabelMessage, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment	= fontAlignment;
		
		if(GUI.Button(rectButtonCancel, string.Empty, buttonCancel)){
			ClosePopupWindow();
		}
		
		// Closes the popup and switches the list to coin packs.
		if(GUI.Button(rectButtonMoreCoin, string.Empty, buttonMoreCoin)){
			GotoMoreCoin();
		}
	}
	
	/// <summary>
	/// Shows the pinup bonus as a percentage after ItemUpgrade.CheckUpgradePinup runs. Both stats
	/// are multiplied by 10 and truncated to int: a stat of 2 with an upgrade stat of 1 reads 20% +
	/// 10%, and with no upgrade it reads 20 %. A tap anywhere closes it.
	/// </summary>
	public void WindowPinup() {
		ItemUpgrade.CheckUpgradePinup();
		
		int pinupStat = (int)(GlobalData.gItemPinupgirl * 10);
		int itemPinupStat = (int)(GlobalData.gItemUpgradePinupStat * 10);
		string message      = null;
		
		GUI.DrawTexture(rectPinupEffectBG, texturePinupEffectBG);
		
		if(GlobalData.gItemUpgradePinupStat > 0){
			message     = pinupStat + "% + " + itemPinupStat + "%";
		}
		else{
			message		= pinupStat + " %";
		}
		
		message		+= "\n";
		
		Rect rectLabelMessage		 = new Rect(0, 0, rectPopup.width, rectPopup.height);
		
		fontHelveticaYellow.alignment	= TextAnchor.MiddleCenter;
		GUI.Label(rectLabelMessage, message, fontHelveticaYellow);
		fontHelveticaYellow.alignment	= fontAlignment;
		
		if(GUI.Button(rectLabelMessage, string.Empty, buttonEmpty)){
			ClosePopupWindow();
		}
	
	}
	
	/// <summary>
	/// Fixed message with a full-size invisible close button. WindowError below works the same way
	/// with a different message.
	/// </summary>
	public void WindowFailed() {
		string message		= MessageLoader.GetCommonMessage(12);
		
		Rect rectLabelMessage		 = new Rect(0, 0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment	= TextAnchor.MiddleCenter;
		GUI.Label(rectLabelMessage, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment	= fontAlignment;
		
		if(GUI.Button(rectLabelMessage, string.Empty, buttonEmpty)){
			ClosePopupWindow();
		}
	}
	
	public void WindowError() {
		string message		= MessageLoader.GetCommonMessage(13);
		
		Rect rectLabelMessage		 = new Rect(0, 0, rectPopup.width, rectPopup.height);
		
		fontHelveticaWhite.alignment	= TextAnchor.MiddleCenter;
		GUI.Label(rectLabelMessage, message, fontHelveticaWhite);
		fontHelveticaWhite.alignment	= fontAlignment;
		
		if(GUI.Button(rectLabelMessage, string.Empty, buttonEmpty)){
			ClosePopupWindow();
		}
	}
	
	/// <summary>
	/// Sets the popup id and the open flag. While the flag is set, OnGUI draws the window and dims
	/// the rest of the screen.
	/// </summary>
	public void OpenPopupWindow(int type) {
		isPopupWindowOpen		= true;
		windowType				= type;
	}
	
	public void ClosePopupWindow() {
		isPopupWindowOpen		= false;
		windowType				= -1;
	}

	/// <summary>
	/// Asks a parent object's LoadMenu handler for the loading page.
	/// </summary>
	public void LoadGame() {
		Debug.LogError("LoadGame...");
		
		transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuLoading);
	}
	
	/// <summary>
	/// Used both by LoadStore and by the no-coin popup. It closes any popup, returns the slot strip
	/// to page 1 where the coin slot is, and lists the coin packs.
	/// </summary>
	public void GotoMoreCoin() {
		ClosePopupWindow();
		
		InitPageMySlot();
		
		SetItemList(slotIndexCoin);
	}
	
	/// <summary>
	/// Only coin-type items add their price to money. The total is held until ReturnMoney runs.
	/// </summary>
	public void CalculateMoney(Items item) {
		if(item.type == StoreManager.ItemTypeCoin){
			money		+= item.price;
		}
	}
	
	/// <summary>
	/// Adds the visit's coin total to the global balance and saves it. money itself is left
	/// unchanged.
	/// </summary>
	public void ReturnMoney() {
		GlobalData.gPlayerMoney		+= money;
		PlayerData.SaveMoney(GlobalData.gPlayerMoney);
	}
	
	/// <summary>
	/// Clears the per-run bullet, oil, telescope and pinup values and sets armor back to the basic
	/// value. Both exit paths call it after ReturnMoney.
	/// </summary>
	public void ResetItem() {
		GlobalData.gBulletAPI99 = false;
		GlobalData.gBulletAPI108 = false;
		
		GlobalData.gItemOil		= 0;
		GlobalData.gItemOilSmall = false;
		GlobalData.gItemOilLarge   = false;
		GlobalData.gItemOilCash   = false;
		GlobalData.gItemOilUsed    = false;
		
		GlobalData.gItemTelescope	= false;
		GlobalData.gItemTelescopeNew = false;
		
		GlobalData.gCurPinupGirl = 0;
		GlobalData.gItemPinupgirl = 0;
		
		GlobalData.gItemArmor = GlobalData.gItemArmorBasic;
	}
	
	/// <summary>
	/// Puts the store's item for index into the current slot and moves the owned marker to the list
	/// cell with the same index. It does not clear the marker first, so if no cell matches, the old
	/// marker stays.
	/// </summary>
	public void EquipItems(int index) {
		Debug.Log("equip: " + index);
				
		Items item					= null;
		item = store.GetItem(index);
		itemMySlot[curSlotIndex]		= item;

		for(var i= 0; i < curItemListCount; i++){			
			if(itemMySlot[curSlotIndex].index == itemList[i].index)
				rectItemListOwned		= rectItemList[i];
		}
	}
	
	/// <summary>
	/// Decides whether buying is offered for the selected item: never for amulets, and not when the
	/// item is already in the current slot. OnGUI uses it to show the Buy button and to let a
	/// second tap on the selected cell buy.
	/// </summary>
	public bool SetBuyButton() {
		bool isBuyButtonActive		= true;
		
		if(itemSelected.type == StoreManager.ItemTypeAmulet)
			isBuyButtonActive		= false;
		else if(itemMySlot[curSlotIndex].index == itemSelected.index)
			isBuyButtonActive		= false;
		
		return isBuyButtonActive;
	}
	
	/// <summary>
	/// Adds the upgrade bonus to the pinup stat when Start is pressed; each call adds it again.
	/// </summary>
	public void SetPinupGirlStat() {
		if(GlobalData.gItemUpgradePinupStat > 0){
			GlobalData.gItemPinupgirl += GlobalData.gItemUpgradePinupStat;
		}
	}

	/// <summary>
	/// Draws upgrade markers on the bullet, armor and pinup slots from the saved upgrade status.
	/// Bullet has two upgrades: both give textureItemUpgrade[1], and one gives [0]. OnGUI calls it
	/// inside the slot flow group, so the markers scroll with the slots.
	/// </summary>
	public void CheckItemUpgrade() {
		if(PlayerData.GetUpgradeBulletBoxStatus() && PlayerData.GetUpgradeBulletDamageStatus()){
			GUI.DrawTexture(rectMySlot[slotIndexBullet], textureMySlotUpgrade);
			GUI.DrawTexture(rectMySlotIcon[slotIndexBullet], textureItemUpgrade[1]);
		}
		else if(PlayerData.GetUpgradeBulletBoxStatus() || PlayerData.GetUpgradeBulletDamageStatus()){
			GUI.DrawTexture(rectMySlot[slotIndexBullet], textureMySlotUpgrade);
			GUI.DrawTexture(rectMySlotIcon[slotIndexBullet], textureItemUpgrade[0]);
		}
		
		if(PlayerData.GetUpgradeArmorStatus()){
			GUI.DrawTexture(rectMySlot[slotIndexArmor], textureMySlotUpgrade);
			GUI.DrawTexture(rectMySlotIcon[slotIndexArmor], textureItemUpgrade[0]);
		}

		if(PlayerData.GetUpgradePinupStatus()){
			GUI.DrawTexture(rectMySlot[slotIndexPinupgirl], textureMySlotUpgrade);
			GUI.DrawTexture(rectMySlotIcon[slotIndexPinupgirl], textureItemUpgrade[0]);
		}
	}

	/// <summary>
	/// Draws the whole screen in this order: background, popup, top buttons, slot strip, item list,
	/// detail panel, Buy button and balance. Nested groups let each strip clip to its showing area
	/// while the inner flow area's x scrolls the cells.
	/// </summary>
	public void OnGUI() {
		// Both fonts start centered for the strip labels. The white font is set to fontAlignment
		// after the detail text, so the balance label is drawn with that value.
		fontHelveticaWhite.alignment	= TextAnchor.MiddleCenter;
		fontHelveticaYellow.alignment	= TextAnchor.MiddleCenter;
		
		GUI.DrawTexture(rectBackground, textureBackground);
		
		// While a popup is open, the controls drawn after the window call are disabled and drawn
		// at 70% alpha.
		if(isPopupWindowOpen){
			// GUI.Window returns the window rect, which is stored back, and calls PopupWindow with
			// windowType as its id.
			rectPopup			= GUI.Window(windowType, rectPopup, PopupWindow, string.Empty, stylePopupWindow);

			GUI.enabled			= false;
			float opacity		= 0.7f;
			Color color			= GUI.color;
			color.a				= opacity;
			GUI.color			= color;
		}
		else{
			GUI.enabled			= true;
		}
		
		// Same steps as the Android Escape handling in Update.
		if(GUI.Button(rectButtonBack, string.Empty, buttonBack)){			
			ReturnMoney();
			
			ResetItem();
			
			if(GlobalData.gDifficulty < 4)
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
			else
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
		}
		
		// Start adds the pinup upgrade bonus, plays a sound through a parent and asks for the
		// loading page.
		if(GUI.Button(rectButtonStart, string.Empty, buttonStart)){
			SetPinupGirlStat();
			
			transform.SendMessageUpwards("PlaySoundBolt");
			LoadGame();
		}

		// The page arrows are invisible buttons at the strip edges, and they start a slide only
		// when another page exists in that direction.
		if(GUI.Button(rectMySlotPrev, string.Empty, buttonEmpty)){
			if(curMySlotPage > 1)
				SetFlowMySlot(dirPrev);
		}
	
		if(GUI.Button(rectMySlotNext, string.Empty, buttonEmpty)){
			if(curMySlotPage < totalMySlotPage)
				SetFlowMySlot(dirNext);
		}
		
		if(GUI.Button(rectItemListPrev, string.Empty, buttonEmpty)){
			if(curItemListPage > 1)
				SetFlowItemList(dirPrev);
		}
		
		if(GUI.Button(rectItemListNext, string.Empty, buttonEmpty)){
			if(curItemListPage < totalItemListPage)
				SetFlowItemList(dirNext);
		}
		
		//// foot: sec. group
		GUI.BeginGroup(rectMySlotShowingArea);
		
		//// mac: Begin Group
		GUI.BeginGroup(rectMySlotFlowArea);
		
		///// my slot selected
		GUI.DrawTexture(rectMySlotSelected, textureMySlotSelected);
		
		// Each slot cell draws its name, a button that switches the list to that category, and its
		// item's icon. Empty oil, telescope and pinup slots fall back to placeholder art. Cells 7
		// to 14 reach the unknown-index branch of SetItemList.
		for(int i = 0; i < totalMySlot; i++){
			// lebel: name
			GUI.Label(rectMySlotName[i], textMySlotName[i], fontHelveticaWhite);

			// item: slot button
			if(GUI.Button(rectMySlot[i], string.Empty, buttonMySlot[i])){
				SetItemList(i);				
			}

			if(itemMySlot[i].textureMySlot){
				GUI.DrawTexture(rectMySlotIcon[i], itemMySlot[i].textureMySlot);
			}
			else if(i == slotIndexOil){
				GUI.DrawTexture(rectMySlotIcon[i], textureEmptyOilSlot); //고기름용 아이템 슬롯 배경
			}
			else if(i == slotIndexTelescope){
				GUI.DrawTexture(rectMySlotIcon[i], textureEmptyTelescope);
			}
			else if(i == slotIndexPinupgirl){
				GUI.DrawTexture(rectMySlotIcon[i], textureEmptyPinupGirl);
			}
		}
		
		CheckItemUpgrade();

		//// mac: End Group
		GUI.EndGroup();
		
		//// foot: End Group
		GUI.EndGroup();
		

		// Same clipping and scrolling pair as the slot strip; each BeginGroup needs its EndGroup
		// below.
		GUI.BeginGroup(rectItemListShowingArea);
		GUI.BeginGroup(rectItemListFlowArea);
		
		GUI.DrawTexture(rectItemListSelected, textureItemListSelected);

		// Purchase result, shared by the cell taps and the Buy button below.
		bool isBuy		= false;
		
		for(var i= 0; i < totalItemList; i++){
			if(texturePrice[i])
				GUI.DrawTexture(rectPriceTexture[i], texturePrice[i]);
			
			// Cash-type prices are drawn yellow, others white.
			GUI.Label(rectPrice[i], textPrice[i], (itemList[i].type == StoreManager.ItemTypeCash)?fontHelveticaYellow:fontHelveticaWhite);
			
			// A tap on the already selected cell buys it when SetBuyButton allows. Any other tap,
			// including one on a selection that cannot be bought, just selects the cell.
			if(GUI.Button(rectItemList[i], string.Empty, buttonItemList[i])){
				if(itemList[i].index == itemSelected.index && SetBuyButton()){ // Buy Button..
					// Only a successful purchase counts toward money, but the sound plays either
					// way.
					isBuy			= store.PurchaseItem(itemSelected);
						
					if(isBuy)
						CalculateMoney(itemSelected);
				
					transform.SendMessageUpwards("PlaySoundBolt");
				}
				else{
					SetSelectedItem(i);
				}
			}

			// Drawn after the button so the icon covers the button's background.
			if(textureItemListIcon[i])
				GUI.DrawTexture(rectItemList[i], textureItemListIcon[i]);
		}
		
		// Drawn after the loop so the owned marker lies over every cell.
		GUI.DrawTexture(rectItemListOwned, textureItemListOwned);
		
		GUI.EndGroup();
		GUI.EndGroup();
		
		
		
		// Name and description of the selected item, placed relative to the detail area. The
		// description is drawn with upper-left alignment.
		GUI.BeginGroup(rectSelectedItemDetailArea);
		
		GUI.Label(rectSelectedItemName, itemSelected.name, fontHelveticaWhite);
		fontHelveticaWhite.alignment	= TextAnchor.UpperLeft;
		GUI.Label(rectSelectedItemDetail, itemSelected.textDetail, fontHelveticaWhite);
		fontHelveticaWhite.alignment	= fontAlignment;
		
		GUI.EndGroup();
		
		// The Buy button is not drawn at all when SetBuyButton returns false.
		if(SetBuyButton())
		if(GUI.Button(rectSelectedItemBuy, string.Empty, buttonBuy)){			
			isBuy			= store.PurchaseItem(itemSelected);
			
			if(isBuy)
				CalculateMoney(itemSelected);
			
			transform.SendMessageUpwards("PlaySoundBolt");
		}
		
		// Shows GlobalData.gPlayerMoney. In the shown code, the coin total in money is added to it
		// only by ReturnMoney.
		GUI.Label(rectPlayerMoney, GlobalData.gPlayerMoney.ToString(), fontHelveticaWhite);
		
		fontHelveticaWhite.alignment	= fontAlignment;
	}
}
