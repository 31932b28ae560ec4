/*
 * Runs a paged help screen driven by fighterIndex: page 0 shows the medal table, pages 1 to 9 show
 * one enemy fighter model with its weapons, score and a row of health boxes, page 10 moves on at
 * once, and reaching 11 returns to the main menu. Start loads textures and fonts and builds every
 * rect once. Each frame, Update parks all nine models at defaultPos, reparents only the selected
 * one under this object, and refreshes that page's labels and boxes. OnGUI draws the current page
 * and a full-screen invisible button whose click calls ButtonNext.
 */
using UnityEngine;

public class HelpFighters : MonoBehaviour {
	/// <summary>
	/// Current page, 0 to 11 as listed below. ButtonNext is the only method here that changes it,
	/// while Update, SetFighters and OnGUI all read it, so one change switches model, labels and
	/// drawing together.
	/// </summary>
	public int fighterIndex;
										  // 0: medal bonus list
										  // 1: BF109 Normal
										  // 2: BF109 Boss
										  // 3: FW190 Normal
										  // 4: FW190 Boss
										  // 5: TA152 Normal
										  // 6: TA152 Boss		
										  // 7: ME262E Normal
										  // 8: ME262E Boss
                                          // 9: BF110G
                                          // 10: Controlling Introduction
										  // 11: immediately return title
	int totalFighters = 11;

	////// Fighters Setting //////
	public GameObject oBF109Normal;
	public GameObject oBF109Boss;
	public GameObject oFW190Normal;
	public GameObject oFW190Boss;
	public GameObject oTA152Normal;
	public GameObject oTA152Boss;
	public GameObject oME262ENormal;
	public GameObject oME262EBoss;
    public GameObject oBF110G;
	/// <summary>
	/// World position where every model not on the current page is parked; Start sets it to (100,
	/// 100, 100).
	/// </summary>
	public Vector3 defaultPos;
   
    ////// Font style and Position Size //////
	public GUIStyle fontHelvetica14Yellow;
	public GUIStyle fontHelvetica14White;

	public Rect rectLabelName;
	public Rect[] rectLabelWeapons = new Rect[2];
	public Rect[] rectLabelDefense = new Rect[2];
	public Rect[] rectLabelScore = new Rect[2];

	public string labelName;
	public string labelWeaponsTitle;
	public string labelWeapons;
	public string labelHPTitle;
	public string labelHP;
	public string labelScoreTitle;
	public string labelScore;
    ////// Buttons Setting //////
	public GUIStyle buttonEmpty;
	public Rect rectButtonEmpty;
	public GUIStyle buttonOK;
	public Texture2D[] textureOK = new Texture2D[2];
	public Rect rectButtonClose;
	////// Popup Window Setting //////
	public float screenX, screenY;
	public Texture2D textureWnd;
	public Texture2D[] textureMedals = new Texture2D[5];
	public Rect[] rectMedals = new Rect[5];
	public Rect rectLabelMedalTitle;
	public Rect[] rectLabelMedals = new Rect[5];
    ////// Fighters status Setting //////
	public Texture2D textureHPBar;
	public float hpBF109Nor;
	public float hpBF109Boss;
	public float hpFW190Nor;
	public float hpFW190Boss;
	public float hpTA152Nor;
	public float hpTA152Boss;
	public float hpME262ENor;
	public float hpME262EBoss;
    public float hpBF110G;
	/// <summary>
	/// Length of the health-box row; it matches the 21-slot textureHPBoxes and rectHPBoxes arrays
	/// that the loops run over.
	/// </summary>
	private int totalHPBox = 21;
	/// <summary>
	/// Number of filled boxes for the current fighter, recomputed every frame by GetDrawingHPBox.
	/// </summary>
	public int drawingHPBox;
	public Texture2D[] textureHPBoxes = new Texture2D[21];
	public Rect[] rectHPBoxes = new Rect[21];
    ////// Fighters background story //////
	public GUIStyle fontHelveticaBlack;
	public Rect rectLabelStory;
	public string labelStory;
	
	// Use this for initialization
	public void Start () {

		// Set Strings
		screenX = 480;
		screenY = 320;

		// Column titles stay fixed; only the value labels change from page to page.
		labelWeaponsTitle = "Weapons";
		labelHPTitle = "H.P.";
		labelScoreTitle = "Score";

		// Get Health status of fighters
		hpBF109Nor = GlobalData.gHealthBF109Nor;
		hpBF109Boss = GlobalData.gHealthBF109Boss;
		hpFW190Nor = GlobalData.gHealthFW190Nor;
		hpFW190Boss = GlobalData.gHealthFW190Boss;
		hpTA152Nor = GlobalData.gHealthTA152Nor;
		hpTA152Boss = GlobalData.gHealthTA152Boss;
		hpME262ENor = GlobalData.gHealthME262ENor;
		hpME262EBoss = GlobalData.gHealthME262EBoss;
		hpBF110G = GlobalData.gHealthBF110G;

		// Set Font and GUI Styles

		fontHelveticaBlack.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelveticaBlack.normal.textColor = Color.white;
		fontHelveticaBlack.alignment = TextAnchor.LowerCenter;
		fontHelveticaBlack.wordWrap = true;

		// Background 3
		rectLabelStory = ScreenResolution.RectX(new Rect((screenX - 400) / 2, 10, 400, 300));
		
		
		// HP Bar List
		textureHPBar = (Texture2D)Resources.Load(WelriNorFilePath.TextureHelpFighterHPBar, typeof(Texture2D));
		
		// The row starts at (250, 258) in base coordinates, and each box sits one bar width to the
		// right of the previous one, so box 20 starts at 250 + 20 × width.
		rectHPBoxes[0] = new Rect (250, 258, textureHPBar.width, textureHPBar.height);
		for(int i = 1; i < totalHPBox; i++) {
			rectHPBoxes[i] = new Rect(rectHPBoxes[i - 1].x + textureHPBar.width, rectHPBoxes[i - 1].y,
			                          textureHPBar.width, textureHPBar.height);
		}

		// Conversion is a separate second pass because the chain above builds each x from the
		// previous box's base-coordinate x, which must not be converted yet.
		for(int i = 0; i < totalHPBox; i++) {
			rectHPBoxes[i] = ScreenResolution.RectX(rectHPBoxes[i]);
		}

		// Buttons rect and texture
		rectButtonEmpty = ScreenResolution.RectX(new Rect (0, 0, screenX, screenY));
		// The two OK textures become the normal and pressed backgrounds of buttonOK, and the first
		// one's size also sets rectButtonClose.
		textureOK[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK1, typeof(Texture2D));
		textureOK[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK2, typeof(Texture2D));
		buttonOK.normal.background = textureOK[0];
		buttonOK.active.background = textureOK[1];

		rectButtonClose = ScreenResolution.RectX(new Rect(375, 270, textureOK[0].width, textureOK[0].height));

		// Move fighters position to no where
		defaultPos = new Vector3(100.0f, 100.0f, 100.0f);
		// Popup Medal Window Pos and Size
		float medalRatio = 0.75f;

		// Load order sets the slot each medal fills; indices 0 to 4 line up with the medal texts
		// that OnGUI draws in the same order.
		textureWnd = (Texture2D)Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D));
		textureMedals[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureResultMedalHonor, typeof(Texture2D));
		textureMedals[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureResultMedalDSC, typeof(Texture2D));
		textureMedals[2] = (Texture2D)Resources.Load(WelriNorFilePath.TextureResultMedalSilver, typeof(Texture2D));
		textureMedals[3] = (Texture2D)Resources.Load(WelriNorFilePath.TextureResultMedalBronze, typeof(Texture2D));
		textureMedals[4] = (Texture2D)Resources.Load(WelriNorFilePath.TextureResultMedalPurpleHeart, typeof(Texture2D));

		// Medals are drawn at 0.75 of their texture size in two columns at x 20 and 245, with rows
		// at y 30, 125 and 220; the fifth medal sits alone in the left column.
		rectMedals[0] = ScreenResolution.RectX(new Rect(20, 30,
		                                                textureMedals[0].width * medalRatio, textureMedals[0].height * medalRatio));
		rectMedals[1] = ScreenResolution.RectX(new Rect(245, 30,
		                                                textureMedals[1].width * medalRatio, textureMedals[1].height * medalRatio));
		rectMedals[2] = ScreenResolution.RectX(new Rect(20, 125,
		                                                textureMedals[2].width * medalRatio, textureMedals[2].height * medalRatio));
		rectMedals[3] = ScreenResolution.RectX(new Rect(245, 125,
		                                                textureMedals[3].width * medalRatio, textureMedals[3].height * medalRatio));
		rectMedals[4] = ScreenResolution.RectX(new Rect(20, 220,
		                                                textureMedals[4].width * medalRatio, textureMedals[4].height * medalRatio));

		rectLabelMedalTitle = ScreenResolution.RectX(new Rect(20, 10, 440, 20));

		// Each medal's text starts 80 units to the right of its picture, 150 wide and as tall as
		// the scaled medal, so picture and text share a row.
		rectLabelMedals[0] = ScreenResolution.RectX(new Rect(100, 30, 150, textureMedals[0].height * medalRatio));
		rectLabelMedals[1] = ScreenResolution.RectX(new Rect(325, 30, 150, textureMedals[1].height * medalRatio));
		rectLabelMedals[2] = ScreenResolution.RectX(new Rect(100, 125, 150, textureMedals[2].height * medalRatio));
		rectLabelMedals[3] = ScreenResolution.RectX(new Rect(325, 125, 150, textureMedals[3].height * medalRatio));
		rectLabelMedals[4] = ScreenResolution.RectX(new Rect(100, 220, 150, textureMedals[4].height * medalRatio));

		// All three styles load the same font through ScreenResolution.GetFont; only colour,
		// alignment and wrapping differ.
		fontHelvetica14Yellow.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica14Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica14Yellow.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14Yellow.wordWrap = true;

		fontHelvetica14White.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica14White.normal.textColor = Color.white;
		fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14White.wordWrap = true;

		// Label Weapon and Defend and Score
		rectLabelName = ScreenResolution.RectX(new Rect(145, 205, 150, 20));
		// Each row pairs a 100-wide title at x 145 with a value starting at x 240; the rows sit 25
		// units apart at y 230, 255 and 280.
		rectLabelWeapons[0] = ScreenResolution.RectX(new Rect (145, 230, 100, 20));
		rectLabelWeapons[1] = ScreenResolution.RectX(new Rect (240, 230, 150, 20));
        rectLabelDefense[0] = ScreenResolution.RectX(new Rect(145, 255, 100, 20));
		rectLabelDefense[1] = ScreenResolution.RectX(new Rect(240, 255, 150, 20));
		rectLabelScore[0] = ScreenResolution.RectX(new Rect(145, 280, 100, 20));
		rectLabelScore[1] = ScreenResolution.RectX(new Rect(240, 280, 150, 20));
		
		// These values show only until the first Update, where SetFighters overwrites them for the
		// current page.
		labelWeapons = ": MG-131 / MG-151";
		labelHP = ": 120";
		labelScore = ": 600";

	}

	public void Update () {

		// FightersPos runs before SetFighters, and both run every frame, so a page change shows on
		// the next frame.
		FightersPos(fighterIndex);
		SetFighters(fighterIndex);

	}

	/// <summary>
	/// labelHP holds only the colon because health is shown as boxes. For pages outside 1 to 9, the
	/// three value labels are emptied while labelName keeps its last value.
	/// </summary>
	public void SetFighters (int index) {

		switch(index) {
		case 1:
			labelName = "BF109 Normal";
			labelWeapons = ": MG-131 / MG-151";
			labelHP = ": ";
			labelScore = ": 100";
			break;
		case 2:
			labelName = "BF109 Boss";
			labelWeapons = ": MG-131 / MG-151";
			labelHP = ": ";
			labelScore = ": 150";
			break;
		case 3:
			labelName = "FW190 Normal";
			labelWeapons = ": MG-131 / MG-151";
			labelHP = ": ";
			labelScore = ": 200";
			break;
		case 4:
			labelName = "FW190 Boss";
			labelWeapons = ": MG-131 / MG-151";
			labelHP = ": ";
			labelScore = ": 300";
			break;
		case 5:
			labelName = "TA152 Normal";
			labelWeapons = ": MG-151 / MK-108";
			labelHP = ": ";
			labelScore = ": 400";
			break;
		case 6:
			labelName = "TA152 Boss";
			labelWeapons = ": MG-151 / MK-108";
			labelHP = ": ";
			labelScore = ": 600";
			break;
		case 7:
			labelName = "ME262E Normal";
			labelWeapons = ": MK-108 / R4M";
			labelHP = ": ";
			labelScore = ": 800";
			break;
		case 8:
			labelName = "ME262E Boss";
			labelWeapons = ": MK-108 / R4M";
			labelHP = ": ";
			labelScore = ": 1200";
			break;
		case 9:
			labelName = "BF110G";
			labelWeapons = ": MK-108 / MG-151";
			labelHP = ": ";
			labelScore = ": 500";
			break;
		default:
			labelWeapons = string.Empty;
			labelHP = string.Empty;
			labelScore = string.Empty;
			break;
		}
		
		// Boxes are recalculated on every call, which keeps them in step with the labels after any
		// page change.
		GetDrawingHPBox(index);

	}

	/// <summary>
	/// Turns the page's stored health into a box count: each box is 25 points, and a remainder
	/// above 13 adds one more. For example, 140 gives 5 boxes with 15 left, so 6; 113 gives 4 with
	/// 13 left, so 4. Pages outside 1 to 9 get 0 boxes.
	/// </summary>
	public void GetDrawingHPBox (int index) {
		int drawingActualHP;

		// Every slot is cleared first so that a shorter row after a longer one leaves no stale
		// boxes; OnGUI draws only slots that are not null.
		for(int i = 0; i < totalHPBox; i++) 
			textureHPBoxes[i] = null;

		switch (index) {
		case 1:
			// The cast truncates, so 24.9 health counts as 24.
			drawingActualHP = (int)hpBF109Nor;
			break;
		case 2:
			drawingActualHP = (int)hpBF109Boss;
			break;
		case 3:
			drawingActualHP = (int)hpFW190Nor;
			break;
		case 4:
			drawingActualHP = (int)hpFW190Boss;
			break;
		case 5:
			drawingActualHP = (int)hpTA152Nor;
			break;
		case 6:
			drawingActualHP = (int)hpTA152Boss;
			break;
		case 7:
			drawingActualHP = (int)hpME262ENor;
			break;
		case 8:
			drawingActualHP = (int)hpME262EBoss;
			break;
        case 9:
            drawingActualHP = (int)hpBF110G;
            break;
        default:
			drawingActualHP = 0;
			break;
		}

		drawingHPBox = drawingActualHP / 25;

		if(drawingActualHP % 25 > 13)
			drawingHPBox++;

		for(int i = 0; i < drawingHPBox; i++)
			textureHPBoxes[i] = textureHPBar;
	}

	/// <summary>
	/// Everything is parked first, then at most one model becomes a child of this object at its
	/// local origin with identity rotation. Pages 0, 10, 11 and any other value leave all models
	/// parked.
	/// </summary>
	public void FightersPos(int index) {
		DefaultFightersPos();

		switch(index) {
		case 0:
			break;
		case 1:
			oBF109Normal.transform.parent = transform;
			oBF109Normal.transform.localPosition = Vector3.zero;
			oBF109Normal.transform.localRotation = Quaternion.identity;
			break;
		case 2:
			oBF109Boss.transform.parent = transform;
			oBF109Boss.transform.localPosition = Vector3.zero;
			oBF109Boss.transform.localRotation = Quaternion.identity;
			break;
		case 3:
			oFW190Normal.transform.parent = transform;
			oFW190Normal.transform.localPosition = Vector3.zero;
			oFW190Normal.transform.localRotation = Quaternion.identity;
			break;
		case 4:
			oFW190Boss.transform.parent = transform;
			oFW190Boss.transform.localPosition = Vector3.zero;
			oFW190Boss.transform.localRotation = Quaternion.identity;
			break;
		case 5:
			oTA152Normal.transform.parent = transform;
			oTA152Normal.transform.localPosition = Vector3.zero;
			oTA152Normal.transform.localRotation = Quaternion.identity;
			break;
		case 6:
			oTA152Boss.transform.parent = transform;
			oTA152Boss.transform.localPosition = Vector3.zero;
			oTA152Boss.transform.localRotation = Quaternion.identity;
			break;
		case 7:
			oME262ENormal.transform.parent = transform;
			oME262ENormal.transform.localPosition = Vector3.zero;
			oME262ENormal.transform.localRotation = Quaternion.identity;
			break;
		case 8:
			oME262EBoss.transform.parent = transform;
			oME262EBoss.transform.localPosition = Vector3.zero;
			oME262EBoss.transform.localRotation = Quaternion.identity;
			break;
		case 9:
			oBF110G.transform.parent = transform;
			oBF110G.transform.localPosition = Vector3.zero;
			oBF110G.transform.localRotation = Quaternion.identity;
			break;
		case 10:
			break;
		case 11:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Each model is unparented before its world position is set, so it ends at defaultPos wherever
	/// this object is.
	/// </summary>
	public void DefaultFightersPos() {
		oBF109Normal.transform.parent = null;
		oBF109Normal.transform.position = defaultPos;

		oBF109Boss.transform.parent = null;
		oBF109Boss.transform.position = defaultPos;

		oFW190Normal.transform.parent = null;
		oFW190Normal.transform.position = defaultPos;

		oFW190Boss.transform.parent = null;
		oFW190Boss.transform.position = defaultPos;

		oTA152Normal.transform.parent = null;
		oTA152Normal.transform.position = defaultPos;

		oTA152Boss.transform.parent = null;
		oTA152Boss.transform.position = defaultPos;

		oME262ENormal.transform.parent = null;
		oME262ENormal.transform.position = defaultPos;

		oME262EBoss.transform.parent = null;
		oME262EBoss.transform.position = defaultPos;

		oBF110G.transform.parent = null;
		oBF110G.transform.position = defaultPos;
	}

	/// <summary>
	/// Page 0 draws the popup window over the full-screen rect with the five medal rows. Pages 1 to
	/// 9 draw the stat rows and the filled boxes. Page 10 calls ButtonNext directly, reaching 11
	/// and loading the menu without a click.
	/// </summary>
	public void OnGUI() {
		switch(fighterIndex) {
			case 0: {
				GUI.DrawTexture(rectButtonEmpty, textureWnd);
				GUI.Label (rectLabelMedalTitle, "Medal Bonus (Mission Mode Only)", fontHelvetica14Yellow);
				GUI.DrawTexture(rectMedals[0], textureMedals[0]);
				GUI.Label (rectLabelMedals[0], "Award:\nShoot down 100%\nReward:\n200% Bonus Score", fontHelvetica14White);
				GUI.DrawTexture(rectMedals[1], textureMedals[1]);
				GUI.Label (rectLabelMedals[1], "Award:\nShoot down 80~99%\nReward:\n100% Bonus Score", fontHelvetica14White);
				GUI.DrawTexture(rectMedals[2], textureMedals[2]);
				GUI.Label (rectLabelMedals[2], "Award:\nShoot down 60~79%\nReward:\n50% Bonus Score", fontHelvetica14White);
				GUI.DrawTexture(rectMedals[3], textureMedals[3]);
				GUI.Label (rectLabelMedals[3], "Award:\nShoot down 40~59%\nReward:\n25% Bonus Score", fontHelvetica14White);
				GUI.DrawTexture(rectMedals[4], textureMedals[4]);
				GUI.Label (rectLabelMedals[4], "Mission failure\nReward:\nNo Score", fontHelvetica14White);
				break;
			}
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9: {
				GUI.Label(rectLabelWeapons[0], labelWeaponsTitle, fontHelvetica14White);
				GUI.Label(rectLabelWeapons[1], labelWeapons, fontHelvetica14White);
				GUI.Label(rectLabelDefense[0], labelHPTitle, fontHelvetica14White);
				GUI.Label(rectLabelDefense[1], labelHP, fontHelvetica14White);
				GUI.Label(rectLabelScore[0], labelScoreTitle, fontHelvetica14Yellow);
				GUI.Label(rectLabelScore[1], labelScore, fontHelvetica14Yellow);
				
				for (int i = 0;i < totalHPBox;i++)
					if (textureHPBoxes[i])
						GUI.DrawTexture(rectHPBoxes[i], textureHPBoxes[i]);
				
				break;
			}
			case 10:
				ButtonNext();
				break;
			default:
				break;
		}

		// When the story label has text, it is drawn on top of any page.
		if(labelStory.Length > 0)
			GUI.Label(rectLabelStory, labelStory, fontHelveticaBlack);

		// The invisible button covers the whole base screen and is placed after the page content,
		// so a click anywhere moves to the next page.
		if(GUI.Button(rectButtonEmpty, string.Empty, buttonEmpty))
			ButtonNext();
	}

	/// <summary>
	/// When the increment lands on totalFighters (11), the menu loads; for example, a click on page
	/// 10 gives 11.
	/// </summary>
	public void ButtonNext() {
		fighterIndex++;
		
		if(fighterIndex == totalFighters)
			LoadMenuScene();
	}

	/// <summary>
	/// gMenuNum is static and is set before the load, so its value is still there when scene 0
	/// starts and selects the main menu page.
	/// </summary>
	public void LoadMenuScene() {
		// Main Menu No.1
		GlobalData.gMenuNum = MenuManager.PageMenuMain;
		Application.LoadLevel(0);
	}

	public void Main () {
	}
}
