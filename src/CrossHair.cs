/*
 * Each frame, sets the crosshair texture from the gunner position: 3 and 5 use top, 1, 2 and 8 use
 * normal, and every other position uses ball.
 */
using UnityEngine;

[System.Serializable]
public class CrossHair : MonoBehaviour{
	public Texture2D normal;
	public Texture2D ball;
	public Texture2D top;
	
	public virtual void Update () {
		switch (GlobalData.gCurGunPos){
			case 5: // bottom
			case 3: // up
				guiTexture.texture = top;
				break;
			case 8: //rear
			case 1:
			case 2:
				guiTexture.texture = normal;
				break;
			default: // other
				guiTexture.texture = ball;
				break;
		}	
	}

}
