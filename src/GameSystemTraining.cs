/*
 * Runs the training level. Start loads textures, sounds, styles and layout rects, builds the
 * formation buttons and clears the shared GlobalData result counters. OnGUI and OpenTrainingWindow
 * step a page counter, trainingPage, through tutorial pages 0 to 9, handing off in turn to tilt
 * and joypad steering practice (advanced by onTiltMoved) and to gun-position switching practice
 * (advanced by DoneGunChange and its siblings) before the mission goal is shown. Update starts the
 * clock once pageDone is set, and calls EndGame when time runs out or when goalStatus is set
 * through GetDestroyedFighter and SetGoalStatus. EndGame saves score, medals and money once,
 * guarded by bSavedGame, then schedules LoadEndingScene; much of the state is shared through
 * GlobalData statics and Time.timeScale.
 */
using System;
using UnityEngine;

[Serializable]
public class GameSystemTraining : MonoBehaviour
{
	public UIToolkit UIToolkit_Fonts;

	public UIToolkit UIToolkit_Sprites;

	public string stringGunPos;

	public string stringMissionDetails;

	public Rect rectMissionGoal;

	public GUIStyle fontHelvetica14Yellow;

	public GUIStyle fontHelvetica14White;

	public GUIStyle fontHelvetica14Cyan;

	public GUIText timeGUIText;

	public int curMissionLevel;

	public float totalScore;

	public float shootdownScore;

	public float lifeScore;

	public float saveScore;

	public float medalScore;

	public float totalPay;

	public float basicPay;

	public float shootdownPay;

	public float combatPay;

	/// <summary>
	/// Length of play in seconds: Update ends the game once the elapsed whole seconds reach it, and
	/// ShowingTime displays what is left of it.
	/// </summary>
	public float gameTime;

	/// <summary>
	/// Per-type kill targets. GetDestroyedFighter lowers one only when its bLoop argument is true,
	/// and SetGoalStatus needs all eleven at or below zero.
	/// </summary>
	public int goalBF109G_BOSS;

	public int goalBF109G_NORMAL;

	public int goalFW190D_BOSS;

	public int goalFW190D_NORMAL;

	public int goalTA152_BOSS;

	public int goalTA152_NORMAL;

	public int goalME262E_BOSS;

	public int goalME262E_NORAML;

	public int goalBF110G_BOSS;

	public int goalBF110G_NORMAL;

	public int goalHaunebu;

	/// <summary>
	/// Lowered on every kill, whatever the type or bLoop value. It must also reach zero for
	/// goalStatus, and it is appended to the mission-goal text.
	/// </summary>
	public int totalGoal;

	/// <summary>
	/// When true, SetGoalStatus also needs goalFinalDestroyed, which holds the bFinal flag of the
	/// most recent kill.
	/// </summary>
	public bool isFinalMode;

	private bool goalFinalDestroyed;

	/// <summary>
	/// Once true, Update calls EndGame on every frame; bSavedGame keeps the saving work to a single
	/// run.
	/// </summary>
	public bool goalStatus;

	public float callEndingTimeOut = 5f;

	public bool clearGame;

	/// <summary>
	/// Whole seconds of play counted from the moment pageDone was set; it stays 0 during the
	/// tutorial pages.
	/// </summary>
	private int curTime;

	/// <summary>
	/// Seconds remaining, gameTime minus curTime, split into minutes and seconds by ShowingTime.
	/// </summary>
	public int showTimeTotal;

	public int showTimeMin;

	public int showTimeSec;

	public GameObject oOurForces;

	/// <summary>
	/// Formation planes, one per slot. SetFormationPos gives positions only for indexes 0 to 4.
	/// </summary>
	public GameObject[] oOurForce;

	public GUITexture itemTelescope;

	/// <summary>
	/// Set by the first EndGame call. Update also needs it before the failure blink can start.
	/// </summary>
	public bool bSavedGame;

	/// <summary>
	/// Half-period of both blink effects, in seconds: each elapsed step flips the blink flag once.
	/// </summary>
	public float blinkTimeOut = 0.5f;

	public bool bBlinkFailedTexture;

	public Rect rectPlayerName;

	public Rect rectShowTime;

	public Rect rectShowKillNum;

	public Texture2D textureMissionFailedWarning;

	public Texture2D textureFormPosOurForces;

	public Texture2D textureFormPosPlayer;

	public Texture2D textureKillMark;

	public AudioClip soundStart;

	public AudioClip soundBailOut;

	public AudioClip soundWatchOut;

	public AudioClip soundFire;

	public bool bPlayingBailOut;

	/// <summary>
	/// Next toggle time, shared by BlinkFailedTexture and BlinkGunPositionChange.
	/// </summary>
	private float nextBlinkTime;

	private int m_LastFrameShot = -1;

	private string playerName;

	private string stringShowTime;

	public Rect[] rectOurForceForm;

	public Texture2D[] textureOurFormation;

	public float perfectScore;

	private GUIText txtShowTime;

	private GUIText txtKillNum;

	private UIButton btnKillMark;

	private UIButton btnFailed;

	private UIButton[] btnOurForces;

	public Texture2D textureMissionGoal;

	/// <summary>
	/// In each two-slot texture array, index 0 is assigned as the normal button background and
	/// index 1 as the pressed one.
	/// </summary>
	public Texture2D[] texturePause = new Texture2D[2];

	public Texture2D[] textureQuit = new Texture2D[2];

	public Texture2D[] textureResume = new Texture2D[2];

	public Texture2D[] textureTiltJoypad = new Texture2D[2];

	public Texture2D texturePauseWindow;

	/// <summary>
	/// One background per tutorial page 0 to 3, indexed directly by trainingPage in
	/// ShowTrainingPage.
	/// </summary>
	public Texture2D[] textureTrainningUI = new Texture2D[4];

	public Texture2D textureBlack;

	public Texture2D textureNext;

	public Rect rectPauseWindow;

	public Rect rectQuit;

	public Rect rectCancel;

	public Rect rectTrainningUI;

	public Rect rectMoveMsg;

	public Rect rectTiltJoypad;

	public GUIStyle stylePauseWindow;

	public GUIStyle buttonQuit;

	public GUIStyle buttonCancel;

	public bool bPauseWindowOpen;

	public Rect rectPause;

	public GUIStyle buttonPause;

	/// <summary>
	/// Starts true, so the tutorial window with page 0 is the first thing OnGUI shows.
	/// </summary>
	private bool bTrainingWindow = true;

	private bool bTiltTraining;

	private bool bJoypadTraining;

	/// <summary>
	/// Counts onTiltMoved calls in the current steering phase; each phase ends on the 51st call and
	/// the count is reset.
	/// </summary>
	private int tiltCount;

	/// <summary>
	/// Steering option captured at Start, restored after joypad practice or when quitting from the
	/// pause window during practice.
	/// </summary>
	private int origTiltOption;

	public GUIStyle buttonEmpty;

	/// <summary>
	/// Current tutorial page. Pages 0 to 3, 5, 6 and 8 are drawn in the window, pages 4, 7 and 9
	/// close it, and any higher value draws nothing.
	/// </summary>
	public int trainingPage;

	public Rect rectStart;

	public GUIStyle buttonStart;

	public Texture2D[] textureOK = new Texture2D[2];

	public Rect rectPauseWindowTexture;

	public Rect rectLabelSure;

	public float rateGunPosSize;

	public Rect rectGunPosChange;

	/// <summary>
	/// Only slots 1 and 2 are loaded in Start; slot 1 gives the size of rectGunPosChange.
	/// </summary>
	public Texture2D[] textureGunPosChange = new Texture2D[3];

	/// <summary>
	/// Base layout size of 480 by 320. Most rects are first built in these units and then passed
	/// through ScreenResolution.RectX.
	/// </summary>
	private float screenX = 480f;

	private float screenY = 320f;

	public Texture2D textureTilt;

	public Texture2D textureTouch;

	public Texture2D textureFire;

	public Texture2D textureJamming;

	public Texture2D[] textureGunChange = new Texture2D[2];

	public Texture2D textureFormationMe;

	public Texture2D textureFormationOthers;

	public Texture2D textureHorSight;

	public Texture2D textureVerSight;

	public Texture2D textureArrowRed;

	public Texture2D textureArrowYellow;

	public Texture2D textureItemAmmo;

	public Texture2D textureItemSoup;

	public Texture2D textureItemCoffee;

	public Texture2D textureItemChocolate;

	/// <summary>
	/// Set on page 9. From then on trainingTime stops following the clock, so play time starts
	/// counting, and the gun-change callbacks are ignored.
	/// </summary>
	public bool pageDone;

	/// <summary>
	/// Time since level load at which play began, frozen once pageDone is set.
	/// </summary>
	public float trainingTime;

	public Rect rectSkip;

	public GUIStyle buttonSkip;

	public Texture2D textureSkip;

	/// <summary>
	/// While false, Update keeps blinking the highlight over the switch button.
	/// </summary>
	public bool gunChangeDone = true;

	/// <summary>
	/// Toggled by BlinkGunPositionChange; when true, OnGUI draws textureArea over rectButtonSwitch.
	/// </summary>
	public bool bTextureGunPosChange;

	public Rect rectButtonSwitch;

	public Rect rectNext;

	public Texture2D textureArea;

	public Rect rectMissionGoalTitle;

	public Rect rectGunPos;

	public Rect rectMissionText;

	public Rect rectHelpTilt;

	public Texture2D textureSliderVar;

	public Texture2D textureSliderPos;

	public GUIStyle styleSliderVar;

	public GUIStyle styleSliderPos;

	/// <summary>
	/// Rotation-speed slider value in the range 25 to 225, written to both axes of
	/// GlobalData.gRotationSpeed on every pause-window pass.
	/// </summary>
	public float hSliderValue;

	public Rect rectSlider;

	/// <summary>
	/// Supplies the layout and text for tutorial pages 0 to 3 through GetStep.
	/// </summary>
	private TranningUILoader uiLoader = new TranningUILoader();

	/// <summary>
	/// Textures are loaded before the rects that read their sizes. For example, rectQuit and
	/// rectCancel use the pause-window and button widths, so moving a load below its rect would
	/// break the layout.
	/// </summary>
	public virtual void Start()
	{
		uiLoader.LoadXml("TranningUI");
		GlobalData.ModeTrainingStatus();
		GlobalData.gInitMain = false;
		// Training forces the steering option on and off, so the player's own setting is kept here
		// to be restored later.
		origTiltOption = GlobalData.gOptionTiltOnOff;
		stringGunPos = MessageLoader.GetCommonMessage(44);
		// These two rects are assigned again further down with centred values, and only those
		// later values are drawn.
		rectGunPos = ScreenResolution.RectX(new Rect(20f, 50f, 340f, 70f));
		rectMissionText = ScreenResolution.RectX(new Rect(20f, 90f, 340f, 80f));
		Debug.Log("GlobalData.gCurPlayLevel: " + GlobalData.gCurPlayLevel + ", GlobalData.gDifficulty: " + GlobalData.gDifficulty);
		// Mission data is created only when a CreateTraining component is attached to this object.
		CreateTraining createTraining = (CreateTraining)GetComponent("CreateTraining");
		if (createTraining)
		{
			createTraining.CreateMissionData();
		}
		TouchScreenKeyboard.autorotateToPortrait = false;
		TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
		TouchScreenKeyboard.autorotateToLandscapeLeft = false;
		TouchScreenKeyboard.autorotateToLandscapeRight = false;
		textureMissionFailedWarning = (Texture2D)Resources.Load(WelriNorFilePath.TextureBailOut, typeof(Texture2D));
		textureFormPosOurForces = (Texture2D)Resources.Load(WelriNorFilePath.TextureFormPosOurForces, typeof(Texture2D));
		textureFormPosPlayer = (Texture2D)Resources.Load(WelriNorFilePath.TextureFormPosPlayer, typeof(Texture2D));
		textureMissionGoal = (Texture2D)Resources.Load(WelriNorFilePath.TextureMissionGoalWnd, typeof(Texture2D));
		texturePauseWindow = (Texture2D)Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D));
		textureQuit[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonQuit1, typeof(Texture2D));
		textureQuit[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonQuit2, typeof(Texture2D));
		textureResume[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonResume1, typeof(Texture2D));
		textureResume[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonResume2, typeof(Texture2D));
		textureTiltJoypad[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionButtonTiltJoypad1, typeof(Texture2D));
		textureTiltJoypad[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionButtonTiltJoypad2, typeof(Texture2D));
		textureTrainningUI[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureBXUIStep, typeof(Texture2D));
		textureTrainningUI[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureGameUIBasis1, typeof(Texture2D));
		textureTrainningUI[2] = (Texture2D)Resources.Load(WelriNorFilePath.TextureGameUIBasis2, typeof(Texture2D));
		textureTrainningUI[3] = (Texture2D)Resources.Load(WelriNorFilePath.TextureBriefing, typeof(Texture2D));
		textureBlack = (Texture2D)Resources.Load(WelriNorFilePath.TextureBlack, typeof(Texture2D));
		textureNext = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneNext, typeof(Texture2D));
		// Centres the pause window in base units. For example, a 300 by 200 texture gives x = (480
		// - 300) / 2 = 90 and y = 60.
		rectPauseWindow = new Rect((screenX - texturePauseWindow.width) / 2f, (screenY - texturePauseWindow.height) / 2f, texturePauseWindow.width, texturePauseWindow.height);
		// Quit and cancel rects are relative to the window, as GUI.Window content is. Quit sits 25
		// in from the right edge and cancel 25 in from the left, each 10 above the bottom.
		rectQuit = new Rect(texturePauseWindow.width - textureQuit[0].width - 25, texturePauseWindow.height - textureQuit[0].height - 10, textureQuit[0].width, textureQuit[0].height);
		rectCancel = new Rect(25f, texturePauseWindow.height - textureResume[0].height - 10, textureResume[0].width, textureResume[0].height);
		rectTiltJoypad = new Rect(texturePauseWindow.width / 3, 10f, textureTiltJoypad[0].width, textureTiltJoypad[0].height);
		rectMoveMsg = ScreenResolution.RectX(new Rect(100f, 140f, 280f, 120f));
		// Places the Next arrow so that its bottom-right corner lands at (380, 260) in base units
		// before scaling.
		rectNext = ScreenResolution.RectX(new Rect(380 - textureNext.width, 260 - textureNext.height, textureNext.width, textureNext.height));
		buttonQuit.normal.background = textureQuit[0];
		buttonQuit.active.background = textureQuit[1];
		buttonCancel.normal.background = textureResume[0];
		buttonCancel.active.background = textureResume[1];
		texturePause[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonPause1, typeof(Texture2D));
		texturePause[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonPause2, typeof(Texture2D));
		buttonPause.normal.background = texturePause[0];
		buttonPause.active.background = texturePause[1];
		// Pause button 5 units in from the top-right corner.
		rectPause = new Rect(screenX - texturePause[0].width - 5f, 5f, texturePause[0].width, texturePause[0].height);
		rectPauseWindowTexture = new Rect(0f, 0f, texturePauseWindow.width, texturePauseWindow.height);
		// Uses rectTiltJoypad's unscaled height; that rect is scaled only later in Start.
		rectLabelSure = new Rect(0f, 20f, texturePauseWindow.width / 3, rectTiltJoypad.height);
		textureOK[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK1, typeof(Texture2D));
		textureOK[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK2, typeof(Texture2D));
		buttonStart.normal.background = textureOK[0];
		buttonStart.active.background = textureOK[1];
		fontHelvetica14Yellow.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica14Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica14Yellow.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14Yellow.wordWrap = true;
		fontHelvetica14White.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica14White.normal.textColor = Color.white;
		fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14White.wordWrap = true;
		fontHelvetica14Cyan.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica14Cyan.normal.textColor = new Color(0.7529412f, 1f, 1f);
		fontHelvetica14Cyan.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14Cyan.wordWrap = true;
		playerName = PlayerData.GetPlayerName();
		rectPlayerName = new Rect(5f, screenY - 14f, 95f, 20f);
		rectShowTime = new Rect(30f, 10f, 50f, 20f);
		rectShowKillNum = new Rect(screenX / 2f + 2f, 8f, 50f, 20f);
		textureGunPosChange[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch1, typeof(Texture2D));
		textureGunPosChange[2] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch2, typeof(Texture2D));
		rateGunPosSize = GlobalData.gGameSceneRateGunPosSize;
		// Switch-button rect comes from the saved screen position and size rate. For example, a
		// 64-wide texture at rate 1.5 gives a width of 96 before RectX.
		rectGunPosChange = ScreenResolution.RectX(new Rect(GlobalData.gGameSceneGunPosX, GlobalData.gGameSceneGunPosY, textureGunPosChange[1].width * rateGunPosSize, textureGunPosChange[1].height * rateGunPosSize));
		// Adds an AudioSource when none exists. The second check then loads the clips, so the
		// PlayOneShot and Play calls elsewhere have a source.
		if (!audio)
		{
			gameObject.AddComponent("AudioSource");
		}
		if (audio)
		{
			soundStart = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Start, typeof(AudioClip));
			soundBailOut = (AudioClip)Resources.Load(WelriNorFilePath.SoundVoiceBailOut, typeof(AudioClip));
			soundWatchOut = (AudioClip)Resources.Load(WelriNorFilePath.SoundVoiceWatchOut, typeof(AudioClip));
			soundFire = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire_2D, typeof(AudioClip));
			audio.volume = 0.5f;
			// The start clip plays only when the music option is non-zero; the other cues check
			// the effects option instead.
			if (GlobalData.gOptionSoundBM != 0)
			{
				audio.PlayOneShot(soundStart);
			}
		}
		// Centres a 440 by 200 goal box: x = (480 - 440) / 2 = 20 and y = (320 - 200) / 2 = 60.
		rectMissionGoal = ScreenResolution.RectX(new Rect((screenX - 440f) / 2f, (screenY - 200f) / 2f, 440f, 200f));
		rectMissionGoalTitle = ScreenResolution.RectX(new Rect((screenX - 400f) / 2f, 75f, 400f, 20f));
		rectGunPos = ScreenResolution.RectX(new Rect((screenX - 400f) / 2f, 90f, 400f, 70f));
		rectMissionText = ScreenResolution.RectX(new Rect((screenX - 400f) / 2f, 140f, 400f, 80f));
		rectStart = ScreenResolution.RectX(new Rect((screenX - textureOK[0].width) / 2f, 215f, textureOK[0].width, textureOK[0].height));
		rectTrainningUI = ScreenResolution.RectX(new Rect(0f, 0f, 480f, 320f));
		rectTiltJoypad = ScreenResolution.RectX(rectTiltJoypad);
		// StartGame sets up guns and collisions, then ResetGameResult zeroes the GlobalData result
		// counters before any kill can be counted.
		StartGame();
		ResetGameResult();
		SetShowingFormation();
		txtShowTime = (GUIText)GameObject.Find("GameSystem/ShowTime").GetComponent("GUIText");
		txtKillNum = (GUIText)GameObject.Find("GameSystem/ShowKillNum").GetComponent("GUIText");
		// Kill-mark button at the top centre of the screen; onTouchKillMark is the handler that
		// ends the level as cleared.
		btnKillMark = UIButton.create(UIToolkit_Sprites, "Btn_GunPosition_0.png", "Btn_GunPosition_0.png", 0, 0);
		btnKillMark.pixelsFromTopLeft(0, (int)(screenX / 2f - 30f));
		btnKillMark.normalTouchOffsets = new UIEdgeOffsets(30);
		btnKillMark.highlightedTouchOffsets = new UIEdgeOffsets(30);
		// Reallocating here drops the sizes SetShowingFormation stored. From this point only the x
		// and y written by SetFormationPos are used, as pixel offsets for the buttons.
		rectOurForceForm = new Rect[oOurForce.Length];
		textureOurFormation = new Texture2D[oOurForce.Length];
		btnOurForces = new UIButton[oOurForce.Length];
		for (int i = 0; i < oOurForce.Length; i++)
		{
			SetFormationPos(i);
			// The tag picks the sprite. An object with another tag only logs an error, and its
			// button slot stays empty.
			if (oOurForce[i].tag == "FormAlly")
			{
				btnOurForces[i] = UIButton.create(UIToolkit_Sprites, "Img_Fomation.png", "Img_Fomation.png", 0, 0);
				// pixelsFromTopLeft takes the top offset first, so y is passed before x.
				btnOurForces[i].pixelsFromTopLeft((int)rectOurForceForm[i].y, (int)rectOurForceForm[i].x);
			}
			else if (oOurForce[i].tag == "FormPlayer")
			{
				btnOurForces[i] = UIButton.create(UIToolkit_Sprites, "Img_Fomation_ME.png", "Img_Fomation_ME.png", 0, 0);
				btnOurForces[i].pixelsFromTopLeft((int)rectOurForceForm[i].y, (int)rectOurForceForm[i].x);
			}
			else
			{
				Debug.LogError("ourforces index error");
			}
		}
		textureTilt = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneTilt, typeof(Texture2D));
		textureTouch = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneTouch, typeof(Texture2D));
		textureFire = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneFire, typeof(Texture2D));
		textureJamming = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneJamming, typeof(Texture2D));
		textureGunChange[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch1, typeof(Texture2D));
		textureGunChange[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch2, typeof(Texture2D));
		textureFormationMe = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneFormationMe, typeof(Texture2D));
		textureFormationOthers = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneFormationOthers, typeof(Texture2D));
		textureHorSight = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneHorSight, typeof(Texture2D));
		textureVerSight = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneVerSight, typeof(Texture2D));
		textureArrowRed = (Texture2D)Resources.Load(WelriNorFilePath.TextureArrowRed, typeof(Texture2D));
		textureArrowYellow = (Texture2D)Resources.Load(WelriNorFilePath.TextureArrowYellow, typeof(Texture2D));
		textureItemAmmo = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemAmmo, typeof(Texture2D));
		textureItemSoup = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemSoup, typeof(Texture2D));
		textureItemCoffee = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemCoffee, typeof(Texture2D));
		textureItemChocolate = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemChocolate, typeof(Texture2D));
		textureSkip = (Texture2D)Resources.Load(WelriNorFilePath.TextureHelpSkip, typeof(Texture2D));
		// Skip button at the bottom-right of the window, 7 units above its lower edge, using the
		// unscaled window size.
		rectSkip = ScreenResolution.RectX(new Rect(rectPauseWindow.width - textureSkip.width, rectPauseWindow.height - textureSkip.height - 7f, textureSkip.width, textureSkip.height));
		buttonSkip.normal.background = textureSkip;
		textureArea = (Texture2D)Resources.Load(WelriNorFilePath.TextureArea, typeof(Texture2D));
		// Rects built in base units earlier in Start are scaled now, after every rect that reads
		// their unscaled sizes has been computed.
		rectPause = ScreenResolution.RectX(rectPause);
		rectPauseWindowTexture = ScreenResolution.RectX(rectPauseWindowTexture);
		rectLabelSure = ScreenResolution.RectX(rectLabelSure);
		rectPauseWindow = ScreenResolution.RectX(rectPauseWindow);
		rectQuit = ScreenResolution.RectX(rectQuit);
		rectCancel = ScreenResolution.RectX(rectCancel);
		rectHelpTilt = ScreenResolution.RectX(new Rect((screenX - textureTilt.width) / 2f, 180f, textureTilt.width, textureTilt.height));
		btnFailed = UIButton.create(UIToolkit_Sprites, "GamePlay_Text_BailOutJump.png", "GamePlay_Text_BailOutJump.png", 0, 0);
		// Bail-out text centred on screen and hidden; Update shows and hides it only through the
		// failure blink.
		btnFailed.pixelsFromTopLeft((int)((screenY - btnFailed.height) / 2f), (int)((screenX - btnFailed.width) / 2f));
		btnFailed.hidden = true;
		GUITexture switchTexture = (GUITexture)GameObject.Find("PlayerGUI/SwitchingPosition_ButtonTexture").GetComponent(typeof(GUITexture));
		// Highlight area sized from the switching button's own texture and drawn while gun-change
		// practice blinks.
		rectButtonSwitch = ScreenResolution.RectX(new Rect(0f, 30f, switchTexture.texture.width, switchTexture.texture.height));
		textureSliderVar = (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionSliderVar, typeof(Texture2D));
		textureSliderPos = (Texture2D)Resources.Load(WelriNorFilePath.TextureOptionSliderPos, typeof(Texture2D));
		styleSliderVar.normal.background = textureSliderVar;
		styleSliderPos.normal.background = textureSliderPos;
		// Half-thumb padding on each side gives the slider thumb its full size inside the scaled
		// track.
		styleSliderPos.padding.left = (int)(ScreenResolution.Width(textureSliderPos.width) / 2f);
		styleSliderPos.padding.right = (int)(ScreenResolution.Width(textureSliderPos.width) / 2f);
		styleSliderPos.padding.top = (int)(ScreenResolution.Height(textureSliderPos.height) / 2f);
		styleSliderPos.padding.bottom = (int)(ScreenResolution.Height(textureSliderPos.height) / 2f);
		// Centres the slider track horizontally within the pause window.
		rectSlider = ScreenResolution.RectX(new Rect((texturePauseWindow.width - textureSliderVar.width) / 2, 50f, textureSliderVar.width, textureSliderVar.height));
		hSliderValue = GlobalData.gRotationSpeed.x;
		// Uses the same childCount - 1 formula that EndGame writes to gSavedOurForces, so the two
		// counts can be compared directly.
		GlobalData.gGameResultTotalOurForces = oOurForces.transform.childCount - 1;
		bTrainingWindow = true;
		GlobalData.gAdHide = true;
	}

	/// <summary>
	/// Drawing priority is the mission goal, then the pause window, then the tutorial window, then
	/// the tilt or joypad messages. The pause button and switch highlight are handled separately
	/// below.
	/// </summary>
	public virtual void OnGUI()
	{
		if (GlobalData.gShowingGameGoal)
		{
			GUI.DrawTexture(rectMissionGoal, textureMissionGoal);
			fontHelvetica14Yellow.alignment = TextAnchor.MiddleCenter;
			GUI.Label(rectMissionGoalTitle, MessageLoader.GetCommonMessage(43), fontHelvetica14Yellow);
			fontHelvetica14Yellow.alignment = TextAnchor.MiddleLeft;
			GUI.Label(rectGunPos, stringGunPos, fontHelvetica14Yellow);
			fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
			GUI.Label(rectMissionText, SetMissionText(), fontHelvetica14White);
			// Time is frozen on every pass while the goal is shown; HideMsg sets it back to 1.
			Time.timeScale = 0f;
			if (GUI.Button(rectStart, string.Empty, buttonStart))
			{
				HideMsg();
			}
		}
		else
		{
			if (bPauseWindowOpen)
			{
				// The pause and tutorial windows use different ids (0 and 1) so each keeps its own
				// window state.
				rectPauseWindow = GUI.Window(0, rectPauseWindow, OpenPauseWindow, string.Empty, stylePauseWindow);
				// Disables the controls drawn after this in the same pass, such as the pause
				// button below, while a window is up.
				GUI.enabled = false;
			}
			else if (bTrainingWindow)
			{
				rectTrainningUI = GUI.Window(1, rectTrainningUI, OpenTrainingWindow, string.Empty, stylePauseWindow);
				GUI.enabled = false;
			}
			else if (bTiltTraining)
			{
				GUI.DrawTexture(rectMoveMsg, textureBlack);
				fontHelvetica14Yellow.alignment = TextAnchor.UpperCenter;
				GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(22), fontHelvetica14Yellow);
				fontHelvetica14White.alignment = TextAnchor.UpperCenter;
				GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(23), fontHelvetica14White);
				GUI.DrawTexture(rectHelpTilt, textureTilt);
				// The steering pages leave controls enabled, so the pause button stays usable
				// during practice.
				GUI.enabled = true;
			}
			else if (bJoypadTraining)
			{
				GUI.DrawTexture(rectMoveMsg, textureBlack);
				fontHelvetica14Yellow.alignment = TextAnchor.UpperCenter;
				GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(24), fontHelvetica14Yellow);
				fontHelvetica14White.alignment = TextAnchor.UpperCenter;
				GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(25), fontHelvetica14White);
				GUI.enabled = true;
			}
			else
			{
				GUI.enabled = true;
			}
			// Opening pause also closes the switching button's window so the two are not open
			// together.
			if (GUI.Button(rectPause, string.Empty, buttonPause))
			{
				bPauseWindowOpen = true;
				SwitchingButton switchingButton = (SwitchingButton)GameObject.Find("PlayerGUI/SwitchingPosition").GetComponent("SwitchingButton");
				switchingButton.openWindow = false;
			}
		}
		// Drawn even while the mission goal is shown, whenever the blink flag is on.
		if (bTextureGunPosChange)
		{
			GUI.DrawTexture(rectButtonSwitch, textureArea);
		}
	}

	/// <summary>
	/// Window callback run on every GUI pass while the pause window is open; it keeps the game
	/// paused until quit or cancel.
	/// </summary>
	public virtual void OpenPauseWindow(int windowID)
	{
		GlobalData.gGamePause = true;
		Time.timeScale = 0f;
		string txtWarning = "Control";
		GUI.DrawTexture(rectPauseWindowTexture, texturePauseWindow);
		fontHelvetica14White.alignment = TextAnchor.UpperCenter;
		GUI.Label(rectLabelSure, txtWarning, fontHelvetica14White);
		if (GUI.Button(rectQuit, string.Empty, buttonQuit))
		{
			bPauseWindowOpen = false;
			GlobalData.gGamePause = false;
			Time.timeScale = 1f;
			// Routes the menu scene back to the menu that was loaded before, after resetting items
			// and saving the slider speed.
			GlobalData.gMenuNum = GlobalData.gCurLoadedMenu;
			SaveItemData();
			PlayerData.SaveOptionTilt(GlobalData.gRotationSpeed);
			// Quitting in a steering lesson puts back the player's own steering option.
			if (bTiltTraining || bJoypadTraining)
			{
				GlobalData.gOptionTiltOnOff = origTiltOption;
			}
			Application.LoadLevel("menu");
		}
		if (GUI.Button(rectCancel, string.Empty, buttonCancel))
		{
			bPauseWindowOpen = false;
			GlobalData.gGamePause = false;
			Time.timeScale = 1f;
			PlayerData.SaveOptionTilt(GlobalData.gRotationSpeed);
		}
		// Toggles the steering option: any positive value becomes 0, and 0 or below becomes 1. The
		// new value is saved at once.
		if (GUI.Button(rectTiltJoypad, string.Empty))
		{
			int newOptionTiltOnOff;
			if (GlobalData.gOptionTiltOnOff > 0)
			{
				newOptionTiltOnOff = 0;
			}
			else
			{
				newOptionTiltOnOff = 1;
			}
			GlobalData.gOptionTiltOnOff = newOptionTiltOnOff;
			PlayerData.SaveOptionTiltOnOff(GlobalData.gOptionTiltOnOff);
		}
		GUI.DrawTexture(rectTiltJoypad, (GlobalData.gOptionTiltOnOff > 0) ? textureTiltJoypad[0] : textureTiltJoypad[1]);
		// Slider range is 25 to 225, and the value is applied to both rotation axes on every pass,
		// not only when it changes.
		hSliderValue = GUI.HorizontalSlider(rectSlider, hSliderValue, 25f, 225f, styleSliderVar, styleSliderPos);
		GlobalData.gRotationSpeed.x = hSliderValue;
		GlobalData.gRotationSpeed.y = hSliderValue;
	}

	public virtual void OpenTrainingWindow(int windowID)
	{
		GlobalData.gGamePause = true;
		Time.timeScale = 0f;
		// An invisible button covering the whole window advances one page per tap, and
		// ShowTrainingPage then draws the new page in the same pass.
		if (GUI.Button(rectTrainningUI, string.Empty, buttonEmpty))
		{
			trainingPage++;
			Debug.Log("trainingPage: " + trainingPage);
		}
		ShowTrainingPage();
	}

	/// <summary>
	/// Called while page 7 has closed the window. It moves trainingPage to 8 and reopens the
	/// window, and is ignored once pageDone is set.
	/// </summary>
	public virtual void DoneGunChange()
	{
		if (!pageDone)
		{
			Debug.Log("DoneGunChange");
			gunChangeDone = true;
			bTrainingWindow = true;
			bTextureGunPosChange = false;
			trainingPage++;
			GlobalData.gAdHide = true;
		}
	}

	/// <summary>
	/// Stops the blink and hides the highlight without advancing the page.
	/// </summary>
	public virtual void InProgressGunChange()
	{
		if (!pageDone)
		{
			gunChangeDone = true;
			bTextureGunPosChange = false;
		}
	}

	/// <summary>
	/// Restarts the highlight blink that Update drives while gunChangeDone is false.
	/// </summary>
	public virtual void FailedGunChange()
	{
		if (!pageDone)
		{
			gunChangeDone = false;
		}
	}

	/// <summary>
	/// Pages 0 to 3 come from the XML layout, pages 5, 6 and 8 are fixed messages with a Next
	/// arrow, and pages 4, 7 and 9 close the window to hand control back to play.
	/// </summary>
	public virtual void ShowTrainingPage()
	{
		switch (trainingPage)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		{
			// Background for the current page, followed by each message from the loaded step.
			GUI.DrawTexture(rectTrainningUI, textureTrainningUI[trainingPage]);
			TrainningStepEntity step = uiLoader.GetStep(trainingPage);
			for (int i = 0; i < step.Messages.Length; i++)
			{
				TrainingMessageEntity trainingMessageEntity = step.Messages[i];
				TextAnchor alignment = TextAnchor.UpperLeft;
				string align = trainingMessageEntity.Align;
				// An alignment string that matches none of these cases keeps the UpperLeft
				// default.
				switch (align)
				{
				case "UpperLeft":
					alignment = TextAnchor.UpperLeft;
					break;
				case "UpperCenter":
					alignment = TextAnchor.UpperCenter;
					break;
				case "UpperRight":
					alignment = TextAnchor.UpperRight;
					break;
				case "MiddleLeft":
					alignment = TextAnchor.MiddleLeft;
					break;
				case "MiddleCenter":
					alignment = TextAnchor.MiddleCenter;
					break;
				case "MiddleRight":
					alignment = TextAnchor.MiddleRight;
					break;
				case "LowerLeft":
					alignment = TextAnchor.LowerLeft;
					break;
				case "LowerCenter":
					alignment = TextAnchor.LowerCenter;
					break;
				case "LowerRight":
					alignment = TextAnchor.LowerRight;
					break;
				}
				fontHelvetica14Cyan.alignment = alignment;
				Rect position = ScreenResolution.RectX(new Rect(trainingMessageEntity.Left, trainingMessageEntity.Top, trainingMessageEntity.Width, trainingMessageEntity.Height));
				// A backslash in the stored message becomes a line break when drawn.
				string text = trainingMessageEntity.Msg.Replace("\\", "\n");
				GUI.Label(position, text, fontHelvetica14Cyan);
			}
			break;
		}
		// Starts tilt practice. Steering is forced to tilt and time resumes, and onTiltMoved
		// returns the window at page 5 after both phases.
		case 4:
			bTrainingWindow = false;
			bTiltTraining = true;
			GlobalData.gOptionTiltOnOff = 1;
			GlobalData.gGamePause = false;
			GlobalData.gNoticeTilt = true;
			Time.timeScale = 1f;
			GlobalData.gAdHide = false;
			break;
		case 5:
			GUI.DrawTexture(rectMoveMsg, textureBlack);
			fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
			GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(81), fontHelvetica14White);
			GUI.DrawTexture(rectNext, textureNext);
			break;
		case 6:
			GUI.DrawTexture(rectMoveMsg, textureBlack);
			fontHelvetica14Yellow.alignment = TextAnchor.UpperCenter;
			GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(27), fontHelvetica14Yellow);
			fontHelvetica14White.alignment = TextAnchor.UpperCenter;
			GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(28), fontHelvetica14White);
			fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
			GUI.DrawTexture(rectNext, textureNext);
			break;
		// Starts gun-switch practice: moving guns is allowed, and gunChangeDone set to false makes
		// Update blink the switch area until DoneGunChange.
		case 7:
			bTrainingWindow = false;
			GlobalData.gGunPosMovable = true;
			GlobalData.gGamePause = false;
			gunChangeDone = false;
			Time.timeScale = 1f;
			GlobalData.gAdHide = false;
			break;
		case 8:
			GUI.DrawTexture(rectMoveMsg, textureBlack);
			fontHelvetica14Yellow.alignment = TextAnchor.UpperCenter;
			GUI.Label(rectMoveMsg, MessageLoader.GetCommonMessage(29), fontHelvetica14Yellow);
			GUI.enabled = true;
			GUI.DrawTexture(rectNext, textureNext);
			break;
		// Ends the tutorial. pageDone starts the game clock from this moment, guns are reset and
		// set up again, and the mission goal freezes time until OK is pressed.
		case 9:
		{
			bTrainingWindow = false;
			GlobalData.gGamePause = false;
			Time.timeScale = 1f;
			pageDone = true;
			GlobalData.gAdHide = false;
			SwitchingButton switchingButton = (SwitchingButton)GameObject.Find("PlayerGUI/SwitchingPosition").GetComponent("SwitchingButton");
			switchingButton.ResetPos();
			StartGame();
			ShowMissionGoal();
			break;
		}
		}
	}

	/// <summary>
	/// Each call counts one step of steering practice. The 51st call in tilt mode switches to
	/// joypad mode, and the 51st in joypad mode restores the player's option and reopens the
	/// tutorial at page 5 with time frozen.
	/// </summary>
	public virtual void onTiltMoved()
	{
		if (bTiltTraining)
		{
			tiltCount++;
			if (tiltCount > 50)
			{
				tiltCount = 0;
				bTiltTraining = false;
				bJoypadTraining = true;
				GlobalData.gOptionTiltOnOff = 0;
			}
		}
		else if (bJoypadTraining)
		{
			tiltCount++;
			if (tiltCount > 50)
			{
				tiltCount = 0;
				bJoypadTraining = false;
				GlobalData.gOptionTiltOnOff = origTiltOption;
				bTrainingWindow = true;
				trainingPage = 5;
				Time.timeScale = 0f;
				Debug.Log("Training Page: " + trainingPage);
				GlobalData.gNoticeTilt = false;
				GlobalData.gAdHide = true;
				GameObject touchPad = GameObject.Find("/PlayerGUI/TouchPad_Move");
				if (touchPad != null)
				{
					// Puts the move touch pad back to its touch texture, if that object exists.
					touchPad.guiTexture.texture = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneTouch, typeof(Texture2D));
				}
			}
		}
	}

	/// <summary>
	/// Runs only while the goal is shown. The watch-out voice plays when the effects option is
	/// non-zero, and time resumes.
	/// </summary>
	public virtual void HideMsg()
	{
		if (GlobalData.gShowingGameGoal)
		{
			if (GlobalData.gOptionSoundFX != 0)
			{
				audio.PlayOneShot(soundWatchOut);
			}
			GlobalData.gShowingGameGoal = false;
			Time.timeScale = 1f;
		}
	}

	public virtual string SetMissionText()
	{
		return MessageLoader.GetCommonMessage(30);
	}

	/// <summary>
	/// Counts 100 kills and ends the level as cleared, so EndGame saves the score and money.
	/// </summary>
	public virtual void onTouchKillMark(UIButton btn)
	{
		clearGame = true;
		GlobalData.gGameClear = true;
		GlobalData.gTotalDestroyed = 100;
		GlobalData.gBF109G_Normal = 100;
		txtKillNum.text = GlobalData.gTotalDestroyed.ToString();
		EndGame();
	}

	/// <summary>
	/// Counts down from gameTime. For example, gameTime 180 and totalSec 65 give 115 seconds, or 1
	/// minute 55 seconds, shown as "01:55". Zero or a negative remainder shows "00:00", and a
	/// fractional gameTime is truncated by the cast.
	/// </summary>
	public virtual void ShowingTime(int totalSec)
	{
		string minText = null;
		string secText = null;
		showTimeTotal = (int)(gameTime - totalSec);
		showTimeMin = showTimeTotal / 60;
		showTimeSec = showTimeTotal % 60;
		if (showTimeTotal > 0)
		{
			minText = ((showTimeMin >= 10) ? showTimeMin.ToString() : ("0" + showTimeMin.ToString()));
			secText = ((showTimeSec >= 10) ? showTimeSec.ToString() : ("0" + showTimeSec.ToString()));
		}
		else
		{
			minText = "00";
			secText = "00";
		}
		stringShowTime = minText + ":" + secText;
		txtShowTime.text = stringShowTime;
	}

	/// <summary>
	/// Picks a marker per slot from its tag and sizes every slot from the ally texture. Start later
	/// reallocates rectOurForceForm and so drops these sizes.
	/// </summary>
	public virtual void SetShowingFormation()
	{
		rectOurForceForm = new Rect[oOurForce.Length];
		textureOurFormation = new Texture2D[oOurForce.Length];
		for (int i = 0; i < oOurForce.Length; i++)
		{
			if (oOurForce[i].tag == "FormAlly")
			{
				textureOurFormation[i] = textureFormPosOurForces;
			}
			else if (oOurForce[i].tag == "FormPlayer")
			{
				textureOurFormation[i] = textureFormPosPlayer;
			}
			else
			{
				Debug.LogError("ourforces index error");
			}
			rectOurForceForm[i].width = textureFormPosOurForces.width;
			rectOurForceForm[i].height = textureFormPosOurForces.height;
			SetFormationPos(i);
		}
	}

	/// <summary>
	/// Fixed positions for slots 0 to 4. With five or more planes, slot 3 moves to x = 10 so that
	/// slots 3 and 4 flank at 10 and 50; with four planes it sits at 30, under slot 0. Any higher
	/// index only logs an error.
	/// </summary>
	public virtual void SetFormationPos(int index)
	{
		switch (index)
		{
		case 0:
			rectOurForceForm[0].x = 30f;
			rectOurForceForm[0].y = 90f;
			break;
		case 1:
			rectOurForceForm[1].x = 20f;
			rectOurForceForm[1].y = 105f;
			break;
		case 2:
			rectOurForceForm[2].x = 40f;
			rectOurForceForm[2].y = 105f;
			break;
		case 3:
			if (oOurForce.Length > 4)
			{
				rectOurForceForm[3].x = 10f;
			}
			else
			{
				rectOurForceForm[3].x = 30f;
			}
			rectOurForceForm[3].y = 120f;
			break;
		case 4:
			rectOurForceForm[4].x = 50f;
			rectOurForceForm[4].y = 120f;
			break;
		default:
			Debug.LogError("formation index error!");
			break;
		}
	}

	public virtual void Update()
	{
		// Before pageDone, trainingTime tracks the current time, so curTime stays 0 throughout the
		// tutorial.
		if (!pageDone)
		{
			trainingTime = Time.timeSinceLevelLoad;
		}
		// For example, pageDone set at 40.0 s and a current time of 75.6 s give curTime = 35.
		curTime = (int)(Time.timeSinceLevelLoad - trainingTime);
		GlobalData.gGameTime = curTime;
		ShowingTime(curTime);
		// This check runs on every frame after the end condition, so EndGame is called repeatedly;
		// its bSavedGame guard limits saving to once.
		if (curTime >= gameTime || goalStatus)
		{
			// A single kill is enough for the level to count as cleared.
			if (GlobalData.gTotalDestroyed >= 1)
			{
				clearGame = true;
				GlobalData.gGameClear = clearGame;
			}
			else
			{
				clearGame = false;
				GlobalData.gGameClear = clearGame;
			}
			EndGame();
		}
		// The failure blink runs only after EndGame has run, the level is not cleared and health
		// is zero or below.
		if (!clearGame && bSavedGame && !(GlobalData.gPlayerHealth > 0))
		{
			BlinkFailedTexture();
			btnFailed.hidden = !bBlinkFailedTexture;
		}
		if (!gunChangeDone)
		{
			BlinkGunPositionChange();
		}
		// The banner visibility is sent on every frame, and only when an object with that name
		// exists.
		GameObject adViewer = GameObject.Find("MobclixViewer");
		if (adViewer != null)
		{
			adViewer.SendMessage("showBanner", !GlobalData.gAdHide);
		}
	}

	public virtual void BlinkFailedTexture()
	{
		// The bail-out voice starts once and loops at full volume from then on.
		if (!bPlayingBailOut && GlobalData.gOptionSoundFX != 0)
		{
			bPlayingBailOut = true;
			audio.clip = soundBailOut;
			audio.loop = true;
			audio.volume = 1f;
			audio.Play();
		}
		// When more than one half-period behind, nextBlinkTime is resynced to just before now, so
		// the loop below flips once instead of catching up over many periods.
		if (Time.time - blinkTimeOut > nextBlinkTime)
		{
			nextBlinkTime = Time.time - Time.deltaTime;
		}
		// Flips once per elapsed half-period. For example, with a half-period of 0.5,
		// nextBlinkTime 10.0 and a current time of 10.2, it advances to 10.5 and flips once.
		while (nextBlinkTime < Time.time)
		{
			nextBlinkTime += blinkTimeOut;
			bBlinkFailedTexture = !bBlinkFailedTexture;
		}
	}

	/// <summary>
	/// Uses the same timing as BlinkFailedTexture and shares nextBlinkTime with it, but does
	/// nothing after pageDone.
	/// </summary>
	public virtual void BlinkGunPositionChange()
	{
		if (!pageDone)
		{
			if (Time.time - blinkTimeOut > nextBlinkTime)
			{
				nextBlinkTime = Time.time - Time.deltaTime;
			}
			while (nextBlinkTime < Time.time)
			{
				nextBlinkTime += blinkTimeOut;
				bTextureGunPosChange = !bTextureGunPosChange;
			}
		}
	}

	/// <summary>
	/// The KillItself message is sent only if the plane object still exists, but its formation
	/// button is hidden either way.
	/// </summary>
	public virtual void DestroyOurForces(int index)
	{
		if (oOurForce[index])
		{
			Debug.LogWarning("destroying");
			oOurForce[index].SendMessage("KillItself");
		}
		btnOurForces[index].hidden = true;
	}

	/// <summary>
	/// Runs at Start and again on tutorial page 9. It turns off collisions between objects on layer
	/// 8 and resets bullets for each gun position.
	/// </summary>
	public virtual void StartGame()
	{
		perfectScore = GlobalData.gPerfectScore;
		itemTelescope.enabled = false;
		curMissionLevel = GlobalData.gCurMissionLevel;
		Physics.IgnoreLayerCollision(8, 8, true);
		GlobalData.InitBulletsForEachGunPos();
	}

	/// <summary>
	/// Must run before play so the kill and score counters that GetDestroyedFighter and
	/// CalculateScore build on start from zero.
	/// </summary>
	public virtual void ResetGameResult()
	{
		GlobalData.gGameTime = 0;
		GlobalData.gGameEnd = false;
		GlobalData.gGameClear = false;
		GlobalData.gSavedOurForces = 0;
		GlobalData.gTotalDestroyed = 0;
		GlobalData.gTotalScore = 0;
		GlobalData.gHaunebu = 0;
		GlobalData.gBF109G_Boss = 0;
		GlobalData.gBF109G_Normal = 0;
		GlobalData.gFW190D_Boss = 0;
		GlobalData.gFW190D_Normal = 0;
		GlobalData.gTA152_Boss = 0;
		GlobalData.gTA152_Normal = 0;
		GlobalData.gME262E_Boss = 0;
		GlobalData.gME262E_Normal = 0;
		GlobalData.gBF110G_Boss = 0;
		GlobalData.gBF110G_Normal = 0;
		GlobalData.gTotalDestroyedNormal = 0;
		GlobalData.gTotalDestroyedBoss = 0;
		GlobalData.gShootdownScore = 0;
		GlobalData.gLifeScore = 0;
		GlobalData.gSaveScore = 0;
		GlobalData.gCurMedal = 0;
		GlobalData.gMedalScore = 0;
		GlobalData.gTotalPay = 0;
		GlobalData.gBasicPay = 0;
		GlobalData.gCombatPay = 0;
		GlobalData.gCurActivatedFighters = 0;
	}

	/// <summary>
	/// CalculateScore must run before SaveMoney because it sets the shootdownScore that SaveMoney
	/// reads. The training medals and the first normal slot get fixed values, whatever the score.
	/// </summary>
	public virtual void SaveGame()
	{
		float trainingScores = PlayerData.GetTrainingScores();
		int trainingMedals = PlayerData.GetTrainingMedals();
		float score = CalculateScore();
		// A replay keeps the better training score.
		PlayerData.SaveTrainingScores((trainingScores > score) ? trainingScores : score);
		PlayerData.SaveTrainingMedals(1);
		PlayerData.SaveNormalScores(0, 500f);
		PlayerData.SaveNormalMedals(0, 1);
		Debug.LogWarning("Save money training");
		SaveMoney();
	}

	/// <summary>
	/// Pay is 1200 plus a quarter of shootdownScore, truncated. For example, 3000 gives 750 combat
	/// pay, for 1950 added to the stored money.
	/// </summary>
	public virtual void SaveMoney()
	{
		float money = PlayerData.GetMoney();
		basicPay = 1200f;
		GlobalData.gBasicPay = basicPay;
		combatPay = (int)(shootdownScore * 0.25f);
		GlobalData.gCombatPay = combatPay;
		totalPay = basicPay + combatPay;
		GlobalData.gTotalPay = totalPay;
		PlayerData.SaveMoney(money + totalPay);
	}

	/// <summary>
	/// The saving and scheduling below run only on the first call. A cleared level saves first and
	/// waits 8 seconds before the ending scene; a failed one waits 4.
	/// </summary>
	public virtual void EndGame()
	{
		GlobalData.gGameEnd = true;
		GlobalData.gSavedOurForces = oOurForces.transform.childCount - 1;
		if (!bSavedGame)
		{
			bSavedGame = true;
			if (clearGame)
			{
				SaveGame();
			}
			GlobalData.gMenuNum = MenuManager.PageMenuResult;
			SaveItemData();
			float delay = 0f;
			if (clearGame)
			{
				delay = 8f;
			}
			else
			{
				delay = 4f;
			}
			Invoke("LoadEndingScene", delay);
		}
	}

	/// <summary>
	/// The result page follows gGameClear as it is when the delayed call fires.
	/// </summary>
	public virtual void LoadEndingScene()
	{
		if (GlobalData.gGameClear)
		{
			GlobalData.gResultPage = 1;
		}
		else
		{
			GlobalData.gResultPage = 0;
		}
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Drops the consumable items and refills each gun position's bullets to fixed counts. It runs
	/// both at the end of play and when quitting from the pause menu.
	/// </summary>
	public virtual void SaveItemData()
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
		GlobalData.gBulletBomb = 730;
		GlobalData.gBulletMate = 730;
		GlobalData.gBulletTopTurret = 800;
		GlobalData.gBulletRadio = 250;
		GlobalData.gBulletBallTurret = 500;
		GlobalData.gBulletBodyLeft = 600;
		GlobalData.gBulletBodyRight = 600;
		GlobalData.gBulletTailTurret = 1130;
	}

	/// <summary>
	/// Applies the difficulty multiplier (1, 1.5 or 2 for levels 1 to 3; any other level leaves the
	/// score unchanged), then adds the life, save and medal bonuses. For example, at difficulty 2,
	/// 2000 becomes 3000; against a perfectScore of 3500 that earns 4 medals, and so a medal bonus
	/// of 3000.
	/// </summary>
	public virtual float CalculateScore()
	{
		shootdownScore = GlobalData.CaculateShootdownScore();
		switch (GlobalData.gDifficulty)
		{
		case 1:
			shootdownScore *= 1f;
			break;
		case 2:
			shootdownScore *= 1.5f;
			break;
		case 3:
			shootdownScore *= 2f;
			break;
		}
		GlobalData.gShootdownScore = shootdownScore;
		if (GlobalData.gDifficulty >= 1)
		{
			lifeScore = GlobalData.gPlayerHealth * 1f;
			// For example, 5 child objects give (5 - 2) × 1000 = 3000 points.
			saveScore = (oOurForces.transform.childCount - 2) * 1000;
			GlobalData.gCurMedal = CalculateMedals(GlobalData.gDifficulty, GlobalData.gCurPlayLevel);
			float percentMedal = 0f;
			if (GlobalData.gCurMedal >= 5)
			{
				percentMedal = 2f;
			}
			else if (GlobalData.gCurMedal == 4)
			{
				percentMedal = 1f;
			}
			else if (GlobalData.gCurMedal == 3)
			{
				percentMedal = 0.5f;
			}
			else if (GlobalData.gCurMedal == 2)
			{
				percentMedal = 0.25f;
			}
			else
			{
				percentMedal = 0f;
			}
			medalScore = shootdownScore * percentMedal;
		}
		else
		{
			lifeScore = 0f;
			saveScore = 0f;
			medalScore = 0f;
		}
		GlobalData.gLifeScore = lifeScore;
		GlobalData.gSaveScore = saveScore;
		GlobalData.gMedalScore = medalScore;
		// The sum is truncated to a whole number before it is stored.
		totalScore = (int)(shootdownScore + lifeScore + saveScore + medalScore);
		GlobalData.gTotalScore = totalScore;
		return GlobalData.gTotalScore;
	}

	/// <summary>
	/// The tier depends only on shootdownScore relative to perfectScore: 100%, 80%, 60% and 40%
	/// give 5 to 2 medals, and anything less gives 1. If perfectScore is 0, any non-negative score
	/// earns 5.
	/// </summary>
	public virtual int CalculateMedals(int diff, int lev)
	{
		int medals;
		if (shootdownScore >= perfectScore)
		{
			medals = 5;
		}
		else if (shootdownScore >= perfectScore * 0.8f)
		{
			medals = 4;
		}
		else if (shootdownScore >= perfectScore * 0.6f)
		{
			medals = 3;
		}
		else if (shootdownScore >= perfectScore * 0.4f)
		{
			medals = 2;
		}
		else
		{
			medals = 1;
			Debug.LogWarning("no medal!");
		}
		return medals;
	}

	/// <summary>
	/// Maps iType 0 to 10 to a fighter counter. The kill total and totalGoal fall on every call,
	/// even for an unknown type, and the goal status is checked again before the kill count text is
	/// updated.
	/// </summary>
	public virtual void GetDestroyedFighter(int iType, bool bLoop, bool bFinal)
	{
		switch (iType)
		{
		case 0:
			if (bLoop)
			{
				goalHaunebu--;
			}
			GlobalData.gHaunebu++;
			break;
		case 1:
			if (bLoop)
			{
				goalBF109G_NORMAL--;
			}
			GlobalData.gBF109G_Normal++;
			break;
		case 2:
			if (bLoop)
			{
				goalBF109G_BOSS--;
			}
			GlobalData.gBF109G_Boss++;
			break;
		case 3:
			if (bLoop)
			{
				goalFW190D_NORMAL--;
			}
			GlobalData.gFW190D_Normal++;
			break;
		case 4:
			if (bLoop)
			{
				goalFW190D_BOSS--;
			}
			GlobalData.gFW190D_Boss++;
			break;
		case 5:
			if (bLoop)
			{
				goalTA152_NORMAL--;
			}
			GlobalData.gTA152_Normal++;
			break;
		case 6:
			if (bLoop)
			{
				goalTA152_BOSS--;
			}
			GlobalData.gTA152_Boss++;
			break;
		case 7:
			if (bLoop)
			{
				goalME262E_NORAML--;
			}
			GlobalData.gME262E_Normal++;
			break;
		case 8:
			if (bLoop)
			{
				goalME262E_BOSS--;
			}
			GlobalData.gME262E_Boss++;
			break;
		case 9:
			if (bLoop)
			{
				goalBF110G_NORMAL--;
			}
			GlobalData.gBF110G_Normal++;
			break;
		case 10:
			if (bLoop)
			{
				goalBF110G_BOSS--;
			}
			GlobalData.gBF110G_Boss++;
			break;
		default:
			Debug.LogError("error");
			break;
		}
		totalGoal--;
		if (isFinalMode)
		{
			goalFinalDestroyed = bFinal;
		}
		GlobalData.gTotalDestroyed++;
		GlobalData.gCurActivatedFighters--;
		SetGoalStatus();
		txtKillNum.text = GlobalData.gTotalDestroyed.ToString();
	}

	/// <summary>
	/// check ends true only if all eleven goals are at or below zero, since the loop stops at the
	/// first positive one. goalStatus is only ever set to true here, never cleared.
	/// </summary>
	public virtual void SetGoalStatus()
	{
		bool check = false;
		int index = 0;
		int[] goal = new int[11]
		{
			goalBF109G_NORMAL,
			goalBF109G_BOSS,
			goalFW190D_NORMAL,
			goalFW190D_BOSS,
			goalTA152_NORMAL,
			goalTA152_BOSS,
			goalME262E_NORAML,
			goalME262E_BOSS,
			goalHaunebu,
			goalBF110G_NORMAL,
			goalBF110G_BOSS
		};
		for (; index < 11; index++)
		{
			if (goal[index] <= 0)
			{
				check = true;
			}
			else
			{
				check = false;
				break;
			}
		}
		if (isFinalMode)
		{
			if (check && goalFinalDestroyed && totalGoal <= 0)
			{
				goalStatus = true;
			}
		}
		else if (check && totalGoal <= 0)
		{
			goalStatus = true;
		}
	}

	/// <summary>
	/// gStartGunPos 1 to 8 picks the opening message, and a random start overrides that choice. The
	/// result is joined with the movability text, then followed by the remaining totalGoal.
	/// </summary>
	public virtual void ShowMissionGoal()
	{
		GlobalData.gShowingGameGoal = true;
		string stringChangeGunPos = null;
		if (GlobalData.gGunPosMovable)
		{
			stringChangeGunPos = MessageLoader.GetCommonMessage(41);
		}
		else
		{
			stringChangeGunPos = MessageLoader.GetCommonMessage(42);
		}
		if (GlobalData.gStartGunPos == 1)
		{
			stringGunPos = MessageLoader.GetCommonMessage(31) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 2)
		{
			stringGunPos = MessageLoader.GetCommonMessage(32) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 3)
		{
			stringGunPos = MessageLoader.GetCommonMessage(33) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 4)
		{
			stringGunPos = MessageLoader.GetCommonMessage(34) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 5)
		{
			stringGunPos = MessageLoader.GetCommonMessage(35) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 6)
		{
			stringGunPos = MessageLoader.GetCommonMessage(36) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 7)
		{
			stringGunPos = MessageLoader.GetCommonMessage(37) + stringChangeGunPos;
		}
		else if (GlobalData.gStartGunPos == 8)
		{
			stringGunPos = MessageLoader.GetCommonMessage(38) + stringChangeGunPos;
		}
		else
		{
			stringGunPos = "error!";
		}
		if (GlobalData.gStartGunPosRandom)
		{
			stringGunPos = MessageLoader.GetCommonMessage(39) + stringChangeGunPos;
		}
		stringGunPos = stringGunPos + (MessageLoader.GetCommonMessage(40) + totalGoal.ToString());
	}

	public virtual void Main()
	{
	}
}
