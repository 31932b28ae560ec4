/*
 * Runs one mission scene. Start loads HUD textures, builds rectangles on a 480x320 layout that
 * ScreenResolution.RectX scales, clears the GlobalData result counters, places the formation icons
 * and opens the mission-goal popup. While that popup is open, OnGUI holds Time.timeScale at 0.
 * Each frame, Update refreshes the countdown and calls EndGame once time runs out or every kill
 * goal is met. GetDestroyedFighter reports each kill and re-checks the goals. EndGame scores and
 * pays a cleared mission through SaveGame, CalculateScore and SaveMoney, then loads the result
 * scene after a delay; all results pass through GlobalData statics.
 */
using UnityEngine;
[System.Serializable]
public class GameSystem : MonoBehaviour {
	public UIToolkit UIToolkit_Fonts=null;
	public UIToolkit UIToolkit_Sprites=null;
	public string stringGunPos;
	public string stringMissionDetails;
	public Rect rectMissionGoal;
	public GUIStyle fontHelvetica18Yellow;
	public GUIStyle fontHelvetica14White;
	public GUIText timeGUIText;
	public int curMissionLevel;
	/// <summary>
	/// Score and pay parts of the last CalculateScore and SaveMoney; each is also copied to the
	/// matching GlobalData field.
	/// </summary>
	public  float totalScore =0 ;
	public  float shootdownScore=0 ;
	public  float lifeScore =0 ;
	public  float saveScore=0 ;
	public  float medalScore=0 ;
	public  float totalPay =0 ;
	public  float basicPay =0 ;
	public  float shootdownPay=0 ;
	public  float combatPay =0 ;
	public int gameMode = 1;
	public int weatherType;
	public int worldTimeZone;
	public float gameTime;
	public float fighterStatRate = 1.0f;
	public int gunnerPosition;
	public int flightFormationType;
	public int playerFormation;
	public int iTotalFighters =0;
	
	/// <summary>
	/// Kills still needed per enemy type. GetDestroyedFighter lowers one only when its bLoop
	/// argument is true, and SetGoalStatus needs all of them at 0 or below.
	/// </summary>
	public  int goalBF109G_BOSS    =0  ;
	public  int goalBF109G_NORMAL  =0  ;
	public  int goalFW190D_BOSS    =0  ;
	public  int goalFW190D_NORMAL  =0  ;
	public  int goalTA152_BOSS     =0  ;
	public  int goalTA152_NORMAL   =0  ;
	public  int goalME262E_BOSS    =0  ;
	public  int goalME262E_NORAML  =0  ;
	public  int goalBF110G_NORMAL  =0  ;
	public  int goalBF110G_BOSS    =0  ;
	public  int goalHaunebu        =0  ;
	/// <summary>
	/// Total kills still needed; every reported kill lowers it, whatever the type or bLoop.
	/// </summary>
	public  int totalGoal =0;
	public bool isFinalMode;
	/// <summary>
	/// Only read in final mode, where the goal also needs this to be true. It holds the bFinal flag
	/// of the most recent kill, so a later kill can set it back to false.
	/// </summary>
	private bool goalFinalDestroyed;
	// Target states destroyed
	private bool goalStatus;
	// [ True | False ]
	public GameObject[] curNormalFighter;
	public GameObject[] curBossFighter;
	public float callEndingTimeOut = 5.0f;
	public bool clearGame;

	
	int curTime;
	public int showTimeTotal;
	public int showTimeMin;
	public int showTimeSec;
	public GameObject oOurForces;
	public GameObject[] oOurForce;
	public Transform oStartPos;
	public GUIText autoBriefingText;
	public GUITexture itemTelescope;
	public Transform itemManager;
	
	/// <summary>
	/// Set by the first EndGame call so saving, pay and the scene-load timer run once. Update also
	/// reads it to start the failure blink only after the game has ended.
	/// </summary>
	public bool bSavedGame=false;
	public float blinkTimeOut=0.5f;
	public bool bBlinkFailedTexture;
	public Rect rectPlayerName;
	public Rect 	rectShowTime;
	public Rect rectShowKillNum;
	public  Texture2D textureMissionFailedWarning;
	public Texture2D textureFormPosOurForces;
	
	public Texture2D textureFormPosPlayer;
	
	public Texture2D textureKillMark;
	public AudioClip soundStart;
	public AudioClip soundBailOut;
	public AudioClip soundWatchOut;
	public AudioClip soundFire;
	
	public bool bPlayingBailOut;
	/// <summary>
	/// Time of the next blink toggle; BlinkFailedTexture moves it forward in blinkTimeOut steps.
	/// </summary>
	float nextBlinkTime = 0.0f;
	private  int m_LastFrameShot =-1;
	
	
	private string playerName;
	private string stringShowTime;
	public Rect[] rectOurForceForm;
	public Texture2D[] textureOurFormation;
	
	
	public float perfectScore = 0;
	
	private GUIText txtShowTime;
	private GUIText txtKillNum;
	private UIButton btnKillMark;
	private UIButton btnFailed;
	private UIButton[] btnOurForces;

	// Parameter for class GUI
	public Texture2D textureMissionGoal;
	/// <summary>
	/// Layout size that every Rect below is first built in, before ScreenResolution.RectX scales it
	/// to the device.
	/// </summary>
	private float screenX = 480;
	private float screenY = 320;
	public Texture2D[] texturePause=new Texture2D[2];
	public Texture2D[] textureQuit=new Texture2D[2];
	public Texture2D[]  textureResume=new Texture2D[2];
	public Texture2D texturePauseWindow;
	public Texture2D[] textureTiltJoypad=new Texture2D[2];
	
	public Rect rectPauseWindow;
	public Rect rectQuit;
	public Rect rectCancel;
	
	public GUIStyle stylePauseWindow;
	public GUIStyle buttonQuit;
	public GUIStyle buttonCancel;
	
	public bool bPauseWindowOpen;
	public Rect rectPause;
	public Rect rectTiltJoypad;
	
	public GUIStyle buttonPause;

	public Rect rectStart;
	public GUIStyle buttonStart;
	public Texture2D[] textureOK =new Texture2D[2];
	public Rect rectPauseWindowTexture;
	public Rect rectLabelSure;
	public float rateGunPosSize;
	public Rect rectGunPosChange;
	public Texture2D[]  textureGunPosChange =new Texture2D[3];
	public Rect rectMissionGoalTitle;
	public Rect rectGunPos;
	public Rect rectMissionText;
	public Texture2D textureSliderVar;
	public Texture2D textureSliderPos;
	public GUIStyle styleSliderVar;
	public GUIStyle styleSliderPos;
	public float hSliderValue;
	public Rect rectSlider;
	
	// Use this for initialization
	public virtual void  Start (){
		Debug.Log("GlobalData.gCurPlayLevel: "+ GlobalData.gCurPlayLevel+", GlobalData.gDifficulty: "+GlobalData.gDifficulty);
		GlobalData.gInitMain = false;
		stringGunPos=MessageLoader.GetCommonMessage(44);

		CreateMission missionCreator = (CreateMission)GetComponent("CreateMission");
		if (missionCreator)
			missionCreator.CreateMissionData();
		
		TouchScreenKeyboard.autorotateToPortrait = false;
		TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
		TouchScreenKeyboard.autorotateToLandscapeLeft = false;
		TouchScreenKeyboard.autorotateToLandscapeRight = false;

		// Loading images for screen
		textureMissionFailedWarning = Resources.Load(WelriNorFilePath.TextureBailOut, typeof(Texture2D)) as Texture2D;
		textureFormPosOurForces = Resources.Load(
			WelriNorFilePath.TextureFormPosOurForces,
			typeof(Texture2D)
		) as Texture2D;
		textureFormPosPlayer = Resources.Load(
			WelriNorFilePath.TextureFormPosPlayer,
			typeof(Texture2D)
		) as Texture2D;
		
		textureMissionGoal = Resources.Load
			(WelriNorFilePath.TextureMissionGoalWnd, typeof(Texture2D)) as Texture2D;

		texturePauseWindow
			= Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D)) as Texture2D;
		
		
		textureQuit[0]
			= Resources.Load(WelriNorFilePath.TextureButtonQuit1, typeof(Texture2D)) as Texture2D;
		textureQuit[1]
			= Resources.Load(WelriNorFilePath.TextureButtonQuit2, typeof(Texture2D)) as Texture2D;
		textureResume[0]
			= Resources.Load(WelriNorFilePath.TextureButtonResume1, typeof(Texture2D)) as Texture2D;
		textureResume[1]
			= Resources.Load(WelriNorFilePath.TextureButtonResume2, typeof(Texture2D)) as Texture2D;
		textureTiltJoypad[0] = Resources.Load(
			WelriNorFilePath.TextureOptionButtonTiltJoypad1,
			typeof(Texture2D)
		) as Texture2D;
		textureTiltJoypad[1] = Resources.Load(
			WelriNorFilePath.TextureOptionButtonTiltJoypad2,
			typeof(Texture2D)
		) as Texture2D;
		
		// The window is centred on the 480x320 layout. Quit and Resume sit 10 units above its
		// bottom edge and 25 units in from each side. They are in window-local coordinates because
		// GUI.Window draws its contents relative to the window.
		rectPauseWindow = new Rect(screenX/2 - texturePauseWindow.width/2, screenY/2 - texturePauseWindow.height/2, texturePauseWindow.width, texturePauseWindow.height);
		rectQuit = new Rect(texturePauseWindow.width - textureQuit[0].width - 25, texturePauseWindow.height - textureQuit[0].height - 10, textureQuit[0].width, textureQuit[0].height);
		rectCancel = new Rect(25, texturePauseWindow.height - textureResume[0].height - 10, textureResume[0].width, textureResume[0].height);
		rectTiltJoypad = new Rect(
            texturePauseWindow.width / 3,
			10f,
			textureTiltJoypad[0].width,
			textureTiltJoypad[0].height
		);
		rectPauseWindow = ScreenResolution.RectX(rectPauseWindow);
		rectQuit = ScreenResolution.RectX(rectQuit);
		rectCancel = ScreenResolution.RectX(rectCancel);
		rectTiltJoypad = ScreenResolution.RectX(rectTiltJoypad);

		buttonQuit.normal.background = textureQuit[0];
		buttonQuit.active.background = textureQuit[1];
		buttonCancel.normal.background = textureResume[0];
		buttonCancel.active.background = textureResume[1];
		
		texturePause[0] = Resources.Load(WelriNorFilePath.TextureSceneButtonPause1 , typeof(Texture2D)) as Texture2D;
		texturePause[1] = Resources.Load(WelriNorFilePath.TextureSceneButtonPause2 , typeof(Texture2D)) as Texture2D;
		
		buttonPause.normal.background = texturePause[0];
		buttonPause.active.background = texturePause[1];

		
		rectPause = new Rect (screenX - texturePause[0].width -5,  5, texturePause[0].width, texturePause[0].height);
		rectPauseWindowTexture = new Rect (0, 0, texturePauseWindow.width, texturePauseWindow.height);
		
		// This label rect is replaced a few lines down. The one used in the pause window starts 20
		// units down, is a third of the window wide and is as tall as the scaled tilt button.
		rectLabelSure = new Rect (10, 15, (texturePauseWindow.width - 20), (texturePauseWindow.height -  textureQuit[0].height));
		rectPause = ScreenResolution.RectX(rectPause);
		rectPauseWindowTexture = ScreenResolution.RectX(rectPauseWindowTexture);
		rectLabelSure = new Rect (0, 20, (texturePauseWindow.width /3),rectTiltJoypad.height );
		
		// Both styles load the same font chosen by ScreenResolution.GetFont; they differ only in
		// colour and alignment.
		fontHelvetica18Yellow.font =  Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
		fontHelvetica18Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica18Yellow.wordWrap = true;
		
		
		fontHelvetica14White.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
		fontHelvetica14White.normal.textColor = Color.white;
		fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14White.wordWrap = true;
		
		playerName = PlayerData.GetPlayerName();
		rectPlayerName = new Rect (5, screenY-14, 95, 20);
		rectShowTime = new Rect (30, 10, 50, 20);
		rectShowKillNum = new Rect (screenX / 2 + 2, 8, 50, 20);
		
		// Only slots 1 and 2 are filled here, and the button size comes from slot 1 times the
		// saved scale rate.
		textureGunPosChange[1] = Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch1 , typeof(Texture2D)) as Texture2D;
		textureGunPosChange[2] = Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch2 , typeof(Texture2D)) as Texture2D;

		rateGunPosSize = GlobalData.gGameSceneRateGunPosSize;
		rectGunPosChange = new Rect (GlobalData.gGameSceneGunPosX,GlobalData.gGameSceneGunPosY,textureGunPosChange[1].width*rateGunPosSize, textureGunPosChange[1].height*rateGunPosSize );
		rectGunPosChange = ScreenResolution.RectX(rectGunPosChange);

		// An AudioSource is added if none exists, so every later this.audio call has a source to
		// play on. The start sound plays only when the background-music option is not 0.
		if (!this.audio) {
			this.gameObject.AddComponent("AudioSource");
		}
		if (this.audio) {
			soundStart = Resources.Load(WelriNorFilePath.Sound_Start,typeof(AudioClip)) as AudioClip;
			soundBailOut = Resources.Load(WelriNorFilePath.SoundVoiceBailOut,typeof(AudioClip)) as AudioClip;
			soundWatchOut = Resources.Load(WelriNorFilePath.SoundVoiceWatchOut,typeof(AudioClip)) as AudioClip;
			soundFire = Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire_2D,typeof(AudioClip)) as AudioClip;
			this.audio.volume = 0.5f;
			if (GlobalData.gOptionSoundBM != 0) {
				this.audio.PlayOneShot(soundStart);
			}
		}
		
		
		textureOK[0]  =Resources.Load(WelriNorFilePath.TextureButtonOK1 , typeof(Texture2D)) as  Texture2D;
		textureOK[1]  =Resources.Load(WelriNorFilePath.TextureButtonOK2 , typeof(Texture2D)) as  Texture2D;
		
		buttonStart.normal.background = textureOK[0];
		buttonStart.active.background = textureOK[1];
		
		rectMissionGoal = new Rect((screenX - 440) / 2, (screenY - 200) / 2, 440, 200);
		rectMissionGoal = ScreenResolution.RectX(rectMissionGoal);
		rectMissionGoalTitle = new Rect ((screenX - 400) / 2,  75, 400, 20);
		rectGunPos = new Rect((screenX - 400) / 2,  90, 400, 95);
		rectMissionText = new Rect((screenX - 400) / 2, 153, 400, 80);
		
		rectMissionGoalTitle = ScreenResolution.RectX(rectMissionGoalTitle);
		rectGunPos = ScreenResolution.RectX(rectGunPos);
		rectMissionText = ScreenResolution.RectX(rectMissionText);
		rectStart = new Rect( (screenX - textureOK[0].width) /2, 215, textureOK[0].width, textureOK[0].height );
		rectStart = ScreenResolution.RectX(rectStart);
		// StartGame must run before the formation and goal setup, because it copies perfectScore
		// and disables the telescope.
		StartGame();
		
		ResetGameResult();
		SetShowingFormation();
		
		// These lookups need child objects with these exact paths. Otherwise Find returns null and
		// GetComponent throws.
		txtShowTime = (GUIText)GameObject.Find ( "GameSystem/ShowTime" ).GetComponent ( "GUIText" );
		txtKillNum = (GUIText)GameObject.Find ( "GameSystem/ShowKillNum" ).GetComponent ( "GUIText" );
		
		
		btnKillMark = UIButton.create(UIToolkit_Sprites, "Btn_GunPosition_0.png","Btn_GunPosition_0.png", 0, 0);//canot into sublist
		btnKillMark.pixelsFromTopLeft(0, (int)(screenX / 2 - 30));
		btnKillMark.normalTouchOffsets = new UIEdgeOffsets(30);
		btnKillMark.highlightedTouchOffsets = new UIEdgeOffsets(30);
		
		// These arrays are allocated again here, replacing the ones SetShowingFormation just
		// filled, so those widths and heights are lost. Only x and y are set again below, and the
		// buttons read only those.
		rectOurForceForm = new Rect [oOurForce.Length];
		textureOurFormation = new Texture2D [oOurForce.Length];
		btnOurForces = new UIButton [oOurForce.Length];
		for(int i=0;i<oOurForce.Length;i++){
			SetFormationPos(i);
			// The tag picks the icon: "FormAlly" gets the ally sprite and "FormPlayer" gets the
			// player sprite. Any other tag leaves that button null, and DestroyOurForces would
			// throw on that index.
			if (oOurForce[i].tag == "FormAlly") {
				btnOurForces[i] = UIButton.create(UIToolkit_Sprites, "Img_Fomation.png","Img_Fomation.png", 0, 0);
				btnOurForces[i].pixelsFromTopLeft((int)rectOurForceForm[i].y, (int)rectOurForceForm[i].x);
			}
			else if (oOurForce[i].tag == "FormPlayer") {
				btnOurForces[i] = UIButton.create(UIToolkit_Sprites, "Img_Fomation_ME.png","Img_Fomation_ME.png", 0, 0);
				btnOurForces[i].pixelsFromTopLeft((int)rectOurForceForm[i].y, (int)rectOurForceForm[i].x);
			}
			else
				Debug.LogError("ourforces index error");
		}
		
		btnFailed = UIButton.create(UIToolkit_Sprites, "GamePlay_Text_BailOutJump.png","GamePlay_Text_BailOutJump.png", 0, 0);//canot into sublist
		// Centred as (screen - size) / 2 on each axis. It starts hidden; Update shows it only
		// through the failure blink.
		btnFailed.pixelsFromTopLeft((int)((screenY - btnFailed.height) / 2), (int)((screenX - btnFailed.width) / 2));
		btnFailed.hidden = true;
		
		
		textureSliderVar =  Resources.Load(WelriNorFilePath.TextureOptionSliderVar, typeof(Texture2D)) as Texture2D;
		textureSliderPos =  Resources.Load(WelriNorFilePath.TextureOptionSliderPos, typeof(Texture2D)) as Texture2D;
		
		styleSliderVar.normal.background =textureSliderVar;
		styleSliderPos.normal.background =textureSliderPos;
		
		// Padding of half the scaled thumb size on each side, so the slider thumb keeps its
		// texture size.
		styleSliderPos.padding.left = (int)(ScreenResolution.Width(textureSliderPos.width)/2);
		styleSliderPos.padding.right = (int)(ScreenResolution.Width(textureSliderPos.width)/2);
		styleSliderPos.padding.top = (int)(ScreenResolution.Height(textureSliderPos.height)/2);
		styleSliderPos.padding.bottom = (int)(ScreenResolution.Height(textureSliderPos.height)/2);
		
		rectSlider = new Rect ( (texturePauseWindow.width-textureSliderVar.width)/2, 50, textureSliderVar.width, textureSliderVar.height);
		rectSlider = ScreenResolution.RectX(rectSlider);
		// The slider starts at the stored rotation speed. Only the x component is read, but the
		// pause window writes the value back to both x and y.
		hSliderValue = GlobalData.gRotationSpeed.x;
		
		
		ShowMissionGoal();
		
		// Ally count for the results, taken as the child count of oOurForces minus one. EndGame
		// later writes the same expression to gSavedOurForces, so the two can be compared.
		GlobalData.gGameResultTotalOurForces =  oOurForces.transform.childCount -1;
		
	}
	/// <summary>
	/// Two modes. While the goal popup is shown, time is frozen on every GUI pass until the OK
	/// button calls HideMsg. Otherwise the pause button is drawn, together with the pause window
	/// when it is open.
	/// </summary>
	public virtual void  OnGUI (){
		// Setting UI buttons
		if(GlobalData.gShowingGameGoal ){
			GUI.DrawTexture(rectMissionGoal, textureMissionGoal);
			fontHelvetica18Yellow.alignment = TextAnchor.MiddleCenter;
			
			
			GUI.Label(rectMissionGoalTitle,   MessageLoader.GetCommonMessage (43) , fontHelvetica18Yellow);
			
			fontHelvetica18Yellow.alignment = TextAnchor.MiddleLeft;
			GUI.Label(rectGunPos,  stringGunPos, fontHelvetica18Yellow);
			fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
			GUI.Label(rectMissionText, SetMissionText(), fontHelvetica14White);
			
			
			Time.timeScale = 0;
			if (GUI.Button(rectStart, "", buttonStart))
				HideMsg();
		}else{
			if ( bPauseWindowOpen ) {
				rectPauseWindow =GUI.Window(0, rectPauseWindow, OpenPauseWindow ,"", stylePauseWindow );
				
				// GUI.Window defers drawing its contents. Turning GUI.enabled off after it greys
				// out and blocks the pause button below while the window is open.
				GUI.enabled = false;
			}
			else{
				GUI.enabled = true;
			}
			
			// Pausing is blocked once gGameEnd is set. Opening the window also closes the window
			// of the SwitchingButton found at that path.
			if (GUI.Button(rectPause, "",  buttonPause) && !GlobalData.gGameEnd ){
				
				bPauseWindowOpen = true;
				SwitchingButton switchButton= (SwitchingButton)GameObject.Find("PlayerGUI/SwitchingPosition").GetComponent("SwitchingButton");
				switchButton.openWindow = false;
			}
		}
		
	}
	/// <summary>
	/// GUI.Window callback, run on each GUI pass while the window is open, so pause and timeScale 0
	/// are asserted again each time. Both are restored only by Quit or Resume.
	/// </summary>
	public virtual void OpenPauseWindow(int windowID){
		GlobalData.gGamePause = true;
		Time.timeScale = 0;
		string txtWarning =  "Control";
		
		GUI.DrawTexture(rectPauseWindowTexture, texturePauseWindow);
		
		fontHelvetica14White.alignment = TextAnchor.UpperCenter;
		GUI.Label(
			rectLabelSure,
			txtWarning,
			fontHelvetica14White
		);
		
		// Quit
		if (GUI.Button(rectQuit, "",buttonQuit)) {
			bPauseWindowOpen = false;
			GlobalData.gGamePause = false;
			Time.timeScale = 1;
			
			GlobalData.gMenuNum = GlobalData.gCurLoadedMenu;
			SaveItemData();
			PlayerData.SaveOptionTilt(GlobalData.gRotationSpeed);
			Application.LoadLevel("menu");
		}
		
		// Resume
		if (GUI.Button(rectCancel, "",buttonCancel)) {
			bPauseWindowOpen = false;
			GlobalData.gGamePause = false;
			Time.timeScale = 1;
			PlayerData.SaveOptionTilt(GlobalData.gRotationSpeed);
		}
		// Tilt joy pad		
		if (GUI.Button(rectTiltJoypad, "")) {
			int newOptionTiltOnOff;
			
			if(GlobalData.gOptionTiltOnOff > 0){
				newOptionTiltOnOff = 0;
			}else{
				newOptionTiltOnOff = 1;
			}
			
			GlobalData.gOptionTiltOnOff= newOptionTiltOnOff;
			PlayerData.SaveOptionTiltOnOff(GlobalData.gOptionTiltOnOff);
		}		
		// Texture slot 1 is drawn while the option is 0 or below, and slot 0 while it is on.
		GUI.DrawTexture(
			rectTiltJoypad,
			GlobalData.gOptionTiltOnOff <= 0 ? textureTiltJoypad[1] : textureTiltJoypad[0]
		);
		
		// The value is clamped to 25 to 225 and copied to both axes each pass. It is saved only
		// when Quit or Resume is pressed.
		hSliderValue = GUI.HorizontalSlider (rectSlider, hSliderValue, 25.0f, 225.0f, styleSliderVar, styleSliderPos);
		GlobalData.gRotationSpeed.x = hSliderValue ;
		GlobalData.gRotationSpeed.y = hSliderValue ;
	}
	
	
	
	/// <summary>
	/// Does nothing unless the goal popup is showing. Otherwise it plays the watch-out voice when
	/// sound effects are on, closes the popup and sets timeScale back to 1.
	/// </summary>
	public virtual void HideMsg(){
		if(GlobalData.gShowingGameGoal){
			if (GlobalData.gOptionSoundFX != 0) {
				this.audio.PlayOneShot(soundWatchOut);
			}
			GlobalData.gShowingGameGoal = false;
			Time.timeScale = 1;
		}
		
	}
	
	/// <summary>
	/// Builds the popup text. A start-position message is picked by gStartGunPos 1 to 8 (any other
	/// value gives "error!"), and the random-start flag replaces that choice. Then the kill goal
	/// and perfect score are appended, using whatever totalGoal holds when Start reaches this call.
	/// </summary>
	public virtual void ShowMissionGoal(){
		GlobalData.gShowingGameGoal = true;
		
		
		string stringChangeGunPos =null;
		if(	GlobalData.gGunPosMovable  )
			stringChangeGunPos = MessageLoader.GetCommonMessage (41);
		else
			stringChangeGunPos = MessageLoader.GetCommonMessage (42);
		
		if( GlobalData.gStartGunPos == 1 )
			stringGunPos = MessageLoader.GetCommonMessage (31) + stringChangeGunPos;
		else  if( GlobalData.gStartGunPos == 2 )
			stringGunPos = MessageLoader.GetCommonMessage (32) +  stringChangeGunPos;
		else  if( GlobalData.gStartGunPos == 3 )
			stringGunPos = MessageLoader.GetCommonMessage (33) + stringChangeGunPos;
		else  if( GlobalData.gStartGunPos == 4 )
			stringGunPos = MessageLoader.GetCommonMessage (34) +  stringChangeGunPos;
		else  if( GlobalData.gStartGunPos == 5 )
			stringGunPos = MessageLoader.GetCommonMessage (35) +  stringChangeGunPos;
		else if( GlobalData.gStartGunPos == 6 )
			stringGunPos = MessageLoader.GetCommonMessage (36) + stringChangeGunPos;
		else  if( GlobalData.gStartGunPos == 7 )
			stringGunPos = MessageLoader.GetCommonMessage (37) + stringChangeGunPos;
		else  if( GlobalData.gStartGunPos == 8 )
			stringGunPos = MessageLoader.GetCommonMessage (38) + stringChangeGunPos;
		else
			stringGunPos = "error!";
		
		if(GlobalData.gStartGunPosRandom)
			stringGunPos = MessageLoader.GetCommonMessage (39)  + stringChangeGunPos;
		
		stringGunPos = stringGunPos+ 
			MessageLoader.GetCommonMessage (40)  +
				totalGoal.ToString() +
				MessageLoader.GetCommonMessage (45)  +
				perfectScore.ToString() +
				MessageLoader.GetCommonMessage (46);

		                       
	}
	
	
	/// <summary>
	/// Called on every GUI pass while the popup is open. The local variable hides the field of the
	/// same name, so the field is never changed.
	/// </summary>
	public virtual string SetMissionText(){
		string stringMissionDetails = null;
		
		stringMissionDetails = MessageLoader.GetCommonMessage(47);
				
		return stringMissionDetails;
	}
	
	/// <summary>
	/// Ends the mission as cleared: it writes 10 kills to the total and to the BF110G normal count,
	/// shows the count, then runs EndGame.
	/// </summary>
	public virtual void onTouchKillMark ( UIButton btn ){
		
		clearGame = true;
		GlobalData.gGameClear = true;
		GlobalData.gTotalDestroyed = 10;
		GlobalData.gBF110G_Normal = 10;

		txtKillNum.text = GlobalData.gTotalDestroyed.ToString ();
		
		
		EndGame ();

	}
	/// <summary>
	/// Shows the time left as mm:ss. For example, gameTime 300 and totalSec 125 give 175 seconds,
	/// which is 2 min 55 s, shown as "02:55". At 0 or below it shows "00:00".
	/// </summary>
	public virtual void ShowingTime(int totalSec){
		
		string showMin = null;
		string showSec = null;
		
		showTimeTotal = (int)(gameTime - totalSec);
		showTimeMin = showTimeTotal / 60;
		showTimeSec = showTimeTotal % 60;
		

		if(showTimeTotal > 0){
			if(showTimeMin < 10)	showMin = ("0" +showTimeMin.ToString());
			else					showMin = showTimeMin.ToString();
			
			if(showTimeSec < 10)	showSec = "0" + showTimeSec.ToString();
			else					showSec = showTimeSec.ToString();
		}
		else{
			showMin = "00";
			showSec = "00";
		}
		
		stringShowTime = showMin+":"+showSec;
		txtShowTime.text=stringShowTime;
	}
	/// <summary>
	/// Gives each formation member its icon texture by tag. Width and height always come from the
	/// ally texture, even for the player's entry. Then SetFormationPos places the member.
	/// </summary>
	public virtual void  SetShowingFormation (){
		
		rectOurForceForm = new Rect [oOurForce.Length];
		textureOurFormation= new Texture2D [oOurForce.Length];
		
		for(int i=0;i<oOurForce.Length;i++){
			if (oOurForce[i].tag == "FormAlly") {
				textureOurFormation[i]=textureFormPosOurForces;
			}
			else if (oOurForce[i].tag == "FormPlayer") {
				textureOurFormation[i]=textureFormPosPlayer;
			}
			else
				Debug.LogError("ourforces index error");
			rectOurForceForm[i].width = textureFormPosOurForces.width;
			rectOurForceForm[i].height = textureFormPosOurForces.height;
			SetFormationPos(i);
		}
	}
	
	/// <summary>
	/// Fixed layout positions for up to five members. Index 3 moves left to x 10 when there are
	/// more than four members, making room for index 4 at x 50; with four members it sits at x 30,
	/// under the lead. Indexes above 4 only log an error.
	/// </summary>
	public virtual void  SetFormationPos ( int index  ){
		if ( index == 0 ) {
			rectOurForceForm[0].x =30.0f;//30
			rectOurForceForm[0].y =90.0f;//90
		}
		else if ( index == 1 ) {
			rectOurForceForm[1].x =20.0f;//20
			rectOurForceForm[1].y =105.0f;//105
		}
		else if ( index == 2 ) {
			rectOurForceForm[2].x =40.0f;//40
			rectOurForceForm[2].y =105.0f;//105
		}
		else if ( index == 3 ) {
			if(oOurForce.Length > 4)
				rectOurForceForm[3].x = 10.0f;
			else
				rectOurForceForm[3].x = 30.0f;
			
			rectOurForceForm[3].y =120.0f;//120
		}
		else if ( index == 4 ) {
			rectOurForceForm[4].x =50.0f;//50
			rectOurForceForm[4].y = 120.0f;//120
		}
		else
			Debug.LogError("formation index error!");
	}
	
	/// <summary>
	/// The timer counts from scene load, using scaled time, so it stops while timeScale is 0.
	/// </summary>
	public virtual void Update() {
		curTime = (int)Time.timeSinceLevelLoad;
		GlobalData.gGameTime=curTime;
		ShowingTime(curTime);
		
		// Once time is up or the goals are met, EndGame is called on every later frame; its
		// bSavedGame guard keeps saving to once. Clear needs at least one kill, so reaching the
		// time limit with 0 kills is a failure.
		if( curTime >= gameTime || goalStatus){
			if(GlobalData.gTotalDestroyed >= 1){
				clearGame = true;
				GlobalData.gGameClear = clearGame;
			}
			else{
				clearGame = false;
				GlobalData.gGameClear = clearGame;
			}
			EndGame();
		}
		
		
		// After a failed end with the player's health at 0 or below, the bail-out image blinks.
		if ( !clearGame && bSavedGame ) {
			if ( GlobalData.gPlayerHealth <= 0 ) {
				BlinkFailedTexture ();
				btnFailed.hidden = !bBlinkFailedTexture;
			}
		}
		
	}
	
	
	
	// Set failed texture to blink
	public virtual void BlinkFailedTexture(){
		if (!bPlayingBailOut && GlobalData.gOptionSoundFX != 0) {
			bPlayingBailOut = true;
			
			audio.clip = soundBailOut;
			audio.loop = true;
			audio.volume = 1;
			audio.Play();
		}
		if ((Time.time - blinkTimeOut) > nextBlinkTime)
			nextBlinkTime = Time.time - Time.deltaTime;
		
		while (nextBlinkTime < Time.time) {
			nextBlinkTime += blinkTimeOut;
			bBlinkFailedTexture = !bBlinkFailedTexture;
		}
	}
	
	// When our forces are shot down
	public virtual void DestroyOurForces(int index ){
		if (oOurForce[index]) {// Destroyed by collider
			Debug.LogWarning("destroying");
			oOurForce[index].SendMessage("KillItself");
		}
		btnOurForces[index].hidden=true;
	}
	
	public virtual void StartGame(){
		perfectScore = GlobalData.gPerfectScore;


		itemTelescope.enabled = false;
		
		curMissionLevel = GlobalData.gCurMissionLevel;
		
		// Turns off collisions between colliders on layer 8 for the whole physics scene.
		Physics.IgnoreLayerCollision(8, 8, true);
		
		GlobalData.InitBulletsForEachGunPos();
	}
	
	/// <summary>
	/// Zeroes every GlobalData result and kill counter, so this scene's counts start fresh.
	/// </summary>
	public virtual void  ResetGameResult (){
		GlobalData.gGameTime			= 0;
		GlobalData.gGameEnd				= false;
		GlobalData.gGameClear			= false;
		GlobalData.gGameResultTotalOurForces	= 0;
		GlobalData.gSavedOurForces		= 0;
		GlobalData.gTotalDestroyed		= 0;
		GlobalData.gTotalScore			= 0;
		
		GlobalData.gHaunebu				= 0;
		GlobalData.gBF109G_Boss			= 0;
		GlobalData.gBF109G_Normal		= 0;
		GlobalData.gFW190D_Boss			= 0;
		GlobalData.gFW190D_Normal		= 0;
		GlobalData.gTA152_Boss			= 0;
		GlobalData.gTA152_Normal		= 0;
		GlobalData.gME262E_Boss			= 0;
		GlobalData.gME262E_Normal		= 0;
		GlobalData.gBF110G_Boss			= 0;
		GlobalData.gBF110G_Normal		= 0;
		
		GlobalData.gTotalDestroyedNormal= 0;
		GlobalData.gTotalDestroyedBoss	= 0;
		
		GlobalData.gShootdownScore		= 0;
		GlobalData.gLifeScore			= 0;
		GlobalData.gSaveScore			= 0;
		GlobalData.gCurMedal			= 0;
		GlobalData.gMedalScore			= 0;

		GlobalData.gTotalPay			= 0;
		GlobalData.gBasicPay			= 0;
		GlobalData.gCombatPay			= 0;

		
		GlobalData.gCurActivatedFighters= 0;
		
	}
	/// <summary>
	/// Difficulty 1, 2 or 3 selects the score and medal tables, which are indexed by the current
	/// level. A stored best above 0 marks the run as a replay, and gCurBestScore keeps the earlier
	/// best. A higher score or medal count replaces the stored one.
	/// </summary>
	public virtual void SaveGame(){
		bool newMoney = true;
		bool isReplay = false;
		
		if (GlobalData.gDifficulty == 0) {
			newMoney = false;
			Debug.LogError("game difficulty error!");
		}
		else if (GlobalData.gDifficulty == 1) {
			float[] curScores;
			int[] curMedals;
			// Score
			curScores			= PlayerData.GetNormalScores();
			curMedals			= PlayerData.GetNormalMedals();
			GlobalData.gCurBestScore=curScores[GlobalData.gCurPlayLevel];
			if (curScores[GlobalData.gCurPlayLevel] > 0)
				isReplay = true;
			else
				isReplay = false;
			
			// Compare current and last points
			if (curScores[GlobalData.gCurPlayLevel] < CalculateScore()) {
				PlayerData.SaveNormalScores(GlobalData.gCurPlayLevel, CalculateScore());
			}
			// Compare current and last points
			if (curMedals[GlobalData.gCurPlayLevel] < GlobalData.gCurMedal) {
				PlayerData.SaveNormalMedals(GlobalData.gCurPlayLevel, GlobalData.gCurMedal);
			}
			else {
				newMoney = false;
			}
			// Clearing level 24 on normal writes entry 0 of the hard tables with 500 and 1 medal.
			// The hard branch does the same for the extreme tables.
			if (GlobalData.gCurPlayLevel == 24) {
				PlayerData.SaveHardScores(0, 500);
				PlayerData.SaveHardMedals(0, 1);
			}
			
			
			Debug.Log("Save money normal");
		}
		else if (GlobalData.gDifficulty == 2) {
			float[] curScores;
			int[] curMedals;
			// Score
			curScores			= PlayerData.GetHardScores();
			curMedals			= PlayerData.GetHardMedals();
			GlobalData.gCurBestScore=curScores[GlobalData.gCurPlayLevel];
			if (curScores[GlobalData.gCurPlayLevel] > 0)
				isReplay = true;
			else
				isReplay = false;
			
			// Compare current and last points
			if (curScores[GlobalData.gCurPlayLevel] < CalculateScore()) {
				PlayerData.SaveHardScores(GlobalData.gCurPlayLevel, CalculateScore());
			}
			// Compare current and last points
			if (curMedals[GlobalData.gCurPlayLevel] < GlobalData.gCurMedal)
				PlayerData.SaveHardMedals(GlobalData.gCurPlayLevel, GlobalData.gCurMedal);
			else
				newMoney = false;
			
			if (GlobalData.gCurPlayLevel == 24) {
				PlayerData.SaveExtremeScores(0, 500);
				PlayerData.SaveExtremeMedals(0, 1);
			}
			
			Debug.Log("Save money hard");
		}
		else if (GlobalData.gDifficulty == 3) {
			float[] curScores;
			int[] curMedals;
			// Score
			curScores			= PlayerData.GetExtremeScores();
			curMedals			= PlayerData.GetExtremeMedals();
			GlobalData.gCurBestScore=curScores[GlobalData.gCurPlayLevel];
			
			if (curScores[GlobalData.gCurPlayLevel] > 0)
				isReplay = true;
			else
				isReplay = false;
			
			// Compare current and last points
			if (curScores[GlobalData.gCurPlayLevel] < CalculateScore())
				PlayerData.SaveExtremeScores(GlobalData.gCurPlayLevel, CalculateScore());
			
			// Compare current and last points
			if (curMedals[GlobalData.gCurPlayLevel] < GlobalData.gCurMedal)
				PlayerData.SaveExtremeMedals(GlobalData.gCurPlayLevel, GlobalData.gCurMedal);
			else
				newMoney = false;
			
			Debug.Log("Save money extreme");
		}
		
		
		
		// Pay is written for every difficulty. At difficulty 0 CalculateScore is not called here,
		// so combat pay comes from whatever totalScore already holds.
		SaveMoney(isReplay);
	}
	/// <summary>
	/// Basic pay depends on the level: level 19 or above 2500, 13 or above 2000, 7 or above 1700, 1
	/// or above 1400, otherwise 1200. It is multiplied by 1.25 on hard and 1.5 on extreme. Combat
	/// pay is 10% of totalScore, truncated. A replay pays 30% of both. For example, level 10 on
	/// normal with score 8000, replayed, gives 510 basic + 240 combat = 750.
	/// </summary>
	public virtual void SaveMoney(bool isReplay){
		float curFund = PlayerData.GetMoney();
			
		int roundFund ;	
		if(GlobalData.gDifficulty >=1){
			if(GlobalData.gCurPlayLevel >=19)
				basicPay = 2500;
			else if(GlobalData.gCurPlayLevel >=13)
				basicPay = 2000;
			else if(GlobalData.gCurPlayLevel >=7)
				basicPay = 1700;
			else if(GlobalData.gCurPlayLevel >=1)
				basicPay = 1400;
			else
				basicPay = 1200;
			
			if(GlobalData.gDifficulty == 2)
				basicPay *= 1.25f;
			else if (GlobalData.gDifficulty == 3)
				basicPay *= 1.5f;
			
			shootdownPay = GlobalData.CalculateShootdownPay();
		}else
			basicPay = 1200;
		roundFund = (int)(totalScore*0.1f );
		
		combatPay = roundFund;
		if(isReplay){
			float rateReward = 0.3f;	
			combatPay = Mathf.Round(combatPay*rateReward);
			basicPay = Mathf.Round(basicPay*rateReward);
			
		}
		GlobalData.gCombatPay = combatPay;
		GlobalData.gBasicPay = basicPay;
		totalPay = GlobalData.gBasicPay + GlobalData.gCombatPay;
		GlobalData.gTotalPay = totalPay;
		Debug.Log("combat: "+combatPay+", basic: "+basicPay+", total: "+totalPay);
		PlayerData.SaveMoney(curFund + GlobalData.gTotalPay);
	}
	/// <summary>
	/// Can run every frame after the end is reached. The guard makes saving, the item reset and the
	/// scene-load timer happen once. The timer waits 8 s after a clear or 4 s after a failure.
	/// </summary>
	public virtual void EndGame(){
		GlobalData.gGameEnd = true;
		GlobalData.gSavedOurForces = oOurForces.transform.childCount - 1;
		
		if ( !bSavedGame ) {
			bSavedGame = true;

			if(clearGame)
				SaveGame();
			
			GlobalData.gMenuNum = MenuManager.PageMenuResult;
			
			SaveItemData();
			float delayTime = 0;
			if(clearGame)
				delayTime = 8.0f;
			else
				delayTime = 4.0f;
			
			Invoke("LoadEndingScene", delayTime);
		}
	}
	public virtual void LoadEndingScene(){
		// Result page 1 means cleared and 0 means failed. Only a cleared run at level 25 or above
		// loads GameEndFinal; every other case loads GameEnd.
		if ( GlobalData.gGameClear ){
			GlobalData.gResultPage = 1;
			
		}else{
			GlobalData.gResultPage = 0;
		}
		//is final
		if( GlobalData.gCurPlayLevel >= 25){
			if(GlobalData.gGameClear)
				Application.LoadLevel("GameEndFinal");
			else
				Application.LoadLevel("GameEnd");
			
		}else{
			Application.LoadLevel("GameEnd");
		}
	}
	
	/// <summary>
	/// Clears the item flags and sets each gun position back to a fixed bullet count, ready for the
	/// next mission.
	/// </summary>
	public virtual void SaveItemData(){ 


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
	/// The base shootdown score is scaled by difficulty (x1, x1.5 or x2). Life adds current health.
	/// Saved forces add (children - 2) x 1000. The medal bonus is 2x, 1x, 0.5x or 0.25x the
	/// shootdown score for 5, 4, 3 or 2 medals. The sum is truncated to an int. For example, hard
	/// with base 4000 gives 6000; with perfect 7000 that earns 4 medals and a 6000 bonus; adding
	/// health 80 and 5 children (3000) gives 15080.
	/// </summary>
	public virtual float CalculateScore(){
		shootdownScore = GlobalData.CaculateShootdownScore();
		if ( GlobalData.gDifficulty == 1 )
			shootdownScore *= 1.0f; // Everything is 1
		else if ( GlobalData.gDifficulty == 2 )
			shootdownScore *= 1.5f; // Everything * 1.5f
		else if ( GlobalData.gDifficulty == 3 )
			shootdownScore *= 2.0f; // Everything * 2f
		
		GlobalData.gShootdownScore = shootdownScore;
		
		if(GlobalData.gDifficulty>= 1){
			
			lifeScore = GlobalData.gPlayerHealth*1.0f;
			saveScore = ( oOurForces.transform.childCount- 2 )*1000;
			
			GlobalData.gCurMedal =  CalculateMedals (GlobalData.gDifficulty, GlobalData.gCurPlayLevel);
			
			float percentMedal = 0;
			if(GlobalData.gCurMedal >= 5)
				percentMedal =2f;
			else if( GlobalData.gCurMedal ==4)
				percentMedal = 1.0f;
			else if (GlobalData.gCurMedal ==3)
				percentMedal = 0.5f;
			else if (GlobalData.gCurMedal ==2)
				percentMedal = 0.25f;
			else
				percentMedal = 0;
			
			medalScore = shootdownScore * percentMedal;
			
		}else{
			lifeScore =0;
			saveScore  =0;
			medalScore= 0;
		}
		
		GlobalData.gLifeScore = lifeScore;
		GlobalData.gSaveScore = saveScore;
		GlobalData.gMedalScore = medalScore;
		
		totalScore = (int)(shootdownScore+ lifeScore + saveScore + medalScore);
		GlobalData.gTotalScore =totalScore;
		return GlobalData.gTotalScore;
	}
	/// <summary>
	/// Ignores both arguments and uses only the already-scaled shootdownScore and perfectScore. The
	/// thresholds are 100%, 80%, 60% and 40% for 5, 4, 3 and 2 medals, with 1 otherwise. If
	/// perfectScore is 0, any score of 0 or more earns 5.
	/// </summary>
	public virtual int  CalculateMedals ( int diff, int lev ){
		int medals;
		if ( shootdownScore >= perfectScore )
			medals = 5; // 5
		else if ( shootdownScore >= perfectScore * 0.8f ) //x >= 80%
			medals = 4; // 4
		else if ( shootdownScore >= perfectScore * 0.6f ) //x >= 60%
			medals = 3; // 3
		else if ( shootdownScore >= perfectScore * 0.4f ) //x >= 40%
			medals = 2; // 2
		else { //x < 40%
			medals = 1; // 1
			Debug.LogWarning("no medal!");}
		return medals;
	}
	
	/// <summary>
	/// iType 0 is Haunebu; 1 to 10 are BF109G, FW190D, TA152, ME262E and BF110G in normal/boss
	/// pairs. An unknown type only logs an error, but the shared counters below still change.
	/// </summary>
	public virtual void GetDestroyedFighter( int iType  , bool bLoop, bool bFinal){
		/*
		 Increase the number of destroyed enemy airplanes
		when shot down, next time won't be created.
		*/
		
		if ( iType == 0 ) {
			if(bLoop)
				goalHaunebu --;
			GlobalData.gHaunebu ++;
		}
		else if ( iType == 1 ) {
			if(bLoop)
				goalBF109G_NORMAL  --;
			GlobalData.gBF109G_Normal ++;
		}
		else if ( iType == 2 ) {
			if(bLoop)
				goalBF109G_BOSS--;
			GlobalData.gBF109G_Boss++;
		}
		else if ( iType == 3 ) {
			if(bLoop)
				goalFW190D_NORMAL --;
			GlobalData.gFW190D_Normal ++;
		}
		else if ( iType == 4 ) {
			if(bLoop)
				goalFW190D_BOSS --;
			GlobalData.gFW190D_Boss ++;
		}
		else if ( iType == 5 ) {
			if(bLoop)
				goalTA152_NORMAL --;
			GlobalData.gTA152_Normal ++;
		}
		else if ( iType == 6 ) {
			if(bLoop)
				goalTA152_BOSS --;
			GlobalData.gTA152_Boss ++;
		}
		else if ( iType == 7 ) {
			if(bLoop)
				goalME262E_NORAML --;
			GlobalData.gME262E_Normal ++;
		}
		else if ( iType == 8 ) {
			if(bLoop)
				goalME262E_BOSS --;
			GlobalData.gME262E_Boss ++;
		}
		else if ( iType == 9 ) {
			if(bLoop)
				goalBF110G_NORMAL --;
			GlobalData.gBF110G_Normal ++;
		}
		else if ( iType == 10 ) {
			if(bLoop)
				goalBF110G_BOSS --;
			GlobalData.gBF110G_Boss ++;
		}
		else
			Debug.LogError( "error" );
		
		// totalGoal and gCurActivatedFighters go down for every call, whatever the type or bLoop.
		// The goal check then runs at once, and Update picks up its result on the next frame.
		totalGoal --;
		
		if( isFinalMode )
			goalFinalDestroyed = bFinal;

		GlobalData.gTotalDestroyed ++;
		GlobalData.gCurActivatedFighters --;
		SetGoalStatus();
		
		txtKillNum.text=GlobalData.gTotalDestroyed.ToString();
		
	}
	
	/// <summary>
	/// The array order differs from the iType numbering, but that does not matter: check stays true
	/// only if all 11 goals are 0 or below, and it stops at the first positive one. Final mode also
	/// needs goalFinalDestroyed. The status is only ever set to true, never back to false.
	/// </summary>
	public virtual void SetGoalStatus(){
		
		bool check = false;
		int index = 0;
		int [] goal = new int [11];
		
		goal[0]= goalBF109G_NORMAL ;
		goal[1]= goalBF109G_BOSS;
		goal[2]= goalFW190D_NORMAL;
		goal[3]= goalFW190D_BOSS;
		goal[4]= goalTA152_NORMAL;
		goal[5]= goalTA152_BOSS;
		goal[6]= goalME262E_NORAML ;
		goal[7]= goalME262E_BOSS;
		goal[8]= goalHaunebu;
		goal[9]= goalBF110G_NORMAL ;
		goal[10]= goalBF110G_BOSS;
		
		
		for(index=0; index<11;index++){
			if(goal[index]<=0)
				check = true;
			else{
				check = false;
				break;
			}
		}
		
		if(isFinalMode){
			if(check && goalFinalDestroyed &&  totalGoal<=0){
				goalStatus= true;
				
			}
		}else{
			if(check &&  totalGoal<=0){
				goalStatus= true;
			
			}
		}
		
	}
	
	/// <summary>
	/// Empty method with no callers here.
	/// </summary>
	public virtual void Main(){
	}
	
}
