/*
 * Gunner station switcher. A toggle button opens a window of eight station buttons. Picking one
 * moves the gunner through SwitchingPosition.SwitchPosTo and writes the station name into this
 * object's GUIText. Start loads textures and the font and passes every rect through
 * ScreenResolution.RectX. Update keeps the button texture in step with gGunPosMovable and the ad
 * banner's visibility with gAdHide. In training (gDifficulty 0), opening, closing and picking are
 * reported to GameSystemTraining.
 */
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
	/// <summary>
	/// The current station, 1 to 8, in the order SetPosString names them, from 1 Bomb to 8 Tail.
	/// </summary>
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
	/// <summary>
	/// The 480x320 base size is used only to centre the open window before RectX.
	/// </summary>
	private float screenX = 480;
	private float screenY = 320;

	void Start()
	{
		textureSwitch[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch1, typeof(Texture2D));
		textureSwitch[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneButtonSwitch2, typeof(Texture2D));
		textureCompass = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneCompass, typeof(Texture2D));
	
		guiTextureButtonSwitch = (GUITexture)GameObject.Find("PlayerGUI/SwitchingPosition_ButtonTexture").GetComponent(typeof(GUITexture));
		// Texture 1 marks stations as movable and texture 0 as locked. Update repeats this choice
		// every frame.
		if (GlobalData.gGunPosMovable)
			guiTextureButtonSwitch.texture = textureSwitch[1];
		else
			guiTextureButtonSwitch.texture = textureSwitch[0];
	
		// The size comes from the texture chosen just above.
		rectButtonSwitch = new Rect(0, 30, guiTextureButtonSwitch.texture.width, guiTextureButtonSwitch.texture.height);
		rectButtonSwitch = ScreenResolution.RectX(rectButtonSwitch);
		
		gunPos = GlobalData.gStartGunPos;
	
		// A PlayerControl object or an assigned oSwitchPosControl is needed, because the next line
		// reads its SwitchingPosition.
		if (oSwitchPosControl == null)
			if (GameObject.Find("PlayerControl"))
				oSwitchPosControl = GameObject.Find("PlayerControl").transform;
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
	
		// gunPos already holds gStartGunPos here, so the label names the starting station.
		SetPosString();
	
		// define rect for mobile device
		rectOpenWindow = new Rect(
			screenX / 2 - textureOpenWindow.width / 2, screenY / 2 - textureOpenWindow.height / 2,
			textureOpenWindow.width, textureOpenWindow.height);
		// Example: a 200x100 window texture is placed at (140, 110) in the 480x320 layout before
		// RectX.
		rectOpenWindow = ScreenResolution.RectX(rectOpenWindow);
	
		openWindow = false;
	
		// change text
		GUIText tempGUIText = (GUIText)gameObject.GetComponent("GUIText");
		tempGUIText.text = stringPosition;
		
		// Make ad banner
		GameObject oAdmob = GameObject.Find("MobclixViewer");
		// The banner is created only when ads are on and a MobclixViewer object exists.
		if (MobclixViewer.gAdFree == false && oAdmob != null)
			oAdmob.SendMessage("createBanner");
	}
	
	void Update()
	{
		if (GlobalData.gGunPosMovable)
			guiTextureButtonSwitch.texture = textureSwitch[1];
		else
			guiTextureButtonSwitch.texture = textureSwitch[0];
		
		// Send a message to MobclixViewer
		GameObject oAdmob = GameObject.Find("MobclixViewer");
		// Sent every frame, so the banner hides while the station window is open (gAdHide) and
		// shows again once it closes.
		if (MobclixViewer.gAdFree == false && oAdmob != null)
			oAdmob.SendMessage("showBanner", !GlobalData.gAdHide);
	}
	
	void OnGUI()
	{
		int depth = 0;
	
		// The returns inside this block end the whole OnGUI pass, so the compass and the window
		// are not drawn in that pass.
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
				// When stations are locked, a warning is shown and the window stays closed.
				InGameWarningMsg oWarningUI = (InGameWarningMsg)GameObject.Find("PlayerGUI/WarningWindow").GetComponent("InGameWarningMsg");
				oWarningUI.NoChangeGunSight();
				return;
			}
	
			openWindow = !openWindow;
			// The ad banner hides while the window is open.
			GlobalData.gAdHide = openWindow;	// Hide ADVIEWER
	
			// 0 : Training Difficulty
			if (GlobalData.gDifficulty == 0)
			{
				GameSystemTraining oGameSystem;
				oGameSystem = (GameSystemTraining)GameObject.Find("GameSystem").GetComponent("GameSystemTraining");
				if (oGameSystem)
				{
					// In training, opening reports a change in progress. Closing without a pick
					// reports a failed change.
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
	
		// This button reacts even while paused or at game end, although the compass texture is
		// drawn only outside those states.
		if( GUI.Button( rectCompass, string.Empty, buttonCompass ) )
		{
			GameObject oPlayer = GameObject.Find( "Player" );
			if (oPlayer != null)
				oPlayer.BroadcastMessage("SetInitAngle");	// init angle
		}
			
		// =================
		// change camera
		// =================
		GUI.depth = depth;
		if( openWindow )
		{
			GUI.DrawTexture(rectOpenWindow, textureOpenWindow);
	
			// In these states the window texture is still drawn, but the eight station buttons are
			// not offered.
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
	/// This goes through ChangePosTo, so in training it also reports the change and it closes the
	/// window.
	/// </summary>
	public void ResetPos()
	{
		// Change gun pos to default = static =
		ChangePosTo( GlobalData.gStartGunPos );
	}
	
	public void SetPosString()
	{
		if( gunPos == 1 )			stringPosition = "Bomb";
		else if( gunPos == 2 )		stringPosition = "Navi";
		else if( gunPos == 3 )		stringPosition = "Top";
		else if( gunPos == 4 )		stringPosition = "Radio";
		else if( gunPos == 5 )		stringPosition = "Ball";
		else if( gunPos == 6 )		stringPosition = "Left";
		else if( gunPos == 7 )		stringPosition = "Right";
		else if( gunPos == 8 )		stringPosition = "Tail";
		else {
			// Any gunPos outside 1 to 8 shows "error!" and logs an error.
			stringPosition = "error!";
			Debug.LogError("gun pos error");
		}
	}
	
	/// <summary>
	/// SwitchPosTo always runs. In training, picking another station reports DoneGunChange and
	/// picking the current one reports FailedGunChange, so gunPos is compared before it is
	/// overwritten below. For example, at station 3, choosing 3 fails and choosing 5 is done.
	/// </summary>
	public void ChangePosTo( int index )
	{
		oControl.SwitchPosTo(index);
	
		// 0 : Training
		if (GlobalData.gDifficulty == 0)
		{
			GameSystemTraining oGameSystem;
			oGameSystem = (GameSystemTraining)GameObject.Find("GameSystem").GetComponent("GameSystemTraining");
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
		// Closing the window also lets the ad banner show again.
		GlobalData.gAdHide = openWindow;
	}
}
