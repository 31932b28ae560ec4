/*
 * Draws a full-screen login frame with Login and Delete buttons for three account slots, plus a
 * modal popup that either confirms a delete or shows a one-button "English only" notice. Start
 * sizes and places the buttons and popup from their textures through ScreenResolution, so it must
 * run before OnGUI. GetSelectedIndex sets the slot. Login calls LogIn on that slot and
 * ResetKeyboard on the other two. Delete opens the popup, and its OK calls DeleteAccount.
 * selectedIndex goes back to -1 after a login or any OK press.
 */
using System;
using UnityEngine;

[Serializable]
public class WELRINORLoginDelete : MonoBehaviour
{
	public Rect rectLogin;

	public Rect rectDelete;

	public GUIStyle styleLogin;

	public GUIStyle styleDelete;

	public int selectedIndex;

	public WELRINORKeyboard[] account;

	public Texture2D frameLogin;

	public float screenX;

	public float screenY;

	public bool bDeleteWindowOpen;

	public Rect rectDeleteWindow;

	public GUIStyle styleDeleteWindow;

	public Texture2D textureDeleteWindow;

	public Texture2D[] textureOK;

	public Texture2D[] textureCancel;

	public GUIStyle buttonOK;

	public GUIStyle buttonCancel;

	public Rect rectOK;

	public Rect rectCancel;

	public GUIStyle fontHelvetica14White;

	public bool warningEnglishOnly;

	public WELRINORLoginDelete()
	{
		// -1 means no slot is chosen; valid values 0 to 2 index account.
		selectedIndex = -1;
		// OnGUI's login loop touches all three entries, so each must be assigned before Login is
		// pressed.
		account = new WELRINORKeyboard[3];
		// Index 0 is the normal background and index 1 the pressed (active) one, as Start assigns
		// them.
		textureOK = new Texture2D[2];
		textureCancel = new Texture2D[2];
	}

	public virtual void Start()
	{
		screenX = Screen.width;
		screenY = Screen.height;
		// Button sizes come from the styles' background textures, so both styles need backgrounds
		// set before Start runs.
		rectLogin.x = ScreenResolution.Width(292);
		rectLogin.y = ScreenResolution.Height(265);
		rectLogin.width = ScreenResolution.Width(styleLogin.normal.background.width);
		rectLogin.height = ScreenResolution.Height(styleLogin.normal.background.height);
		rectDelete.x = ScreenResolution.Width(10);
		rectDelete.y = ScreenResolution.Height(265);
		rectDelete.width = ScreenResolution.Width(styleDelete.normal.background.width);
		rectDelete.height = ScreenResolution.Height(styleDelete.normal.background.height);
		textureDeleteWindow = (Texture2D)Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D));
		textureOK[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK1, typeof(Texture2D));
		textureOK[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOK2, typeof(Texture2D));
		textureCancel[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonCancel1, typeof(Texture2D));
		textureCancel[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonCancel2, typeof(Texture2D));
		fontHelvetica14White.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica14White.normal.textColor = Color.white;
		fontHelvetica14White.alignment = TextAnchor.MiddleCenter;
		rectDeleteWindow = new Rect(ScreenResolution.Width(100), ScreenResolution.Height(93), ScreenResolution.Width(textureDeleteWindow.width), ScreenResolution.Height(textureDeleteWindow.height));
		// These rectangles are used inside the window function, where Unity GUI coordinates are
		// local to the popup.
		rectOK = new Rect(ScreenResolution.Width(163), ScreenResolution.Height(90), ScreenResolution.Width(textureOK[0].width), ScreenResolution.Height(textureOK[0].height));
		rectCancel = new Rect(ScreenResolution.Width(25), ScreenResolution.Height(90), ScreenResolution.Width(textureCancel[0].width), ScreenResolution.Height(textureCancel[0].height));
		buttonOK.normal.background = textureOK[0];
		buttonOK.active.background = textureOK[1];
		buttonCancel.normal.background = textureCancel[0];
		buttonCancel.active.background = textureCancel[1];
	}

	public virtual void GetSelectedIndex(int index)
	{
		selectedIndex = index;
	}

	public virtual void OnGUI()
	{
		// The frame is drawn first so every later control sits on top of it.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), frameLogin);
		if (bDeleteWindowOpen)
		{
			// GUI.Window returns the window's rectangle, which is stored back so its position
			// carries into the next frame; GUI.enabled is then turned off, disabling the Login and
			// Delete buttons drawn after it.
			rectDeleteWindow = GUI.Window(0, rectDeleteWindow, new GUI.WindowFunction(OpenDeleteWindow), string.Empty, styleDeleteWindow);
			GUI.enabled = false;
		}
		else
		{
			GUI.enabled = true;
		}
		if (GUI.Button(rectDelete, string.Empty, styleDelete))
		{
			if (selectedIndex < 0)
			{
				Debug.LogError("no player selected");
			}
			else
			{
				// The popup opens if either the player name or the slot's holdingText is
				// non-empty; if both are empty, only the sound plays.
				if (PlayerData.GetPlayerName() != string.Empty)
				{
					bDeleteWindowOpen = true;
				}
				if (account[selectedIndex].holdingText != string.Empty)
				{
					bDeleteWindowOpen = true;
				}
				transform.SendMessageUpwards("PlaySoundBolt");
			}
		}
		if (GUI.Button(rectLogin, string.Empty, styleLogin))
		{
			if (selectedIndex < 0)
			{
				Debug.LogError("no player selected");
				transform.SendMessageUpwards("PlaySoundJamming");
			}
			else
			{
				transform.SendMessageUpwards("PlaySoundBolt");
				account[selectedIndex].LogIn();
				// The bound 3 matches the account array size.
				for (int i = 0; i < 3; i++)
				{
					if (i != selectedIndex)
					{
						account[i].ResetKeyboard();
					}
				}
				selectedIndex = -1;
			}
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			// Input.GetKey stays true while Escape (the Android back key) is held, so the process
			// is killed on that frame.
			if (Input.GetKey(KeyCode.Escape))
			{
				System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
				currentProcess.Kill();
			}
		}
	}

	public virtual void OpenDeleteWindow(int windowID)
	{
		string text = string.Empty;
		if (warningEnglishOnly)
		{
			text = "English only";
		}
		else
		{
			text = "Are you sure?";
		}
		Rect position = new Rect(0, 0, ScreenResolution.Width(textureDeleteWindow.width), ScreenResolution.Height(textureDeleteWindow.height));
		// The label is 25 units shorter than the window, so its centred text sits above the button
		// row.
		Rect labelPosition = new Rect(0, 0, ScreenResolution.Width(textureDeleteWindow.width), ScreenResolution.Height(textureDeleteWindow.height - 25));
		GUI.DrawTexture(position, textureDeleteWindow);
		GUI.Label(labelPosition, text, fontHelvetica14White);
		if (GUI.Button(rectOK, string.Empty, buttonOK))
		{
			Debug.Log("ok, selectedIndex : " + selectedIndex);
			if (!warningEnglishOnly)
			{
				transform.SendMessageUpwards("PlaySoundFire");
			}
			// OK deletes the selected account (the English-only warning only closes), and then
			// clears the selection so another pick is needed.
			if (!warningEnglishOnly) account[selectedIndex].DeleteAccount();
			bDeleteWindowOpen = false;
			warningEnglishOnly = false;
			selectedIndex = -1;
		}
		// In warning mode Cancel is not drawn, so OK is the only way to close the notice.
		if (!warningEnglishOnly && GUI.Button(rectCancel, string.Empty, buttonCancel))
		{
			bDeleteWindowOpen = false;
			transform.SendMessageUpwards("PlaySoundJamming");
		}
	}

	/// <summary>
	/// Both flags are set, so the next OnGUI shows the popup as the one-button English-only notice.
	/// </summary>
	public virtual void WarningEnglishOnly()
	{
		bDeleteWindowOpen = true;
		warningEnglishOnly = true;
	}

	public virtual void Main()
	{
	}
}
