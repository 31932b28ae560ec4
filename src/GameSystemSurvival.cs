/*
 * Runs one wave of the survival mode in a Unity scene. Start loads prefabs, textures, sounds and
 * fonts, lays out IMGUI rects in a 480x320 reference space passed through ScreenResolution.RectX,
 * and builds UI Toolkit buttons. It then resets or keeps the run totals held in GlobalData and
 * shows the mission-goal panel with time frozen. OnGUI draws that panel until its start button is
 * pressed, then a pause button whose window offers quit, resume, a tilt/joypad toggle and a
 * rotation-speed slider. Update drives the on-screen clock, reloads the SurvivalMode scene once
 * turnTimeout has passed unless the round is over, and calls EndGame when player health reaches
 * zero. EndGame does its work once per scene: it merges kill counts, saves scores and pay, and
 * schedules the GameEnd scene.
 */
using UnityEngine;

/// <summary>
/// The SurvivalMode scene is reloaded for every wave, so instance fields start fresh each wave,
/// while the static GlobalData fields carry kills, time and flags from wave to wave and into the
/// GameEnd scene.
/// </summary>
[System.Serializable]
public class GameSystemSurvival : MonoBehaviour
{
	public UIToolkit UIToolkit_Fonts;
	/// <summary>
	/// Sprite sheet from which Start creates the kill-mark, formation and bail-out buttons by image
	/// name.
	/// </summary>
	public UIToolkit UIToolkit_Sprites;

	public int		turnIndex		= 0;
	/// <summary>
	/// Seconds since level load after which Update sets bLoading; this class only reads it, so at
	/// its default of 0 the wave reload is armed from the first frame.
	/// </summary>
	public float	turnTimeout;
	/// <summary>
	/// Set by Update and never cleared here, so once true it stays true until the scene reloads.
	/// </summary>
	public bool		bLoading;

	public string		stringMissionDetails;

	//---	Mission Data
	public int				curMissionLevel;

	/// <summary>
	/// Filled by CalculateScore; totalScore is shootdownScore + lifeScore + saveScore, truncated to
	/// a whole number.
	/// </summary>
	public float			totalScore;
	public float			shootdownScore;
	public float			lifeScore;
	public float			saveScore;
	public float			medalScore;

	/// <summary>
	/// Filled by SaveMoney and copied to the matching GlobalData pay fields.
	/// </summary>
	public float			totalPay;
	public float			basicPay;
	public float			shootdownPay;
	public float			combatPay;

	public int				gameMode				= 1;
	public int				weatherType;
	public int				worldTimeZone;
	public float			gameTime;
	public float			fighterStatRate			= 1.0f;
	public int				gunnerPosition;
	public int				flightFormationType;
	public int				playerFormation;
	public int				iTotalFighters;

	//---	Goals
	public int				goalBF109G_BOSS;
	/// <summary>
	/// Remaining kill targets per enemy type. GetDestroyedFighter lowers the matching one when
	/// bLoop is set, and SetGoalStatus counts the goal as met only when all eleven of these goal
	/// counters are zero or below.
	/// </summary>
	public int				goalBF109G_NORMAL;
	public int				goalFW190D_BOSS;
	public int				goalFW190D_NORMAL;
	public int				goalTA152_BOSS;
	public int				goalTA152_NORMAL;
	public int				goalME262E_BOSS;
	public int				goalME262E_NORAML;
	public int				goalBF110G_BOSS;
	public int				goalBF110G_NORMAL;
	public int				goalHaunebu;
	/// <summary>
	/// Lowered on every kill, whatever the type and whether or not bLoop is set.
	/// </summary>
	public int				totalGoal;

	/// <summary>
	/// When true, SetGoalStatus also requires goalFinalDestroyed before latching goalStatus.
	/// </summary>
	public bool				isFinalMode;
	/// <summary>
	/// In final mode this is overwritten by each kill's bFinal, so it reflects only the most recent
	/// kill.
	/// </summary>
	private bool			goalFinalDestroyed;
	/// <summary>
	/// Latched to true by SetGoalStatus; nothing in this class sets it back to false.
	/// </summary>
	private bool			goalStatus;

	public GameObject[]		curNormalFighter;
	public GameObject[]		curBossFighter;

	public float			callEndingTimeOut		= 5.0f;
	/// <summary>
	/// Set by the kill-mark touch or by player death. It blocks the wave reload in Update, makes
	/// EndGame call SaveSurvivalMode, and picks the longer delay before the ending scene.
	/// </summary>
	public bool				clearGame;

	/// <summary>
	/// Whole seconds since this scene loaded, truncated by Update.
	/// </summary>
	private int				curTime;
	/// <summary>
	/// Seconds across the whole run, including the time from earlier waves stored in
	/// gSurvivalTotalTime.
	/// </summary>
	public int				showTimeTotal;
	public int				showTimeMin;
	public int				showTimeSec;

	//---	Our Forces
	public GameObject		oOurForces;
	/// <summary>
	/// Formation members. Each must be tagged "FormAlly" or "FormPlayer", and only indices 0 to 4
	/// have positions in SetFormationPos.
	/// </summary>
	public GameObject[]		oOurForce;
	public Transform		oStartPos;

	public GUIText			autoBriefingText;
	public GUITexture		itemTelescope;
	public Transform		itemManager;

	//---	Enemy Fighters
	public Transform		oBF109GBoss;
	public Transform		oBF109GNormal;
	public Transform		oFW190DBoss;
	public Transform		oFW190DNormal;
	public Transform		oTA152Boss;
	public Transform		oTA152Normal;
	public Transform		oME262EBoss;
	public Transform		oME262ENormal;
	public Transform		oHaunebu;

	public int[]			initLocation;

	/// <summary>
	/// Latch so BlinkFailedTexture starts the looping bail-out sound only once.
	/// </summary>
	public bool bPlayingBailOut = false;
	/// <summary>
	/// Half-period of the bail-out blink in seconds: the label flips visibility every 0.5 s.
	/// </summary>
	private float blinkTimeOut = 0.5f;
	/// <summary>
	/// Time of the next blink flip; BlinkFailedTexture resyncs it when it lags more than one
	/// half-period behind.
	/// </summary>
	private float nextBlinkTime;
	private int	m_LastFrameShot = -1;

	/// <summary>
	/// Guard that makes EndGame's saving and scene scheduling run once per scene; once set, it also
	/// lets Update blink the bail-out label.
	/// </summary>
	public bool		bSavedGame;

	//---	Sounds
	public AudioClip		soundStart;
	public AudioClip		soundBailOut;
	public AudioClip		soundWatchOut;
	public AudioClip		soundFire;

	//---
	//---	GUI-IMGUI Functions
	//---

	private string		playerName;
	/// <summary>
	/// These three rects are in reference units and are not passed through ScreenResolution.RectX.
	/// </summary>
	public Rect			rectPlayerName;
	public Rect			rectShowTime;
	public Rect			rectShowKillNum;

	/// <summary>
	/// Clock text in "MM:SS" form, built by ShowingTime.
	/// </summary>
	private string		stringShowTime;
	/// <summary>
	/// Built by ShowMissionGoal from the start gun position; Start first sets a default message
	/// that ShowMissionGoal then replaces.
	/// </summary>
	public string		stringGunPos;

	public GUIStyle		fontHelvetica18Yellow;
	public GUIStyle		fontHelvetica14White;

	public Texture2D		textureMissionFailedWarning;
	public Texture2D		textureFormPosOurForces;
	public Texture2D		textureFormPosPlayer;
	public Texture2D		textureKillMark;

	/// <summary>
	/// Unscaled reference coordinates; Start passes their x and y to the UI Toolkit formation
	/// buttons as pixel offsets.
	/// </summary>
	public Rect[]			rectOurForceForm;
	public Texture2D[]		textureOurFormation;

	public float			perfectScore;

	private GUIText			txtShowTime;
	private GUIText			txtKillNum;
	private UIButton		btnKillMark;
	private UIButton		btnFailed;
	private UIButton[]		btnOurForces;

	/// <summary>
	/// Flipped by BlinkFailedTexture; Update hides btnFailed whenever this is false.
	/// </summary>
	public bool				bBlinkFailedTexture		= false;
	/// <summary>
	/// Reference screen size. Rects are laid out in these units and most are then passed through
	/// ScreenResolution.RectX; the UI Toolkit buttons use them unscaled.
	/// </summary>
	float					screenX					= 480.0f;
	float					screenY					= 320.0f;

	//---	Mission Goal Texture and Button
	public Rect				rectMissionGoal;
	public Texture2D		textureMissionGoal;
	public Rect				rectGunPos;
	public Rect				rectMissionGoalTitle;
	public Rect				rectMissionText;
	/// <summary>
	/// Index 0 is the normal background and index 1 the pressed background; the other two-element
	/// texture arrays follow the same order.
	/// </summary>
	public	Texture2D[]		texturePause			= new Texture2D[2];

	//---	Pause Quit Window
	public Texture2D[]		textureQuit				= new Texture2D[2];
	public Texture2D[]		textureResume			= new Texture2D[2];
	public Texture2D		texturePauseWindow;
	public Texture2D[]		textureTiltJoypad		= new Texture2D[2];

	public Rect				rectPauseWindow;
	public Rect				rectQuit;
	public Rect				rectCancel;

	public GUIStyle			stylePauseWindow;
	public GUIStyle			buttonOK;
	public GUIStyle			buttonCancel;

	/// <summary>
	/// While true, OnGUI draws the pause window each frame and disables the controls drawn after
	/// it.
	/// </summary>
	public bool				bPauseWindowOpen;

	public Rect				rectPause;
	public Rect				rectPauseWindowTexture;
	public Rect				rectTiltJoypad;
	public Rect				rectLabelSure;
	public GUIStyle			buttonPause;

	//---	Start Button
	public Rect				rectStart;
	public GUIStyle			buttonStart;
	public Texture2D[]		textureOK				= new Texture2D[2];

	//---	Get Touch
	public Texture2D[]		textureGunPosChange		= new Texture2D[3];

	/// <summary>
	/// Scale factor applied to the switch texture size when building rectGunPosChange.
	/// </summary>
	public float			rateGunPosSize			= 1.0f;
	public Rect				rectGunPosChange;

	//---	Rotation Speed Setting
	public Texture2D		textureSliderVar;
	public Texture2D		textureSliderPos;
	public GUIStyle			styleSliderVar;
	public GUIStyle			styleSliderPos;
	/// <summary>
	/// Rotation speed chosen on the slider, 25 to 225. OpenPauseWindow copies it into both axes of
	/// GlobalData.gRotationSpeed.
	/// </summary>
	public float			hSliderValue;
	public Rect				rectSlider;

	/// <summary>
	/// Runs on every scene load, including each wave reload. Loads all assets, builds and scales
	/// every rect, creates the UI Toolkit buttons, initialises the run state and opens the
	/// mission-goal panel. The pause-window rects must be built from unscaled texture sizes before
	/// RectX is applied to them.
	/// </summary>
	public void Start()
	{
		Debug.Log ("GlobalData.gCurPlayLevel: " + GlobalData.gCurPlayLevel + ", GlobalData.gDifficulty: " + GlobalData.gDifficulty);

		GlobalData.gInitMain			= false;

		stringGunPos					= MessageLoader.GetCommonMessage(44);

		//---
		CreateSurvival				cs = (CreateSurvival)GetComponent("CreateSurvival");
	
		// When a CreateSurvival component sits on the same object, it builds the mission data
		// before any asset is loaded.
		if(cs)
			cs.CreateMissionData();
		//---

		TouchScreenKeyboard.autorotateToPortrait					= false;
		// Together with the portrait setting just above, the touch keyboard is kept from
		// autorotating to any orientation.
		TouchScreenKeyboard.autorotateToPortraitUpsideDown			= false;
		TouchScreenKeyboard.autorotateToLandscapeLeft				= false;
		TouchScreenKeyboard.autorotateToLandscapeRight				= false;

		// Enemy prefabs are loaded from Resources by path and only stored in fields by this class.
		oBF109GBoss				= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterBf109GBoss,				typeof(Transform));
		oBF109GNormal			= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterBf109GNor,				typeof(Transform));
		oFW190DBoss				= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterFw190DBoss,				typeof(Transform));
		oFW190DNormal			= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterFw190DNor,				typeof(Transform));
		oTA152Boss				= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterTa152Boss,				typeof(Transform));
		oTA152Normal			= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterTa152Nor,					typeof(Transform));
		oME262EBoss				= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterMe262EBoss,				typeof(Transform));
		oME262ENormal			= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterMe262ENor,				typeof(Transform));
		oHaunebu				= (Transform)Resources.Load(WelriNorFilePath.PrefabsFighterHaunebu,					typeof(Transform));
		//---
		textureMissionFailedWarning		= (Texture2D)Resources.Load(WelriNorFilePath.TextureBailOut,						typeof(Texture2D));
		textureFormPosOurForces			= (Texture2D)Resources.Load(WelriNorFilePath.TextureFormPosOurForces,			typeof(Texture2D));
		textureFormPosPlayer			= (Texture2D)Resources.Load(WelriNorFilePath.TextureFormPosPlayer,				typeof(Texture2D));
		textureKillMark					= (Texture2D)Resources.Load(WelriNorFilePath.TextureKillMark,					typeof(Texture2D));

		//---	Load pause windows texture
		textureMissionGoal				= (Texture2D)Resources.Load(WelriNorFilePath.TextureMissionGoalWnd,				typeof(Texture2D));

		//---	Pause Quit Texture
		texturePauseWindow				= (Texture2D)Resources.Load(WelriNorFilePath.TexturePopupWindow,					typeof(Texture2D));
		textureQuit[0]					= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonQuit1,					typeof(Texture2D));
		textureQuit[1]					= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonQuit2,					typeof(Texture2D));
		textureResume[0]				= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonResume1,				typeof(Texture2D));
		textureResume[1]				= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonResume2,				typeof(Texture2D));

		textureTiltJoypad[0]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionButtonTiltJoypad1,		typeof(Texture2D)); 
		textureTiltJoypad[1]			= (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionButtonTiltJoypad2,		typeof(Texture2D)); 

		// Centres the window on the 480x320 reference screen. For example, a 300x200 window
		// texture gives a rect of (90, 60, 300, 200) before scaling.
		rectPauseWindow					= new Rect(screenX / 2 - texturePauseWindow.width / 2, screenY / 2 - texturePauseWindow.height / 2,
												   texturePauseWindow.width, texturePauseWindow.height);
		// Quit sits 25 units from the window's right edge and 10 from its bottom. Resume sits 25
		// from the left edge. Both are measured inside the window, because GUI.Window draws its
		// contents in window-local coordinates.
		rectQuit						= new Rect(texturePauseWindow.width - textureQuit[0].width - 25, texturePauseWindow.height - textureQuit[0].height - 10,
													textureQuit[0].width, textureQuit[0].height);
		rectCancel						= new Rect (25, texturePauseWindow.height - textureResume[0].height - 10,
													textureResume[0].width, textureResume[0].height);

		// The tilt/joypad button starts a third of the way across the window and 10 units from its
		// top.
		rectTiltJoypad					= new Rect(texturePauseWindow.width / 3, 10,
												   textureTiltJoypad[0].width, textureTiltJoypad[0].height);

		// Scaling is done only after every rect has been built from the unscaled texture sizes.
		rectPauseWindow					= ScreenResolution.RectX(rectPauseWindow);
		rectQuit						= ScreenResolution.RectX(rectQuit);
		rectCancel						= ScreenResolution.RectX(rectCancel);
		rectTiltJoypad					= ScreenResolution.RectX(rectTiltJoypad);

		// Quit and Resume are drawn as textured GUIStyles with normal and pressed backgrounds, so
		// GUI.Button is given an empty label.
		buttonOK.normal.background		= textureQuit[0];
		buttonOK.active.background		= textureQuit[1];
		buttonCancel.normal.background	= textureResume[0];
		buttonCancel.active.background	= textureResume[1];

		//---	Pause Button
		texturePause[0]					= (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonPause1,			typeof(Texture2D));
		texturePause[1]					= (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonPause2,			typeof(Texture2D));
		buttonPause.normal.background	= texturePause[0];
		buttonPause.active.background	= texturePause[1];
		// Top-right corner of the reference screen, with a 5-unit margin.
		rectPause						= new Rect(screenX - texturePause[0].width - 5, 5,
												   texturePause[0].width, texturePause[0].height);
		// Fills the whole window in window-local coordinates, so the backdrop lines up with the
		// window.
		rectPauseWindowTexture			= new Rect(0, 0, texturePauseWindow.width, texturePauseWindow.height);
		// The label is as high as the tilt/joypad button, in the same unscaled units as its x and
		// width; the label's rect is scaled below.
		rectLabelSure					= new Rect(0, 20, texturePauseWindow.width / 3, textureTiltJoypad[0].height);

		rectPause						= ScreenResolution.RectX(rectPause);
		rectPauseWindowTexture			= ScreenResolution.RectX(rectPauseWindowTexture);
		rectLabelSure					= ScreenResolution.RectX(rectLabelSure);

		//---	OK Button
		textureOK[0]					= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK1,					typeof(Texture2D));
		textureOK[1]					= (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK2,					typeof(Texture2D));
		buttonStart.normal.background	= textureOK[0];
		buttonStart.active.background	= textureOK[1];

		//---	Game Font
		fontHelvetica18Yellow.font				= (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));	
		fontHelvetica18Yellow.normal.textColor	= GlobalData.FontYellow;
		fontHelvetica18Yellow.wordWrap			= true;

		fontHelvetica14White.font				= (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));	
		fontHelvetica14White.normal.textColor	= Color.white;
		fontHelvetica14White.alignment			= TextAnchor.MiddleLeft;
		fontHelvetica14White.wordWrap			= true;

		playerName					= PlayerData.GetPlayerName();
		rectPlayerName				= new Rect(5,					screenY - 14, 95, 20);
		rectShowTime				= new Rect(30, 					10, 50, 20);
		rectShowKillNum				= new Rect(screenX / 2 + 2, 	8, 50, 20);
		
		//---
		textureGunPosChange[1]				= (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch1,	typeof(Texture2D));
		textureGunPosChange[2]				= (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch2,	typeof(Texture2D));

		// Example: a 64x64 switch texture with a rate of 1.5 gives a 96x96 rect at the globally
		// stored position, before RectX scales it.
		rateGunPosSize						= GlobalData.gGameSceneRateGunPosSize;

		rectGunPosChange					= ScreenResolution.RectX(new Rect(GlobalData.gGameSceneGunPosX, GlobalData.gGameSceneGunPosY,
																			  textureGunPosChange[1].width * rateGunPosSize,
																			  textureGunPosChange[1].height * rateGunPosSize));
		
		//---	Add Audio Component
		if (!audio)
			gameObject.AddComponent("AudioSource");
		
		// audio is read again after AddComponent, so the clips are loaded and the start sound
		// plays only when an AudioSource exists.
		if (audio)
		{
			soundStart					= (AudioClip)Resources.Load(WelriNorFilePath.Sound_Start,						typeof(AudioClip));
			soundBailOut				= (AudioClip)Resources.Load(WelriNorFilePath.SoundVoiceBailOut,					typeof(AudioClip));
			soundWatchOut				= (AudioClip)Resources.Load(WelriNorFilePath.SoundVoiceWatchOut,					typeof(AudioClip));
			soundFire					= (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire_2D,		typeof(AudioClip));
			
			// Half volume for normal play; BlinkFailedTexture raises it to full for the bail-out
			// loop.
			audio.volume				= 0.5f;

			if (GlobalData.gOptionSoundBM != 0)				audio.PlayOneShot(soundStart);
		}

		//---
		rectMissionGoal					= ScreenResolution.RectX(new Rect((screenX - 440) / 2, (screenY - 200) / 2, 440, 200));
		rectMissionGoalTitle			= ScreenResolution.RectX(new Rect((screenX - 400) / 2, 75, 400, 20));
		rectGunPos						= ScreenResolution.RectX(new Rect((screenX - 400) / 2, 90, 400, 70));
		rectMissionText					= ScreenResolution.RectX(new Rect((screenX - 400) / 2, 140, 400, 80));
		rectStart						= ScreenResolution.RectX(new Rect((screenX - textureOK[0].width) / 2, 215,
																		  textureOK[0].width, textureOK[0].height));

		//---
		StartGame();
		// ResetGameResult runs before gStartSurvivalMode is set below. As a result, run totals are
		// cleared only on the first wave of a run, and later wave reloads keep what earlier waves
		// accumulated.
		ResetGameResult();
		SetShowingFormation();

		// Marks the run as started. SaveSurvivalMode clears the flag again, so the next run starts
		// from zeroed totals.
		if (!GlobalData.gStartSurvivalMode)
			GlobalData.gStartSurvivalMode				= true;

		//---	OpenGL-> UI Toolkit
		txtShowTime					= (GUIText)GameObject.Find("GameSystem/ShowTime").GetComponent("GUIText");
		// Both objects must exist under "GameSystem". GameObject.Find returns null otherwise, and
		// the GetComponent call on it throws.
		txtKillNum					= (GUIText)GameObject.Find("GameSystem/ShowKillNum").GetComponent("GUIText");
	
		// Kill-mark button placed at the top edge, 30 units left of centre (x 210), with touch
		// offsets of 30 on each edge.
		btnKillMark					= UIButton.create(UIToolkit_Sprites, "Btn_GunPosition_0.png", "Btn_GunPosition_0.png", 0, 0);
		btnKillMark.pixelsFromTopLeft(0, (int)(screenX / 2 - 30));
		btnKillMark.normalTouchOffsets			= new UIEdgeOffsets(30);
		btnKillMark.highlightedTouchOffsets		= new UIEdgeOffsets(30);
		//---
		rectOurForceForm					= new Rect[oOurForce.Length];
		textureOurFormation					= new Texture2D[oOurForce.Length];
		btnOurForces						= new UIButton[oOurForce.Length];
		
		// Members tagged neither "FormAlly" nor "FormPlayer" get no button and an error is logged.
		// Members beyond index 4 keep coordinates (0, 0) after SetFormationPos logs its error.
		for(int i = 0; i < oOurForce.Length; i++)
		{
			SetFormationPos(i);

			if(oOurForce[i].tag == "FormAlly")
			{
				btnOurForces[i]				= UIButton.create(UIToolkit_Sprites, "Img_Fomation.png", "Img_Fomation.png", 0, 0);
				btnOurForces[i].pixelsFromTopLeft((int) rectOurForceForm[i].y, (int) rectOurForceForm[i].x);
			}
			else if(oOurForce[i].tag == "FormPlayer")
			{
				btnOurForces[i]				= UIButton.create(UIToolkit_Sprites, "Img_Fomation_ME.png", "Img_Fomation_ME.png", 0, 0);
				btnOurForces[i].pixelsFromTopLeft((int) rectOurForceForm[i].y, (int) rectOurForceForm[i].x);
			}
			else
				Debug.LogError("ourforces index error");
		}

		// Bail-out label centred on the reference screen; pixelsFromTopLeft takes the top offset
		// first, then the left offset. It stays hidden until Update blinks it after death.
		btnFailed					= UIButton.create(UIToolkit_Sprites, "GamePlay_Text_BailOutJump.png", "GamePlay_Text_BailOutJump.png", 0, 0);
		btnFailed.pixelsFromTopLeft((int) ( (screenY - btnFailed.height)/2 ), (int)( (screenX - btnFailed.width)/2 ));
		btnFailed.hidden			= true;

		//---	Start Setting Oprtion
		textureSliderVar			= (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionSliderVar,		typeof(Texture2D));
		textureSliderPos			= (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionSliderPos,		typeof(Texture2D));
		
		styleSliderVar.normal.background	= textureSliderVar;
		styleSliderPos.normal.background	= textureSliderPos;
		
		// Padding of half the scaled thumb size on each side.
		styleSliderPos.padding.left			= (int)(ScreenResolution.Width(textureSliderPos.width) / 2);
		styleSliderPos.padding.right		= (int)(ScreenResolution.Width(textureSliderPos.width) / 2);
		styleSliderPos.padding.top			= (int)(ScreenResolution.Height(textureSliderPos.height) / 2);
		styleSliderPos.padding.bottom		= (int)(ScreenResolution.Height(textureSliderPos.height) / 2);
		// Slider centred horizontally inside the pause window, 50 units below its top, in
		// window-local coordinates.
		rectSlider							= ScreenResolution.RectX(new Rect((texturePauseWindow.width - textureSliderVar.width) / 2,
																			  50, textureSliderVar.width, textureSliderVar.height));
		
		// The slider starts from the saved rotation speed; only the x axis is read.
		hSliderValue						= GlobalData.gRotationSpeed.x;		
		//---	End Setting Option

		ShowMissionGoal();
		// ShowMissionGoal, called just above, sets gShowingGameGoal, so the first OnGUI pass
		// already shows the goal panel. The kill counter shows the run total carried over from
		// earlier waves.
		txtKillNum.text				= GlobalData.gTotalDestroyed.ToString();
	}

	/// <summary>
	/// Draws either the goal panel or the pause controls, never both. IMGUI may call this several
	/// times per frame, once for each GUI event, so every assignment here repeats on each call.
	/// </summary>
	public void OnGUI()
	{
		//---
		//---	Show Game Goal
		//---
		if (GlobalData.gShowingGameGoal)
		{
			GUI.DrawTexture(rectMissionGoal, textureMissionGoal);

			// The two GUIStyles are shared by several labels, so each label sets its alignment
			// just before it is drawn.
			fontHelvetica18Yellow.alignment			= TextAnchor.MiddleCenter;
			GUI.Label(rectMissionGoalTitle, MessageLoader.GetCommonMessage(43), fontHelvetica18Yellow);

			fontHelvetica18Yellow.alignment			= TextAnchor.MiddleLeft;
			GUI.Label(rectGunPos, stringGunPos, fontHelvetica18Yellow);

			fontHelvetica14White.alignment			= TextAnchor.MiddleLeft;
			GUI.Label(rectMissionText, MessageLoader.GetCommonMessage(48), fontHelvetica14White);

			// Time stays frozen while the panel is up; only HideMsg sets timeScale back to 1.
			Time.timeScale							= 0.0f;
			if(GUI.Button(rectStart, string.Empty, buttonStart))
				HideMsg();
		}

		//---
		//---	Pause Button
		//---
		else
		{
			if (bPauseWindowOpen)
			{
				// GUI.Window calls OpenPauseWindow to draw the window's contents, and its returned
				// rect is stored back.
				rectPauseWindow						= GUI.Window(0, rectPauseWindow, 
																 new GUI.WindowFunction(this.OpenPauseWindow), 
																 string.Empty, stylePauseWindow);

				// Controls drawn after this point, here the pause button, are inert while the
				// window is open.
				GUI.enabled							= false;
			}
			else
				GUI.enabled							= true;

			if (GUI.Button(rectPause, string.Empty, buttonPause))
			{
				bPauseWindowOpen					= true;

				// Closes the gun-position switching window, if open, so it does not stay up under
				// the pause window. The object must exist at that path.
				SwitchingButton switchingButton = (SwitchingButton) GameObject.Find("PlayerGUI/SwitchingPosition").GetComponent("SwitchingButton");
				switchingButton.openWindow = false;
			}			
		}
	}

	/// <summary>
	/// Draws the pause window's contents and handles its buttons. Time and gGamePause are re-frozen
	/// on every call, so they stay paused until Quit or Resume restores them in the same call.
	/// </summary>
	public void OpenPauseWindow(int windowID)
	{
		Time.timeScale						= 0.0f;
		GlobalData.gGamePause				= true;
		string imgtextOption			= "Control Option";
		
		GUI.DrawTexture(rectPauseWindowTexture, texturePauseWindow);

		fontHelvetica14White.alignment		= TextAnchor.UpperCenter;
		GUI.Label(rectLabelSure, imgtextOption, fontHelvetica14White);		

		// Quit: restores time, returns to the menu recorded in gCurLoadedMenu, and resets item and
		// ammo data before loading the "menu" scene. The tilt speed is saved first.
		if (GUI.Button(rectQuit, string.Empty, buttonOK))
		{
			bPauseWindowOpen				= false;
			GlobalData.gGamePause			= false;
			Time.timeScale					= 1.0f;
			GlobalData.gMenuNum             = GlobalData.gCurLoadedMenu;
			SaveItemData();
			PlayerData.SaveOptionTilt(GlobalData.gRotationSpeed);
			
			Application.LoadLevel("menu");
		}
		// Resume only unfreezes time and saves the tilt speed; nothing else changes.
		if (GUI.Button(rectCancel, string.Empty, buttonCancel))
		{
			bPauseWindowOpen				= false;
			GlobalData.gGamePause			= false;
			Time.timeScale					= 1.0f;

			PlayerData.SaveOptionTilt(GlobalData.gRotationSpeed);
		}
		
		//---	Custom Tilt On Off Button
		if (GUI.Button(rectTiltJoypad, string.Empty))
		{
			// Any positive value toggles to 0, and 0 or below toggles to 1, so the stored option
			// is always 0 or 1 after a press.
			int		newOptionTiltOnOff						= 0;
			if(GlobalData.gOptionTiltOnOff > 0)
				newOptionTiltOnOff							= 0;
			else
				newOptionTiltOnOff							= 1;
			
			GlobalData.gOptionTiltOnOff			= newOptionTiltOnOff;
			PlayerData.SaveOptionTiltOnOff(GlobalData.gOptionTiltOnOff);
		}
		
		// Drawn after the unstyled button so the texture covers it. Texture [1] shows the off
		// state and [0] shows the on state.
		if (GlobalData.gOptionTiltOnOff <= 0)
			GUI.DrawTexture(rectTiltJoypad, textureTiltJoypad[1]);
		else
			GUI.DrawTexture(rectTiltJoypad, textureTiltJoypad[0]);
		
		//---	Draw Slider
		hSliderValue						= GUI.HorizontalSlider(rectSlider, hSliderValue,
																   25.0f, 225.0f,
																   styleSliderVar, styleSliderPos);
		
		GlobalData.gRotationSpeed.x			= hSliderValue;
		GlobalData.gRotationSpeed.y			= hSliderValue;
	}

	/// <summary>
	/// Acts only while the goal panel is shown, so extra presses do nothing. It plays the watch-out
	/// voice when sound effects are on and unfreezes time.
	/// </summary>
	public void HideMsg()
	{
		if (GlobalData.gShowingGameGoal)
		{
			if (GlobalData.gOptionSoundFX != 0)			audio.PlayOneShot(soundWatchOut);

			// 전체 목표 이미지 감춤;
			GlobalData.gShowingGameGoal = false;
			Time.timeScale				= 1.0f;
		}
	}
	
	/// <summary>
	/// Forces a cleared ending: it sets the run's kills to 100 (all counted as normal BF109G) and
	/// calls EndGame. Because clearGame is true, the score and pay saves in SaveSurvivalMode use
	/// these counts.
	/// </summary>
	public void onTouchKillMark(UIButton btn)
	{
		clearGame				= true;
		GlobalData.gGameClear	= true;
		
		GlobalData.gTotalDestroyed		= 100;
		GlobalData.gBF109G_Normal		= 100;
		
		txtKillNum.text			= GlobalData.gTotalDestroyed.ToString();	
		EndGame();
	}

	/// <summary>
	/// Adds earlier waves' time and truncates. Example: gSurvivalTotalTime 75.6 and totalSec 50
	/// give 125 seconds, shown as "02:05". A total of zero or below shows "00:00", and 100 minutes
	/// or more shows three minute digits.
	/// </summary>
	public void ShowingTime(int totalSec)
	{
		string			profixMin		= null;
		string			profixSec		= null;

		showTimeTotal	= (int) (GlobalData.gSurvivalTotalTime + totalSec);

		showTimeMin			= showTimeTotal / 60;
		showTimeSec			= showTimeTotal % 60;

		if(showTimeTotal > 0)	{ 
			if(showTimeMin < 10)	profixMin	= "0" + showTimeMin.ToString();
			else					profixMin	= showTimeMin.ToString();

			if(showTimeSec < 10)	profixSec	= "0" + showTimeSec.ToString();
			else					profixSec	= showTimeSec.ToString();
		} else {
			profixMin	= "00";
			profixSec	= "00";
		}

		stringShowTime	= profixMin + ":" + profixSec;
		txtShowTime.text = stringShowTime;
	}

	/// <summary>
	/// Picks the ally or player marker texture per member. All rect sizes come from the ally
	/// texture, and positions come from SetFormationPos.
	/// </summary>
	public void SetShowingFormation()
	{
		rectOurForceForm				= new Rect[oOurForce.Length];
		textureOurFormation				= new Texture2D[oOurForce.Length];

		for(int i = 0; i < oOurForce.Length; i++)
		{
			if( oOurForce[i].tag == "FormAlly" )						textureOurFormation[i] = textureFormPosOurForces;
			else if( oOurForce[i].tag == "FormPlayer" )					textureOurFormation[i] = textureFormPosPlayer;
			else														Debug.LogError("ourforces index error");

			rectOurForceForm[i].width		= textureFormPosOurForces.width;
			rectOurForceForm[i].height		= textureFormPosOurForces.height;
			SetFormationPos(i);
		}
	}

	/// <summary>
	/// Fixed layout in reference units: leader at (30, 90), index 1 at (20, 105), index 2 at (40,
	/// 105), index 4 at (50, 120). Index 3 sits at y 120, at x 10 when there are more than four
	/// members and at x 30 (under the leader) otherwise. Any other index only logs an error.
	/// </summary>
	public void SetFormationPos(int index) 
	{
		int find_index				= index;
		
		if(find_index == 0) 
		{
			rectOurForceForm[0].x		= 30;
			rectOurForceForm[0].y		= 90;
		} 
		else if(find_index == 1) 
		{
			rectOurForceForm[1].x		= 20;
			rectOurForceForm[1].y		= 105;
		} 
		else if (find_index == 2) {
			rectOurForceForm[2].x		= 40;
			rectOurForceForm[2].y		= 105;
		} else if (find_index == 3 ) {
			if( oOurForce.Length > 4 )	rectOurForceForm[3].x			= 10;
			else									rectOurForceForm[3].x	= 30;
			rectOurForceForm[3].y		= 120;
		} else if (find_index == 4) {
			rectOurForceForm[4].x		= 50;
			rectOurForceForm[4].y		= 120;
		} else {
			Debug.LogError("formation index error!");
		}
	}

	/// <summary>
	/// Runs each frame. It updates the clock, may reload the scene for the next wave, and handles
	/// player death.
	/// </summary>
	public void Update()
	{
		if(turnTimeout < Time.timeSinceLevelLoad)		bLoading	= true;

		curTime			= (int) Time.timeSinceLevelLoad;
		GlobalData.gGameTime		= curTime;
		ShowingTime(curTime);
		//---

		// Once the round has ended (the bomber shot down), no next wave is loaded: OurForces clears
		// clearGame again on every frame after the death, so gGameEnd is what tells.
		if(bLoading && !clearGame && !GlobalData.gGameEnd)
		{
			// Adds this scene's elapsed time to the run total before reloading. Start then runs
			// again with gStartSurvivalMode still set, so totals survive.
			GlobalData.gSurvivalTotalTime		+= Time.timeSinceLevelLoad;
			GlobalData.gSurvivalLoopLevel		= GlobalData.gCurPlayLevel;
			Application.LoadLevel("SurvivalMode");
		}

		// Player death. EndGame is called on every frame while health is zero or below, but its
		// bSavedGame guard limits the saving and scene scheduling to the first call. From that
		// first call on, the bail-out label blinks.
		if(GlobalData.gPlayerHealth <= 0) {
			clearGame						= true;
			GlobalData.gGameClear				= clearGame;

			EndGame();

			if(bSavedGame) 
			{
				BlinkFailedTexture();
				btnFailed.hidden		= !bBlinkFailedTexture;
			}
		}
	}

	/// <summary>
	/// Starts the looping bail-out sound once, if sound effects are on, then advances the blink in
	/// half-second steps.
	/// </summary>
	public void BlinkFailedTexture()
	{
		if (!bPlayingBailOut && GlobalData.gOptionSoundFX != 0)
		{
			bPlayingBailOut						= true;
			
			audio.clip							= soundBailOut;
			audio.loop							= true;
			audio.volume						= 1.0f;
			
			audio.Play();
		}
		
		// When the schedule has fallen more than a half-period behind, as on the first call with
		// nextBlinkTime at 0, it is reset to the previous frame's time. The loop below then flips
		// exactly once. Example: at Time.time 10.0 with deltaTime 0.02, nextBlinkTime becomes
		// 9.98, then 10.48 after one flip.
		if(Time.time - blinkTimeOut > nextBlinkTime)
			nextBlinkTime						= Time.time - Time.deltaTime;
		
		// One flip for each half-period that has passed, so long frames catch up rather than
		// slowing the blink.
		while (nextBlinkTime < Time.time)
		{
			nextBlinkTime						+= blinkTimeOut;
			bBlinkFailedTexture					= !bBlinkFailedTexture;
		}
	}

	public void DestroyOurForces(int index)
	{
		// A destroyed member tests false under Unity's object comparison and is skipped. An index
		// outside the array throws.
		if(oOurForce[index])
		{
			Debug.LogWarning("destroying");
			oOurForce[index].SendMessage("KillItself");
		}
	}

	public void StartGame()
	{
		// Physics layer 8 is set to ignore collisions with itself, so the player's own group of
		// aircraft does not collide within that layer.
		perfectScore								= GlobalData.gPerfectScore;
		itemTelescope.enabled				= false;
		curMissionLevel						= GlobalData.gCurMissionLevel;

		//! Ignore own Aircraft
		Physics.IgnoreLayerCollision( 8, 8, true );

		GlobalData.InitBulletsForEachGunPos();
	}

	//---
	//---	Result of game
	//---
	public void ResetGameResult()
	{
		// Runs on every scene load. The end and clear flags are always cleared, while the run
		// totals are zeroed only when gStartSurvivalMode is false, on the first wave of a run.
		GlobalData.gGameEnd						= false;
		GlobalData.gGameClear					= false;
		
		//! Reset
		if (!GlobalData.gStartSurvivalMode)
		{
			GlobalData.gGameTime						= 0;
			GlobalData.gSurvivalTotalTime				= 0;
			GlobalData.gSavedOurForces					= 0;

			GlobalData.gTotalDestroyed					= 0;
			GlobalData.gTotalScore						= 0;

			GlobalData.gHaunebu							= 0;
			GlobalData.gBF109G_Boss						= 0;
			GlobalData.gBF109G_Normal					= 0;
			GlobalData.gFW190D_Boss						= 0; 
			GlobalData.gFW190D_Normal					= 0; 
			GlobalData.gTA152_Boss						= 0;
			GlobalData.gTA152_Normal					= 0;
			GlobalData.gME262E_Boss						= 0;
			GlobalData.gME262E_Normal					= 0;
			GlobalData.gBF110G_Boss						= 0;
			GlobalData.gBF110G_Normal					= 0;
			//---

			GlobalData.gSurHaunebu						= 0;
			GlobalData.gSurBF109G_Boss					= 0;
			GlobalData.gSurBF109G_Normal				= 0;
			GlobalData.gSurFW190D_Boss					= 0;
			GlobalData.gSurFW190D_Normal				= 0;
			GlobalData.gSurTA152_Normal					= 0;
			GlobalData.gSurTA152_Boss					= 0;
			GlobalData.gSurME262E_Normal				= 0;
			GlobalData.gSurME262E_Boss					= 0;
			GlobalData.gSurBF110G_Normal				= 0;
			GlobalData.gSurBF110G_Boss					= 0;
			
			GlobalData.gShootdownScore					= 0;
			GlobalData.gLifeScore						= 0;
			GlobalData.gSaveScore						= 0;

			GlobalData.gCurMedal						= 0;
			GlobalData.gMedalScore						= 0;

			GlobalData.gTotalPay						= 0;
			GlobalData.gBasicPay						= 0;
			GlobalData.gCombatPay						= 0;
			
			GlobalData.gCurActivatedFighters			= 0;			
		}
	}

	public void SaveSurvivalMode()
	{
		// Clears the run flag so the next entry starts fresh. The best-score record (score, kills,
		// rank in slots 0 to 2) is kept only at difficulty 4 and above, and gCurBestScore receives
		// the previous best before the comparison. SaveMoney must follow CalculateScore, because
		// it reads the scores that CalculateScore just set.
		GlobalData.gStartSurvivalMode				= false;

		float[] scores								= PlayerData.GetSurvivalScores();
		float localScore								= CalculateScore();

		if(GlobalData.gDifficulty >= 4)
		{
			GlobalData.gCurBestScore				= scores[0];

			if(scores[0] < localScore)
			{
				scores[0]							= localScore;
				scores[1]							= GlobalData.gTotalDestroyed;
				scores[2]							= GlobalData.gCurrentPlayRanks;

				PlayerData.SaveSurvivalScores(scores);
			}
		}

		SaveMoney();
	}

	public void SaveMoney()
	{
		// Adds this round's pay to the saved money. At difficulty 1 and up, basic pay is 1200,
		// raised to 1500 at difficulty 2 and 1800 at 3, and combat pay is a quarter of totalScore.
		// For example, difficulty 2 with totalScore 4000 gives 1500 + 1000 = 2500. Below
		// difficulty 1, pay is 120 plus a quarter of shootdownScore.
		Debug.LogWarning("save money");
		float	money			= PlayerData.GetMoney();

		if(GlobalData.gDifficulty >= 1)
		{
			basicPay					= 1200;

			if(GlobalData.gDifficulty == 2)
				basicPay				= basicPay * 1.25f;
			else if(GlobalData.gDifficulty == 3)
				basicPay				= basicPay * 1.5f;

			GlobalData.gBasicPay		= basicPay;
		
			combatPay					= (int) (totalScore * 0.25f);	
			shootdownPay				= GlobalData.CalculateShootdownPay();
		
			GlobalData.gCombatPay		= combatPay;

			totalPay					= basicPay + combatPay;
			GlobalData.gTotalPay		= totalPay;
		}
		else
		{
			basicPay					= 120;
			GlobalData.gBasicPay		= basicPay;

			combatPay					= (int) (shootdownScore * 0.25f);
			GlobalData.gCombatPay		= combatPay;
		
			totalPay					= basicPay + combatPay;
			GlobalData.gTotalPay		= totalPay;
		}

		PlayerData.SaveMoney(money + totalPay);
	}

	public void EndGame()
	{
		// Set on every call. The child count of the forces object, minus one, is stored as the
		// surviving allies.
		GlobalData.gGameEnd						= true;
		GlobalData.gSavedOurForces				= oOurForces.transform.childCount - 1;		// -1 = player information, not our forces

		// The once-only part. It resets the loop level, merges this run's per-type kills and flags
		// player health for re-initialisation. On a clear it also saves scores and pay. It then
		// points the menu at entry 4, resets item data and schedules the ending scene.
		if(!bSavedGame)
		{
			GlobalData.gSurvivalLoopLevel	= 0;

			bSavedGame					= true;
			AddDesFightersSurvivalMode();

			GlobalData.gInitPlayerHealthSurvival	= true;

			if(clearGame)				SaveSurvivalMode();

			GlobalData.gMenuNum						= 4;
			SaveItemData();

			// 8 seconds on a clear, 4 otherwise. Invoke counts scaled time, so the load waits
			// while timeScale is 0.
			float	timeout					= 0.0f;
			if(clearGame)							timeout		= 8.0f;
			else									timeout		= 4.0f;

			Invoke("LoadEndingScene", 	timeout);
		}
	}

	public void AddDesFightersSurvivalMode()
	{
		// Adds each gSur counter into the matching kill total. The gSur counters are not cleared
		// here; ResetGameResult clears them only at the start of a new run.
		GlobalData.gHaunebu			+= GlobalData.gSurHaunebu;
		GlobalData.gBF109G_Boss		+= GlobalData.gSurBF109G_Boss;
		GlobalData.gBF109G_Normal	+= GlobalData.gSurBF109G_Normal;
		GlobalData.gFW190D_Boss		+= GlobalData.gSurFW190D_Boss;
		GlobalData.gFW190D_Normal	+= GlobalData.gSurFW190D_Normal;
		GlobalData.gTA152_Boss		+= GlobalData.gSurTA152_Boss;
		GlobalData.gTA152_Normal	+= GlobalData.gSurTA152_Normal;
		GlobalData.gME262E_Boss		+= GlobalData.gSurME262E_Boss;
		GlobalData.gME262E_Normal	+= GlobalData.gSurME262E_Normal;
		GlobalData.gBF110G_Boss		+= GlobalData.gSurBF110G_Boss;
		GlobalData.gBF110G_Normal	+= GlobalData.gSurBF110G_Normal;
	}

	public void LoadEndingScene()
	{
		// Result page 1 means a cleared game and 0 anything else; the GameEnd scene is then
		// loaded.
		Debug.Log("LoadEngindScene");

		if(GlobalData.gGameClear)	GlobalData.gResultPage	= 1;
		else						GlobalData.gResultPage	= 0;

		Application.LoadLevel("GameEnd");
	}

	//---	Info Data
	public void SaveItemData()
	{
		// Clears consumable item flags, returns armour to its basic value and refills every gun
		// position to a fixed ammunition count. It runs when quitting to the menu and at the end
		// of a round.
		GlobalData.gBulletAPI99					= false;
		GlobalData.gBulletAPI108				= false;
		GlobalData.gItemOil						= 0;
		GlobalData.gItemOilSmall				= false;
		GlobalData.gItemOilLarge				= false;
		GlobalData.gItemOilCash					= false;
		GlobalData.gItemOilUsed					= false;
		GlobalData.gItemTelescope				= false;
		GlobalData.gItemTelescopeNew			= false;
		GlobalData.gCurPinupGirl				= 0;
		GlobalData.gItemPinupgirl				= 0;
		GlobalData.gItemArmor					= GlobalData.gItemArmorBasic;

		GlobalData.gBulletBomb					= 730;
		GlobalData.gBulletMate					= 730;
		GlobalData.gBulletTopTurret				= 800;
		GlobalData.gBulletRadio					= 250;
		GlobalData.gBulletBallTurret			= 500;
		GlobalData.gBulletBodyLeft				= 600;
		GlobalData.gBulletBodyRight				= 600;
		GlobalData.gBulletTailTurret			= 1130;
	}

	public float CalculateScore()
	{
		// lifeScore and saveScore are zero in both difficulty branches, so totalScore equals
		// shootdownScore truncated (1234.7 gives 1234). gMedalScore is always stored as 0.
		shootdownScore		= GlobalData.CaculateShootdownScore();
		GlobalData.gShootdownScore	= shootdownScore;

		Debug.LogError("Haunebu: " + GlobalData.gHaunebu 		+ 
						", BF109G B: " + GlobalData.gBF109G_Boss	+ ", BF190G N: " + GlobalData.gBF109G_Normal 	+
						", FW190D B: " + GlobalData.gFW190D_Boss	+ ", FW190D N: " + GlobalData.gFW190D_Normal 	+
						", TA152 B: " +  GlobalData.gTA152_Boss	+ ", TA152 N: " + GlobalData.gTA152_Normal	 	+
						", ME262E B: " + GlobalData.gME262E_Boss 	+ ", ME262E N: " + GlobalData.gME262E_Normal);
		//---	Save Score Information
		if(GlobalData.gDifficulty >= 1)
		{
			lifeScore				= 0;
			saveScore				= 0;

			Debug.LogError("health: " + GlobalData.gPlayerHealth);
		}
		else
		{
			lifeScore				= 0;
			saveScore				= 0;

			medalScore				= 0;
		}

		GlobalData.gLifeScore			= lifeScore;
		GlobalData.gSaveScore			= saveScore;
		GlobalData.gMedalScore			= 0;

		totalScore					= (int) (shootdownScore + lifeScore + saveScore);
		GlobalData.gTotalScore			= totalScore;

		return GlobalData.gTotalScore;
	}

	public int CalculateMedals(int diff, int lev)
	{
		// diff and lev are not read. Medals come from shootdownScore as a share of perfectScore: 5
		// at 100 % or more, then 4 at 75 %, 3 at 50 % and 2 at 25 %, else 1. For example, with
		// perfectScore 1000, 800 earns 4 medals.
		int		curMedal;

		if (shootdownScore >= perfectScore)				curMedal = 5;
		else if (shootdownScore >= perfectScore * 0.75f)	curMedal = 4;
		else if (shootdownScore >= perfectScore * 0.5f)		curMedal = 3;
		else if (shootdownScore >= perfectScore * 0.25f)	curMedal = 2;
		else
		{
			curMedal									= 1;
			Debug.LogWarning("no medal!");
		}

		return curMedal;
	}

	public void GetDestroyedFighter(int iType, bool bLoop, bool bFinal)
	{
		// Maps iType to an enemy type: 0 Haunebu, then each type in normal/boss pairs (1–2 BF109G,
		// 3–4 FW190D, 5–6 TA152, 7–8 ME262E, 9–10 BF110G). bLoop only decides whether the goal
		// counter drops. An unknown iType logs an error but still counts toward totalGoal,
		// gTotalDestroyed and the active-fighter count.
		int i			= iType;

		switch(i)
		{
		case 0:
			if (bLoop)		goalHaunebu--;
			
			GlobalData.gHaunebu++;

			break;
		case 1:
			if (bLoop)		goalBF109G_NORMAL--;
			
			GlobalData.gBF109G_Normal++;

			break;
		case 2:
			if (bLoop)		goalBF109G_BOSS--;
			
			GlobalData.gBF109G_Boss++;
			
			break;
		case 3:
			if (bLoop)		goalFW190D_NORMAL--;
			
			GlobalData.gFW190D_Normal++;
			
			break;
		case 4:
			if (bLoop)		goalFW190D_BOSS--;
			
			GlobalData.gFW190D_Boss++;
			
			break;
		case 5:
			if (bLoop)		goalTA152_NORMAL--;
			
			GlobalData.gTA152_Normal++;
			
			break;
		case 6:
			if (bLoop)		goalTA152_BOSS--;
			
			GlobalData.gTA152_Boss++;
			
			break;
		case 7:
			if (bLoop)		goalME262E_NORAML--;
			
			GlobalData.gME262E_Normal++;
			
			break;
		case 8:
			if (bLoop)		goalME262E_BOSS--;
			
			GlobalData.gME262E_Boss++;
			
			break;
		case 9:
			if (bLoop)		goalBF110G_NORMAL--;
			
			GlobalData.gBF110G_Normal++;
			
			break;
		case 10:
			if (bLoop)		goalBF110G_BOSS--;
			
			GlobalData.gBF110G_Boss++;
			
			break;
		default:
			Debug.LogError("error");
			break;
		}
		
		totalGoal--;

		if (isFinalMode)
			goalFinalDestroyed						= bFinal;
		
		GlobalData.gTotalDestroyed++;
		GlobalData.gCurActivatedFighters--;

		SetGoalStatus();
		txtKillNum.text				= GlobalData.gTotalDestroyed.ToString();
	}

	public void SetGoalStatus()
	{
		// bIsGoal ends true only if all eleven remaining counts are zero or below; the loop stops
		// at the first positive count. The array order does not matter because every entry must
		// pass.
		bool	bIsGoal				= false;
		int		i					= 0;
		
		int[] remainGoalNum			= new int[11];
		
		remainGoalNum[0]			= goalBF109G_NORMAL;
		remainGoalNum[1]			= goalBF109G_BOSS;
		remainGoalNum[2]			= goalFW190D_NORMAL;
		remainGoalNum[3]			= goalFW190D_BOSS;
		remainGoalNum[4]			= goalTA152_NORMAL;
		remainGoalNum[5]			= goalTA152_BOSS;
		remainGoalNum[6]			= goalME262E_NORAML;
		remainGoalNum[7]			= goalME262E_BOSS;
		remainGoalNum[8]			= goalHaunebu;
		remainGoalNum[9]			= goalBF110G_NORMAL;
		remainGoalNum[10]			= goalBF110G_BOSS;
		
		for (; i < 11; i++)
		{
			if (remainGoalNum[i] <= 0)
				bIsGoal				= true;
			else
			{
				bIsGoal				= false;
				break;
			}
		}

		if (isFinalMode)
		{
			if (bIsGoal && goalFinalDestroyed)	goalStatus			= true;
		}
		else
		{
			if (bIsGoal)										goalStatus			= true;
		}
	}
	
	public void ShowMissionGoal()
	{
		// Opens the goal panel. The gun-position text is message 31 + (gStartGunPos − 1) for
		// positions 1 to 8, or message 39 when the start position is random, followed by message
		// 41 when movable or 42 when fixed, and then message 49. Example: position 3, movable
		// gives messages 33, 41 and 49 in that order. An out-of-range position gives "error!"
		// followed by message 49.
		GlobalData.gShowingGameGoal	= true;

		string positionMsg			= null;

		if(GlobalData.gGunPosMovable)												positionMsg			= MessageLoader.GetCommonMessage(41);
		else																		positionMsg			= MessageLoader.GetCommonMessage(42);

		if(GlobalData.gStartGunPos == 1)											stringGunPos		= MessageLoader.GetCommonMessage(31) + positionMsg;
		else if(GlobalData.gStartGunPos == 2)										stringGunPos		= MessageLoader.GetCommonMessage(32) + positionMsg;
		else if(GlobalData.gStartGunPos == 3)										stringGunPos		= MessageLoader.GetCommonMessage(33) + positionMsg;
		else if(GlobalData.gStartGunPos == 4)										stringGunPos		= MessageLoader.GetCommonMessage(34) + positionMsg;
		else if(GlobalData.gStartGunPos == 5)										stringGunPos		= MessageLoader.GetCommonMessage(35) + positionMsg;
		else if(GlobalData.gStartGunPos == 6)										stringGunPos		= MessageLoader.GetCommonMessage(36) + positionMsg;
		else if(GlobalData.gStartGunPos == 7)										stringGunPos		= MessageLoader.GetCommonMessage(37) + positionMsg;
		else if(GlobalData.gStartGunPos == 8)										stringGunPos		= MessageLoader.GetCommonMessage(38) + positionMsg;
		else																		stringGunPos		= "error!";

		if( GlobalData.gStartGunPosRandom )											stringGunPos		= MessageLoader.GetCommonMessage(39) + positionMsg;

		stringGunPos													= stringGunPos + MessageLoader.GetCommonMessage(49);
	}

	public void Main(){}
}
