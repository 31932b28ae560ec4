/*
 * Shows a loading screen while the next gameplay scene loads. InitLoading styles two labels and
 * calls LoadingTextures, which loads the background and window, computes the rectangles and picks
 * a random tip. It then starts loading a scene chosen by GlobalData.gDifficulty. OnGUI draws the
 * intro image, the window, the tip and a "Loading..." label.
 */
using System;
using UnityEngine;

[Serializable]
public class WELRINORLoading : MonoBehaviour
{
	public  Texture2D textureIntro;
	public  Texture2D textureWindow;
	
	public  Rect rectTip;
	public  Rect rectIntro;
	public  Rect rectWindow;
	public  Rect rectLoading;

	public  GUIStyle fontHelvetica14White;
	public  GUIStyle fontHelvetica14Yellow;
	
	/// <summary>
	/// Slots 0..4 hold common messages 6..10. Slot 5 holds a copy of one of them, which is the tip
	/// shown.
	/// </summary>
	private  string[] stringTips = new string[6];
	
	public  float screenX;
	public  float screenY;

	public virtual void InitLoading()
	{
		fontHelvetica14White.font = Resources.Load(ScreenResolution.GetFont()) as Font;
		fontHelvetica14White.normal.textColor = Color.white;
		fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14White.wordWrap = true;
		
		fontHelvetica14Yellow.font = Resources.Load(ScreenResolution.GetFont()) as Font;
		fontHelvetica14Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica14Yellow.alignment = TextAnchor.MiddleLeft;
		fontHelvetica14Yellow.wordWrap = true;
		
		LoadingTextures();
		
		// 0 loads training, values below 4 (including negatives) load the mission scene, and 4 or
		// above loads survival.
		if(GlobalData.gDifficulty == 0)
			Application.LoadLevel("TrainingMode");
		else if(GlobalData.gDifficulty < 4)
			Application.LoadLevel("MissionCreate");
		else
			Application.LoadLevel("SurvivalMode");
	}
	
	public virtual void LoadingTextures ()
	{
		screenX = 480;
		screenY = 320;
		
		rectLoading = ScreenResolution.RectX(new Rect(315, 240, 100, 25));
		
		textureWindow = Resources.Load(WelriNorFilePath.TexturePromotionWindow) as Texture2D;
		textureIntro = Resources.Load(WelriNorFilePath.TextureIntro) as Texture2D;
		
		// Centres a 280-wide tip on the 480 design width, giving x = (480 - 280) / 2 = 100.
		rectTip = ScreenResolution.RectX(new Rect((screenX - 280) / 2, 125, 280, 80));
		rectIntro = ScreenResolution.RectX(new Rect(0, 0, screenX, screenY));
		rectWindow = ScreenResolution.RectX(new Rect(48, 51, 384, 218));

		stringTips[0] = MessageLoader.GetCommonMessage(6);
		stringTips[1] = MessageLoader.GetCommonMessage(7);
		stringTips[2] = MessageLoader.GetCommonMessage(8);
		stringTips[3] = MessageLoader.GetCommonMessage(9);
		stringTips[4] = MessageLoader.GetCommonMessage(10);
		// The integer Random.Range excludes its upper bound, so one of slots 0..4 is picked.
		stringTips[5] = stringTips[UnityEngine.Random.Range(0,5)];
	}

	public virtual void OnGUI ()
	{
		GUI.DrawTexture(rectIntro, textureIntro);
		GUI.DrawTexture(rectWindow, textureWindow);
		GUI.Label(rectTip, stringTips[5], fontHelvetica14White);
		
		// The alignment is changed only for this label. After the first frame the style is left at
		// UpperLeft instead of the MiddleLeft set in InitLoading.
		fontHelvetica14Yellow.alignment = TextAnchor.UpperRight;
		GUI.Label(rectLoading, "Loading...", fontHelvetica14Yellow);
		fontHelvetica14Yellow.alignment = TextAnchor.UpperLeft;
	}
}
