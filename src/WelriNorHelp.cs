/*
 * Shows the help screen: a full-screen frame image picked by system language, the app version and
 * user ID as white labels, a back button, and an invisible button over one area that opens a web
 * page. Start loads the textures and turns 480 by 320 design-unit rects into screen rects with
 * ScreenResolution.RectX. OnGUI draws the screen and handles clicks, and Update handles the
 * Android back key.
 */
using UnityEngine;
using System;

[Serializable]
public class WelriNorHelp : MonoBehaviour
{
	public Texture2D textureFrame;
	public Texture2D[] textureBack = new Texture2D[2];
	
	public Rect rectFrame;
	public Rect rectBack;
	public Rect rectRule;
	public Rect rectHomePage;
	public Rect rectVersion;
	public Rect rectUserID;
	
	public float screenX = 480.0f;
	public float screenY = 320.0f;
	
	public GUIStyle buttonBack;
	public GUIStyle buttonEmpty;
	public GUIStyle fontHelvetica18Yellow;
	
	public virtual void Start()
	{
		// A Korean system language selects one frame texture, and any other language selects the
		// _Eng one.
		if( Application.systemLanguage == SystemLanguage.Korean )
			textureFrame = (Texture2D)Resources.Load(WelriNorFilePath.TextureHelpGameTerm, typeof(Texture2D)); // help Frame
		else
			textureFrame = (Texture2D)Resources.Load(WelriNorFilePath.TextureHelpGameTerm_Eng, typeof(Texture2D));
		
		textureBack[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D)); 
		textureBack[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D)); 
		
		//set position
		rectFrame = ScreenResolution.RectX( new Rect( 0, 0, screenX, screenY ) );
		// The back button is sized from the texture's pixel size, so the texture must already be
		// loaded.
		rectBack = ScreenResolution.RectX( new Rect( 445, 5, textureBack[0].width, textureBack[0].height ) );
		rectRule = ScreenResolution.RectX( new Rect( 100, 184, 100, 30) );
		rectHomePage = ScreenResolution.RectX( new Rect( 124, 237, 120, 30) );
		rectVersion = ScreenResolution.RectX( new Rect( 118, 158, 120, 30) );
		rectUserID = ScreenResolution.RectX( new Rect( 280, 275, 200, 30) );
		
		// init style
		buttonBack.normal.background = textureBack[0];
		buttonBack.active.background = textureBack[1];
		
		fontHelvetica18Yellow.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		// White text on one line, with no wrapping.
		fontHelvetica18Yellow.normal.textColor = Color.white;
		fontHelvetica18Yellow.alignment = TextAnchor.UpperLeft;
		fontHelvetica18Yellow.wordWrap = false;
	}
	
	public virtual void Update()
	{
		// On Android the Escape key only sends LoadMenu, without the sound message the back button
		// sends first.
		if (Application.platform == RuntimePlatform.Android) { 
		    if (Input.GetKeyDown(KeyCode.Escape)) 
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
		}
	}
	
    public virtual void OnGUI()
    {
		// The frame is drawn first so the labels and buttons appear on top of it.
		GUI.DrawTexture(rectFrame, textureFrame);
		
		GUI.Label( rectVersion, "v" + GlobalData.gAppVersion, fontHelvetica18Yellow );
		GUI.Label( rectUserID, "UserID: " + ElvitecSocket.mUserID, fontHelvetica18Yellow );
		
		if( GUI.Button( rectBack, string.Empty, buttonBack) )
		{
			transform.SendMessageUpwards("PlaySoundJamming");
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
		}
		
		// buttonEmpty gives a button with no visible content over rectHomePage; clicking it opens
		// the home page through Application.OpenURL.
		if( GUI.Button( rectHomePage, string.Empty, buttonEmpty) )
		{
			Application.OpenURL ( "http://www.publisher.example" );
		}
    }
}
