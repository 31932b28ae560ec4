/*
 * Fades this object's GUITexture alpha and the GUI color alpha together at fadeSpeed per second in
 * the direction of fadeDir, then destroys the object once the texture alpha reaches 0.
 */
using System;
using UnityEngine;

[Serializable()]
public class GUITextureAlpha : MonoBehaviour
{
	public	Texture2D	bloodWin;
	
	public	float	fadeSpeed	=	0.3f;
	public	int	fadeDir	=	-1;
	public	float	alpha	=	0.5f;
	
	public	float	alphaBlood	=	0.8f;
	
	public	virtual	void	Start ()
	{
	}
	
	public	virtual	void	OnGUI ()
	{
		alpha	+=	((fadeDir	*	fadeSpeed)	*	Time.deltaTime);
		alpha	=	Mathf.Clamp01(alpha);
		alphaBlood	+=	((fadeDir	*	fadeSpeed)	*	Time.deltaTime);
		alphaBlood	=	Mathf.Clamp01(alphaBlood);
		Color	textureColor	=	guiTexture.color;
		textureColor.a	=	alpha;
		guiTexture.color	=	textureColor;
		Color	guiColor	=	GUI.color;
		guiColor.a	=	alphaBlood;
		GUI.color	=	guiColor;
		// With the defaults, 0.5 falling at 0.3 per second reaches 0 after about 1.7 seconds.
		if (alpha	<=	0)
		{
			DestroyTexture();
		}
	}
	
	public	virtual	void	DestroyTexture ()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
	
	
	public	virtual	void	Main (
		)
	{
	}
}
