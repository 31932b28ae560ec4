/*
 * Sizes a GUITexture's inset at start: full-screen textures cover the whole screen, others map
 * their reference-layout inset to screen pixels, and bullet marks are then re-sized to their
 * texture and centred.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenResolutionGUITexture : MonoBehaviour
{
	public bool bFullScreen;
	public bool bBulletMark;
	
	public void Start()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		if (bFullScreen)
		{
			Rect guiWidthHeight = guiTexture.pixelInset;
			guiWidthHeight.width = screenWidth;
			guiTexture.pixelInset = guiWidthHeight;
			
			guiWidthHeight.height = screenHeight;
			guiTexture.pixelInset = guiWidthHeight;
			
			// Negative half-size offsets centre the full-screen inset on the transform position.
			guiWidthHeight.x = -screenWidth / 2f;
			guiTexture.pixelInset = guiWidthHeight;
			
			guiWidthHeight.y = -screenHeight / 2f;
			guiTexture.pixelInset = guiWidthHeight;
		}
		else
		{
			Rect posPixel = guiTexture.pixelInset;
			
			// Transform x and y are folded into the inset as fractions of 480 by 320 and then
			// zeroed, as the other GUI scalers do.
			posPixel.x += transform.position.x * 480f;
			posPixel.y += transform.position.y * 320f;
			
			posPixel = ScreenResolution.RectX(posPixel);
			
			Vector3 position = transform.position;
			position.x = 0;
			position.y = 0;
			transform.position = position;
			
			guiTexture.pixelInset = posPixel;
		}
		
		// Runs after either branch and replaces its size and offset. Example: a 64-pixel-high
		// texture on a 640-pixel-high screen gets height 128 and y -64, so the mark is centred on
		// its transform and OurForces can place it by moving the transform.
		if (bBulletMark)
		{
			Rect markRect = guiTexture.pixelInset;
			markRect.width = ScreenResolution.Width(guiTexture.texture.width);
			markRect.height = ScreenResolution.Height(guiTexture.texture.height);
			markRect.x = -markRect.width / 2f;
			markRect.y = -markRect.height / 2f;
			guiTexture.pixelInset = markRect;
		}
	}
}
