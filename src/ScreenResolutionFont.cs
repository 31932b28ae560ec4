/*
 * Places a GUIText from the reference layout onto the current screen and loads its font by screen
 * size and language. Its static GetFont picks by screen width only.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenResolutionFont : MonoBehaviour
{
	public Font fontHelvetica14;
	public Material red14;
	public Font fontHelvetica33;
	public Material red33;
	public bool fontRed;
	
	public void Start()
	{	
		// Uses the language-aware ScreenResolution.GetFont, not the GetFont method of this class.
		guiText.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
		
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;	
		Vector2 posPixel = guiText.pixelOffset;
		
		// Transform x and y are fractions of the reference layout; they are moved into the pixel
		// offset, then zeroed so the offset is not applied twice.
		posPixel.x += transform.position.x * 480f;
		posPixel.y += transform.position.y * 320f;
		
		posPixel = ScreenResolution.VectorX(posPixel);
		
		Vector3 position = transform.position;
		position.x = 0;
		position.y = 0;
		transform.position = position;
		
		Vector2 offset = guiText.pixelOffset;
		offset.x = posPixel.x;
		offset.y = posPixel.y;
		guiText.pixelOffset = offset;
	}
	
	public static string GetFont()
	{
		float screenWidth = Screen.width;
		
		string fontSize = string.Empty; 
		 
		// Same width threshold as ScreenResolution.GetFont, but the system language is not
		// checked.
		if (screenWidth < 800f)	// iPhone 상황 
			fontSize = GlobalData.FontSizeiPhone;
		else	// iPad 상황 
			fontSize = GlobalData.FontSizeiPad;
		
		return fontSize;
	}
}
