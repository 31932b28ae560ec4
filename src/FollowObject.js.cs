/*
 * Moves a chase camera to follow GlobalData.gCurFallingFighter at an offset of +35 in y and -45 in
 * z, and hides it again timeOut seconds after that reference is cleared.
 */
using System;
using UnityEngine;

[Serializable()]
public class FollowObject : MonoBehaviour
{
	public	GameObject	oCamera;
	public	Transform	oTarget;
	public	float	timeOut	=	2f;
	
	public	bool	bCameraOn	=	false;
	
	public	virtual	void	Start ()
	{
		oCamera.active	=	false;
	}
	
	public	virtual	void	Update ()
	{
		if (GlobalData.gOptionGraphic	<	1)
		{
			return;
		}
		oTarget	=	GlobalData.gCurFallingFighter;
		if (oTarget)
		{
			Vector3	camPos	=	default(Vector3);
			oCamera.active	=	true;
			camPos.x	=	oTarget.position.x;
			camPos.y	=	(oTarget.position.y	+	35);
			camPos.z	=	(oTarget.position.z	-	45);
			oCamera.transform.position	=	camPos;
			bCameraOn	=	true;
		}
		else
		{
			// bCameraOn makes the delayed shutdown get scheduled once per lost target rather than
			// every frame.
			if (bCameraOn)
			{
				bCameraOn	=	false;
				Invoke("CameraActiveFalse", timeOut);
			}
		}
	}
	
	
	public	virtual	void	CameraActiveFalse ()
	{
		oCamera.active	=	false;
		oCamera.transform.position	=	Vector3.zero;
	}
	
	
	public	virtual	void	Main (
		)
	{
	}
}
