/*
 * Shows a page of up to eight level-select buttons for the current difficulty. Each button's
 * background reflects the medal stored for that level, and pressing an enabled button sends the
 * player to the store menu. Start calls SetLevel, which reloads the four medal arrays for
 * GlobalData.gIdIndex, loads textures through InitDetail, picks the rank badge and runs
 * InitButton. InitButton resets the buttons to disabled, sets count, paints medals through
 * SetButtonTexture and lays out two rows. OnGUI then draws the frame, the badge and the buttons
 * each frame, and the back button disables them and returns to the main menu.
 */
using System;
using UnityEngine;

[Serializable]
public class WELRINORGameDetail : MonoBehaviour
{
	/// <summary>
	/// Number of buttons OnGUI draws and handles. The constructor sizes rectButton and styleButton
	/// from its initial 8. InitButton only ever sets it to 6, 7 or 8, so indexes 0..7 stay valid.
	/// </summary>
	public  int count = 8;
	
	public  Rect rectRank;
	public  Rect rectButtonBack;
	public  Rect[] rectButton;
	
	public  GUIStyle buttonBack;
	public  GUIStyle[] styleButton;
	
	public  Texture2D[] textureBack = new Texture2D[2];
	public  Texture2D textureFrame;
	public  Texture2D textureCurRank;
	/// <summary>
	/// Thirteen badges filled by InitDetail. SetLevel indexes this array with
	/// GlobalData.gMainMenuScrollIndex - 2, so that index must be in 2..14.
	/// </summary>
	public  Texture2D[] textureRanks = new Texture2D[13];
	
	/// <summary>
	/// These backgrounds are not loaded in this class. InitButton sizes every button from
	/// textureDisabled. OnGUI accepts a press only when the button's background is not
	/// textureDisabled.
	/// </summary>
	public  Texture2D textureDisabled;
	public  Texture2D textureCurrent;
	public  Texture2D textureClear;
	public  Texture2D textureBronze;
	public  Texture2D textureSilver;
	public  Texture2D textureDisSCross;
	public  Texture2D textureHonor;
	
	/// <summary>
	/// The initial sizes come from the WelriNorPlayerPrefs limits, but SetLevel replaces all four
	/// arrays with the ones returned by the GetXMedals calls.
	/// </summary>
	public  int[] training = new int[WelriNorPlayerPrefs.limitedTraining];
	public  int[] normal = new int[WelriNorPlayerPrefs.limitedScores];
	public  int[] hard = new int[WelriNorPlayerPrefs.limitedScores];
	public  int[] extreme = new int[WelriNorPlayerPrefs.limitedScores];
	
	public  int difficulty;
	public  int levelStart;
	
	public  GUIStyle fontHelvetica14White;
	
	public  float screenX;
	public  float screenY;

	public WELRINORGameDetail ()
	{
		rectButton = new Rect[count];
		styleButton = new GUIStyle[count];
	}

	public virtual void Start ()
	{
		screenX = 480;
		screenY = 320;
		
		// SetLevel already ends with InitButton, so this call repeats the reset and layout with
		// the same global values.
		SetLevel(GlobalData.gStartButtonLevel);
		InitButton();
	}
	
	public virtual void InitDetail ()
	{
		textureFrame = Resources.Load(WelriNorFilePath.TextureMissionDetailsFrame) as Texture2D;
		
		textureBack[0] = Resources.Load(WelriNorFilePath.TextureButtonBack1) as Texture2D;
		textureBack[1] = Resources.Load(WelriNorFilePath.TextureButtonBack2) as Texture2D;
		
		// The unpressed and pressed looks of the back button.
		buttonBack.normal.background = textureBack[0];
		buttonBack.active.background = textureBack[1];
		
		textureRanks[0] = Resources.Load(WelriNorFilePath.TextureRankPrivate) as Texture2D;
		textureRanks[1] = Resources.Load(WelriNorFilePath.TextureRankNormalPrivate1st) as Texture2D;
		textureRanks[2] = Resources.Load(WelriNorFilePath.TextureRankNormalCorporal) as Texture2D;
		textureRanks[3] = Resources.Load(WelriNorFilePath.TextureRankNormalSergeant) as Texture2D;
		textureRanks[4] = Resources.Load(WelriNorFilePath.TextureRankNormalStaffS) as Texture2D;
		textureRanks[5] = Resources.Load(WelriNorFilePath.TextureRankHardPrivate1st) as Texture2D;
		textureRanks[6] = Resources.Load(WelriNorFilePath.TextureRankHardCorporal) as Texture2D;
		textureRanks[7] = Resources.Load(WelriNorFilePath.TextureRankHardSergeant) as Texture2D;
		textureRanks[8] = Resources.Load(WelriNorFilePath.TextureRankHardStaffS) as Texture2D;
		textureRanks[9] = Resources.Load(WelriNorFilePath.TextureRankExtremePrivate1st) as Texture2D;
		textureRanks[10] = Resources.Load(WelriNorFilePath.TextureRankExtremeCorporal) as Texture2D;
		textureRanks[11] = Resources.Load(WelriNorFilePath.TextureRankExtremeSergeant) as Texture2D;
		textureRanks[12] = Resources.Load(WelriNorFilePath.TextureRankExtremeStaffS) as Texture2D;
		
		fontHelvetica14White.font = Resources.Load(ScreenResolution.GetFont()) as Font;
		fontHelvetica14White.normal.textColor = Color.white;
		fontHelvetica14White.alignment = TextAnchor.MiddleCenter;
	}

	public virtual void Update ()
	{
		// Mirrors the globals each frame so OnGUI computes levels from the current start level.
		// Button textures are not repainted here, so they change only when InitButton runs. On
		// Android the Escape key reports the hardware back button.
		difficulty = GlobalData.gDifficulty;
		levelStart = GlobalData.gStartButtonLevel;
		
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
	}
	
	public virtual void InitButton ()
	{
		levelStart = GlobalData.gStartButtonLevel;;
		
		// Design coordinates on the 480x320 layout are scaled by RectX. OnGUI uses only this
		// rectangle's position and sizes the badge from textureCurRank.
		rectRank = ScreenResolution.RectX(new Rect(143, 12, textureRanks[0].width, textureRanks[0].height));
		rectButtonBack = ScreenResolution.RectX(new Rect(428, 0, textureBack[0].width, textureBack[0].height));

		// This reset runs with the count left by the previous call (8 at first), before count is
		// recalculated below.
		for(int id = 0; id < count; id++)
		{
			rectButton[id].width = ScreenResolution.Width(textureDisabled.width);
			rectButton[id].height = ScreenResolution.Height(textureDisabled.height);
			
			styleButton[id].normal.background = textureDisabled;
		}
		
		// Training shows eight buttons. Other difficulties show six, or seven when medal index 24
		// is non-zero and the page starts after level 18. For example, levelStart 19 then reads
		// medals 19..25 and offers levels 19..25, so that array needs at least 26 entries.
		if(GlobalData.gDifficulty == 0)  //training
		{
			count = 8;
			SetButtonTexture(count, training);
		}
		else
		{
			count = 6; //normal hard extreme
			
			if(GlobalData.gDifficulty == 1)
			{
				if(normal[24] > 0 && levelStart > 18) count = 7; //playing survival mode in normal
				SetButtonTexture(count, normal);
			}
			else if(GlobalData.gDifficulty == 2)
			{
				if(hard[24] > 0 && levelStart > 18) count = 7; //playing survival mode in hard
				SetButtonTexture(count, hard);
			}
			else if(GlobalData.gDifficulty == 3)
			{
				if(extreme[24] > 0 && levelStart > 18) count = 7; //playing survival mode in extreme
				SetButtonTexture(count, extreme);
			}
			else
				Debug.LogError("error");
		}
		
		// Two rows of four at design x 49, 147, 245 and 343 and y 80 and 183, with slots 4..7
		// reusing the row-one x values. All eight slots are placed even when count is 6.
		rectButton[0].y = ScreenResolution.Height(80);
		rectButton[0].x = ScreenResolution.Width(49);
		
		rectButton[1].y = rectButton[0].y;
		rectButton[1].x = ScreenResolution.Width(147);
		
		rectButton[2].y = rectButton[0].y;
		rectButton[2].x = ScreenResolution.Width(245);
		
		rectButton[3].y = rectButton[0].y;
		rectButton[3].x = ScreenResolution.Width(343);;
		
		rectButton[4].y = ScreenResolution.Height(183);
		rectButton[4].x = rectButton[0].x;
		
		rectButton[5].y = rectButton[4].y;
		rectButton[5].x = rectButton[1].x;
		
		rectButton[6].y = rectButton[4].y;
		rectButton[6].x = rectButton[2].x;
		
		rectButton[7].y = rectButton[4].y;
		rectButton[7].x = rectButton[3].x;
	}
	
	/// <summary>
	/// Maps difficulty 0..3 to a short code. Any other value returns null.
	/// </summary>
	public virtual string DifficultyString(int diff)
	{
		string diffString = null;
		
		if(diff == 0)
			diffString = "T";
		else if(diff == 1)
			diffString = "N";
		else if(diff == 2)
			diffString = "H";
		else if(diff == 3)
			diffString = "Ex";
		
		return diffString;
	}

	public virtual void OnGUI ()
	{
		if(textureFrame)
			GUI.DrawTexture(new Rect(0, 0, ScreenResolution.Width(textureFrame.width), ScreenResolution.Height(textureFrame.height)), textureFrame);
		
		if(textureCurRank)
			GUI.DrawTexture(new Rect(rectRank.x, rectRank.y, ScreenResolution.Width(textureCurRank.width), ScreenResolution.Height(textureCurRank.height)), textureCurRank);

		// The chosen level is the button index plus the page start. For example, levelStart 6 and
		// the third button (id 2) set level 8. SetGameStatus runs before the store menu is
		// requested.
		for(int id = 0; id < count; id++)
		{
			if(GUI.Button(rectButton[id], string.Empty, styleButton[id]))
			{	
				if(styleButton[id].normal.background != textureDisabled)
				{
					Debug.Log("button " + id);
					
					GlobalData.gCurPlayLevel = id + levelStart;
		
					SetGameStatus();

					transform.SendMessageUpwards("PlaySoundBolt");
					transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuStore);
				}
			}
			
			// The label shows the button's 1-based position on the page, not its level number.
			GUI.Label(new Rect(rectButton[id].x - ScreenResolution.Width(2), rectButton[id].y + ScreenResolution.Height(8), ScreenResolution.Width(30), ScreenResolution.Height(20)), (id + 1).ToString(), fontHelvetica14White);
		}
		
		if(GUI.Button(rectButtonBack, string.Empty, buttonBack))
		{
			// Resets the shown buttons to disabled before leaving. InitButton repaints them when
			// it next runs.
			for(int id = 0; id < count; id++)
				styleButton[id].normal.background = textureDisabled;
			
			transform.SendMessageUpwards("PlaySoundJamming");
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
		}

	}

	/// <summary>
	/// Only training changes global state, setting gFighterStatRate to 0.8. Difficulties 1..3
	/// return unchanged, and any other value logs an error.
	/// </summary>
	public virtual void SetGameStatus ()
	{
		if(GlobalData.gDifficulty == 0)
			GlobalData.gFighterStatRate = 0.8f;
		else if(GlobalData.gDifficulty == 1)
			return;
		else if(GlobalData.gDifficulty == 2)
			return;
		else if(GlobalData.gDifficulty == 3)
			return;
		else
			Debug.LogError("difficulty error!");
	}
	
	/// <summary>
	/// Returns the index of the first zero among the first limit scores, e.g. {3,2,0,...} gives 2.
	/// It also returns 0 when no score is zero, so that result cannot be told apart from a zero at
	/// index 0. scores must hold at least limit entries.
	/// </summary>
	public virtual int GetCurrentLevel (int[] scores, int limit)
	{
		int currentLevel = 0;
		
		for(int id = 0; id < limit; id++)
		{
			if(scores[id] == 0)
			{
				currentLevel = id;
				break;
			}
		}
		return currentLevel;
	}
	
	public virtual void SetLevel (int level)
	{
		training = WelriNorPlayerPrefs.GetTrainingMedals(GlobalData.gIdIndex);
		normal = WelriNorPlayerPrefs.GetNormalMedals(GlobalData.gIdIndex);
		hard = WelriNorPlayerPrefs.GetHardMedals(GlobalData.gIdIndex);
		extreme = WelriNorPlayerPrefs.GetExtremeMedals(GlobalData.gIdIndex);
		
		 InitDetail();
		 // The badge index is the menu scroll index minus 2 and must fall in 0..12.
		 textureCurRank = textureRanks[(GlobalData.gMainMenuScrollIndex - 2)];
		 InitButton();
	}

	/// <summary>
	/// Copies buttonCount medals starting at GlobalData.gStartButtonLevel. Values 5 and up map to
	/// honor, 4 to cross, 3 to silver, 2 to bronze and 1 to clear. The first zero gets
	/// textureCurrent and stops the walk, so later buttons keep the disabled background from
	/// InitButton. For example, {2,5,0,1} gives bronze, honor, current and disabled. A negative
	/// value sets disabled and the walk continues.
	/// </summary>
	public virtual void SetButtonTexture (int buttonCount, int[] buttonMedals)
	{
		int[] curMedals = new int[buttonCount];
		
		for(int id = 0; id < buttonCount; id++)
			curMedals[id] = buttonMedals[GlobalData.gStartButtonLevel + id];
		
		for(int id = 0; id < buttonCount; id++)
		{
			if(curMedals[id] == 0)
			{
				styleButton[id].normal.background = textureCurrent;
				break;
			}
			else
			{
				if(curMedals[id] >= 5)
					styleButton[id].normal.background = textureHonor;
				else if(curMedals[id] >= 4)
					styleButton[id].normal.background = textureDisSCross;
				else if(curMedals[id] >= 3)
					styleButton[id].normal.background = textureSilver;
				else if(curMedals[id] >= 2)
					styleButton[id].normal.background = textureBronze;
				else if(curMedals[id] >= 1)
					styleButton[id].normal.background = textureClear;
				else
					styleButton[id].normal.background = textureDisabled;
			}
		}
	}
}
