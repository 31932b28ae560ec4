/*
 * Scales positions and sizes from a 480 by 320 reference layout to the current screen and picks a
 * font resource name by screen width and system language. Width and height are scaled separately,
 * so the aspect ratio follows the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenResolution : MonoBehaviour
{
	// 위치 조정
	public static float Width(float width)
	{
		float screenWidth = Screen.width;
		// Example: Width(100) on a 960-pixel-wide screen returns 200.
		return width * screenWidth / 480f;
	}
	
	public static float Height(float height)
	{
		float screenHeight = Screen.height;
		return height * screenHeight / 320f;
	}
	
	// Rect를 입력하면 화면 전체에 맞춰서 전달 
	public static Rect RectX(Rect rectTemp)
	{
		// Each field is scaled on its own axis, so a rect keeps its place relative to the screen.
		return new Rect{x = Width(rectTemp.x), y = Height(rectTemp.y), width = Width(rectTemp.width), height = Height(rectTemp.height)};
	}
	
	// 벡터2를 입력하면 화면 전체에 맞춰서 전달  
	public static Vector2 VectorX(Vector2 vecTemp)
	{
		return new Vector2{x = Width(vecTemp.x), y = Height(vecTemp.y)};
	}
	
	// 폰트사이즈를 결정해서 전달
	public static string GetFont()
	{
		float screenWidth = Screen.width;
		
		string fontSize = string.Empty; 
		// Screens narrower than 800 pixels get the small sizes; Korean system language picks the
		// Korean variant, giving four possible names.
		if (screenWidth < 800f)
		{	// iPhone 상황 
			if (Application.systemLanguage == SystemLanguage.Korean)
				fontSize = GlobalData.FontSizeiPhoneKor;
			else
				fontSize = GlobalData.FontSizeiPhone;
		}
		else
		{	// iPad 상황 
			if (Application.systemLanguage == SystemLanguage.Korean)
				fontSize = GlobalData.FontSizeiPadKor;
			else
				fontSize = GlobalData.FontSizeiPad;
		}
		
		return fontSize;
	}
}
