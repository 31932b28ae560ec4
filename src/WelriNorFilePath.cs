using UnityEngine;

/// <summary>
/// Holds Unity resource paths for the whole game as public static strings. Unity does not serialize
/// static fields, so neither this attribute nor the MonoBehaviour base puts any of these values in
/// the Inspector or a scene. Every path is relative to a Resources folder and carries no file
/// extension, as Resources.Load expects. The fields are not readonly, so any script can reassign
/// one at runtime and every later load through that field will follow the new value.
/// </summary>
[System.Serializable]
public class WelriNorFilePath : MonoBehaviour {
	
	/// <summary>
	/// Title assets live under Textures/Title. A path that does not match a file exactly makes the
	/// load return null rather than throw, so a typo here only shows up as a missing image.
	/// </summary>
	public static string TitleWelrinor = "Textures/Title/WELRINOR_Title";
	/// <summary>
	/// The field name and the file name differ here. Loading goes by the string, so rename the
	/// asset file only together with this value.
	/// </summary>
	public static string TitleJaltavik = "Textures/Title/WELRINOR_Syrifen_CI"; 
	public static string TitleElvitec = "Textures/Title/WELRINOR_ElviTec_BI"; 
	public static string CIJaltavik = "Textures/Title/Img_Jaltavik_CI"; 
	public static string CIElvitec = "Textures/Title/Img_Elvitec_CI"; 
	public static string TitleGameRankGuide = "Textures/Title/Img_GameRank_Guide"; 
	
	
	// SOUND PATHS 
	
	public static string Sound_Intro = "Sound/Sound_BM_Intro";
	/// <summary>
	/// The Sound_BM_ clips (intro, lobby, start, success, failed) are grouped apart from the
	/// Sound_Fx_ effects. Casing such as "Mission_start" against "Mission_Success" must match the
	/// asset file names exactly.
	/// </summary>
	public static string Sound_Lobby = "Sound/Sound_BM_Lobby";
	public static string Sound_Start = "Sound/Sound_BM_Mission_start";
	public static string Sound_Mission_Success = "Sound/Sound_BM_Mission_Success";
	public static string Sound_Mission_Failed = "Sound/Sound_BM_Mission_Failed";
	
	/// <summary>
	/// "Artillary" is spelled this way in both the field and the path. The string has to match the
	/// file name as it is on disk.
	/// </summary>
	public static string SoundFxArtillaryExplosion = "Sound/Sound_Fx_Artillary_Explosion";
	public static string SoundFxB17CrashDown = "Sound/Sound_Fx_B17_Crash_Down";
	public static string Sound_Fx_B17_Flying = "Sound/Sound_Fx_B17_Flying";
	public static string Sound_Fx_B17_Small_damage = "Sound/Sound_Fx_B17_Small_damage";
	/// <summary>
	/// This is a second clip next to Sound_Fx_B17_Small_damage, kept as its own asset.
	/// </summary>
	public static string Sound_Fx_B17_Small_damage2 = "Sound/Sound_Fx_B17_Small_damage2";
	public static string Sound_Fx_B17_Stop_Engine = "Sound/Sound_Fx_B17_Stop_Engine";
	public static string SoundFxBf109Engine = "Sound/Sound_Fx_Bf109_High_Power_Engine";
	public static string Sound_Fx_Bolt_Action = "Sound/Sound_Fx_Bolt_Action";
	public static string Sound_Fx_Briefing = "Sound/Sound_Fx_Briefing";
	public static string Sound_Fx_Bullet_drop = "Sound/Sound_Fx_Bullet_drop";
	/// <summary>
	/// The _2D variant is a separate clip from the plain Cal50 single-fire sound, so each one can
	/// be swapped on its own.
	/// </summary>
	public static string Sound_Fx_Cal50_Single_Fire = "Sound/Sound_Fx_Cal50_Single_Fire";
	public static string Sound_Fx_Cal50_Single_Fire_2D = "Sound/Sound_Fx_Cal50_Single_Fire_2D";
	/// <summary>
	/// This voice clip sits in the effects block but uses the Sound_Voice_ prefix, like the two
	/// voice paths further down.
	/// </summary>
	public static string SoundVoiceGoodJob = "Sound/Sound_Voice_Goodjob";
	public static string SoundFxFw190Engine = "Sound/Sound_Fx_Fw190_High_Power_Engine";
	public static string Sound_Fx_Gun_Jamming = "Sound/Sound_Fx_Gun_Jamming";
	public static string Sound_Fx_Haunebu_Engine = "Sound/Sound_Fx_Haunebu_Engine";
	public static string Sound_Fx_KSK80_Rapid_Fire = "Sound/Sound_Fx_KSK80_Rapid_Fire";
	public static string SoundFxMe262Engine = "Sound/Sound_Fx_Me262_High_Power_Engine";
	public static string Sound_Fx_MG108_Rapid_Fire = "Sound/Sound_Fx_MG108_Rapid_Fire";
	public static string Sound_Fx_MG131_Rapid_Fire = "Sound/Sound_Fx_MG131_Rapid_Fire";
	public static string Sound_Fx_MG151_Rapid_Fire = "Sound/Sound_Fx_MG151_Rapid_Fire";
	public static string Sound_Fx_Position_Change = "Sound/Sound_Fx_Position_Change";
	public static string Sound_Fx_R4M_Explosion = "Sound/Sound_Fx_R4M_Explosion";
	public static string Sound_Fx_R4M_Fire_Flying = "Sound/Sound_Fx_R4M_Fire_Flying";
	public static string SoundFxTa152Engine = "Sound/Sound_Fx_Ta152_High_Power_Engine";
	public static string Sound_Fx_Tap = "Sound/Sound_Fx_Tap";
	public static string Sound_Fx_Wind = "Sound/Sound_Fx_Wind";
	public static string Sound_SalvoFire = "Sound/Sound_SalvoFire";

	/// <summary>
	/// Voice lines use the Sound_Voice_ prefix in the same Sound folder.
	/// </summary>
	public static string SoundVoiceBailOut = "Sound/Sound_Voice_BailOut";
	public static string SoundVoiceWatchOut = "Sound/Sound_Voice_WatchOut";
	
	
	
	// FONTS 
	
	public static string FontHelvetica12 = "Fonts/HELVETICA_NOR/HELVETICA_14";
	/// <summary>
	/// FontHelvetica12, FontHelvetica14 and FontHelvetica18 all hold the same HELVETICA_14 path, so
	/// all three load one font asset. Only FontHelvetica33 points at a different file.
	/// </summary>
	public static string FontHelvetica14 = "Fonts/HELVETICA_NOR/HELVETICA_14";
	public static string FontHelvetica18 = "Fonts/HELVETICA_NOR/HELVETICA_14";
	public static string FontHelvetica33 = "Fonts/HELVETICA_NOR/HELVETICA_33";
	
	/// <summary>
	/// The ScoutK fonts live in their own folder. Each size is a separate asset.
	/// </summary>
	public static string FontScoutK14 = "Fonts/SCOUTK/SCOUTK_14";
	public static string FontScoutK33 = "Fonts/SCOUTK/SCOUTK_33";
	
	
	
	// ========================  UIGameScene
	
	public static string TextureBlack = "Textures/UIGameScene/Img_Black";				// general black textrue
	/// <summary>
	/// Game-scene HUD textures live under Textures/UIGameScene, except where a path says otherwise.
	/// </summary>
	public static string TextureBailOut = "Textures/UIGameScene/GamePlay_Text_BailOutJump";		// bail-out texture
	/// <summary>
	/// This path is the same as TextureSceneFormationOthers, and TextureFormPosPlayer below is the
	/// same as TextureSceneFormationMe. Either name loads the same asset.
	/// </summary>
	public static string TextureFormPosOurForces = "Textures/UIGameScene/Img_Fomation";		// formation
	public static string TextureFormPosPlayer = "Textures/UIGameScene/Img_Fomation_ME";
	public static string TextureKillMark = "Textures/UIGameScene/Img_KillMark_Field";
	public static string TextureArrowRed = "Textures/UIGameScene/Img_Enemy_Position";
	/// <summary>
	/// The _D suffix marks a second enemy-position arrow asset, used as the yellow arrow next to
	/// the red one.
	/// </summary>
	public static string TextureArrowYellow = "Textures/UIGameScene/Img_Enemy_Position_D";
	/// <summary>
	/// This game-scene popup loads from the MenuScene folder. It shares the Wnd_Popup path with
	/// TexturePromotionWindow and TexturePopupWindow, so all three refer to one file.
	/// </summary>
	public static string TextureMissionGoalWnd = "Textures/MenuScene/Wnd_Popup";						// mission pass on the game scene
	public static string TextureButtonQuit1 = "Textures/UIGameScene/Btn_Quit";							// quit buttons on the game scene
	/// <summary>
	/// Buttons come in pairs: the "1" field is the base image and the "2" field is the "_1" file.
	/// The same pattern runs through most button fields below.
	/// </summary>
	public static string TextureButtonQuit2 = "Textures/UIGameScene/Btn_Quit_1";						// quit buttons on the game scene
	public static string TextureButtonResume1 = "Textures/UIGameScene/Btn_Resume";						// pause buttons on the game scene
	public static string TextureButtonResume2 = "Textures/UIGameScene/Btn_Resume_1";					// pause buttons on the game scene
	
	public static string TextureBriefing = "Textures/UIGameScene/Briefing_UI_Background";				// Briefing background
	/// <summary>
	/// Step artwork for the BX shop, kept in the game-scene folder and not in Textures/BX.
	/// </summary>
	public static string TextureBXUIStep = "Textures/UIGameScene/BX_UI_Step";
	
	// ========================  UIGameScene
	
	
	
	public static string TextureGameUIBasis1 = "Textures/UIGameScene/Game_UI_Basis1";						// Upper basis GUI
	/// <summary>
	/// Second part of the upper HUD basis, loaded from its own file.
	/// </summary>
	public static string TextureGameUIBasis2 = "Textures/UIGameScene/Game_UI_Basis2";		
	
	
	
	// item images
	public static string TextureSceneItemOilSmall = "Textures/GameSceneItem/GP_Img_Item_Oil";
	/// <summary>
	/// Small and big oil pickups are separate images under GameSceneItem.
	/// </summary>
	public static string TextureSceneItemOilBig = "Textures/GameSceneItem/GP_Img_Item_Big_Oil";
	
	// switch buttons on the game scene
	public static string TextureSceneButtonSwitch1 = "Textures/UIGameScene/Img_GunPositionChange";				// switch buttons on the game scene
	/// <summary>
	/// Like the other pairs, the "2" texture is the "_1" file.
	/// </summary>
	public static string TextureSceneButtonSwitch2 = "Textures/UIGameScene/Img_GunPositionChange_1";				// switch buttons on the game scene
	public static string TextureSceneButtonPause1 = "Textures/UIGameScene/Btn_Pause";						// pause buttons on the game scene
	public static string TextureSceneButtonPause2 = "Textures/UIGameScene/Btn_Pause_1";						// pause buttons on the game scene
	
	// both types of controller
	public static string TextureSceneTilt = "Textures/UIGameScene/Img_Help_Tilt";							// tilt controller
	public static string TextureSceneTouch = "Textures/UIGameScene/Btn_Control";								// touch controller
	/// <summary>
	/// The "_1" file is the lit (ON) state of the touch controller.
	/// </summary>
	public static string TextureSceneTouchGlow = "Textures/UIGameScene/Btn_Control_1";						// touch controller (ON)
	
	public static string TextureSceneFire = "Textures/UIGameScene/Btn_Fire";										// fire button on the game scene
	/// <summary>
	/// The jam-clearing button image is named after the bolt, which matches the bolt-action sound
	/// used with it.
	/// </summary>
	public static string TextureSceneJamming = "Textures/UIGameScene/Btn_Bolt_Alpha_1";								// Bullet Jamming Button
	
	/// <summary>
	/// Same file as TextureFormPosPlayer.
	/// </summary>
	public static string TextureSceneFormationMe = "Textures/UIGameScene/Img_Fomation_ME";				// my formation texture
	/// <summary>
	/// Same file as TextureFormPosOurForces.
	/// </summary>
	public static string TextureSceneFormationOthers = "Textures/UIGameScene/Img_Fomation";				// other's formation texture
	
	public static string TextureSceneHorSight = "Textures/UIGameScene/Img_Sight_Horizontal";				// horizontal sight texture
	public static string TextureSceneVerSight = "Textures/UIGameScene/Img_Sight_Vertical";					// vertical sight texture
	public static string TextureSceneCompass = "Textures/UIGameScene/Img_Compass";							// compass texture
	
	public static string TextureSceneNext = "Textures/UIGameScene/Btn_Next";								// next kill mark popup button
	
	public static string TextureSceneItemAmmo = "Textures/GameSceneItem/GP_Img_Item_AmmunitionBox";
	public static string TextureSceneItemSoup = "Textures/GameSceneItem/GP_Img_Item_Soup";
	public static string TextureSceneItemCoffee = "Textures/GameSceneItem/GP_Img_Item_Coffee";
	public static string TextureSceneItemChocolate = "Textures/GameSceneItem/GP_Img_Item_Chocolate";
	public static string TextureSceneItemSalvoFire = "Textures/GameSceneItem/GP_Img_Item_SalvoFire";
	/// <summary>
	/// The upgrade item uses a frame image rather than the GP_Img_Item_ naming of the other
	/// pickups.
	/// </summary>
	public static string TextureSceneItemUpgrade = "Textures/GameSceneItem/GP_Item_UG_Frame";
	
	// making characteristic for gun position
	public static string TextureArea = "Textures/UIGameScene/Btn_GunPosition";						// gunner's areas on the game scene
	
	// ID HP Bar
	public static string TextureGameIDHPBar = "Textures/UIGameScene/Img_ID_HP_Bar";						// ID HP Bar on the game scene
	
	/// <summary>
	/// Upgraded form of the ID HP bar, kept as a separate file.
	/// </summary>
	public static string TextureGameIDHPBarUpgrade = "Textures/UIGameScene/Img_ID_HP_Bar_Upgrade";						// ID HP Bar on the game scene
	
	// ========================  MenuScene
	public static string TextureWelriNorLogo = "Textures/MenuScene/Img_Logo";							// WelriNor logo
	/// <summary>
	/// Menu assets live under Textures/MenuScene unless the path names another folder.
	/// </summary>
	public static string TextureIntro = "Textures/MenuScene/Img_Intro";								// intro
	public static string TextureButtonBack1 = "Textures/MenuScene/Btn_Back";						// back buttons
	public static string TextureButtonBack2 = "Textures/MenuScene/Btn_Back_1";						// back buttons
	public static string TextureButtonCredits1 = "Textures/MenuScene/Btn_Info";						// credit buttons
	public static string TextureButtonCredits2 = "Textures/MenuScene/Btn_Info_1";					// credit buttons
	public static string TextureButtonHelp1 = "Textures/MenuScene/Btn_Help";						// help buttons
	public static string TextureButtonHelp2 = "Textures/MenuScene/Btn_Help_1";						// help buttons
	public static string TextureButtonOption1 = "Textures/MenuScene/Btn_Option";					// option buttons
	public static string TextureButtonOption2 = "Textures/MenuScene/Btn_Option_1";					// option buttons
	public static string TextureButtonRanking1 = "Textures/MenuScene/Btn_Ranking";					// ranking buttons
	public static string TextureButtonRanking2 = "Textures/MenuScene/Btn_Ranking_1";				// ranking buttons
	/// <summary>
	/// Left and right halves of the main top background are separate files.
	/// </summary>
	public static string TextureImgUpperBG1 = "Textures/MenuScene/Img_MainTop_Bg_L";
	public static string TextureImgUpperBG2 = "Textures/MenuScene/Img_MainTop_Bg_R";
	
	/// <summary>
	/// The mission details window loads from MissionMenu, not MenuScene.
	/// </summary>
	public static string TextureDetialWnd = "Textures/MissionMenu/Wnd_Main_Popup";					// mission details
	
	public static string TextureMenuWnd = "Textures/MenuScene/Wnd_Menu";							// menu window
	
	public static string TextureOpenMenu = "Textures/MenuScene/Btn_MenuUp";						// open menu
	/// <summary>
	/// Open and close menu are the base and "_1" files of one button.
	/// </summary>
	public static string TextureCloseMenu = "Textures/MenuScene/Btn_MenuUp_1";						// close menu
	
	public static string TextureTrainingMission = "Textures/MissionMenu/Btn_Tutorial_Mission";
	public static string TextureTrainingInfo = "Textures/MissionMenu/Btn_Tutorial_Info";
	
	/// <summary>
	/// Mission icon states: 0 is none, Medal_0 to Medal_4 run from clear up to honor, and
	/// Btn_Mission_1 is the current mission. The numbers are part of the file names, so renumbering
	/// assets means changing these strings.
	/// </summary>
	public static string TextureMissionNone = "Textures/MissionMenu/Btn_Mission_0";					// group mission icon
	public static string TextureMissionClear = "Textures/MissionMenu/Btn_Mission_Medal_0";			// group mission icon
	public static string TextureMissionBronze = "Textures/MissionMenu/Btn_Mission_Medal_1";			// group mission icon
	public static string TextureMissionSilver = "Textures/MissionMenu/Btn_Mission_Medal_2";			// group mission icon
	public static string TextureMissionDisSCross = "Textures/MissionMenu/Btn_Mission_Medal_3";		// group mission icon
	public static string TextureMissionHornor = "Textures/MissionMenu/Btn_Mission_Medal_4";			// group mission icon
	public static string TextureMissionCurrent = "Textures/MissionMenu/Btn_Mission_1";				// group mission icon
	
	/// <summary>
	/// Survival icon states run 0 (closed), 1 (open) and 2 (clear) by file suffix.
	/// </summary>
	public static string TextureSurvivalClosed = "Textures/MissionMenu/Btn_Suvival_0";				// group survival icon
	public static string TextureSurvivalOpen = "Textures/MissionMenu/Btn_Suvival_1";					// group survival icon
	public static string TextureSurvivalClear = "Textures/MissionMenu/Btn_Suvival_2";				// group survival icon
	
	
	public static string TextureMoreGames1 = "Textures/MenuScene/Btn_More_Game";					// more games buttons
	public static string TextureMoreGames2 = "Textures/MenuScene/Btn_More_Game_1";					// more games buttons
	public static string TextureShop1 = "Textures/MenuScene/Btn_Shop";								// shop buttons
	public static string TextureShop2 = "Textures/MenuScene/Btn_Shop_1";							// shop buttons
	/// <summary>
	/// The Img_Level_ images and the Btn_Lv_ button pairs are separate sets of level assets.
	/// </summary>
	public static string TextureButtonLvExtreme = "Textures/MenuScene/Img_Level_Extreme";			// level buttons
	public static string TextureButtonLvHard = "Textures/MenuScene/Img_Level_Hard";					// level buttons
	public static string TextureButtonLvNormal = "Textures/MenuScene/Img_Level_Normal";			// level buttons
	public static string TextureButtonLvNormal1 = "Textures/MenuScene/Btn_Lv_Normal";				// level buttons
	public static string TextureButtonLvNormal2 = "Textures/MenuScene/Btn_Lv_Normal_1";				// level buttons
	public static string TextureButtonLvHard1 = "Textures/MenuScene/Btn_Lv_Hard";					// level buttons
	public static string TextureButtonLvHard2 = "Textures/MenuScene/Btn_Lv_Hard_1";					// level buttons
	public static string TextureButtonLvExtreme1 = "Textures/MenuScene/Btn_Lv_Extreme";				// level buttons
	public static string TextureButtonLvExtreme2 = "Textures/MenuScene/Btn_Lv_Extreme_1";			// level buttons
	public static string TextureButtonBackground = "Textures/MenuScene/Img_Main_Btn_Bg";			// button background
	
	public static string TextureMissionDetailsFrame = "Textures/MissionDetails/Frame_Mission";		// mission detail frame
	
	
	/// <summary>
	/// In-game amulet images are numbered 01 to 04 in the same order as the BX and PX amulet paths.
	/// </summary>
	public static string TextureInGameAmuletClover = "Textures/GameSceneItem/GP_Img_Item_Amulet_01_LuckyClover";
	public static string TextureInGameAmuletLuckyCoin = "Textures/GameSceneItem/GP_Img_Item_Amulet_02_LuckyCoin";
	public static string TextureInGameAmuletWarhead = "Textures/GameSceneItem/GP_Img_Item_Amulet_03_LuckyWarhead";
	public static string TextureInGameAmuletAerialBadge = "Textures/GameSceneItem/GP_Img_Item_Amulet_04_AerialBadge";
	
	
	
	/// <summary>
	/// Same Wnd_Popup file as TextureMissionGoalWnd and TexturePopupWindow.
	/// </summary>
	public static string TexturePromotionWindow = "Textures/MenuScene/Wnd_Popup";					// back ground widnow popup
	
	/// <summary>
	/// Promotion ranks are numbered 1 to 4 per difficulty. No suffix means normal, _H means hard
	/// and _E means extreme.
	/// </summary>
	public static string TexturePromotionNormalPrivate1st = "Textures/Promotion/Promotion_Ranks_1";			// normal private 1st icon
	public static string TexturePromotionNormalCorporal = "Textures/Promotion/Promotion_Ranks_2";			// normal corporal icon
	public static string TexturePromotionNormalSergeant = "Textures/Promotion/Promotion_Ranks_3";			// normal sergeant icon
	public static string TexturePromotionNormalStaffS = "Textures/Promotion/Promotion_Ranks_4";				// normal staff sergeant icon
	
	public static string TexturePromotionHardPrivate1st = "Textures/Promotion/Promotion_Ranks_1_H";		// hard private 1st icon
	public static string TexturePromotionHardCorporal = "Textures/Promotion/Promotion_Ranks_2_H";			// hard corporal icon
	public static string TexturePromotionHardSergeant = "Textures/Promotion/Promotion_Ranks_3_H";			// hard sergeant icon
	public static string TexturePromotionHardStaffS = "Textures/Promotion/Promotion_Ranks_4_H";				// hard staff sergeant icon
	
	public static string TexturePromotionExtremePrivate1st = "Textures/Promotion/Promotion_Ranks_1_E";		// extreme private 1st icon
	public static string TexturePromotionExtremeCorporal = "Textures/Promotion/Promotion_Ranks_2_E";		// extreme corporal icon
	public static string TexturePromotionExtremeSergeant = "Textures/Promotion/Promotion_Ranks_3_E";		// extreme sergeant icon
	public static string TexturePromotionExtremeStaffS = "Textures/Promotion/Promotion_Ranks_4_E";			// extreme staff sergeant icon
	
	public static string TexturePromotionCertificate = "Textures/Promotion/Img_Honorable";					// certificate of host
	
	
	/// <summary>
	/// TextureRanksCurrentlySelected and TextureRanksSelectedOpen hold the same path. Only the
	/// closed state uses the "_1" file.
	/// </summary>
	public static string TextureRanksCurrentlySelected = "Textures/MenuScene/Main_CrossHair";			    // crosshair - mission menu
	public static string TextureRanksSelectedOpen = "Textures/MenuScene/Main_CrossHair";			 	    // crosshair - mission menu
	public static string TextureRanksSelectedClose = "Textures/MenuScene/Main_CrossHair_1";				// crosshair - mission menu
	public static string TextureRanksLock = "Textures/MenuScene/Ranks_Lock";						// rank lock icon - mission menu
	/// <summary>
	/// Only normal difficulty has a training (index 0) rank icon. Hard and extreme start at 1.
	/// </summary>
	public static string TextureRanksNormal0 = "Textures/MenuScene/Ranks_N_Training";				// rank normal training icon - mission menu
	public static string TextureRanksNormal1 = "Textures/MenuScene/Ranks_N_Private1st";				// rank normal private 1st icon - mission menu
	public static string TextureRanksNormal2 = "Textures/MenuScene/Ranks_N_Corporal";				// rank normal corporal icon - mission menu
	public static string TextureRanksNormal3 = "Textures/MenuScene/Ranks_N_Sergeant";				// rank normal sergeant icon - mission menu
	public static string TextureRanksNormal4 = "Textures/MenuScene/Ranks_N_SSergeant";				// rank normal staff sergeant icon - mission menu
	public static string TextureRanksHard1 = "Textures/MenuScene/Ranks_H_Private1st";				// rank hard private 1st icon - mission menu
	public static string TextureRanksHard2 = "Textures/MenuScene/Ranks_H_Corporal";				// rank hard corporal icon - mission menu
	public static string TextureRanksHard3 = "Textures/MenuScene/Ranks_H_Sergeant";				// rank hard sergeant icon - mission menu
	public static string TextureRanksHard4 = "Textures/MenuScene/Ranks_H_SSergeant";				// rank hard staff sergeant icon - mission menu
	public static string TextureRanksExtreme1 = "Textures/MenuScene/Ranks_E_Private1st";			// rank extreme private 1st icon - mission menu
	public static string TextureRanksExtreme2 = "Textures/MenuScene/Ranks_E_Corporal";				// rank extreme corporal icon - mission menu
	public static string TextureRanksExtreme3 = "Textures/MenuScene/Ranks_E_Sergeant";				// rank extreme sergeant icon - mission menu
	public static string TextureRanksExtreme4 = "Textures/MenuScene/Ranks_E_SSergeant";				// rank extreme staff sergeant icon - mission menu
	
	/// <summary>
	/// The _Off file is the disabled state. The two enabled fields are the base and "_1" pair.
	/// </summary>
	public static string TextureMissionEnabled1 = "Textures/MenuScene/Btn_Mission";							// mission buttons in the mission menus
	public static string TextureMissionEnabled2 = "Textures/MenuScene/Btn_Mission_1";						// mission buttons in the mission menus
	public static string TextureMissionDisabled = "Textures/MenuScene/Btn_Mission_Off";						// mission buttons in the mission menus
	public static string TextureSurvivalEnabled1 = "Textures/MenuScene/Btn_Survival";						// survival buttons in the mission menus
	public static string TextureSurvivalEnabled2 = "Textures/MenuScene/Btn_Survival_1";						// survival buttons in the mission menus
	public static string TextureSurvivalDisabled = "Textures/MenuScene/Btn_Survival_Off";					// survival buttons in the mission menus
	
	/// <summary>
	/// Same Wnd_Popup file as the mission goal and promotion windows.
	/// </summary>
	public static string TexturePopupWindow = "Textures/MenuScene/Wnd_Popup";							// popup window
	public static string TextureButtonOK1 = "Textures/MenuScene/Btn_Ok";								// ok buttons
	public static string TextureButtonOK2 = "Textures/MenuScene/Btn_Ok_1";								// ok buttons
	public static string TextureButtonCancel1 = "Textures/MenuScene/Btn_Cancel";						// cancel buttons
	public static string TextureButtonCancel2 = "Textures/MenuScene/Btn_Cancel_1";						// cancel buttons
	
	public static string TextureRankingBestSurvival = "Textures/MenuScene/Img_Ranking_Bg";				// ranking background
	
	public static string TextureSubmit1 = "Textures/MenuScene/Btn_Submit";							// submit buttons
	public static string TextureSubmit2 = "Textures/MenuScene/Btn_Submit_1";						// submit buttons
	public static string TextureRankingLogin1 = "Textures/MenuScene/Btn_ShowRanking";						// ranking buttons
	public static string TextureRankingLogin2 = "Textures/MenuScene/Btn_ShowRanking_1";						// ranking buttons
	public static string TextureLoginIDBox = "Textures/MenuScene/Img_IDBox";		// login ID box
	/// <summary>
	/// The selected-state ID box has no "_1" suffix. It is a separately named file.
	/// </summary>
	public static string TextureLoginIDBoxSelected = "Textures/MenuScene/Img_IDBox_Select"; 
	
	
	/// <summary>
	/// Intro rank images are numbered 1 to 4, with _H and _E suffixes for hard and extreme.
	/// </summary>
	public static string TextureRankNormal1 = "Textures/rank_lv/Img_Intro_Rank1";								// command guide - normal
	public static string TextureRankNormal2 = "Textures/rank_lv/Img_Intro_Rank2";								// command guide - normal
	public static string TextureRankNormal3 = "Textures/rank_lv/Img_Intro_Rank3";								// command guide - normal
	public static string TextureRankNormal4 = "Textures/rank_lv/Img_Intro_Rank4";								// command guide - normal
	public static string TextureRankHard1 = "Textures/rank_lv/Img_Intro_Rank1_H";								// command guide - hard
	public static string TextureRankHard2 = "Textures/rank_lv/Img_Intro_Rank2_H";								// command guide - hard
	public static string TextureRankHard3 = "Textures/rank_lv/Img_Intro_Rank3_H";								// command guide - hard
	public static string TextureRankHard4 = "Textures/rank_lv/Img_Intro_Rank4_H";								// command guide - hard
	public static string TextureRankExtreme1 = "Textures/rank_lv/Img_Intro_Rank1_E";							// command guide - extreme
	public static string TextureRankExtreme2 = "Textures/rank_lv/Img_Intro_Rank2_E";							// command guide - extreme
	public static string TextureRankExtreme3 = "Textures/rank_lv/Img_Intro_Rank3_E";							// command guide - extreme
	public static string TextureRankExtreme4 = "Textures/rank_lv/Img_Intro_Rank4_E";							// command guide - extreme
	/// <summary>
	/// The Mission_Ranks numbering is shifted from the intro set: 1 is private, and 2 to 5 are
	/// private first class to staff sergeant. Only normal has no suffix.
	/// </summary>
	public static string TextureRankPrivate = "Textures/rank_lv/Mission_Ranks_1";							// command guide - private
	public static string TextureRankNormalPrivate1st = "Textures/rank_lv/Mission_Ranks_2";				// command guide - normal
	public static string TextureRankNormalCorporal = "Textures/rank_lv/Mission_Ranks_3";				// command guide - normal
	public static string TextureRankNormalSergeant = "Textures/rank_lv/Mission_Ranks_4";				// command guide - normal
	public static string TextureRankNormalStaffS = "Textures/rank_lv/Mission_Ranks_5";					// command guide - normal
	public static string TextureRankHardPrivate1st = "Textures/rank_lv/Mission_Ranks_2_H";					// command guide - hard
	public static string TextureRankHardCorporal = "Textures/rank_lv/Mission_Ranks_3_H";				// command guide - hard
	public static string TextureRankHardSergeant = "Textures/rank_lv/Mission_Ranks_4_H";				// command guide - hard
	public static string TextureRankHardStaffS = "Textures/rank_lv/Mission_Ranks_5_H";					// command guide - hard
	public static string TextureRankExtremePrivate1st = "Textures/rank_lv/Mission_Ranks_2_E";				// command guide - extreme
	public static string TextureRankExtremeCorporal = "Textures/rank_lv/Mission_Ranks_3_E";			// command guide - extreme
	public static string TextureRankExtremeSergeant = "Textures/rank_lv/Mission_Ranks_4_E";			// command guide - extreme
	public static string TextureRankExtremeStaffS = "Textures/rank_lv/Mission_Ranks_5_E";				// command guide - extreme
	
	
	// ========================  HELP AND OPTION
	
	// help/option/skip button on the mission menu
	public static string TextureHelpSkip = "Textures/Help/Btn_Skip";									// skip help button
	
	// hp bar for help
	public static string TextureHelpFighterHPBar = "Textures/Help/HP_Bar_Mini";					
	
	// help images
	public static string TextureDefaultFrame = "Textures/Help/Frame_Communal";							// default frame
	/// <summary>
	/// A separate black image under Help, distinct from TextureBlack in UIGameScene.
	/// </summary>
	public static string TextureImgBlack = "Textures/Help/Img_Black";									// default black image
	
	// page buttons
	public static string TexturePageNext1 = "Textures/Help/Btn_Next";									// next buttons
	/// <summary>
	/// Page buttons follow the base and "_1" pairing.
	/// </summary>
	public static string TexturePageNext2 = "Textures/Help/Btn_Next_1";									// next buttons
	public static string TexturePagePrev1 = "Textures/Help/Btn_Prev";									// previous buttons
	public static string TexturePagePrev2 = "Textures/Help/Btn_Prev_1";									// previous buttons
	
	// about controllers
	public static string TextureHelpTilt1 = "Textures/Help/Img_Help_Tilt1";								// tilt control
	/// <summary>
	/// The two tilt help images are consecutive pages.
	/// </summary>
	public static string TextureHelpTilt2 = "Textures/Help/Img_Help_Tilt2";								// tilt control
	
	// explanations of game scene
	public static string TextureHelpGameScene = "Textures/Help/Img_Help_Scshot";						// game scene
	
	// the question mark button
	public static string TextureQuestionMark1 = "Textures/Help/Btn_Help_QuestionMark_1";					// question
	/// <summary>
	/// Unlike the other pairs, the "1" field is the "_1" file and the "2" field is the base file.
	/// </summary>
	public static string TextureQuestionMark2 = "Textures/Help/Btn_Help_QuestionMark";					// question
	
	// explanations of medal and item
	public static string TextureHelpMedalItem = "Textures/Help/Img_Help_MedalNItem";					// medal and item help image
	/// <summary>
	/// Marker image drawn over the selected medal or item in the help screen.
	/// </summary>
	public static string TextureHelpSelectedMedalItem = "Textures/Help/Img_Sign";			// selected medal image
	
	/// <summary>
	/// Options assets load from HelpOption, not Help.
	/// </summary>
	public static string TextureOptionFrame = "Textures/HelpOption/Frame_Options";						// options frame
	public static string TextureOptionButtonONOFF1 = "Textures/HelpOption/Btn_OnOff";					// on off
	public static string TextureOptionButtonONOFF2 = "Textures/HelpOption/Btn_OnOff_1";					// on off
	public static string TextureOptionButtonTiltJoypad1 = "Textures/HelpOption/Btn_Tilt_Joypad";		// tilt or joypad
	public static string TextureOptionButtonTiltJoypad2 = "Textures/HelpOption/Btn_Tilt_Joypad_1";		// tilt or joypad
	/// <summary>
	/// Track image for the tilt sensitivity slider.
	/// </summary>
	public static string TextureOptionSliderVar = "Textures/HelpOption/Img_Tilt_LineHole";				// slider variable
	/// <summary>
	/// Knob image moved along the slider track.
	/// </summary>
	public static string TextureOptionSliderPos = "Textures/HelpOption/Btn_Tilt_Scroll";				// slider position
	
	
	public static string TextureHelpGameTerm = "Textures/HelpOption/Img_GameTerms_Guide";				// game terms help
	/// <summary>
	/// English-language version of the game terms guide.
	/// </summary>
	public static string TextureHelpGameTerm_Eng = "Textures/HelpOption/Img_GameTerms_Guide_Eng";				// game help button language Eng
	
	// ========================  HELP AND OPTION
	
	
	
	// ========================  BULLET EXCHANGE (BX) SYSTEM
	
	// general UI control
	public static string TextureBXBackground = "Textures/BX/Wnd_BX";				 				// BX background
	/// <summary>
	/// BX start, buy and more-coin buttons follow the base and "_1" pairing.
	/// </summary>
	public static string TextureBXStart1 = "Textures/BX/Btn_Start";									// buttons
	public static string TextureBXStart2 = "Textures/BX/Btn_Start_1";
	public static string TextureBXBuy1 = "Textures/BX/Btn_Buy";
	public static string TextureBXBuy2 = "Textures/BX/Btn_Buy_1";
	public static string TextureBXMoreCoin1 = "Textures/BX/Btn_MoreCoin";
	public static string TextureBXMoreCoin2 = "Textures/BX/Btn_MoreCoin_1";
	/// <summary>
	/// Highlight for the selected slot name in the BX screen.
	/// </summary>
	public static string TextureBXMySlotSelected = "Textures/BX/Btn_SlotName"; 
	public static string TextureBXMySlotBG = "Textures/BX/Img_Item_BX_MySlot";						// my slot background
	/// <summary>
	/// The "_1" slot background stands for an empty slot.
	/// </summary>
	public static string TextureBXMySlotBGEmpty = "Textures/BX/Img_Item_BX_MySlot_1";				// my slot being emptied
	public static string TextureBXItemListSelected = "Textures/BX/Img_Item_BX_Slot_Select";			// item list selected
	public static string TextureBXItemListBG = "Textures/BX/Img_Item_BX_Slot";						// item list background
	/// <summary>
	/// Empty-state background for an item list entry.
	/// </summary>
	public static string TextureBXItemListBGEmpty = "Textures/BX/Img_Item_BX_Slot_1";				// item list being emptied
	public static string TextureBXItemListOwned = "Textures/BX/Img_My_Item_Check";					// item list owned
	public static string TextureBXItemUpgrade1 = "Textures/BX/Img_My_Up_1";					// item list Upgrade
	/// <summary>
	/// Second upgrade mark image, next to Img_My_Up_1.
	/// </summary>
	public static string TextureBXItemUpgrade2 = "Textures/BX/Img_My_Up_2";					// item list Upgrade
	/// <summary>
	/// Slot background shown for upgrade items.
	/// </summary>
	public static string TextureBXItemUpgradeSlot = "Textures/BX/Img_Item_BX_MySlot_UG";						
	
	public static string TextureBXImgDefault = "Textures/BX/Img_Icon_Default";						// image for details
	public static string TextureBXImgCoin = "Textures/BX/Img_Icon_Coin";						// image for details
	public static string TextureBXImgDollar = "Textures/BX/Img_Icon_Dollar";						// image for details
	/// <summary>
	/// Currency icons used in the details view.
	/// </summary>
	public static string TextureBXImgWon = "Textures/BX/Img_Icon_Won";				
	
	// ammunitions 
	public static string TextureBXBullets1 = "Textures/BX/Img_Item_BX_Ammu_01_APx8ISR";				// ammunition
	/// <summary>
	/// The folder names Ammu_02_APlx99 (lower-case L) while PX files use APIx99. Each string must
	/// match its own file.
	/// </summary>
	public static string TextureBXBullets2 = "Textures/BX/Img_Item_BX_Ammu_02_APlx99";				// ammunition
	public static string TextureBXBullets3 = "Textures/BX/Img_Item_BX_Ammu_03_APIx108";				// ammunition
	
	// amulets
	public static string TextureBXAmulet1 = "Textures/BX/Img_Item_BX_Amulet_01_Clover";				// Amulet
	public static string TextureBXAmulet2 = "Textures/BX/Img_Item_BX_Amulet_02_LuckyCoin";			// Amulet
	public static string TextureBXAmulet3 = "Textures/BX/Img_Item_BX_Amulet_03_Warhead";			// Amulet
	public static string TextureBXAmulet4 = "Textures/BX/Img_Item_BX_Amulet_04_AerialBadge";		// Amulet
	// armors	
	public static string TextureBXArmor1 = "Textures/BX/Img_Item_BX_Armor_01_OldFlakJacket";		// Armor
	public static string TextureBXArmor2 = "Textures/BX/Img_Item_BX_Armor_02_NewFlakJacket";		// Armor
	/// <summary>
	/// The third armor is the upgraded flak jacket.
	/// </summary>
	public static string TextureBXArmor3 = "Textures/BX/Img_Item_BX_Armor_03_UpgradeFlakJacket";		// Armor		
	// coins		
	public static string TextureBXCoin0 = "Textures/BX/Img_Item_BX_Coin";					// Coin
	public static string TextureBXCoin1 = "Textures/BX/Img_Item_BX_GameCoin_01";					// Coin
	public static string TextureBXCoin2 = "Textures/BX/Img_Item_BX_GameCoin_02";					// Coin
	public static string TextureBXCoin3 = "Textures/BX/Img_Item_BX_GameCoin_03";					// Coin
	public static string TextureBXCoin4 = "Textures/BX/Img_Item_BX_GameCoin_04";					// Coin
	public static string TextureBXCoin5 = "Textures/BX/Img_Item_BX_GameCoin_05";					// Coin
	/// <summary>
	/// Image for the ad-free item.
	/// </summary>
	public static string TextureBXAdFree = "Textures/BX/Img_Item_BX_AdFree";						// ad free
	// Oil
	public static string TextureBXItemEmptyOil = "Textures/BX/Img_Item_BX_Oil_0";					
	public static string TextureBXOil1 = "Textures/BX/Img_Item_BX_Oil_01_SmallSize";				// Oil
	public static string TextureBXOil2 = "Textures/BX/Img_Item_BX_Oil_02_LargeSize";				// Oil
	// pinup girl
	public static string TextureBXEmptyPinupGirl = "Textures/BX/Img_Item_BX_PinupGirl_0";				
	public static string TextureBXPinupGirl1 = "Textures/BX/Img_Item_BX_PinupGirl_01";				// Pinup Girl
	public static string TextureBXPinupGirl2 = "Textures/BX/Img_Item_BX_PinupGirl_02";				// Pinup Girl
	public static string TextureBXPinupGirl3 = "Textures/BX/Img_Item_BX_PinupGirl_03";				// Pinup Girl
	public static string TextureBXPinupGirl4 = "Textures/BX/Img_Item_BX_PinupGirl_04";				// Pinup Girl			
	// telescpoe
	public static string TextureBXItemEmptyTelescope = "Textures/BX/Img_Item_BX_Telescope_0";		
	public static string TextureBXTelescope1 = "Textures/BX/Img_Item_BX_Telescope_01_Old";							// Telescope
	public static string TextureBXTelescope2 = "Textures/BX/Img_Item_BX_Telescope_02_New";							// Telescope
		
	/// <summary>
	/// Background for the pin-up effect, loaded from a file named DamageDown.
	/// </summary>
	public static string TextureBXPinupEffectBG = "Textures/BX/Img_DamageDown";											// Pinup		
	public static string TextureAccuracyRateUpgrade = "Textures/BX/Img_Item_BX_AccuracyRate_Upgrade";					// Accuracy Upgrade		
	public static string TextureAttackUpgrade = "Textures/BX/Img_Item_BX_Attack_Upgrade";					// Attack Upgrade		
	public static string TextureDefenceUpgrade = "Textures/BX/Img_Item_BX_Defence_Upgrade";					// Defence Upgrade		
	public static string TexturePinupGirlUpgrade = "Textures/BX/Img_Item_BX_PinupGirl_Upgrade";					// Pingirl Upgrade		
	public static string TextureSalvo = "Textures/BX/Img_Item_BX_Salvo";					//	Salvo
	/// <summary>
	/// "Specail" is the file name as it is on disk. Change it only together with the asset.
	/// </summary>
	public static string TextureSpecial = "Textures/BX/Img_Item_BX_Specail";					// Special		
	public static string TextureUnlockExtreme = "Textures/BX/Img_Item_BX_Unlock_Extreme";					// Extreme unlock	
	public static string TextureUnlockHard = "Textures/BX/Img_Item_BX_Unlock_Hard";					// Hard Unlock			
	public static string TextureUnlockNormal = "Textures/BX/Img_Item_BX_Unlock_Normal";				// Normal Unlock			
	public static string TextureUnlockRank = "Textures/BX/Img_Item_BX_Unlock_Rank";				// Rank Unlock			
	/// <summary>
	/// A generic upgrade image, separate from the specific attack, defence, accuracy and pin-up
	/// upgrades.
	/// </summary>
	public static string TextureUpgrade = "Textures/BX/Img_Item_BX_Upgrade";				// Upgrade		
	
	
	// ========================  PX SYSTEM
	
	// general UI control	
	public static string TexturePxFrame = "Textures/PxUI/Frame_PX"; 
	/// <summary>
	/// PX assets live under Textures/PxUI.
	/// </summary>
	public static string TexturePxDetailWnd = "Textures/PxUI/PX_Popup_Details"; 
	/// <summary>
	/// Placeholder image for an empty PX item.
	/// </summary>
	public static string TexturePxEmpty = "Textures/PxUI/PX_Img_Item_Empty";
	
	/// <summary>
	/// PX buttons use the base and "_1" pairing, like the BX buttons but from their own folder.
	/// </summary>
	public static string TextureButtonStart_1 = "Textures/PxUI/Btn_Start";		// start
	public static string TextureButtonStart_2 = "Textures/PxUI/Btn_Start_1";		// start
	public static string TextureButtonBuy1 = "Textures/PxUI/Btn_Buy";				// Buy
	public static string TextureButtonBuy2 = "Textures/PxUI/Btn_Buy_1";				// Buy
	/// <summary>
	/// Dedicated button for getting a pin-up girl.
	/// </summary>
	public static string TextureButtonGetPinupGirl = "Textures/PxUI/Btn_Get_PinupGirl";		// Get Pin-up Girl
	public static string TextureMoreCoin_1 = "Textures/PxUI/Btn_MoreCoin";				// More Coin
	public static string TextureMoreCoin_2 = "Textures/PxUI/Btn_MoreCoin_1";			// More Coin
	
	
	// item slots for the item lists
		
	// ammo items
	public static string TextureItemListBullet8ISR = "Textures/PxUI/Btn_PX_Item_Ammu_01_APx8ISR";	// x8isr
	public static string TextureItemListBullet99 = "Textures/PxUI/Btn_PX_Item_Ammu_02_APlx99";		// x99
	public static string TextureItemListBullet108 = "Textures/PxUI/Btn_PX_Item_Ammu_03_APIx108";	// x108
	/// <summary>
	/// The "(Unlimited)" part with its parentheses is part of the file name. The path only resolves
	/// if the asset file keeps those characters exactly.
	/// </summary>
	public static string TextureItemListBullet108Unlimited = "Textures/PxUI/Btn_PX_Item_Ammu_04_APIx108(Unlimited)";// x108 cash
	// Amulet items
	public static string TextureItemListAmulet_01_Clover ="Textures/PxUI/Btn_PX_Item_Amulet_01_Clover";									// Clover 1
	public static string TextureItemListAmulet_02_LuckyCoin ="Textures/PxUI/Btn_PX_Item_Amulet_02_LuckyCoin";								// Amulet 2
	public static string TextureItemListAmulet_03_Warhead ="Textures/PxUI/Btn_PX_Item_Amulet_03_Warhead";									// Amulet 3
	public static string TextureItemListAmulet_04_AerialBadge ="Textures/PxUI/Btn_PX_Item_Amulet_04_AerialBadge";							// Amulet 4
	
	// Armor Items
	public static string TextureItemListArmor_01_OldFlakJacket ="Textures/PxUI/Btn_PX_Item_Armor_01_OldFlakJacket";					// Old
	public static string TextureItemListArmor_02_NewFlakJacket ="Textures/PxUI/Btn_PX_Item_Armor_02_NewFlakJacket";					// New
	public static string TextureItemListArmor_03_UpgradeFlakJacket ="Textures/PxUI/Btn_PX_Item_Armor_03_UpgradeFlakJacket";			// Upgrade		
	/// <summary>
	/// Unlimited armor entry. The parentheses are part of the file name.
	/// </summary>
	public static string TextureItemListArmor_04_Unlimited ="Textures/PxUI/Btn_PX_Item_Armor_04_UpgradeFlakJacket(Unlimited)";			 
	// Oil Items 
	public static string TextureItemListOil = "Textures/PxUI/Btn_PX_Item_Oil";								// small oil
	public static string TextureItemListOilLargeSize = "Textures/PxUI/Btn_PX_Item_Oil_LargeSize";			// large oil
	/// <summary>
	/// The "_2" file is the cash variant of the large oil, used as a third entry.
	/// </summary>
	public static string TextureItemListOilLargeCash = "Textures/PxUI/Btn_PX_Item_Oil_LargeSize_2";				// big oil
	// Telescope 
	public static string TextureItemListTelescope_Old = "Textures/PxUI/Btn_PX_Item_Telescope_01_Old";						// old
	public static string TextureItemListTelescope_New = "Textures/PxUI/Btn_PX_Item_Telescope_02_New";						// new 
	/// <summary>
	/// The parentheses in the file name must match the asset exactly.
	/// </summary>
	public static string TextureItemListTelescope_Unlimited = "Textures/PxUI/Btn_PX_Item_Telescope_03_New(Unlimited)";				// new unlimited
	
	
	
	// detailed windows 
	public static string TextureDetailPinupGirl1 = "Textures/PxUI/PX_PinupGirl_Detail_1"; 								// pin-up girl 1
	/// <summary>
	/// Detail images are numbered 1 to 4, in line with the pin-up list and slot images.
	/// </summary>
	public static string TextureDetailPinupGirl2 = "Textures/PxUI/PX_PinupGirl_Detail_2"; 								// pin-up girl 2
	public static string TextureDetailPinupGirl3 = "Textures/PxUI/PX_PinupGirl_Detail_3"; 								// pin-up girl 3
	public static string TextureDetailPinupGirl4 = "Textures/PxUI/PX_PinupGirl_Detail_4"; 								// pin-up girl 4
	/// <summary>
	/// Only three coin detail images exist, matching the three PX coin list entries.
	/// </summary>
	public static string TextureDetailCoin1 = "Textures/PxUI/PX_PD_Item_GameCoin_1"; 													// coin 1
	public static string TextureDetailCoin2 = "Textures/PxUI/PX_PD_Item_GameCoin_2"; 													// coin 2
	public static string TextureDetailCoin3 = "Textures/PxUI/PX_PD_Item_GameCoin_3"; 													// coin 3
	/// <summary>
	/// Detail files use APIx (upper-case i), unlike the BX ammo file for 99.
	/// </summary>
	public static string TexturePXDetailWinBulletBasic = "Textures/PxUI/PX_PD_Item_Ammu_APx8ISR"; 								// ammo detail -x8isr
	public static string TexturePXDetailWinBullet99 = "Textures/PxUI/PX_PD_Item_Ammu_APIx99"; 								// ammo detail -x99
	public static string TexturePXDetailWinBullet108 = "Textures/PxUI/PX_PD_Item_Ammu_APIx108"; 								// ammo detail -x108
	/// <summary>
	/// Detail image for the unlimited x108 ammo. The parentheses are part of the file name.
	/// </summary>
	public static string TexturePXDetailWinBulletUnlimited = "Textures/PxUI/PX_PD_Item_Ammu_APIx108(Unlimited)"; 								// ammo detail -x108
	public static string TexturePXDetailWinAmulet1 = "Textures/PxUI/PX_PD_Item_Amulet_1_Clover"; 							// amulet detail - 1	
	public static string TexturePXDetailWinAmulet2 = "Textures/PxUI/PX_PD_Item_Amulet_2_LuckyCoin"; 						// amulet detail - 2	
	public static string TexturePXDetailWinAmulet3 = "Textures/PxUI/PX_PD_Item_Amulet_3_Warhead"; 						// amulet detail - 3	
	public static string TexturePXDetailWinAmulet4 = "Textures/PxUI/PX_PD_Item_Amulet_4_AerialBadge"; 						// amulet detail - 4	
	public static string TexturePXDetailWinArmor1 = "Textures/PxUI/PX_PD_Item_Armor_1_OldFlakJacket"; 						// armor detail - 1
	public static string TexturePXDetailWinArmor2 = "Textures/PxUI/PX_PD_Item_Armor_2_NewFlakJacket"; 						// armor detail - 2
	public static string TexturePXDetailWinArmor3 = "Textures/PxUI/PX_PD_Item_Armor_3_UpgradeFlakJacket"; 					// armor detail - 3
	/// <summary>
	/// Detail image for the unlimited armor.
	/// </summary>
	public static string TexturePXDetailWinArmor4 = "Textures/PxUI/PX_PD_Item_Armor_4_UpgradeFlakJacket(Unlimited)"; 					// armor detail - 4
	public static string TexturePXDetailWinOil = "Textures/PxUI/PX_PD_Item_Oil"; 															// oil detail - 
	public static string TexturePXDetailWinOilLarge = "Textures/PxUI/PX_PD_Item_Oil_LargeSize"; 											// oil detail - large
	/// <summary>
	/// The "_2" file is the cash oil, in line with the list and slot entries.
	/// </summary>
	public static string TexturePXDetailWinOilCash = "Textures/PxUI/PX_PD_Item_Oil_LargeSize_2"; 											// oil detail - cash
	public static string TexturePXDetailWinTelescope1 = "Textures/PxUI/PX_PD_Item_Telescope_1_Old"; 										// telescope detail - 1
	public static string TexturePXDetailWinTelescope2 = "Textures/PxUI/PX_PD_Item_Telescope_2_New"; 										// telescope detail - 2	
	/// <summary>
	/// Detail image for the unlimited telescope.
	/// </summary>
	public static string TexturePXDetailWinTelescope3 = "Textures/PxUI/PX_PD_Item_Telescope_3_New(Unlimited)"; 										// telescope detail - cash	
	
	// for my slot selected to present
	public static string TextureMySlotItemAmulet_01_Clover= "Textures/PxUI/PX_Img_Item_Amulet_01_Clover";
	/// <summary>
	/// Images shown in the player's own slot for each equipped item.
	/// </summary>
	public static string TextureMySlotItemAmulet_02_LuckyCoin = "Textures/PxUI/PX_Img_Item_Amulet_02_LuckyCoin";						// amulet slot
	public static string TextureMySlotItemAmulet_03_Warhead = "Textures/PxUI/PX_Img_Item_Amulet_03_Warhead";							// amulet slot
	public static string TextureMySlotItemAmulet_04_AerialBadge = "Textures/PxUI/PX_Img_Item_Amulet_04_AerialBadge";						// amulet slot
	public static string TextureMySlotItemArmor_01 = "Textures/PxUI/PX_Img_Item_Armor_01_OldFlakJacket";									// armor slot
	public static string TextureMySlotItemArmor_02 = "Textures/PxUI/PX_Img_Item_Armor_02_NewFlakJacket";									// armor slot
	public static string TextureMySlotItemArmor_03 = "Textures/PxUI/PX_Img_Item_Armor_03_UpgradeFlakJacket";								// armor slot
	public static string TextureMySlotItemArmorCash = "Textures/PxUI/PX_Img_Item_Armor_04_UpgradeFlakJacket(Unlimited)";								// armor slot
	/// <summary>
	/// Slot images for bullets drop the "Ammu_" part of the name used elsewhere.
	/// </summary>
	public static string TextureMySlotItemBullet99 = "Textures/PxUI/PX_Img_Item_APIx99";													// bullet slot
	public static string TextureMySlotItemBullet108 = "Textures/PxUI/PX_Img_Item_APIx108";													// bullet slot
	public static string TextureMySlotItemBulletCash = "Textures/PxUI/PX_Img_Item_APIx108(Unlimited)";													// bullet slot
	public static string TextureMySlotItemOil = "Textures/PxUI/PX_Img_Item_Oil";															// oil slot		
	/// <summary>
	/// The large oil slot file is named _Big, not _LargeSize.
	/// </summary>
	public static string TextureMySlotItemOilLarge = "Textures/PxUI/PX_Img_Item_Oil_Big";													// oil slot
	/// <summary>
	/// The "_2" file is the cash oil slot image.
	/// </summary>
	public static string TextureMySlotItemOilCash = "Textures/PxUI/PX_Img_Item_Oil_2";													// oil slot
	public static string TextureMySlotItemPinupGirl_01 = "Textures/PxUI/PX_Img_Item_PinupGirl_1";											// pin-up girl slot
	public static string TextureMySlotItemPinupGirl_02 = "Textures/PxUI/PX_Img_Item_PinupGirl_2";											// pin-up girl slot
	public static string TextureMySlotItemPinupGirl_03 = "Textures/PxUI/PX_Img_Item_PinupGirl_3";											// pin-up girl slot
	public static string TextureMySlotItemPinupGirl_04 = "Textures/PxUI/PX_Img_Item_PinupGirl_4";											// pin-up girl slot
	/// <summary>
	/// "Telescpe" is the spelling on disk. The N field points at _N and the V field at _O.
	/// </summary>
	public static string TextureMySlotItemTelescope_N = "Textures/PxUI/PX_Img_Item_Telescpe_N";											// telescope slot
	public static string TextureMySlotItemTelescope_V = "Textures/PxUI/PX_Img_Item_Telescpe_O";											// telescope slot
	/// <summary>
	/// Slot image for the unlimited telescope. The parentheses are part of the file name.
	/// </summary>
	public static string TextureMySlotItemTelescopeCash = "Textures/PxUI/PX_Img_Item_Telescpe_N(Unlimited)";										// telescope slot	
	/// <summary>
	/// The Basic slot images are the default look before any item is equipped.
	/// </summary>
	public static string TextureMySlotItemBulletBasic = "Textures/PxUI/PX_Img_Item_APx8ISR";												// bullet slot		
	/// <summary>
	/// Armor index 00 is the basic flak jacket.
	/// </summary>
	public static string TextureMySlotItemArmorBasic = "Textures/PxUI/PX_Img_Item_Armor_00_FlakJacket";										// armor slot		
	public static string TextureMySlotItemOilBasic = "Textures/PxUI/PX_Img_Item_Oil_0";													// oil slot		
	public static string TextureMySlotItemTelescopeBasic = "Textures/PxUI/PX_Img_Item_Telescpe_0";										// telescope slot		
	public static string TextureMySlotItemAmuletBasic = "Textures/PxUI/PX_Img_Item_Amulet_00";											// amulet slot		
	public static string TextureMySlotItemPinupGirlBasic = "Textures/PxUI/PX_Img_Item_PinupGirl_0";										// pin-up girl slot			
	
	
	
	/// <summary>
	/// List index 0 gives five list images, one more than the four pin-up detail and slot images.
	/// </summary>
	public static string TextureItemListPinupGirl0 = "Textures/PxUI/PX_PinupGirl_List_0";											// pin-up girl slot
	public static string TextureItemListPinupGirl1 = "Textures/PxUI/PX_PinupGirl_List_1";											// pin-up girl slot
	public static string TextureItemListPinupGirl2 = "Textures/PxUI/PX_PinupGirl_List_2";											// pin-up girl slot
	public static string TextureItemListPinupGirl3 = "Textures/PxUI/PX_PinupGirl_List_3";											// pin-up girl slot
	public static string TextureItemListPinupGirl4 = "Textures/PxUI/PX_PinupGirl_List_4";											// pin-up girl slot
	
	
	// coin item slots
	public static string TextureItemListCoin_1 = "Textures/PxUI/Btn_PX_Item_GameCoin_1";
	public static string TextureItemListCoin_2 = "Textures/PxUI/Btn_PX_Item_GameCoin_2";
	public static string TextureItemListCoin_3 = "Textures/PxUI/Btn_PX_Item_GameCoin_3";
	
	
	
	
	// ========================  RESULT SCENE
	
	// Result Frame
	public static string TextureResultFrame = "Textures/ResultUI/Frame_Result"; 												// result frame
	/// <summary>
	/// Each fighter has an _N (normal) and a _B result image, except the Haunebu, which has only
	/// one.
	/// </summary>
	public static string TextureResultBF109_N = "Textures/ResultUI/Result_Img_Fighter_BF109";												// result bf109 image
	public static string TextureResultBF109_B = "Textures/ResultUI/Result_Img_Fighter_BF109_B";												// result bf109 image
	public static string TextureResultFW190_N = "Textures/ResultUI/Result_Img_Fighter_FW190";												// result fw190 image
	public static string TextureResultFW190_B = "Textures/ResultUI/Result_Img_Fighter_FW190_B";												// result fw190 image	
	public static string TextureResultTA152_N = "Textures/ResultUI/Result_Img_Fighter_TA152";												// result ta152 image
	public static string TextureResultTA152_B = "Textures/ResultUI/Result_Img_Fighter_TA152_B";												// result ta152 image	
	public static string TextureResultME262_N = "Textures/ResultUI/Result_Img_Fighter_ME262";													// result me262 image	
	public static string TextureResultME262_B = "Textures/ResultUI/Result_Img_Fighter_ME262_B";													// result me262 image	
	public static string TextureResultHaunebu = "Textures/ResultUI/Result_Img_Fighter_HaunebuII";													// result haunebu II image	

	/// <summary>
	/// The purple heart is a result medal with no matching mission-menu icon.
	/// </summary>
	public static string TextureResultMedalBronze = "Textures/ResultUI/Result_Medal_Bronze";								// bronze medal
	public static string TextureResultMedalSilver = "Textures/ResultUI/Result_Medal_Silver";								// silver medal
	public static string TextureResultMedalDSC = "Textures/ResultUI/Result_Medal_DistinguishedSCross";							// dsc medal
	public static string TextureResultMedalHonor = "Textures/ResultUI/Result_Medal_Honor";									// honor medal		
	public static string TextureResultMedalPurpleHeart = "Textures/ResultUI/Result_Medal_PurpleHeart";							// purple heart medal

	// success or failure
	public static string TextureResultCompelete = "Textures/ResultUI/Result_Text_Complete";						// compelete	
	public static string TextureResultFailed = "Textures/ResultUI/Result_Text_Fail";								// failed
	/// <summary>
	/// Result text shown for survival mode.
	/// </summary>
	public static string TextureResultSurvival = "Textures/ResultUI/Result_Text_Survival";						// survival

	
	/// <summary>
	/// Submit ranking button, base and "_1" pair.
	/// </summary>
	public static string TextureResultSubmitRanking1 = "Textures/ResultUI/Btn_SubmitRanking";						// submit ranking button
	public static string TextureResultSubmitRanking2 = "Textures/ResultUI/Btn_SubmitRanking_1";						// submit ranking button



	// ========================  FX
	
	public static string TextureBulletMark = "Textures/broken_window/FX_BulletMarks";									// BulletMark
	/// <summary>
	/// Larger bullet mark texture kept as a separate file.
	/// </summary>
	public static string TextureBigBulletMark = "Textures/broken_window/FX_Big_BulletMarks";									// BulletMark
	/// <summary>
	/// Mark shown on bullet-proof glass.
	/// </summary>
	public static string TextureBulletMarkProof = "Textures/broken_window/FX_BulletMarks_BulletProof";			// Bullet Proof
	
	
	
	// ========================  PREFABS
	
	// FIGHTERS
	public static string PrefabsFighterBf109GBoss = "Fighters/BF109G_BOSS";
	/// <summary>
	/// Fighter prefabs load from a Fighters folder under Resources. Each type has a _BOSS and a
	/// _NORMAL prefab, except the Haunebu.
	/// </summary>
	public static string PrefabsFighterBf109GNor = "Fighters/BF109G_NORMAL";
	public static string PrefabsFighterFw190DBoss = "Fighters/FW190D_BOSS";
	public static string PrefabsFighterFw190DNor = "Fighters/FW190D_NORMAL";
	public static string PrefabsFighterTa152Boss = "Fighters/TA152_BOSS";
	public static string PrefabsFighterTa152Nor = "Fighters/TA152_NORMAL";
	public static string PrefabsFighterMe262EBoss = "Fighters/ME262E_BOSS";
	public static string PrefabsFighterMe262ENor = "Fighters/ME262E_NORMAL";
	/// <summary>
	/// The Haunebu has a single prefab, and its path is mixed-case, unlike the upper-case names of
	/// the other fighters.
	/// </summary>
	public static string PrefabsFighterHaunebu = "Fighters/Haunebu";
	
}
