/*
 * Runs a main menu screen with a horizontally scrolled carousel of rank icons, three difficulty
 * tabs, a detail panel listing the missions of the centred rank, and a pull-up window of secondary
 * menu buttons. Start wires the SwipeDetector callbacks, loads textures, lays out rectangles in a
 * 480 by 320 design space scaled through ScreenResolution, and reads medal progress from
 * PlayerData to decide which ranks and missions are open. Touch and drag callbacks move scrollPos.
 * DrawRanks, called from OnGUI, turns scrollPos into GlobalData.gMainMenuScrollIndex, which
 * Update, CheckDifficulty and SetDetails then read, and Update snaps scrollPos onto a lane once
 * dragging stops. Picks and menu buttons leave the screen through SendMessageUpwards("LoadMenu",
 * ...) or scene loads.
 */
using UnityEngine;

[System.Serializable]

public class WelriNorMain : MonoBehaviour {
	// public static variable //
	public static TextAnchor	fontAlignment = TextAnchor.LowerCenter;
	/// <summary>
	/// Arguments the three difficulty tabs pass to SetButtonDifficulty, which maps 1, 2 and 3 to
	/// carousel indexes 3, 7 and 11 and treats 0 like 1.
	/// </summary>
	public static int IndexRanksNormal = 1;
	public static int IndexRanksHard = 2;
	public static int IndexRanksExtreme= 3;
	public static int IndexRanksTraining = 0;
	// public variable //
	public SwipeDetector	swipeDetector;
	public float			swipeDamping = 10f;
	public Texture2D		textureWelriNorLogo;
	public Rect				rectWelriNorLogo;

	/// <summary>
	/// The three difficulty tabs sit side by side from design x 303. Each texture array keeps the
	/// texture on show in slot 0, and CheckDifficulty fills that slot from slot 1 or slot 2.
	/// </summary>
	public Rect[]			rectDifficulty = new Rect[3];
	public Texture2D[]		textureNormal  = new Texture2D[3];
	public Texture2D[]		textureHard = new Texture2D[3];
	public Texture2D[]		textureExtreme = new Texture2D[3];
	
	public Texture2D[]		textureMoreGame = new Texture2D[2];
	public Texture2D[]		textureShop = new Texture2D[2];
	public Texture2D[]		textureUpperBG = new Texture2D[2];
	public Rect				rectMoreGame;
	public Rect				rectShop;
	public GUIStyle			buttonMoreGame;
	public GUIStyle			buttonShop;
	
	public Texture2D		textureCurSelectedOpen;
	public Texture2D		textureCurSelectedClose;
	public Rect				rectCurSelected;
	public GUIStyle			buttonSelect;
	
	public Texture2D		textureDetailWnd;
	public Rect				rectDetailWnd;
	
	public Rect[]			rectUpperBG = new Rect[2];
	public bool				isMenuWndOpen;
	public Texture2D		textureOpenMenu;
	public Texture2D		textureCloseMenu;
	public Texture2D		textureMenuWnd;
	public GUIStyle			buttonMenu;
	public Rect				rectButtonMenu;	
	public Rect				rectMenuWnd;
	public Texture2D		textureRanksLock;
	
	/// <summary>
	/// Copy of GlobalData.gMainMenuScrollIndex taken each Update and compared with prevPosIndex, so
	/// a sound plays when the centred rank changes.
	/// </summary>
	public int				scrollposindex = 0;
	/// <summary>
	/// Horizontal carousel offset in scaled pixels, clamped by onDrag to between 0 and 12 rank
	/// gaps. Each gap is one rank, and DrawRanks centres rank floor(scrollPos / gap) + 2.
	/// </summary>
	public float			scrollPos;
	/// <summary>
	/// A touch starts a carousel drag only inside the band between these two limits,
	/// ScreenResolution.Height of 125 and 240 design units.
	/// </summary>
	public float			topSwipeLimit;
	public float			bottomSwipeLimit;
	
	/// <summary>
	/// Set by onTouch only for touches inside the swipe band. onDrag and onSwipe ignore input while
	/// it is false.
	/// </summary>
	public bool				isInArea = false;
	public Rect				rectArea;
	
	public float			startPosX = 0;
	
	public bool 			isMenuOpen;
	public GUIStyle 		buttonEmpty;
	public Texture2D 		textureArea;
	public float			screenX = 480F;
	public float			screenY = 320F;
	
	/// <summary>
	/// Medal values read from PlayerData. In each difficulty array, entry 0 gates the mission walk
	/// in SetMissionButtons, and entries 1 to 25 are per-mission medals used as indexes into
	/// textureMedals. When survival[0] is above zero, SetDetails picks the third survival texture
	/// and shows survival[1] as the kill count.
	/// </summary>
	public int				training;
	public int[]			normal;
	public int[]			hard;
	public int[]			extreme;
	public float[]			survival;
	
	// texture //
	public GUIStyle			buttonTrainingMission;
	public GUIStyle			buttonTrainingInfo;
	/// <summary>
	/// Indexed by mission level 0 to 25, so the medal arrays from PlayerData must hold at most 26
	/// entries for SetMissionButtons to stay inside these arrays.
	/// </summary>
	public GUIStyle[]		buttonNormalMission = new GUIStyle[26];	
	public GUIStyle[]		buttonHardMission = new GUIStyle[26];
	public GUIStyle[]		buttonExtremeMission = new GUIStyle[26];
	public GUIStyle			buttonSurvival;
	public bool[]			isNormalOpen = new bool[26];
	public bool[]			isHardOpen = new bool[26];
	public bool[]			isExtremeOpen = new bool[26];
	
	public Texture2D[]		textureTrainingBtn = new Texture2D[2];
	/// <summary>
	/// Index 0 is the empty state. Indexes 1 to 5 are reached directly through a medal value, and
	/// index 6 marks the first unplayed mission of a difficulty.
	/// </summary>
	public Texture2D[]		textureMedals = new Texture2D[7];
	public Texture2D[]		textureSurvival = new Texture2D[3];
	
	/// <summary>
	/// Eight mission slots in two rows of four, at design x 40, 140, 240 and 340 and y 200 and 260.
	/// Slots 0 to 5 hold a page's six missions, slot 6 the hidden mission and slot 7 the survival
	/// button.
	/// </summary>
	public Rect[]			rectButtonMission = new Rect[8];
	public Rect[]			rectButtonMissionLabel = new Rect[8];
	public Rect[]			rectButtonTraining = new Rect[2];
	public string			textSurvivalKill;
	
	public GUIStyle			buttonRanking;
	public GUIStyle			buttonOption;
	public GUIStyle			buttonCredits;
	public GUIStyle			buttonHelp;
	public Texture2D[]		textureRanking = new Texture2D[2];
	public Texture2D[]		textureOption = new Texture2D[2];
	public Texture2D[]		textureCredits = new Texture2D[2];
	public Texture2D[]		textureHelp = new Texture2D[2];
	public Rect				rectRanking;
	public Rect				rectOption;
	public Rect				rectCredits;
	public Rect				rectHelp;
	
	public GUIStyle			fontHelveticaWhite;
	// private variable // 
	private Texture2D[]		textureRanks = new Texture2D[ 18 ];
	/// <summary>
	/// Spacing between carousel icons in design units; it is also the scroll distance per rank.
	/// </summary>
	private int				rankGap = 85;
	/// <summary>
	/// One flag per rank icon, read as isMissionOpen[k - 1] for textureRanks[k]. SetMissionLock
	/// fills entries 0 to 13.
	/// </summary>
	private bool[]			isMissionOpen = new bool[16];
	private float			swipeSpeed;
	private bool 			isDragging;	
	/// <summary>
	/// Goes false on a touch and stays false until Update has snapped scrollPos onto a lane.
	/// </summary>
	private bool 			isScrollDone = true;
	private int 			rowCount = 4;
	private int 			topRow = 33;
	/// <summary>
	/// Last scroll index a sound was played for. Start seeds it from GlobalData, so coming back to
	/// the menu does not trigger the sound at once.
	/// </summary>
	private int				prevPosIndex;
	/// <summary>
	/// Six carousel slots relative to rectArea, centred on design x 134 with the gap of 85: -36,
	/// 49, 134, 219, 304 and 389. Slot 2 holds the centred rank.
	/// </summary>
	private Rect[]			rectRanksArea = new Rect[6];
	
	/// <summary>
	/// Logs the medal arrays and normal scores to the console. It indexes hard, extreme and the
	/// normal scores by normal's length, so those must be at least as long.
	/// </summary>
	virtual public void ShowSocres () {
		string text = "training: ";
		string textNormal = "normal: ";
		string textHard = "hard: ";
		string textExtreme = "extreme: ";
		string textSurvival = "survival: ";
		float[] nscores = PlayerData.GetNormalScores();
		string textScore = "nor score: ";
		
		text += training.ToString();
		for ( int i = 0 ; i < normal.Length ; i++ ) {
			textNormal += normal[i].ToString() + " / ";
			textHard += hard[i].ToString() + " / ";
			textExtreme += extreme[i].ToString() + " / ";
			textScore += nscores[i].ToString() + " / ";
		}
		
		for ( int i = 0 ; i < survival.Length ; i++ ) {
			textSurvival += survival[i].ToString() + " / ";
		}
		
		Debug.Log(text);
		Debug.Log(textNormal);
		Debug.Log(textScore);
		Debug.Log(textHard);
		Debug.Log(textExtreme);
		Debug.Log(textSurvival);
	}
	
  virtual public void Start () {	
    // When no SwipeDetector is assigned, it is taken from this GameObject. The four callbacks are
    // assigned with =, replacing any handlers set before.
    if(!swipeDetector)
      swipeDetector = (SwipeDetector)gameObject.GetComponent("SwipeDetector");
    swipeDetector.onTouch = onTouch;
    swipeDetector.onDrag = onDrag;
    swipeDetector.onDragEnd = onDragEnd;
    swipeDetector.onSwipe = onSwipe;

		// SetVars sizes every rectangle from textures loaded here, so LoadTextures must run first.
		// A resource that fails to load leaves a null texture, and SetVars then throws on its
		// width.
		LoadTextures();
		SetVars();
		// This fills the medal arrays and isMissionOpen. SetMissionButtons and DrawRanks read
		// them, so it must come first.
		SetMissionLock();
		isMenuOpen = true;
		
		textureArea = Resources.Load(WelriNorFilePath.TextureArea, typeof(Texture2D)) as Texture2D;
		prevPosIndex = GlobalData.gMainMenuScrollIndex;
		
		fontHelveticaWhite.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
		fontHelveticaWhite.normal.textColor = Color.white;
		fontHelveticaWhite.alignment = fontAlignment;
		fontHelveticaWhite.wordWrap = true;
		
		// Fetched only when GlobalData says the ranks are not loaded yet. ResetMissionLock calls
		// GetHighRanks again without this check.
		if(!GlobalData.gLoadedHighRanks)
			GlobalData.GetHighRanks( 0 );
			
		// Puts the carousel back on the rank saved in GlobalData.gMainMenuScrollIndex.
		SelectRanks();
		SetMissionButtons();
		
		GlobalData.gCurLoadedMenu = MenuManager.PageMenuMain;
	}
	
	virtual public void SetUpgradeItems() {
		// Copies the four upgrade levels from PlayerData into GlobalData and logs them.
		GlobalData.gItemUpgradeBulletBox	= PlayerData.GetUpgradeBulletBoxStatus();
		GlobalData.gItemUpgradeBulletDamage 	= PlayerData.GetUpgradeBulletDamageStatus();
		GlobalData.gItemUpgradeArmor		= PlayerData.GetUpgradeArmorStatus();
		GlobalData.gItemUpgradePinup		= PlayerData.GetUpgradePinupStatus();
		Debug.Log("upgrade item bullet box: " + GlobalData.gItemUpgradeBulletBox.ToString()
				+ ", bullet damage: " + GlobalData.gItemUpgradeBulletDamage.ToString()
				+ ", armor: " + GlobalData.gItemUpgradeArmor.ToString()
				+ ", pinup girl: " + GlobalData.gItemUpgradePinup.ToString());
	}
	
	virtual public void LoadTextures() {		
		// Back ground //
		textureWelriNorLogo 								= Resources.Load(WelriNorFilePath.TextureWelriNorLogo, typeof(Texture2D)) as Texture2D;
		textureNormal[1]							= Resources.Load(WelriNorFilePath.TextureButtonLvNormal1, typeof(Texture2D)) as Texture2D;
		textureNormal[2]							= Resources.Load(WelriNorFilePath.TextureButtonLvNormal2, typeof(Texture2D)) as Texture2D;
		textureHard[1]								= Resources.Load(WelriNorFilePath.TextureButtonLvHard1, typeof(Texture2D)) as Texture2D;
		textureHard[2]								= Resources.Load(WelriNorFilePath.TextureButtonLvHard2, typeof(Texture2D)) as Texture2D;
		textureExtreme[1]							= Resources.Load(WelriNorFilePath.TextureButtonLvExtreme1, typeof(Texture2D)) as Texture2D;
		textureExtreme[2]							= Resources.Load(WelriNorFilePath.TextureButtonLvExtreme2, typeof(Texture2D)) as Texture2D;
		textureMoreGame[0]							= Resources.Load(WelriNorFilePath.TextureMoreGames1, typeof(Texture2D)) as Texture2D;
		textureMoreGame[1]							= Resources.Load(WelriNorFilePath.TextureMoreGames2, typeof(Texture2D)) as Texture2D;	
		textureShop[0]							= Resources.Load(WelriNorFilePath.TextureShop1, typeof(Texture2D)) as Texture2D;
		textureShop[1]							= Resources.Load(WelriNorFilePath.TextureShop2, typeof(Texture2D)) as Texture2D;	
		textureDetailWnd							= Resources.Load(WelriNorFilePath.TextureDetialWnd, typeof(Texture2D)) as Texture2D;
		textureOpenMenu								= Resources.Load(WelriNorFilePath.TextureOpenMenu, typeof(Texture2D)) as Texture2D;
		textureCloseMenu							= Resources.Load(WelriNorFilePath.TextureCloseMenu, typeof(Texture2D)) as Texture2D;
		textureMenuWnd								= Resources.Load(WelriNorFilePath.TextureMenuWnd, typeof(Texture2D)) as Texture2D;
		textureCurSelectedOpen						= Resources.Load(WelriNorFilePath.TextureRanksSelectedOpen, typeof(Texture2D)) as Texture2D;
		textureCurSelectedClose						= Resources.Load(WelriNorFilePath.TextureRanksSelectedClose, typeof(Texture2D)) as Texture2D;
		textureRanksLock							= Resources.Load(WelriNorFilePath.TextureRanksLock, typeof(Texture2D)) as Texture2D;
		
		textureRanks[2]								= Resources.Load(WelriNorFilePath.TextureRanksNormal0, typeof(Texture2D)) as Texture2D;
		textureRanks[3]								= Resources.Load(WelriNorFilePath.TextureRanksNormal1, typeof(Texture2D)) as Texture2D;
		textureRanks[4]								= Resources.Load(WelriNorFilePath.TextureRanksNormal2, typeof(Texture2D)) as Texture2D;
		textureRanks[5]								= Resources.Load(WelriNorFilePath.TextureRanksNormal3, typeof(Texture2D)) as Texture2D;
		textureRanks[6]								= Resources.Load(WelriNorFilePath.TextureRanksNormal4, typeof(Texture2D)) as Texture2D;
		
		textureRanks[7]								= Resources.Load(WelriNorFilePath.TextureRanksHard1, typeof(Texture2D)) as Texture2D;
		textureRanks[8]								= Resources.Load(WelriNorFilePath.TextureRanksHard2, typeof(Texture2D)) as Texture2D;
		textureRanks[9]								= Resources.Load(WelriNorFilePath.TextureRanksHard3, typeof(Texture2D)) as Texture2D;
		textureRanks[10]							= Resources.Load(WelriNorFilePath.TextureRanksHard4, typeof(Texture2D)) as Texture2D;
		
		textureRanks[11]							= Resources.Load(WelriNorFilePath.TextureRanksExtreme1, typeof(Texture2D)) as Texture2D;
		textureRanks[12]							= Resources.Load(WelriNorFilePath.TextureRanksExtreme2, typeof(Texture2D)) as Texture2D;
		textureRanks[13]							= Resources.Load(WelriNorFilePath.TextureRanksExtreme3, typeof(Texture2D)) as Texture2D;
		textureRanks[14]							= Resources.Load(WelriNorFilePath.TextureRanksExtreme4, typeof(Texture2D)) as Texture2D;
		
		// Missions //
		textureTrainingBtn[0] 						= Resources.Load(WelriNorFilePath.TextureTrainingMission, typeof(Texture2D)) as Texture2D;	
		textureTrainingBtn[1] 						= Resources.Load(WelriNorFilePath.TextureTrainingInfo, typeof(Texture2D)) as Texture2D;
		textureMedals [0]							= Resources.Load(WelriNorFilePath.TextureMissionNone, typeof(Texture2D)) as Texture2D;
		textureMedals [1]							= Resources.Load(WelriNorFilePath.TextureMissionClear, typeof(Texture2D)) as Texture2D;
		textureMedals [2]							= Resources.Load(WelriNorFilePath.TextureMissionBronze, typeof(Texture2D)) as Texture2D;
		textureMedals [3]							= Resources.Load(WelriNorFilePath.TextureMissionSilver, typeof(Texture2D)) as Texture2D;
		textureMedals [4]							= Resources.Load(WelriNorFilePath.TextureMissionDisSCross, typeof(Texture2D)) as Texture2D;
		textureMedals [5]							= Resources.Load(WelriNorFilePath.TextureMissionHornor, typeof(Texture2D)) as Texture2D;
		textureMedals [6]							= Resources.Load(WelriNorFilePath.TextureMissionCurrent, typeof(Texture2D)) as Texture2D;
		textureSurvival [0]							= Resources.Load(WelriNorFilePath.TextureSurvivalClosed, typeof(Texture2D)) as Texture2D;	
		textureSurvival [1]							= Resources.Load(WelriNorFilePath.TextureSurvivalOpen, typeof(Texture2D)) as Texture2D;
		textureSurvival [2]							= Resources.Load(WelriNorFilePath.TextureSurvivalClear, typeof(Texture2D)) as Texture2D;
		
		// Menu buttons //
		textureRanking[ 0 ]							= Resources.Load( WelriNorFilePath.TextureButtonRanking1, typeof( Texture2D ) ) as Texture2D;
		textureRanking[ 1 ]							= Resources.Load( WelriNorFilePath.TextureButtonRanking2, typeof( Texture2D ) ) as Texture2D;
		textureOption[ 0 ]							= Resources.Load( WelriNorFilePath.TextureButtonOption1, typeof( Texture2D ) ) as Texture2D;
		textureOption[ 1 ]							= Resources.Load( WelriNorFilePath.TextureButtonOption2, typeof( Texture2D ) ) as Texture2D;
		textureCredits[ 0 ]							= Resources.Load( WelriNorFilePath.TextureButtonCredits1, typeof( Texture2D ) ) as Texture2D;
		textureCredits[ 1 ]							= Resources.Load( WelriNorFilePath.TextureButtonCredits2, typeof( Texture2D ) ) as Texture2D;
		textureHelp[ 0 ]							= Resources.Load( WelriNorFilePath.TextureButtonHelp1, typeof( Texture2D ) ) as Texture2D;
		textureHelp[ 1 ]							= Resources.Load( WelriNorFilePath.TextureButtonHelp2, typeof( Texture2D ) ) as Texture2D;
		
		textureUpperBG[0]							= Resources.Load( WelriNorFilePath.TextureImgUpperBG1, typeof( Texture2D ) ) as Texture2D;
		textureUpperBG[1]							= Resources.Load( WelriNorFilePath.TextureImgUpperBG2, typeof( Texture2D ) ) as Texture2D;
	}
	
	virtual public void SetVars() {
		// Layout is written in 480 by 320 design units and converted with ScreenResolution.RectX.
		// Sizes come from the loaded textures.
		screenX										= 480;
		screenY										= 320;
		
		// Logo centred at the top: x is half the width left over beside it.
		rectWelriNorLogo 								= ScreenResolution.RectX( new Rect( ( screenX - textureWelriNorLogo.width ) / 2, 0
				, textureWelriNorLogo.width, textureWelriNorLogo.height ) );
		rectArea 									= ScreenResolution.RectX( new Rect( 54, 80, 372, 115 ) );	
		topSwipeLimit								= ScreenResolution.Height( 240 );	
		bottomSwipeLimit							= ScreenResolution.Height( 125 );
		
		float w 									= textureCurSelectedOpen.width;
		float h 									= textureCurSelectedOpen.height;
		// The selector button is centred horizontally at design y 80 and sized to its open-state
		// texture.
		rectCurSelected 							= ScreenResolution.RectX( new Rect( ( screenX - w ) / 2, 80, w, h ) );
		buttonSelect.normal.background				= textureCurSelectedOpen;
		
		float selectStartPos						= 303;
		float selectStartHeight						= 0;
		rectDifficulty[ 0 ] 						= ScreenResolution.RectX( new Rect( selectStartPos, selectStartHeight
				, textureNormal[1].width, textureNormal[1].height ) );
		// Each tab starts where the previous one ends, so the tabs stay flush at any texture
		// width.
		rectDifficulty[ 1 ] 						= ScreenResolution.RectX( new Rect( selectStartPos + textureNormal[1].width, selectStartHeight
				, textureHard[1].width, textureHard[1].height ) );
		rectDifficulty[ 2 ] 						= ScreenResolution.RectX( new Rect( selectStartPos + textureNormal[1].width + textureHard[1].width, selectStartHeight
				, textureExtreme[1].width, textureExtreme[1].height ) );
			
		float buttonStartPoint						= 10;
		rectMoreGame 								= ScreenResolution.RectX( new Rect( buttonStartPoint, selectStartHeight
				, textureMoreGame[0].width, textureMoreGame[0].height ) );
		// The shop button sits 20 design units to the right of the more-games button.
		rectShop									= ScreenResolution.RectX( new Rect( buttonStartPoint + textureMoreGame[0].width + 20, selectStartHeight
				, textureShop[0].width, textureShop[0].height ) );
		
		w 											= textureDetailWnd.width;
		h 											= textureDetailWnd.height;
		// Detail window centred horizontally and resting on the bottom edge.
		rectDetailWnd 								= ScreenResolution.RectX( new Rect( ( screenX - w ) / 2, this.screenY - h
				, textureDetailWnd.width, textureDetailWnd.height ) );
		
		// Every slot takes the size of textureRanks[2], so all rank icons are laid out at that one
		// icon's size.
		rectRanksArea[ 0 ]							= ScreenResolution.RectX( new Rect( 134f - rankGap * 2, 0
				, textureRanks[ 2 ].width, textureRanks[ 2 ].height ) );
		rectRanksArea[ 1 ]							= ScreenResolution.RectX( new Rect( 134f - rankGap, 0
				, textureRanks[ 2 ].width, textureRanks[ 2 ].height ) );
		rectRanksArea[ 2 ]							= ScreenResolution.RectX( new Rect( 134f, 0
				, textureRanks[ 2 ].width, textureRanks[ 2 ].height ) );
		rectRanksArea[ 3 ]							= ScreenResolution.RectX( new Rect( 134f + rankGap, 0
				, textureRanks[ 2 ].width, textureRanks[ 2 ].height ) );
		rectRanksArea[ 4 ]							= ScreenResolution.RectX( new Rect( 134f + rankGap * 2, 0
				, textureRanks[ 2 ].width, textureRanks[ 2 ].height ) );
		rectRanksArea[ 5 ]							= ScreenResolution.RectX( new Rect( 134f + rankGap * 3, 0
				, textureRanks[ 2 ].width, textureRanks[ 2 ].height ) );

		buttonMoreGame.normal.background 			= textureMoreGame[0];
		buttonMoreGame.active.background 			= textureMoreGame[0];
		buttonShop.normal.background 				= textureShop[0];
		buttonShop.active.background 				= textureShop[0];
		
		w 											= textureOpenMenu.width;
		h 											= textureOpenMenu.height;
		buttonMenu.normal.background 				= textureOpenMenu;
		// Menu button in the bottom-left corner. The menu window below starts just right of it and
		// is also bottom-aligned.
		rectButtonMenu 								= ScreenResolution.RectX( new Rect( 0, this.screenY - h, w, h ) );
		
		w 											= textureMenuWnd.width;
		h 											= textureMenuWnd.height;
		rectMenuWnd 								= ScreenResolution.RectX( new Rect( textureOpenMenu.width, this.screenY - h
				, textureMenuWnd.width, textureMenuWnd.height ) );
		
		// The medal arrays are read here as well, and SetMissionLock reads them again right after.
		training = PlayerData.GetTrainingMedals();
		normal = PlayerData.GetNormalMedals();
		hard = PlayerData.GetHardMedals();
		extreme = PlayerData.GetExtremeMedals();
		survival = PlayerData.GetSurvivalScores();
		
		// Missions //
		float mAltitue							= 200;
		float mAltitue2							= 260;
		rectButtonMission [0] 					= ScreenResolution.RectX( new Rect( 40, mAltitue, textureMedals[0].width, textureMedals[0].height ) );	
		rectButtonMission [1] 					= ScreenResolution.RectX( new Rect(140, mAltitue, textureMedals[0].width, textureMedals[0].height) );
		rectButtonMission [2] 					= ScreenResolution.RectX( new Rect(240, mAltitue, textureMedals[0].width, textureMedals[0].height) );
		rectButtonMission [3] 					= ScreenResolution.RectX( new Rect(340, mAltitue, textureMedals[0].width, textureMedals[0].height) );
		rectButtonMission [4] 					= ScreenResolution.RectX( new Rect( 40, mAltitue2, textureMedals[0].width, textureMedals[0].height) );	
		rectButtonMission [5]					= ScreenResolution.RectX( new Rect(140, mAltitue2, textureMedals[0].width, textureMedals[0].height) );
		rectButtonMission [6]					= ScreenResolution.RectX( new Rect(240, mAltitue2, textureMedals[0].width, textureMedals[0].height) );
		rectButtonMission [7]					= ScreenResolution.RectX( new Rect(340, mAltitue2, textureMedals[0].width, textureMedals[0].height) );
	
		float mHOLAlt							= 3;
		// Labels sit 3 units below the top of each mission slot and are 20 units tall. Slot 7's
		// label, used for the survival kill count, is 40 tall.
		rectButtonMissionLabel[0]				= ScreenResolution.RectX( new Rect( 40, mAltitue + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[1]				= ScreenResolution.RectX( new Rect( 140, mAltitue + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[2]				= ScreenResolution.RectX( new Rect( 240, mAltitue + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[3]				= ScreenResolution.RectX( new Rect( 340, mAltitue + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[4]				= ScreenResolution.RectX( new Rect( 40, mAltitue2 + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[5]				= ScreenResolution.RectX( new Rect( 140, mAltitue2 + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[6]				= ScreenResolution.RectX( new Rect( 240, mAltitue2 + mHOLAlt, textureMedals[0].width, 20 ) );
		rectButtonMissionLabel[7]				= ScreenResolution.RectX( new Rect( 340, mAltitue2 + mHOLAlt, textureMedals[0].width, 40 ) );
		
		// The two training buttons sit 10 units either side of the horizontal centre at y 230,
		// both sized by the first training texture.
		rectButtonTraining [0] 					= ScreenResolution.RectX( new Rect( screenX / 2 - textureTrainingBtn[0].width - 10, 230
				, textureTrainingBtn[0].width, textureTrainingBtn[0].height ) );		
		rectButtonTraining [1] 					= ScreenResolution.RectX( new Rect( screenX / 2 +  10, 230
				, textureTrainingBtn[0].width, textureTrainingBtn[0].height ) );
		
		buttonRanking.normal.background				= textureRanking[0];
		buttonRanking.active.background				= textureRanking[1];
		buttonOption.normal.background				= textureOption[0];
		buttonOption.active.background				= textureOption[1];
		buttonCredits.normal.background				= textureCredits[0];
		buttonCredits.active.background				= textureCredits[1];
		buttonHelp.normal.background				= textureHelp[0];
		buttonHelp.active.background				= textureHelp[1];
		
		// Background menu button 256 //
		rectRanking									= ScreenResolution.RectX( new Rect( 47, 256, 
				textureRanking[ 0 ].width, textureRanking[ 0 ].height ) );	
		rectOption									= ScreenResolution.RectX( new Rect( 129, 256, 
				textureOption[ 0 ].width, textureOption[ 0 ].height ) );
		rectCredits									= ScreenResolution.RectX( new Rect( 211, 256, 
				textureCredits[ 0 ].width, textureCredits[ 0 ].height ) );	
		rectHelp									= ScreenResolution.RectX( new Rect( 293, 256, 
				textureHelp[ 0 ].width, textureHelp[ 0 ].height ) );
		
		rectUpperBG[ 0 ]							= ScreenResolution.RectX( new Rect( 0, 0, 
				textureUpperBG[ 0 ].width, textureUpperBG[ 0 ].height ) );
		// The second upper background is right-aligned against the 480-unit width.
		rectUpperBG[ 1 ]							= ScreenResolution.RectX( new Rect( screenX - textureUpperBG[ 1 ].width, 0, 
				textureUpperBG[ 1 ].width, textureUpperBG[ 1 ].height ) );		
	}
	
	virtual public void ResetMissionLock() {
		// Does nothing until SetMissionLock has run once and set gInitMain. The lock arrays are
		// refreshed before SetMissionButtons, which reads them, and SelectRanks then re-centres
		// the carousel.
		if(!GlobalData.gInitMain)
			return;
		
		SetMissionLock();
		GlobalData.GetHighRanks( 0 );
		SetMissionButtons();
		SelectRanks();
	}
	
	virtual public void SetMissionLock() {
		// The first two rank flags are always open. Each difficulty's first rank opens on its
		// entry 0, and its next three open once missions 6, 12 and 18 hold a medal. For example,
		// isMissionOpen[3], which DrawRanks checks for textureRanks[4], turns true once normal[6]
		// is above zero.
		training = PlayerData.GetTrainingMedals();
		normal = PlayerData.GetNormalMedals();
		hard = PlayerData.GetHardMedals();
		extreme = PlayerData.GetExtremeMedals();
		survival = PlayerData.GetSurvivalScores();
		
		isMissionOpen[0] = true;	isMissionOpen[1] = true;	isMissionOpen[2] = normal[0] > 0 ? true : false;
		isMissionOpen[3] = normal[6] > 0 ? true : false;	isMissionOpen[4] = normal[12] > 0 ? true : false;	
		isMissionOpen[5] = normal[18] > 0 ? true : false;  isMissionOpen[6] = hard[0] > 0 ? true : false;	
		isMissionOpen[7] = hard[6] > 0 ? true : false;	isMissionOpen[8] = hard[12] > 0 ? true : false;	
		isMissionOpen[9] = hard[18] > 0 ? true : false;	isMissionOpen[10] = extreme[0] > 0 ? true : false;	
		isMissionOpen[11] = extreme[6] > 0 ? true : false;	isMissionOpen[12] = extreme[12] > 0 ? true : false;	
		isMissionOpen[13] = extreme[18] > 0 ? true : false;
		
		// ResetMissionLock checks this flag before doing anything.
		GlobalData.gInitMain = true;
	}
	
	virtual public void SetMissionButtons() {
		// Every level's button starts at the empty medal. The bound comes from normal, which also
		// indexes hard and extreme.
		for (int i=0 ; i<normal.Length ; i++ ) {
			buttonNormalMission[i].normal.background = textureMedals[0];
			buttonHardMission[i].normal.background = textureMedals[0];
			buttonExtremeMission[i].normal.background = textureMedals[0];
		}
		
		// A mission with any medal is open.
		for (int i=0 ; i<normal.Length ; i++ ) {
			isNormalOpen[i] = normal[i] > 0 ? true : false;
			isHardOpen[i] = hard[i] > 0 ? true : false;
			isExtremeOpen[i] = extreme[i] > 0 ? true : false;
		}
		
		if( training > 0 ) {
			buttonTrainingMission.normal.background  = textureTrainingBtn[0];
			buttonTrainingInfo.normal.background = textureTrainingBtn[1];
		}
		else {
			buttonTrainingMission.normal.background  = textureTrainingBtn[0];
			buttonTrainingInfo.normal.background = textureTrainingBtn[1];
		}
		
		// Normal //
		if( normal[0] > 0 ) {	
			// All three walks are bounded by extreme's length, so it must not exceed the length of
			// normal or hard.
			for (int i = 1 ; i < extreme.Length ; i++ ) {
				if( normal[i] == 0 ) {
					buttonNormalMission[i].normal.background = textureMedals[6];
					isNormalOpen[i] = true;
					break;
				}
				else {
					buttonNormalMission[i].normal.background = textureMedals[normal[i]];
				}
			}
		}
		// Hard //
		if( hard[0] > 0 ) {	
			for (int i = 1 ; i < extreme.Length ; i++ ) {
				if( hard[i] == 0 ) {
					buttonHardMission[i].normal.background = textureMedals[6];
					isHardOpen[i] = true;
					break;
				}
				else {
					buttonHardMission[i].normal.background = textureMedals[hard[i]];
				}
			}
		}
		// Extreme //
		if( extreme[0] > 0 ) {
			for (int i = 1 ; i < extreme.Length ; i++ ) {
				if( extreme[i] == 0 ) {
					buttonExtremeMission[i].normal.background = textureMedals[6];
					isExtremeOpen[i] = true;
					break;
				}
				else {
					buttonExtremeMission[i].normal.background = textureMedals[extreme[i]];
				}
			}
		}
	}
	
	virtual public void onTouch( float x, float y ) {
		// Touches whose y lies outside the band leave every flag unchanged. Clearing isScrollDone
		// lets Update snap the carousel once the drag ends.
		if ( ( y < topSwipeLimit ) && ( y > bottomSwipeLimit ) ) { // Check Y limit for vertical swipe (perspective view)
			startPosX = x;
			isInArea = true;
			swipeSpeed = 0f;
			isDragging = true;
			isScrollDone = false;
		}
	}	
	
	virtual public void onDrag( float x, float y ) {
		if(!isInArea) return;
		// A positive x lowers scrollPos and moves the carousel toward lower rank indexes.
		scrollPos -= x;
		float size = ScreenResolution.Width(rankGap);
		// The limits span 12 gaps, the 13 ranks 2 to 14. The added 0.0001 keeps scrollPos / gap
		// from landing just under 12 at the top end.
		if( scrollPos >= ( size * 12 ) ) scrollPos = size * 12 + 0.0001f;
		if( scrollPos < 0 ) scrollPos = 0;
	}
	
	virtual public void onDragEnd() {
		// isScrollDone stays false, so Update's snap takes over on the following frames.
		isDragging = false;		
		isInArea = false;
	}
	
	virtual public void onSwipe( SwipeDirection dir, float speed ) {
		if( !isInArea ) return;
		
		// A swipe that started in the band ends the drag like onDragEnd and also closes the detail
		// panel. Update then snaps as after a drag.
		isDragging = false;		
		isInArea = false;
		GlobalData.gDetailOpen = false;
	}
	
	virtual public Rect SetRect( float center, float deltaPos, float width, Rect origRect ) {		
		// Shifts a slot left by deltaPos, then shrinks it by a quarter of its distance from
		// center. It moves the slot by half the shrink so the icon stays centred on the same
		// point. Example: center 134, slot x 219, deltaPos 0 gives a shrink of 21.25, so width and
		// height drop by 21.25 and x and y grow by 10.625.
		Rect tmpRect = origRect;
		tmpRect.x -= deltaPos;
		float deltaSize = Mathf.Abs( center - tmpRect.x ) / 4;		
		tmpRect.width -= deltaSize;
		tmpRect.height -= deltaSize;
		tmpRect.x += deltaSize / 2;
		tmpRect.y += deltaSize / 2;
		return tmpRect;
	}
	
	virtual public void DrawRanks() {
		// Draws textureRanks index-2 to index+3 into rectRanksArea 0 to 5, so the centred rank
		// textureRanks[index] falls in slot 2. Every icon shifts and shrinks through SetRect, and
		// a locked rank gets the lock texture drawn over it.
		float width = ScreenResolution.Width(rankGap);
		// This is the inverse of SelectRanks. With a gap of 85, scrollPos 170 gives index 4, the
		// second normal rank. Because scrollPos is clamped to between 0 and 12 gaps, index stays
		// between 2 and 14. The lowest offset used below is index - 3 = -1 in isMissionOpen, but
		// that entry is only read when textureRanks[index - 2] exists, which needs index 4 or
		// more.
		int index = Mathf.FloorToInt( scrollPos / width ) + 2;
		// Written each frame while drawing. Update, CheckDifficulty and SetDetails take the
		// selected rank from here.
		GlobalData.gMainMenuScrollIndex = index;
		Rect rect = new Rect();		
		// deltaPos is how far scrollPos has moved past the centred rank, and optimizedSize is that
		// distance as a fraction of a gap, from 0 up to 1. Example with gap 85 and scrollPos 200:
		// index 4, deltaPos 30, fraction about 0.35.
		float deltaPos = scrollPos - ( index - 2 ) * width;
		float optimizedSize = deltaPos / width;
		
		float centerPos = rectRanksArea[2].x;		
		if( textureRanks[ index - 2 ] != null ) {
			rect = SetRect( centerPos, deltaPos, width, rectRanksArea[0] );	
			// optimizedSize is never negative, so the two left slots always draw at 0.3 alpha.
			float alpha = optimizedSize >= -0.5 ? 0.3f : 1.0f;
			Color tmpRGB = GUI.color;
			tmpRGB.a = alpha;
			GUI.color = tmpRGB;	
			GUI.DrawTexture( rect, textureRanks[ index - 2 ] );
			if( !isMissionOpen[index - 3] ) GUI.DrawTexture( rect, textureRanksLock );
		}
		
		if( textureRanks[ index - 1 ] != null ) {
			rect = SetRect( centerPos, deltaPos, width, rectRanksArea[1] );		
			float alpha = optimizedSize >= -0.5 ? 0.3f : 1.0f;
			Color tmpRGB = GUI.color;
			tmpRGB.a = alpha;
			GUI.color = tmpRGB;	
			GUI.DrawTexture( rect, textureRanks[ index - 1 ] );
			if( !isMissionOpen[index - 2] ) GUI.DrawTexture( rect, textureRanksLock );
		}
		
		if( textureRanks[ index ] != null ) {	
			rect = SetRect( centerPos, deltaPos, width, rectRanksArea[2] );
			// The centred icon is fully opaque until the carousel is halfway to the next rank. For
			// example, fraction 0.35 gives 1.0 and fraction 0.6 gives 0.3.
			float alpha = ( optimizedSize < -0.5 ) || ( optimizedSize >= 0.5 ) ? 0.3f : 1.0f;
			Color tmpRGB = GUI.color;
			tmpRGB.a = alpha;
			GUI.color = tmpRGB;			
			GUI.DrawTexture( rect, textureRanks[ index ] );		
			if( !isMissionOpen[index - 1] ) GUI.DrawTexture( rect, textureRanksLock );
		}
		
		if( textureRanks[ index + 1 ] != null ) {	
			rect = SetRect( centerPos, deltaPos, width, rectRanksArea[3] );
			// The next icon turns fully opaque once the fraction passes 0.5. The highlight
			// therefore moves half a gap before the floored index changes.
			float alpha = optimizedSize <= 0.5 ? 0.3f : 1.0f;
			Color tmpRGB = GUI.color;
			tmpRGB.a = alpha;
			GUI.color = tmpRGB;
			GUI.DrawTexture( rect, textureRanks[ index + 1 ] );		
			if( !isMissionOpen[index] ) GUI.DrawTexture( rect, textureRanksLock );
		}
		
		if( textureRanks[ index + 2 ] != null ) {	
			rect = SetRect( centerPos, deltaPos, width, rectRanksArea[4] );	
			// The two rightmost slots are always dimmed.
			float alpha = 0.3f;
			Color tmpRGB = GUI.color;
			tmpRGB.a = alpha;
			GUI.color = tmpRGB;
			GUI.DrawTexture( rect, textureRanks[ index + 2 ] );	
			if( !isMissionOpen[index + 1] ) GUI.DrawTexture( rect, textureRanksLock );
		}
		
		if( textureRanks[ index + 3 ] != null ) {	
			rect = SetRect( centerPos, deltaPos, width, rectRanksArea[5] );		
			float alpha = 0.3f;
			Color tmpRGB = GUI.color;
			tmpRGB.a = alpha;
			GUI.color = tmpRGB;
			GUI.DrawTexture( rect, textureRanks[ index + 3 ] );	
			if( !isMissionOpen[index + 2] ) GUI.DrawTexture( rect, textureRanksLock );
		}
	}

  virtual public void SetButtonDifficulty( int index ) {
		// Maps a tab argument to the first carousel index of its difficulty: 0 and 1 go to 3, 2
		// goes to 7 and 3 goes to 11. Any other value is logged and goes to 2.
		switch ( index ) {
			case 0:
			case 1:
				GlobalData.gMainMenuScrollIndex = 3;
				break;
			case 2:
				GlobalData.gMainMenuScrollIndex = 7;
				break;
			case 3:
				GlobalData.gMainMenuScrollIndex = 11;
				break;
			default:
				Debug.LogError("error, " + index);
				GlobalData.gMainMenuScrollIndex = 2;
				break;
		}
		
		GlobalData.gDifficulty = index;
		GlobalData.gDetailOpen = false;
		// scrollPos has to follow the new index here. Otherwise DrawRanks would overwrite
		// gMainMenuScrollIndex from the old scrollPos on the next frame.
		SelectRanks();
		CheckDifficulty();
	}
	
	virtual public void SelectRanks() {
		// Inverse of DrawRanks' index formula. Index 7 gives 5 gaps, 425 design units at gap 85,
		// which DrawRanks floors back to 7.
		scrollPos = ScreenResolution.Width(rankGap) * ( GlobalData.gMainMenuScrollIndex - 2 );
	}
	
	virtual public void SelectPlayLevel( bool isOpen, int diff, int level ) {
		// Clicks on closed missions are ignored. Callers pass difficulty 0 for training, 1 to 3
		// for missions and 4 to 6 for survival.
		if(isOpen == false)
			return;
		
		Debug.Log( "select difficult: " + diff + ", levle: " + level );
		GlobalData.gDifficulty = diff;
		// For survival, the formula below gives diff 5, level 5 a rank of (5 - 4) * 4 + 3 = 7.
		// Other difficulties leave gCurrentPlayRanks at its earlier value.
		GlobalData.gCurPlayLevel = level;
		// Survival's rank, 1 to 12: four survival levels (1, 3, 5, 7) for each difficulty 4 to 6.
		if(diff >= 4)
			GlobalData.gCurrentPlayRanks = (diff - 4) * 4 + (level + 1) / 2;
		
		transform.SendMessageUpwards("PlaySoundBolt");
		// Any difficulty above 0 goes to the HelpIngame menu first; training goes straight to the
		// Training menu.
		if(diff > 0)
			transform.SendMessageUpwards( "LoadMenu", (int)PlMenus.HelpIngame );
		else
			transform.SendMessageUpwards("LoadMenu", (int)PlMenus.Training);
	}
	
	// function //
	virtual public void ShowTraining() {
		// training mission //
		if ( GUI.Button ( rectButtonTraining [0] , "", buttonTrainingMission ) ) {
			// Difficulty 0 makes SelectPlayLevel load the Training menu.
			SelectPlayLevel ( true, 0, 0 );
		}
		
		// training info //
		if ( GUI.Button ( rectButtonTraining [1] , "", buttonTrainingInfo ) ) {				
			// The info button loads the Fighters scene directly, bypassing SelectPlayLevel.
			Application.LoadLevel( "Fighters" );
		}
	}
	
	virtual public void ShowNormal( int index ) {
		// Carousel indexes 3 to 6 are normal pages 1 to 4. Page p shows missions 6(p-1)+1 to 6p in
		// slots 0 to 5. Its survival button in slot 7 unlocks once the page's last mission has a
		// medal and opens survival level 1, 3, 5 or 7. Example: index 4 shows missions 7 to 12 and
		// unlocks survival level 3 on normal[12]. Other indexes draw only the labels.
		if( index == 3 ) {
			for( int i = 0 ; i < 6 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i] , "", buttonNormalMission[i+1] ) ) {
					SelectPlayLevel( isNormalOpen[i+1], 1, i + 1 );
				}
			}
			
			if( normal[6] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel (  true, 4, 1 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				// Clearing the text overrides the kill count SetDetails set earlier this frame, so
				// no count appears under a locked survival button.
				textSurvivalKill = "";
			}
		}
		else if( index == 4 ) {
			for( int i = 6 ; i < 12 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 6] , "", buttonNormalMission[i+1] ) ) {
					SelectPlayLevel( isNormalOpen[i+1], 1, i + 1 );
				}
			}
			
			if( normal[12] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 4, 3 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 5 ) {
			for( int i = 12 ; i < 18 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 12] , "", buttonNormalMission[i+1] ) ) {
					SelectPlayLevel ( isNormalOpen[i+1], 1, i + 1 );
				}
			}
			
			if( normal[18] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel (  true, 4, 5 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 6 ) {
			for( int i = 18 ; i < 24 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 18] , "", buttonNormalMission[i+1] ) ) {
					SelectPlayLevel ( isNormalOpen[i+1], 1, i + 1 );
				}
			}
			// The last page also shows hidden mission 25 in slot 6, but only after mission 24 has
			// a medal.
			if( normal[24] > 0 ) {
				if( GUI.Button( rectButtonMission[6], "", buttonNormalMission[25] ) ) {
					SelectPlayLevel( isNormalOpen[25], 1, 25 );
				}
				
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 4, 7 );
				}
				GUI.Label( rectButtonMissionLabel[6], "Hidden", fontHelveticaWhite );
			}
			else {
				GUI.DrawTexture( rectButtonMission[7], textureSurvival[0]);
				textSurvivalKill = "";
			}
		}
		
		for( int i = 0 ; i < 6 ; i++ ) {
			// Labels count 1 to 6 within the page, not level numbers.
			GUI.Label( rectButtonMissionLabel[i], "Mission " + ( i + 1 ), fontHelveticaWhite );
		}
		
		// The kill label appears only when SetDetails set a count and the survival button is
		// unlocked.
		if(textSurvivalKill.Length > 0) GUI.Label( rectButtonMissionLabel[7], textSurvivalKill, fontHelveticaWhite );
	}
	
	virtual public void ShowHard( int index ) {
		// Same layout as ShowNormal for carousel indexes 7 to 10, with difficulty 2 and survival
		// difficulty 5. Survival unlocks on hard[6], [12], [18] and [24].
		if( index == 7 ) {
			for( int i = 0 ; i < 6 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i] , "", buttonHardMission[i+1] ) ) {
					SelectPlayLevel ( isHardOpen[i+1], 2, i+1 );
				}
			}
			
			if( hard[6] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 5, 1 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 8 ) {
			for( int i = 6 ; i < 12 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 6] , "", buttonHardMission[i+1] ) ) {
					SelectPlayLevel (  isHardOpen[i+1], 2, i + 1 );
				}
			}
			
			if( hard[12] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 5, 3 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 9 ) {
			for( int i = 12 ; i < 18 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 12] , "", buttonHardMission[i+1] ) ) {
					SelectPlayLevel( isHardOpen[i+1], 2, i + 1 );
				}
			}
			
			if( hard[18] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 5, 5 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 10 ) {
			for( int i = 18 ; i < 24 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i-18] , "", buttonHardMission[i+1] ) ) {
					SelectPlayLevel ( isHardOpen[i+1], 2, i+1 );
				}
			}
			
			if( hard[24] > 0 ) {
				if( GUI.Button( rectButtonMission[6], "", buttonHardMission[25] ) ) {
					SelectPlayLevel( isHardOpen[25], 2, 25 );
				}
				
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 5, 7 );
				}
				GUI.Label( rectButtonMissionLabel[6], "Hidden", fontHelveticaWhite );
			}
			else {
				GUI.DrawTexture( rectButtonMission[7], textureSurvival[0]);
				textSurvivalKill = "";
			}
		}
		
		for( int i = 0 ; i < 6 ; i++ ) {
			GUI.Label( rectButtonMissionLabel[i], "Mission " + ( i + 1 ), fontHelveticaWhite );
		}
		
		if(textSurvivalKill.Length > 0) GUI.Label( rectButtonMissionLabel[7], textSurvivalKill, fontHelveticaWhite );
	}
	
	virtual public void ShowExtreme( int index ) {
		// Same layout for carousel indexes 11 to 14, with difficulty 3 and survival difficulty 6.
		// Survival unlocks on extreme[6], [12], [18] and [24].
		if( index == 11 ) {
			for( int i = 0 ; i < 6 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i] , "", buttonExtremeMission[i+1] ) ) {
					SelectPlayLevel( isExtremeOpen[i+1], 3, i+1 );
				}
			}
			
			if( extreme[6] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel (  true, 6, 1 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 12 ) {
			for( int i = 6 ; i < 12 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 6] , "", buttonExtremeMission[i+1] ) ) {
					SelectPlayLevel ( isExtremeOpen[i+1], 3, i+1 );
				}
			}
			
			if( extreme[12] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel (  true, 6, 3 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 13 ) {
			for( int i = 12 ; i < 18 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 12] , "", buttonExtremeMission[i+1] ) ) {
					SelectPlayLevel (  isExtremeOpen[i+1], 3, i+1 );
				}
			}
			
			if( extreme[18] > 0 ) {
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel (  true, 6, 5 );
				}
			}
			else {
				GUI.DrawTexture ( rectButtonMission [7] , textureSurvival[0] ) ;
				textSurvivalKill = "";
			}
		}
		else if( index == 14 ) {
			for( int i = 18 ; i < 24 ; i++ ) {
				if ( GUI.Button ( rectButtonMission [i - 18] , "", buttonExtremeMission[i+1] ) ) {
					SelectPlayLevel ( isExtremeOpen[i+1], 3, i+1 );
				}
			}
			
			if( extreme[24] > 0 ) {
				if( GUI.Button( rectButtonMission[6], "", buttonExtremeMission[25] ) ) {
					SelectPlayLevel( isExtremeOpen[25], 3, 25 );
				}
				
				if ( GUI.Button ( rectButtonMission [7] , "", buttonSurvival ) ) {
					SelectPlayLevel ( true, 6, 7 );
				}
				GUI.Label( rectButtonMissionLabel[6], "Hidden", fontHelveticaWhite );
			}
			else {
				GUI.DrawTexture( rectButtonMission[7], textureSurvival[0]);
				textSurvivalKill = "";
			}
		}		
		
		for( int i = 0 ; i < 6 ; i++ ) {
			GUI.Label( rectButtonMissionLabel[i], "Mission " + ( i + 1 ), fontHelveticaWhite );
		}
	
		if(textSurvivalKill.Length > 0) GUI.Label( rectButtonMissionLabel[7], textSurvivalKill, fontHelveticaWhite );
	}
	
	virtual public void SetDetails( int index ) {
		// Runs inside OnGUI on every frame the detail panel is open. The survival texture and kill
		// text are set before the Show methods run, which may clear the text again.
		if( survival[0] > 0 ) {
			buttonSurvival.normal.background = textureSurvival[2];
			textSurvivalKill = "kill: " + survival[1];
		}
		else buttonSurvival.normal.background = textureSurvival[1];
		
		// The Show methods compare against the literal carousel indexes 3 to 6, 7 to 10 and 11 to
		// 14, so the RanksType values dispatched here must line up with them.
		switch ( index ) {
			case (int)RanksType.Training:
				ShowTraining();
				break;
			case (int)RanksType.Normal1:
			case (int)RanksType.Normal2:
			case (int)RanksType.Normal3:
			case (int)RanksType.Normal4:
				ShowNormal( index );
				break;
			case (int)RanksType.Hard1:
			case (int)RanksType.Hard2:
			case (int)RanksType.Hard3:
			case (int)RanksType.Hard4:
				ShowHard( index );
				break;
			case (int)RanksType.Extrem1:
			case (int)RanksType.Extrem2:
			case (int)RanksType.Extrem3:
			case (int)RanksType.Extrem4:	
				ShowExtreme( index );
				break;
			default:
				Debug.LogError("error!");
				break;
		}
	}
		
	virtual public void Update () {		
		// DrawRanks writes this index during OnGUI. Comparing it here plays the sound once per
		// change while isMenuOpen, which Start sets.
		scrollposindex = GlobalData.gMainMenuScrollIndex;
		if( isMenuOpen && scrollposindex != prevPosIndex ) {
			transform.SendMessageUpwards("PlaySoundJamming");
			prevPosIndex = scrollposindex;
		}		
		
		if ( !isDragging && ( isScrollDone == false ) ) { // Snap to the closer lane
			float size = ScreenResolution.Width(rankGap);
			// range is the fraction of a gap past the lower lane. Each frame moves half the
			// distance to the nearer lane. With gap 85, scrollPos 110 has range about 0.29 and
			// moves to 97.5. scrollPos 150 has range about 0.76 and moves to 160.
			float range = scrollPos / size - Mathf.Floor( scrollPos / size );
			if(range > 0.5f)
				scrollPos += (1-range) * size / 2;
			else
				scrollPos -= range * size / 2;
			
			swipeSpeed = 0f;
			// The snap stops within 0.001 of a gap from a lane. It then rounds onto the lane and
			// adds 0.0001 so DrawRanks' floor lands on that lane.
			isScrollDone = range <= 0.001f || 1 - range <= 0.001f ? true : false;
			if( isScrollDone )
					scrollPos = Mathf.Round( scrollPos / size ) * size + 0.0001f;
		}
		
		// The selector and menu buttons show the texture for their current open or closed state.
		if( GlobalData.gDetailOpen ) buttonSelect.normal.background = textureCurSelectedClose;
		else buttonSelect.normal.background = textureCurSelectedOpen;
			
		if( isMenuWndOpen ) buttonMenu.normal.background = textureCloseMenu;
		else buttonMenu.normal.background = textureOpenMenu;
		
		// Called every frame so the tab textures follow the carousel even during a drag.
		CheckDifficulty();
		
		// Escape, which Unity also reports for the Android back key, calls showQuitButton on the
		// current Android activity with a title and prompt. The text is Korean when the system
		// language is Korean, English otherwise.
		if(gameObject.active && Input.GetKeyDown(KeyCode.Escape)) {
			Debug.Log("On Escape");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			if (Application.systemLanguage == SystemLanguage.Korean)
				jo.Call("showQuitButton", "메달 오브 거너", "종료하시겠습니까?");
			else
				jo.Call("showQuitButton", "Medal of Gunner", "Really do you want quit?");
		}
		
		// The object is looked up by name every frame. Its banner is shown only while neither the
		// detail panel nor the menu window is open.
		GameObject viewer = GameObject.Find( "MobclixViewer" );
		if( viewer != null ) {
			viewer.SendMessage( "showBanner", !( GlobalData.gDetailOpen || isMenuWndOpen ) );
		}
	}
	
	virtual public void CheckDifficulty() {
		// Slot 0 of each tab array takes slot 2 for the difficulty the carousel is on and slot 1
		// for the other two. Indexes below 7 count as normal (index 2 included), 7 to 10 as hard
		// and 11 to 14 as extreme.
		if ( GlobalData.gMainMenuScrollIndex < 7 ) { // normal 
			textureNormal[0] = textureNormal[2];
			textureHard[0] = textureHard[1];
			textureExtreme[0] = textureExtreme[1];
		}
		else if ( GlobalData.gMainMenuScrollIndex < 11 ) { // hard
			textureNormal[0] = textureNormal[1];
			textureHard[0] = textureHard[2];
			textureExtreme[0] = textureExtreme[1];
		}
		else if ( GlobalData.gMainMenuScrollIndex < 15 ) { // extreme
			textureNormal[0] = textureNormal[1];
			textureHard[0] = textureHard[1];
			textureExtreme[0] = textureExtreme[2];
		}		
		else {
			// An index outside those ranges is logged and reset to 1, with the normal tab shown.
			Debug.LogError("error");
			GlobalData.gMainMenuScrollIndex = 1;
			textureNormal[0] = textureNormal[2];
			textureHard[0] = textureHard[1];
			textureExtreme[0] = textureExtreme[1];
		}
	}
	
	virtual public void OnGUI () {
		// Draw order decides what overlaps. The detail panel and the menu window never show
		// together: opening the detail panel closes the menu window, and the menu window only
		// draws while the detail panel is closed.
		GUI.DrawTexture( rectWelriNorLogo, textureWelriNorLogo );
		
		GUI.DrawTexture( rectUpperBG[0], textureUpperBG[0] );
		GUI.DrawTexture( rectUpperBG[1], textureUpperBG[1] );
		
		if ( GUI.Button( rectMoreGame, "", buttonMoreGame ) ) {
			transform.SendMessageUpwards("PlaySoundJamming");
			Application.OpenURL(GlobalData.gURLMoreGames);
		}
		// shop button //
		if ( GUI.Button( rectShop, "", buttonShop ) ) {
			transform.SendMessageUpwards("LoadMenu",(int)PlMenus.Shop);
		}
		
		// buttonEmpty takes the clicks, and the textures drawn right after over the same rects
		// give the tabs their look.
		if ( GUI.Button( rectDifficulty[0], "", buttonEmpty ) ) SetButtonDifficulty( IndexRanksNormal );
		if ( GUI.Button( rectDifficulty[1], "", buttonEmpty ) ) SetButtonDifficulty( IndexRanksHard );
		if ( GUI.Button( rectDifficulty[2], "", buttonEmpty ) ) SetButtonDifficulty( IndexRanksExtreme );
		
		GUI.DrawTexture( rectDifficulty[0], textureNormal[0] );
		GUI.DrawTexture( rectDifficulty[1], textureHard[0] );
		GUI.DrawTexture( rectDifficulty[2], textureExtreme[0] );
		
		if ( GUI.Button ( rectCurSelected, "", buttonSelect ) ) {
			GlobalData.gDetailOpen = !GlobalData.gDetailOpen;
		}
		
		if( GlobalData.gDetailOpen ) {
			// Opening the detail panel forces the menu window shut, so the two never overlap.
			isMenuWndOpen = false;
			GUI.DrawTexture( rectDetailWnd, textureDetailWnd );
			SetDetails(GlobalData.gMainMenuScrollIndex);
		}

		// Background menu//
		if( GlobalData.gDetailOpen == false ) {
			if(isMenuWndOpen) {
				GUI.DrawTexture( rectMenuWnd, textureMenuWnd );
				// Button Ranking //
				if ( GUI.Button( rectRanking, "", buttonRanking ) ) {
					transform.SendMessageUpwards("PlaySoundJamming");
					// On iPhone and Android the rankings are separate scenes; other platforms go
					// through LoadMenu.
					switch ( Application.platform ) {
						case RuntimePlatform.IPhonePlayer:
							Application.LoadLevel( "Ranking_iPhone" );
							break;
						case RuntimePlatform.Android :
							Application.LoadLevel( "Ranking_Android" );
							break;
						default:
							transform.SendMessageUpwards( "LoadMenu", (int)PlMenus.Ranking );
							break;
					}
				}
				
				// Button Options //
				if ( GUI.Button( rectOption, "", buttonOption ) ) {
					transform.SendMessageUpwards( "LoadMenu",(int)PlMenus.Option );
				}
				
				// Button Credits //
				if ( GUI.Button( rectCredits, "", buttonCredits ) ) {
					transform.SendMessageUpwards( "LoadMenu", (int)PlMenus.Credits );
				}
				
				// Button Help //
				if ( GUI.Button( rectHelp, "", buttonHelp ) ) {
					transform.SendMessageUpwards( "LoadMenu",(int)PlMenus.Help );
				}
			}
			
			// Button Menu //
			if ( GUI.Button( rectButtonMenu, "", buttonMenu ) ) {
				isMenuWndOpen = !isMenuWndOpen;
			}
		}
		
		// Range area // 
		GUI.BeginGroup( rectArea );	
		DrawRanks();
		GUI.EndGroup();
	}
	
	public virtual void Main () {}
}
