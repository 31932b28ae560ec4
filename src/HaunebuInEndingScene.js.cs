/*
 * Flies the craft away in the ending scene while showing a difficulty-dependent message, then
 * after timeOut seconds asks the main camera to fade out. The label rectangle is laid out on a
 * 480×320 reference screen and converted by ScreenResolution.RectX.
 */
using System;
using UnityEngine;

[Serializable()]
public class HaunebuInEndingScene : MonoBehaviour
{
	public	float	speed;
	
	public	GameObject	oCamera;
	public	Rect	rectLabel;
	public	string[]	labelDifficultyText	=	new string[3];
	
	public	string	labelText;
	public	GUIStyle	fontHelvetica18White;
	public	float	screenX	=	480;
	public	float	screenY	=	320;
	public	float	timeOut;
	
	public	virtual	void	Start ()
	{
		timeOut	=	6;
		speed	=	GlobalData.gSpeed_Haunebu;
		oCamera	=	Camera.mainCamera.gameObject;
		// Centres a 400-wide box: (480 − 400) / 2 = 40 from the left and 10 from the top.
		rectLabel	=	ScreenResolution.RectX(new Rect((screenX	-	400)	/	2, 10, 400, 300));
		fontHelvetica18White.font	=	(Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelvetica18White.normal.textColor	=	Color.black;
		fontHelvetica18White.alignment	=	(TextAnchor.LowerCenter);
		fontHelvetica18White.wordWrap	=	true;
		labelDifficultyText[0]	=	MessageLoader.GetCommonMessage(83);
		labelDifficultyText[1]	=	MessageLoader.GetCommonMessage(84);
		labelDifficultyText[2]	=	MessageLoader.GetCommonMessage(85);
		// Difficulty 1 picks message 83, 2 picks 84 and 3 picks 85.
		labelText	=	labelDifficultyText[GlobalData.gDifficulty	-	1];
		Invoke("EndGame", timeOut);
	}
	
	
	public	virtual	void	Update ()
	{
		float	x;
		float	z;
		float	y;
		Vector3	pos;
		// Each second the craft moves speed × 0.3 along +x and +y and speed along −z.
		x	=	transform.position.x	+	(Time.deltaTime	*	((speed	*	0.3f)));
		pos	=	transform.position;
		pos.x	=	x;
		transform.position	=	pos;
		z	=	transform.position.z	-	(Time.deltaTime	*	((speed	*	1f)));
		pos	=	transform.position;
		pos.z	=	z;
		transform.position	=	pos;
		y	=	transform.position.y	+	(Time.deltaTime	*	((speed	*	0.3f)));
		pos	=	transform.position;
		pos.y	=	y;
		transform.position	=	pos;
	}
	
	public	virtual	void	OnGUI ()
	{
		GUI.Label(rectLabel, labelText, fontHelvetica18White);
	}
	
	public	virtual	void	EndGame ()
	{
		oCamera.SendMessage("fadeOut");
	}
	
	
	public	virtual	void	Main (
		)
	{
	}
}
