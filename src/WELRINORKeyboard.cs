/*
 * Runs one name slot on the login screen. A GUI button opens the touch keyboard, the entered name
 * is filtered to ASCII letters and digits and cut to 15 characters, and a rank badge is shown from
 * the saved last game. Start loads textures, positions the slot, finds the parent's
 * WELRINORLoginDelete as loginCtrl and calls InitKeyboard, which takes idIndex from the object's
 * name and reads the saved player data. Update highlights the slot when control.selectedIndex
 * matches, and OnGUI handles taps and keyboard results. The control field is read but not assigned
 * in this class.
 */
using System;
using UnityEngine;

[Serializable]
public class WELRINORKeyboard : MonoBehaviour
{
	public  int idIndex;

	/// <summary>
	/// Used directly as the name when running in the editor, without filtering.
	/// </summary>
	public  string testName;
	
	/// <summary>
	/// Set once the slot holds a name. While it is set, a tap does not open the keyboard.
	/// </summary>
	public  bool taken;

	public  Rect rectKeyboard;
	public  Rect rectShow;
	
	public  TouchScreenKeyboard keyboard;
	public  string userName = string.Empty;
	public  string holdingText = string.Empty;
	
	public  Texture2D textureEmpty;
	public  Texture2D textureEmptySelected;
	public  int totalRank = 4;
	public  Texture2D[] textureRankNormal;
	public  Texture2D[] textureRankHard;
	public  Texture2D[] textureRankExtreme;
	public  Texture2D textureClassSelected;

	public  GUIStyle styleKeyboard;
	
	public  int difficulty;
	public  int rank;
	
	public  WELRINORLoginDelete control;
	
	/// <summary>
	/// Filled in Start. DeleteSpecialChars strips these before checking the remaining text against
	/// rightChars.
	/// </summary>
	private  string forbiddenChars = string.Empty;
	private  int forbiddenLength;
	/// <summary>
	/// Allowed characters. Any other character left after stripping empties the whole name.
	/// </summary>
	private  string rightChars = "1234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
	
	public  float[] normal;
	public  float[] hard;
	public  float[] extreme;
	
	public  WELRINORLoginDelete loginCtrl;
	
	public  float screenX = 480f;
	public  float screenY = 320f;
	
	/// <summary>
	/// Cleared by DeleteSpecialChars when a character is rejected. OnGUI reads it on an empty
	/// result and then sets it back to true.
	/// </summary>
	public  bool bEnglish = true;
	
	private  int limitedChars = 15;
	
	public WELRINORKeyboard()
	{
		textureRankNormal = new Texture2D[totalRank];
		textureRankHard = new Texture2D[totalRank];
		textureRankExtreme = new Texture2D[totalRank];
	}
	
	public virtual void Start()
	{
		forbiddenChars = " `~!@#$%^&*()_+|-=\\[]{};:\"',./<>?";
		forbiddenLength = forbiddenChars.Length;
		
		styleKeyboard.font = Resources.Load(ScreenResolution.GetFont()) as Font;
		textureEmpty = Resources.Load(WelriNorFilePath.TextureLoginIDBox) as Texture2D;
		textureEmptySelected = Resources.Load(WelriNorFilePath.TextureLoginIDBoxSelected) as Texture2D;
		
		textureRankNormal[0] = Resources.Load(WelriNorFilePath.TextureRankNormal1) as Texture2D;
		textureRankNormal[1] = Resources.Load(WelriNorFilePath.TextureRankNormal2) as Texture2D;
		textureRankNormal[2] = Resources.Load(WelriNorFilePath.TextureRankNormal3) as Texture2D;
		textureRankNormal[3] = Resources.Load(WelriNorFilePath.TextureRankNormal4) as Texture2D;
		
		textureRankHard[0] = Resources.Load(WelriNorFilePath.TextureRankHard1) as Texture2D;
		textureRankHard[1] = Resources.Load(WelriNorFilePath.TextureRankHard2) as Texture2D;
		textureRankHard[2] = Resources.Load(WelriNorFilePath.TextureRankHard3) as Texture2D;
		textureRankHard[3] = Resources.Load(WelriNorFilePath.TextureRankHard4) as Texture2D;
		
		textureRankExtreme[0] = Resources.Load(WelriNorFilePath.TextureRankExtreme1) as Texture2D;
		textureRankExtreme[1] = Resources.Load(WelriNorFilePath.TextureRankExtreme2) as Texture2D;
		textureRankExtreme[2] = Resources.Load(WelriNorFilePath.TextureRankExtreme3) as Texture2D;
		textureRankExtreme[3] = Resources.Load(WelriNorFilePath.TextureRankExtreme4) as Texture2D;
		
		// This switch runs before InitKeyboard sets idIndex from the object's name, so it uses the
		// value already in the field. Values other than 0..2 fall back to the first row.
		switch(idIndex)
		{
		case 0:
			rectKeyboard.y = ScreenResolution.Height(80);
			rectShow.y = ScreenResolution.Height(85);
			break;
		case 1:
			rectKeyboard.y = ScreenResolution.Height(140);
			rectShow.y = ScreenResolution.Height(145);
			break;
		case 2:
			rectKeyboard.y = ScreenResolution.Height(200);
			rectShow.y = ScreenResolution.Height(205);
			break;
		default:
			rectKeyboard.y = ScreenResolution.Height(80);
			rectShow.y = ScreenResolution.Height(85);
			break;
		}
		
		rectKeyboard.x = ScreenResolution.Width(147);
		rectKeyboard.width = ScreenResolution.Width(textureEmpty.width);
		rectKeyboard.height = ScreenResolution.Height(textureEmpty.height);
		
		rectShow.x = ScreenResolution.Width(152);
		rectShow.width = ScreenResolution.Width(textureRankNormal[0].width);
		rectShow.height = ScreenResolution.Height(textureRankNormal[0].height);
		
		// LogIn and OnGUI rely on a WELRINORLoginDelete on the parent object.
		loginCtrl = transform.parent.GetComponent(typeof(WELRINORLoginDelete)) as WELRINORLoginDelete;
		
		InitKeyboard();
	}
	
	public virtual void InitKeyboard ()
	{
		// int.Parse throws on a non-numeric name, so the object must be named with its slot
		// number, such as "0".
		idIndex = int.Parse(transform.name);
		
		holdingText = PlayerData.GetPlayerName();
		if(!string.IsNullOrEmpty(holdingText) && holdingText.Length > 0)
		{
			taken = true;
			
			normal = PlayerData.GetNormalScores();
			hard = PlayerData.GetHardScores();
			extreme = PlayerData.GetExtremeScores();
			
			difficulty = PlayerData.GetLastGameDifficulty();
			int level = PlayerData.GetLastGameLevel(difficulty);
			// Maps the last level to a rank: up to 6 gives 1, 7..12 gives 2, 13..18 gives 3 and
			// 19..24 gives 4. For example, level 14 gives rank 3, while a level above 24 leaves
			// rank unchanged.
			if(level <= 6) rank = 1;
			else if(level <= 12) rank = 2;
			else if(level <= 18) rank = 3;
			else if(level <= 24) rank = 4;
		}
		
		// Difficulty 0 or an unknown value leaves the badge as it was, and a rank outside 1..4
		// clears it.
		if(difficulty == 1)
		{
			if(rank == 1) textureClassSelected = textureRankNormal[0];
			else if(rank == 2) textureClassSelected = textureRankNormal[1];
			else if(rank == 3) textureClassSelected = textureRankNormal[2];
			else if(rank == 4) textureClassSelected = textureRankNormal[3];
			else textureClassSelected = null;
		}
		else if(difficulty == 2)
		{
			if(rank == 1) textureClassSelected = textureRankHard[0];
			else if(rank == 2) textureClassSelected = textureRankHard[1];
			else if(rank == 3) textureClassSelected = textureRankHard[2];
			else if(rank == 4) textureClassSelected = textureRankHard[3];
			else textureClassSelected = null;
		}
		else if(difficulty == 3)
		{
			if(rank == 1) textureClassSelected = textureRankExtreme[0];
			else if(rank == 2) textureClassSelected = textureRankExtreme[1];
			else if(rank == 3) textureClassSelected = textureRankExtreme[2];
			else if(rank == 4) textureClassSelected = textureRankExtreme[3];
			else textureClassSelected = null;
		}
	}
	
	public virtual void Update()
	{
		// control must be assigned elsewhere, because Start only finds loginCtrl.
		if(control.selectedIndex == idIndex)
			styleKeyboard.normal.background = textureEmptySelected;
		else
			styleKeyboard.normal.background = textureEmpty;
	}
	
	public virtual void ResetKeyboard()
	{
		taken = false;
		holdingText = string.Empty;
	}
	
	public virtual void OnGUI()
	{	
		// GUI.Button is evaluated first, so the slot is drawn every frame. The press is acted on
		// only after the app has started and while the delete window is closed.
		if(GUI.Button(rectKeyboard, holdingText, styleKeyboard) && GlobalData.gAppStarted && !loginCtrl.bDeleteWindowOpen)
		{	
			if(!taken && !TouchScreenKeyboard.visible)
			{
				Debug.Log("id slot[" + idIndex + "] is open.");

				// In the editor the test name fills the slot at once. On devices a single-line
				// name keyboard opens, and its result is read below.
				if(Application.isEditor)
				{
					holdingText = testName;
					taken = true;
				}
				else
					keyboard = TouchScreenKeyboard.Open(holdingText, TouchScreenKeyboardType.NamePhonePad, false, false, false, false, "English only, up to " + limitedChars + " characters");
			}
			else
				Debug.Log("id slot[" + idIndex + "] is already taken.");
			
			// The sound and the selection report happen for every accepted press, whether or not
			// the slot is taken.
			transform.SendMessageUpwards("PlaySoundJamming");
			control.GetSelectedIndex(idIndex);
		}
		
		if(keyboard != null && keyboard.done)
		{
			holdingText = DeleteSpecialChars(keyboard.text);  //only support English
			
			// On an empty result, a cleared entry deselects all slots, while a rejected
			// non-English entry keeps this slot selected.
			if(holdingText != string.Empty)
				taken = true;
			else
			{
				if(bEnglish)
					control.selectedIndex = -1;
				else
					control.selectedIndex = idIndex;
				
				bEnglish = true;
			}
			
			// Dropping the reference makes each keyboard result be handled only once.
			keyboard = null;
		}
		
			if(textureClassSelected)
				GUI.DrawTexture(rectShow, textureClassSelected);
	}
	
	/// <summary>
	/// Does nothing without a name. It creates an account when none exists, loads it, fetches high
	/// ranks for this slot, and then asks the grandparent object for the story page for a new
	/// account or the main menu otherwise.
	/// </summary>
	public virtual void LogIn()
	{
		if(!string.IsNullOrEmpty(holdingText))
		{
			bool bGotoIntro = false;
			
			if(PlayerData.CheckAccountExist() == false)
			{
				PlayerData.CreateNewAccount();
				bGotoIntro = true;
			}
			
			PlayerData.LoadPlayerAccount();

			GlobalData.GetHighRanks(idIndex);
			
			if(bGotoIntro)
				transform.parent.parent.SendMessage("LoadMenu", MenuManager.PageMenuStory);
			else
				transform.parent.parent.SendMessage("LoadMenu", MenuManager.PageMenuMain);
		}
	}
	
	public virtual void DeleteAccount()
	{
		holdingText = string.Empty;
		taken = false;
		
		PlayerData.DeleteAccount();
		
		textureClassSelected = null;
		
		// With difficulty and rank at 0, InitKeyboard's badge selection would pick no badge.
		difficulty = 0;
		rank = 0;
	}
	
	/// <summary>
	/// Strips forbidden characters first, then rejects the whole name on any character outside
	/// rightChars. For example, "Bob_1!" becomes "Bob1", while a name with an accented letter
	/// becomes empty and sends WarningEnglishOnly.
	/// </summary>
	public virtual string DeleteSpecialChars (string text)
	{
		if(text != string.Empty)
		{
			for(int i = 0; i < forbiddenLength; i++)
				text = text.Replace(forbiddenChars[i].ToString(), string.Empty);
			
			for(int i = 0; i < text.Length; i++)
			{
				if(rightChars.IndexOf(text[i], 0) == (-1))
				{
					bEnglish = false;
					text = string.Empty;
					transform.SendMessageUpwards("WarningEnglishOnly");
				}
			}
		}
		
		text = SubstringChars(text);
		
		return text;
	}
	
	/// <summary>
	/// Keeps at most limitedChars characters, so a 20-character name keeps its first 15.
	/// </summary>
	public virtual string SubstringChars (string text)
	{
		if(text.Length > limitedChars)
			text = text.Substring(0, limitedChars);
		
		return text;
	}
}
