/*
 * Hides this object's GUIText and the telescope icon timeOut seconds after HideAutoBriefing is
 * called: 10 seconds at difficulty 0, otherwise 2.5.
 */
using System;
using UnityEngine;

[Serializable()]
public class HideBriefing : MonoBehaviour
{
	private	float	timeOut	=	2.5f;
	
	public	GUITexture	itemTelescope;
	public	GUITexture	trainingWnd;
	public	GameObject	training;
	
	public	virtual	void	Start ()
	{
		// Looked up by scene path, so that object must exist when Start runs.
		itemTelescope	=	(GUITexture)GameObject.Find("PlayerGUI/Item_Telescope").GetComponent("GUITexture");
		if (GlobalData.gDifficulty	==	0)
		{
			timeOut	=	10;
		}
		else
		{
			timeOut	=	2.5f;
		}
	}
	
	public	virtual	void	HideAutoBriefing ()
	{
		Invoke("HideNow", timeOut);
	}
	
	public	virtual	void	HideNow ()
	{
		guiText.enabled	=	false;
		itemTelescope.enabled	=	false;
	}
	
	
	public	virtual	void	Main (
		)
	{
	}
}
