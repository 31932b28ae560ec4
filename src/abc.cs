using System;

using UnityEngine;

public class SwitchingButton : MonoBehaviour
{
	public GUITexture guiTextureButtonSwitch;
	public Texture2D[] textureSwitch = new Texture2D[2];
	public Rect rectButtonSwitch;
	public GUIStyle buttonSwitch;
	public GUIStyle buttonCompass;
	public Transform oSwitchPosControl;
	public int gunPos = 1;
	public Texture2D textureEachPosition;
	public Texture2D textureOpenWindow;
	public Texture2D textureCompass;
	public bool openWindow;
	public Rect rectOpenWindow;
	public Rect rectPosText;
	public Rect rectBomb;
	public Rect rectNavi;
	public Rect rectTop;
	public Rect rectRadio;
	public Rect rectBall;
	public Rect rectLeftBody;
	public Rect rectRightBody;
	public Rect rectTail;
	public Rect rectCompass;
	public Texture2D textureArea;
	public String stringPosition;
	public GUIStyle fontHelvetica14;
	public SwitchingPosition oControl;
	private float screenX = 480;
	private float screenY = 320;

	void Start()
	{
		textureSwitch[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch1, typeof(Texture2D));
		textureSwitch[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch2, typeof(Texture2D));
		textureCompass = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneCompass, typeof(Texture2D));
	
		guiTextureButtonSwitch = (GUITexture)GameObject.Find("PlayerGUI/SwitchingPosition_ButtonTexture").GetComponent(typeof(GUITexture));
		if (GlobalData.gGunPosMovable)
			guiTextureButtonSwitch.texture = textureSwitch[1];
		else
			guiTextureButtonSwitch.texture = textureSwitch[0];
	
		// Layout rects are given in a 480x320 reference space and converted to the current screen
		// by ScreenResolution.RectX. Any new rect needs the same conversion.
		rectButtonSwitch = new Rect(0, 30, guiTextureButtonSwitch.texture.width, guiTextureButtonSwitch.texture.height);
		rectButtonSwitch = ScreenResolution.RectX(rectButtonSwitch);
		
		// The displayed station and the controlled station both start from gStartGunPos, so the
		// label and the active station agree from the first frame.
		gunPos = GlobalData.gStartGunPos;
	
		if (oSwitchPosControl == null)
			if (GameObject.Find("PlayerControl"))
				oSwitchPosControl = GameObject.Find("PlayerControl").transform;
		// This requires a PlayerControl object with a SwitchingPosition component when none is
		// assigned in the inspector.
		oControl = (SwitchingPosition)oSwitchPosControl.GetComponent(typeof(SwitchingPosition));
	
		fontHelvetica14.font = (Font)Resources.Load(WelriNorFilePath.FontHelvetica14, typeof(Font));
		fontHelvetica14.normal.textColor = Color.white;
		// ======================
		// rect relocation
		rectBomb = new Rect(313, 28, 60, 60);
		rectBomb = ScreenResolution.RectX(rectBomb);
	
		rectNavi = new Rect(107, 28, 60, 60);
		rectNavi = ScreenResolution.RectX(rectNavi);
	
		rectTop = new Rect(284, 103, 60, 60);
		rectTop = ScreenResolution.RectX(rectTop);
	
		rectRadio = new Rect(132, 103, 60, 60);
		rectRadio = ScreenResolution.RectX(rectRadio);
	
		rectBall = new Rect(210, 145, 60, 60);
		rectBall = ScreenResolution.RectX(rectBall);
	
		rectLeftBody = new Rect(107, 185, 60, 60);
		rectLeftBody = ScreenResolution.RectX(rectLeftBody);
	
		rectRightBody = new Rect(313, 185, 60, 60);
		rectRightBody = ScreenResolution.RectX(rectRightBody);
	
		rectTail = new Rect(210, 245, 60, 60);
		rectTail = ScreenResolution.RectX(rectTail);
	
		rectCompass = new Rect(110, 80, textureCompass.width, textureCompass.height);
		rectCompass = ScreenResolution.RectX(rectCompass);
	
		SetPosString();
	
		// define rect for mobile device
		rectOpenWindow = new Rect(
			screenX / 2 - textureOpenWindow.width / 2, screenY / 2 - textureOpenWindow.height / 2,
			textureOpenWindow.width, textureOpenWindow.height);
		rectOpenWindow = ScreenResolution.RectX(rectOpenWindow);
	
		openWindow = false;
	
		// change text
		GUIText tempGUIText = (GUIText)gameObject.GetComponent("GUIText");
		tempGUIText.text = stringPosition;
		
		// Make ad banner
		GameObject oAdmob = GameObject.Find("MobclixViewer");
		if (MobclixViewer.gAdFree == false && oAdmob != null)
			oAdmob.SendMessage("createBanner");
	}
	
	void Update()
	{
		// The switch button texture is re-applied every frame, so it follows changes to
		// gGunPosMovable made after Start.
		if (GlobalData.gGunPosMovable)
			guiTextureButtonSwitch.texture = textureSwitch[1];
		else
			guiTextureButtonSwitch.texture = textureSwitch[0];
		
		// Send a message to MobclixViewer
		GameObject oAdmob = GameObject.Find("MobclixViewer");
		if (MobclixViewer.gAdFree == false && oAdmob != null)
			oAdmob.SendMessage("showBanner", !GlobalData.gAdHide);
	}
	
	void OnGUI()
	{
		int depth = 0;
	
		if( GUI.Button( rectButtonSwitch, string.Empty, buttonSwitch ) )
		{
			// if game is passed, this button is not work
			if (GlobalData.gShowingGameGoal
				|| GlobalData.gGameEnd
				|| GlobalData.gGamePause)
				return;
			
			// Warning when changing position during Training mode (not movable)
			if (GlobalData.gGunPosMovable == false)
			{
				InGameWarningMsg oWarningUI = (InGameWarningMsg)GameObject.Find("PlayerGUI/WarningWindow").GetComponent("InGameWarningMsg");
				oWarningUI.NoChangeGunSight();
				return;
			}
	
			// Each press toggles the station window. The ad is hidden while the window is open and
			// shown again when it closes, through the flag Update sends to the ad viewer every
			// frame.
			openWindow = !openWindow;
			GlobalData.gAdHide = openWindow;	// Hide ADVIEWER
	
			// 0 : Training Difficulty
			if (GlobalData.gDifficulty == 0)
			{
				GameSystemTraining oGameSystem;
				oGameSystem = (GameSystemTraining)GameObject.Find("GameSystem").GetComponent("GameSystemTraining");
				if (oGameSystem)
				{
					// In training, opening the window marks a gun change as in progress. Closing
					// it without picking a station counts as a failed change.
					if (openWindow)
						oGameSystem.InProgressGunChange();
					else
						oGameSystem.FailedGunChange();
				}
				else
					Debug.LogError("difficulty error!");
			}
		}
	
		// =================
		// show compass
		// =================
		if (GlobalData.gShowingGameGoal == false &&
			GlobalData.gGameEnd == false &&
			GlobalData.gGamePause == false)
			GUI.DrawTexture(rectCompass, textureCompass);	// draw the compass
	
		// The compass button is created even when the compass texture is hidden, so tapping that
		// area still resets the player's aim.
		if( GUI.Button( rectCompass, string.Empty, buttonCompass ) )
		{
			GameObject oPlayer = GameObject.Find( "Player" );
			if (oPlayer != null)
				oPlayer.BroadcastMessage("SetInitAngle");	// init angle
		}
			
		// =================
		// change camera
		// =================
		GUI.depth = (int)depth;
		if( openWindow )
		{
			GUI.DrawTexture(rectOpenWindow, textureOpenWindow);
	
			// The window can stay drawn while the game is paused or ended, but its station buttons
			// are not created then. This keeps stations from changing in those states.
			if (GlobalData.gShowingGameGoal
				|| GlobalData.gGameEnd
				|| !GlobalData.gGunPosMovable
				|| GlobalData.gGamePause )
				return;
			
			if( GUI.Button( rectBomb, string.Empty, buttonSwitch ) )
				ChangePosTo(1);
	
			if( GUI.Button( rectNavi, string.Empty, buttonSwitch ) )
				ChangePosTo(2);
	
			if( GUI.Button( rectTop, string.Empty, buttonSwitch ) )
				ChangePosTo(3);
	
			if( GUI.Button( rectRadio, string.Empty, buttonSwitch ) )
				ChangePosTo(4);
	
			if( GUI.Button( rectBall, string.Empty, buttonSwitch ) )
				ChangePosTo(5);
	
			if( GUI.Button( rectLeftBody, string.Empty, buttonSwitch ) )
				ChangePosTo(6);
	
			if( GUI.Button( rectRightBody, string.Empty, buttonSwitch ) )
				ChangePosTo(7);
	
			if( GUI.Button( rectTail, string.Empty, buttonSwitch ) )
				ChangePosTo(8);
		}
	}
	
	/// <summary>
	/// Returns to the starting station through the same path as a player pick, so training also
	/// scores it as a change or a failure.
	/// </summary>
	public void ResetPos()
	{
		// Change gun pos to default = static =
		ChangePosTo( GlobalData.gStartGunPos );
	}
	
	public void SetPosString()
	{
		// Maps station numbers 1..8 to their labels. Any other value shows "error!" and logs an
		// error.
		if( gunPos == 1 )			stringPosition = "Bomb";
		else if( gunPos == 2 )		stringPosition = "Navi";
		else if( gunPos == 3 )		stringPosition = "Top";
		else if( gunPos == 4 )		stringPosition = "Radio";
		else if( gunPos == 5 )		stringPosition = "Ball";
		else if( gunPos == 6 )		stringPosition = "Left";
		else if( gunPos == 7 )		stringPosition = "Right";
		else if( gunPos == 8 )		stringPosition = "Tail";
		else {
			stringPosition = "error!";
			Debug.LogError("gun pos error");
		}
	}
	
	public void ChangePosTo( int index )
	{
		// The switch happens before the training checks, so the station changes even when the
		// training system is not found.
		oControl.SwitchPosTo(index);
	
		// 0 : Training
		if (GlobalData.gDifficulty == 0)
		{
			GameSystemTraining oGameSystem;
			oGameSystem = (GameSystemTraining)GameObject.Find("GameSystem").GetComponent("GameSystemTraining");
			// gunPos still holds the old station here. Choosing the same station counts as a
			// failed change in training. This comparison must stay before gunPos is updated below.
			if ( gunPos != index )
			{
				if (oGameSystem)
					oGameSystem.DoneGunChange();
			}
			else
			{
				if (oGameSystem)
					oGameSystem.FailedGunChange();
			}
		}
		// set pos string
		gunPos = index;
		SetPosString();
	
		// change text
		GUIText tempGUIText = (GUIText)gameObject.GetComponent("GUIText");
		tempGUIText.text = stringPosition;
	
		// make button pop up
		openWindow = false;
		// Picking a station always closes the window and unhides the ad.
		GlobalData.gAdHide = openWindow;
	}
}

public class SwitchingPosition : MonoBehaviour
{
	public GameObject oSwitchButton;
	public GameObject oBombardier;
	public GameObject oMate;
	public GameObject oTopTurret;
	public GameObject oRadio;
	public GameObject oBallTurret;
	public GameObject oBodyLeft;
	public GameObject oBodyRight;
	public GameObject oBackTurret;
	public Transform oMainCamera;
	public AudioClip switchSound;
	public bool bStarted;
	private DrawCameraAngles oCamera;
	private GlobalData globalData;
	private int gunPos = 1;

	
	void Start()
	{
		// AudioClip Setting
		audio.playOnAwake = false;
		switchSound = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Position_Change, typeof(AudioClip));
		
		gunPos = GlobalData.gStartGunPos;
		SwitchPosTo(gunPos);
		FindMainCam();
	}
	
	public void SwitchPosTo( int iPos )
	{
		// The global current position is set even when iPos is outside 1..8. In that case no
		// station is activated or deactivated.
		GlobalData.gCurGunPos = iPos;
		
		// Play Sound
		if (switchSound)
		{
			audio.clip = switchSound;
			// bStarted is still false on the first call from Start, so the starting station is set
			// up silently. Only later switches play the sound, and only when the sound option is
			// on.
			if (bStarted && GlobalData.gOptionSoundFX != 0)
				audio.Play();
		}
		bStarted = true;

		// Exactly one station's hierarchy is active after each valid call. Its scripts are told to
		// check gun status and reset aim only after activation, because BroadcastMessage reaches
		// only active objects.
		switch( iPos )
		{
		case 1 :
			oBombardier.SetActiveRecursively(true);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBombardier.BroadcastMessage("CheckGunStatus");
			oBombardier.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 2 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(true);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oMate.BroadcastMessage("CheckGunStatus");
			oMate.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 3 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(true);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oTopTurret.BroadcastMessage("CheckGunStatus");
			oTopTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 4 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(true);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oRadio.BroadcastMessage("CheckGunStatus");
			oRadio.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 5 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(true);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBallTurret.BroadcastMessage("CheckGunStatus");
			oBallTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 6 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(true);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBodyLeft.BroadcastMessage("CheckGunStatus");
			oBodyLeft.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 7 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(true);
			oBackTurret.SetActiveRecursively(false);
			oBodyRight.BroadcastMessage("CheckGunStatus");
			oBodyRight.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 8 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(true);
			oBackTurret.BroadcastMessage("CheckGunStatus");
			oBackTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
		}
	}
	
	public void FindMainCam()
	{
		// find camera setting
		oMainCamera = null;
		if (oMainCamera == null)
			if (GameObject.FindGameObjectWithTag("MainCamera"))
				oMainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		
		oCamera = (DrawCameraAngles)oMainCamera.GetComponent(typeof(DrawCameraAngles));
	}
}

public class SwitchingPositionAuto : MonoBehaviour
{
	public GameObject oBombardier;
	public GameObject oMate;
	public GameObject oTopTurret;
	public GameObject oRadio;
	public GameObject oBallTurret;
	public GameObject oBodyLeft;
	public GameObject oBodyRight;
	public GameObject oBackTurret;
	public ChangeGunnerPos curStatus;
	public int term = 5;	// second
	private int gunPos = 1;
	
	
	void Start()
	{
		// Current State
		curStatus = ChangeGunnerPos.wait;
	
		// Initial Gun State
		gunPos = UnityEngine.Random.Range(1, 9);
		SwitchPosTo(gunPos);
	}
	
	public void SwitchPosTo( int iPos )
	{
		switch( iPos )
		{
		case 1 :
			oBombardier.SetActiveRecursively(true);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBombardier.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 2 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(true);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oMate.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 3 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(true);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oTopTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 4 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(true);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oRadio.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 5 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(true);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBallTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 6 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(true);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBodyLeft.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 7 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(true);
			oBackTurret.SetActiveRecursively(false);
			oBodyRight.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 8 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(true);
			oBackTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
		}
	}
	
	void Update()
	{
		ChangePosAuto(curStatus);
	}
	
	public void ChangePosAuto(ChangeGunnerPos status)
	{
		int time = (int)Time.timeSinceLevelLoad;
		// Time is truncated to whole seconds, so with term 5 the wait state flips to change at
		// second 5, and the switch happens at second 6 (residual 1). Then 10, 11, and so on. The
		// two states stop one second from switching more than once per cycle.
		int residual = time % term;
		switch( status )
		{
		case ChangeGunnerPos.wait:
			// The time >= term check stops a switch in the first second, where 0 % term is also 0.
			if( time >= term && residual == 0)
				curStatus = ChangeGunnerPos.change;
			break;
		case ChangeGunnerPos.change:
			if( residual == 1)
			{
				// Stations cycle 1..8 and wrap from 8 back to 1.
				gunPos++;
				if( gunPos > 8 )
					gunPos = 1;
				SwitchPosTo(gunPos);
				curStatus = ChangeGunnerPos.wait;
			}
			break;
		}
	}
	
}

public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	void Awake()
	{
	    // Scheduling happens in Awake, so timeOut must be set before the object wakes, for example
	    // in the prefab. Changing it later has no effect.
	    Invoke ("DestroyNow", timeOut);
	}
	
	public void DestroyNow()
	{
		// Detaching first lets the children outlive this object instead of being destroyed with
		// it.
		if (detachChildren) {
			transform.DetachChildren ();
		}
		DestroyObject (gameObject);
	}
	
}

public class HotKeyB17Speed : MonoBehaviour
{
	public GUIText textSpeed;
	public GUIText textRate;
	
	void Update()
	{
		textSpeed.text = GlobalData.gOurForceSpeed.ToString();
		textRate.text = GlobalData.gFighterStatRate.ToString();
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 140, 100, 30), "Down -1"))
			SetSpeed(false, 0);
		if (GUI.Button(new Rect(50, 205, 100, 30), "Rate Down -0.1"))
			SetSpeed(false, 1);
		if (GUI.Button(new Rect(155, 140, 100, 30), "Up +1"))
			SetSpeed(true, 0);
		if (GUI.Button(new Rect(155, 205, 100, 30), "Rate Up +0.1"))
			SetSpeed(true, 1);
	}
	
	public void SetSpeed(bool updown, int index)
	{
		if (index == 0)
		{
			if (updown == true)
				GlobalData.gOurForceSpeed += 1;
			else
			{
				GlobalData.gOurForceSpeed -= 1;
				// Speed is clamped to at least 1 when lowered. Raising it has no upper limit.
				if (GlobalData.gOurForceSpeed < 1)
					GlobalData.gOurForceSpeed = 1;
			}
		}
		else if (index == 1)
		{
			if (updown == true)
				GlobalData.gFighterStatRate += 0.1f;
			else
			{
				GlobalData.gFighterStatRate -= 0.1f;
				// The rate steps by 0.1 and never drops below 0.1. Float steps can leave small
				// rounding errors in the displayed value.
				if (GlobalData.gFighterStatRate < 0.1f)
					GlobalData.gFighterStatRate = 0.1f;
			}
		}
	}
	
	
}

public class HotKeyBF190GSpeed : MonoBehaviour
{
	public GUIText textSpeed1;
	public GUIText textSpeed2;
	
	void Update()
	{
		textSpeed1.text = GlobalData.gSpeed_BF109G_NORMAL.ToString();
		textSpeed2.text = GlobalData.gSpeed_BF109G_BOSS.ToString();
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 140, 100, 30), "Normal Down -1"))
			SetSpeed(false, 0);
		if (GUI.Button(new Rect(50, 175, 100, 30), "Boss Down -1"))
			SetSpeed(false, 1);
		if (GUI.Button(new Rect(155, 140, 100, 30), "Normal Up +1"))
			SetSpeed(true, 0);
		if (GUI.Button(new Rect(155, 175, 100, 30), "Boss Up +1"))
			SetSpeed(true, 1);
	}
	
	public void SetSpeed(bool updown, int index)
	{
		if (index == 0)
		{
			if (updown == true)
				GlobalData.gSpeed_BF109G_NORMAL += 1;
			else
			{
				GlobalData.gSpeed_BF109G_NORMAL -= 1;
				// Both enemy speeds share the same lower bound of 1.
				if (GlobalData.gSpeed_BF109G_NORMAL < 1)
					GlobalData.gSpeed_BF109G_NORMAL = 1;
			}
		}
		else if (index == 1)
		{
			if (updown == true)
				GlobalData.gSpeed_BF109G_BOSS += 1;
			else
			{
				GlobalData.gSpeed_BF109G_BOSS -= 1;
				if (GlobalData.gSpeed_BF109G_BOSS < 1)
					GlobalData.gSpeed_BF109G_BOSS = 1;
			}
		}
	}
	
	
}

public class HotKeyBulletSpeed : MonoBehaviour
{
	public GUIText textBulletSpeed;
	
	void Update()
	{
		textBulletSpeed.text = GlobalData.gPlayerBulletSpeed.ToString();
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 140, 100, 30), "Down -1"))
			SetBulletSpeed(false);
		if (GUI.Button(new Rect(155, 140, 100, 30), "Up +1"))
			SetBulletSpeed(true);
	}
	
	public void SetBulletSpeed(bool updown)
	{
		if (updown == true)
			GlobalData.gPlayerBulletSpeed += 1;
		else
		{
			GlobalData.gPlayerBulletSpeed -= 1;
			// Bullet speed never drops below 1.
			if (GlobalData.gPlayerBulletSpeed < 1)
				GlobalData.gPlayerBulletSpeed = 1;
		}
	}
	
}

public class HotKeyController : MonoBehaviour
{
	public GameObject oFighter;
	public GameObject oWeapon;
	public GameObject oRange;
	
	void Start()
	{
		oFighter.SetActiveRecursively(true);
		oWeapon.SetActiveRecursively(false);
		oRange.SetActiveRecursively(false);
		// Only the visible panel is started. The range panel gets no SetStart message.
		oFighter.SendMessage("SetStart");	// set fighter script start
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(90, 65, 100, 30), "Fighter"))
		{
			oFighter.SetActiveRecursively(true);
			oWeapon.SetActiveRecursively(false);
			oRange.SetActiveRecursively(false);
			oFighter.SendMessage("SetStart");	// set fighter script start
		}
		if (GUI.Button(new Rect(195, 65, 100, 30), "Weapon"))
		{
			oFighter.SetActiveRecursively(false);
			oWeapon.SetActiveRecursively(true);
			oRange.SetActiveRecursively(false);
			oWeapon.SendMessage("SetStart");	// set weapon script start
		}
		if (GUI.Button(new Rect(300, 65, 100, 30), "Range"))
		{
			oFighter.SetActiveRecursively(false);
			oWeapon.SetActiveRecursively(false);
			oRange.SetActiveRecursively(true);
		}
		if (GUI.Button(new Rect(350, 260, 100, 30), "start"))
			transform.SendMessageUpwards("LoadMenu", 5);
	}
}
