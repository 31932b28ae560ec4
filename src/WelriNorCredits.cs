/*
 * Shows a credits screen whose text scrolls upward behind a fixed back button. Start loads the
 * textures and font, then works out every logo and label rectangle once, in coordinates inside a
 * tall content group. OnGUI draws that content group inside a smaller viewport group that clips
 * it. Update moves the content group up each frame until its lower edge reaches the viewport's
 * lower edge. InitCredits returns the scroll to the top, and the back button or, on Android, the
 * Escape key asks an ancestor to play a sound and load the main menu page.
 */
using UnityEngine;
using System;

[Serializable]
public class WelriNorCredits : MonoBehaviour
{
	/// <summary>
	/// Logo textures loaded in Start: textureCIElvitec is drawn at the top of the content and
	/// textureCIJaltavik above the second block of credits.
	/// </summary>
	public Texture2D textureCIJaltavik;
	public Texture2D textureCIElvitec;
	
	public Rect rectCIJaltavik;
	public Rect rectCIElvitec;
	
	// button
	public Texture2D[] textureBack = new Texture2D[2];
	public Rect rectBack;
	public GUIStyle buttonBack;
	
	// group
	public Rect rectGroupArea;
	/// <summary>
	/// rectFlowGroup holds all scrolling content and is placed inside the viewport rectGroupArea;
	/// its y is the scroll offset, starting at 0 and only decreasing as the text moves up.
	/// </summary>
	public Rect rectFlowGroup;
	
	// elvitec col1
	private int totalElvitecLeftCol = 5;
	/// <summary>
	/// The count fields bound the OnGUI loops, so each must not exceed the length of its rect and
	/// label arrays, or the loop indexes past the end.
	/// </summary>
	private int totalElvitecRightCol = 14;
	public Rect[] rectElvitecLeftCol = new Rect[5];
	private string[] lableElvitecLeftCol = new string[5];
	
	// elvitec col2
	public Rect[] rectElvitecRightCol = new Rect[14];
	private string[] labelElvitecRightCol = new string[14];
	
	// syrifen col1
	private int totalSyrifenLeftCol = 7;
	private int totalSyrifenRightCol = 11;
	public Rect[] rectSyrifenLeftCol = new Rect[7];
	private string[] lableSyrifenLeftCol = new string[7];
	
	// syrifen col2
	public Rect[] rectSyrifenRightCol = new Rect[11];
	private string[] labelSyrifenRightCol = new string[11];
	
	// style
	private float lineSpace;
	/// <summary>
	/// Set in Start in screen units; rows are 25 design units apart and labels 24 high, leaving one
	/// unit between rows.
	/// </summary>
	private float fontHeight;
	private float screenX = 480.0f;
	private float screenY = 320.0f;
	/// <summary>
	/// Scroll speed in design units per second, used by Update.
	/// </summary>
	private float speed = 25.0f;
	public GUIStyle fontHelvetica18Yellow;
	
	// step
	public float startPos;
	
	/// <summary>
	/// The order of steps matters: the button and logo textures must load before their width and
	/// height are read, and the logo rects and line metrics must exist before the rows below them
	/// are placed; a texture that Resources.Load cannot find comes back null and reading its width
	/// throws.
	/// </summary>
	public virtual void Start()
	{
		// Pushes all content 225 units down the content group, so the first logo starts 15 units
		// above the bottom of the 240-unit-high viewport and scrolls into view.
		startPos = 225;
		
		// Viewport at (30, 55), 420 by 240 design units; anything in the content group outside it
		// is clipped.
		rectGroupArea = new Rect(
			ScreenResolution.Width(30),
			ScreenResolution.Height(55),
			ScreenResolution.Width(420),
			ScreenResolution.Height(240) );
		
		// Content height is 795 + 225 = 1020 design units; with the 240-unit viewport this gives a
		// scroll range of 780 units in Update.
		rectFlowGroup = new Rect( 
			0,
			0,
			ScreenResolution.Width(420),
		    ScreenResolution.Height(795 + startPos) );
		
	     // button load
	    textureBack[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D)); 
	    textureBack[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D)); 
		// The normal state shows the first texture and the active state, while pressed, shows the
		// second.
		buttonBack.normal.background = textureBack[0];
		buttonBack.active.background = textureBack[1];
		// Placed at (428, 10), sized from the texture's pixel size with the same scaling; it is
		// drawn outside the groups, so it does not scroll.
		rectBack = new Rect(
			ScreenResolution.Width( 428 ),
			ScreenResolution.Height( 10 ),
			ScreenResolution.Width(textureBack[0].width),
			ScreenResolution.Height(textureBack[0].height) );
		
		// elvitec
		textureCIJaltavik = (Texture2D)Resources.Load(WelriNorFilePath.CIJaltavik, typeof(Texture2D));
		textureCIElvitec = (Texture2D)Resources.Load(WelriNorFilePath.CIElvitec, typeof(Texture2D));
		
		// First logo at x 100, y 225; the second logo below is at y 430 + 225 = 655, so their tops
		// are 430 design units apart.
		rectCIElvitec = new Rect( 
			ScreenResolution.Width(100),
			ScreenResolution.Height(startPos),
			ScreenResolution.Width(textureCIElvitec.width), 
		    ScreenResolution.Height(textureCIElvitec.height) );
		
		rectCIJaltavik = new Rect( 
			ScreenResolution.Width(100),
			ScreenResolution.Height(430 + startPos),
			ScreenResolution.Width(textureCIJaltavik.width), 
		    ScreenResolution.Height(textureCIJaltavik.height) );
		
		// init style
		fontHelvetica18Yellow.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica18Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica18Yellow.alignment = TextAnchor.UpperLeft;
		fontHelvetica18Yellow.wordWrap = true;
		
		// Both values go through the same height scaling as the rects, so spacing keeps its
		// proportions on any screen.
		lineSpace = ScreenResolution.Height(25f);
		fontHeight = ScreenResolution.Height(24f);

		// elvitec 
		float elvitecY = rectCIElvitec.y + rectCIElvitec.height + ScreenResolution.Height(5);
		// Rows begin 5 units below the first logo. The left headings advance by 6, 1, 5 and 1
		// lines, putting them at rows 0, 6, 7, 12 and 13, where each lines up with a row of the
		// right column, which advances one line per entry.
		rectElvitecLeftCol[0] = new Rect(
			0,
			elvitecY,
			rectFlowGroup.width/2,
			fontHeight );
		rectElvitecLeftCol[1] = new Rect(
			0,
			rectElvitecLeftCol[0].y + (lineSpace * (6) ),
			rectFlowGroup.width/2,
			fontHeight );
		rectElvitecLeftCol[2] = new Rect(
			0,
			rectElvitecLeftCol[1].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectElvitecLeftCol[3] = new Rect(
			0,
			rectElvitecLeftCol[2].y + (lineSpace * 5 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectElvitecLeftCol[4] = new Rect(
			0,
			rectElvitecLeftCol[3].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		
		lableElvitecLeftCol[0] = "MARKETING";
		lableElvitecLeftCol[1] = "LAUNCHING";
		lableElvitecLeftCol[2] = "QA";
		lableElvitecLeftCol[3] = "CS";
		lableElvitecLeftCol[4] = "SERVER";
		
		// The right column starts at half the content width (210 design units) and puts entry n at
		// elvitecY + n * lineSpace; for example, entry 13 sits 325 design units below elvitecY.
		rectElvitecRightCol[0] = new Rect(
			rectFlowGroup.width/2,
			elvitecY,
			rectFlowGroup.width/2,
			fontHeight );
		rectElvitecRightCol[1] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[0].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[2] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[1].y + (lineSpace * 1),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[3] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[2].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[4] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[3].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[5] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[4].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[6] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[5].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[7] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[6].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[8] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[7].y + (lineSpace ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[9] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[8].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[10] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[9].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[11] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[10].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[12] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[11].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		rectElvitecRightCol[13] = new Rect(
			rectFlowGroup.width/2,
			rectElvitecRightCol[12].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );		
		
		// Text at index i is drawn in rectElvitecRightCol[i].
		labelElvitecRightCol[0] = "Dana Holt";
		labelElvitecRightCol[1] = "Evan Marsh";
		labelElvitecRightCol[2] = "Frida Cole";
		labelElvitecRightCol[3] = "Gil Norton";
		labelElvitecRightCol[4] = "Hana Voss";
		labelElvitecRightCol[5] = "Ivan Pratt";
		labelElvitecRightCol[6] = "Jade Quinn";
		labelElvitecRightCol[7] = "Karl Ross";
		labelElvitecRightCol[8] = "Lena Shaw";
		labelElvitecRightCol[9] = "Milo Tate";
		labelElvitecRightCol[10] = "Nina Upton";
		labelElvitecRightCol[11] = "Otto Vance";
		labelElvitecRightCol[12] = "Pia Wells";
		labelElvitecRightCol[13] = "Rex Yates";
		
		// syrifen 
		// left col
		float syrifenY = rectCIJaltavik.y + rectCIJaltavik.height + ScreenResolution.Height(5);
		// The second block starts 5 units below the second logo; left headings advance by 3 and
		// then by 1 line each, landing on rows 0, 3, 4, 5, 6, 7 and 8.
		rectSyrifenLeftCol[0] = new Rect(
			0,
			syrifenY,
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenLeftCol[1] = new Rect(
			0,
			rectSyrifenLeftCol[0].y + (lineSpace * (3) ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenLeftCol[2] = new Rect(
			0,
			rectSyrifenLeftCol[1].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenLeftCol[3] = new Rect(
			0,
			rectSyrifenLeftCol[2].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenLeftCol[4] = new Rect(
			0,
			rectSyrifenLeftCol[3].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenLeftCol[5] = new Rect(
			0,
			rectSyrifenLeftCol[4].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenLeftCol[6] = new Rect(
			0,
			rectSyrifenLeftCol[5].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		
		lableSyrifenLeftCol[0] = "GAME DESIGN";
		lableSyrifenLeftCol[1] = "PROGRAMMING";
		lableSyrifenLeftCol[2] = "GRAPHIC DESIGN";
		lableSyrifenLeftCol[3] = "SOUND";
		lableSyrifenLeftCol[4] = "PRODUCER";
		lableSyrifenLeftCol[5] = "SPECIAL THANKS TO";
		
		// right col
		rectSyrifenRightCol[0] = new Rect(
			rectFlowGroup.width/2,
			syrifenY,
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[1] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[0].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[2] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[1].y + (lineSpace * 1),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[3] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[2].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[4] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[3].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[5] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[4].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[6] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[5].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[7] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[6].y + (lineSpace * 1 ),
			rectFlowGroup.width/2,
			fontHeight );
		// Entry 8 advances two lines instead of one, leaving a blank row, so entries 8 to 10 sit
		// on rows 9 to 11.
		rectSyrifenRightCol[8] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[7].y + (lineSpace * 2),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[9] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[8].y + (lineSpace * 1),
			rectFlowGroup.width/2,
			fontHeight );
		rectSyrifenRightCol[10] = new Rect(
			rectFlowGroup.width/2,
			rectSyrifenRightCol[9].y + (lineSpace * 1),
			rectFlowGroup.width/2,
			fontHeight );
		
		labelSyrifenRightCol[0] = "Archer, Tom";
		labelSyrifenRightCol[1] = "Baxter, Lou";
		labelSyrifenRightCol[2] = "Carver, Mia";
		labelSyrifenRightCol[3] = "Dalton, Ray";
		labelSyrifenRightCol[4] = "Ellis, Nora";
		labelSyrifenRightCol[5] = "NORTHWIND SOUND";
		labelSyrifenRightCol[6] = "Archer, Tom";
		labelSyrifenRightCol[7] = "Fenwick, Joe";
		labelSyrifenRightCol[8] = "Garner, Ivy";
		labelSyrifenRightCol[9] = "Partner studio staffs";
	}
	
	public virtual void InitCredits()
	{
		startPos = 225;
		// Update only ever decreases this y, so setting it back to 0 restarts the scroll from the
		// top.
		rectFlowGroup.y = 0;
	}
	
    public virtual void OnGUI()
    {
		// Inside a group, rects are relative to that group and drawing is clipped to it, so moving
		// rectFlowGroup.y inside rectGroupArea scrolls every logo and label together; each
		// BeginGroup is matched by an EndGroup below.
		GUI.BeginGroup(rectGroupArea);
		GUI.BeginGroup(rectFlowGroup);
				
		GUI.DrawTexture(rectCIElvitec, textureCIElvitec);
		// elvitec
		for( int index=0; index<totalElvitecLeftCol; index++)
			GUI.Label( rectElvitecLeftCol[index],
			      		lableElvitecLeftCol[index],
						fontHelvetica18Yellow );
		for( int index=0; index<totalElvitecRightCol; index++)
		GUI.Label( rectElvitecRightCol[index],
					  	labelElvitecRightCol[index],
						fontHelvetica18Yellow );
		
		GUI.DrawTexture(rectCIJaltavik, textureCIJaltavik);
		// Syrifen
		for( int index=0; index<totalSyrifenLeftCol; index++)
		GUI.Label( rectSyrifenLeftCol[index],
					  	lableSyrifenLeftCol[index],
						fontHelvetica18Yellow );
		for( int index=0; index<totalSyrifenRightCol; index++)
		GUI.Label( rectSyrifenRightCol[index],
					  	labelSyrifenRightCol[index],
						fontHelvetica18Yellow );
		GUI.EndGroup();
		GUI.EndGroup();
		
		// GUI.Button returns true on the frame the click is released; SendMessageUpwards calls the
		// named method on this object and its parents, with the sound sent before the page change.
		if( GUI.Button( rectBack, string.Empty, buttonBack) )
		{
			transform.SendMessageUpwards("PlaySoundJamming");
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
		}
    }
	
	public virtual void Update()
	{	
		// Scrolls at 25 design units per second, independent of frame rate, scaled to the screen
		// like the content.
		float delta = ScreenResolution.Height(Time.deltaTime * speed);
		
		// The limit is checked before subtracting, so the last step can go past it by up to one
		// delta. For example, 1020 content minus 240 viewport stops the scroll just past -780
		// units, about 31 seconds at 25 units per second.
		if( rectFlowGroup.y >= -(rectFlowGroup.height - rectGroupArea.height))
			rectFlowGroup.y = rectFlowGroup.y - delta;
		
		// On Android the Escape key does the same as the back button.
		if (Application.platform == RuntimePlatform.Android) { 
		    if (Input.GetKeyDown(KeyCode.Escape)) 
			{
				transform.SendMessageUpwards("PlaySoundJamming");
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
			}
		}
	}
}
