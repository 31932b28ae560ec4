/*
 * Slides two orthographic angle tapes to follow the main camera. Yaw and pitch are wrapped to
 * -180..180 and move the tapes by -5 and -10 units per degree, so a pitch of 350 (that is, -10)
 * sets y to 100. Start zeroes each tape's axis.
 */
using UnityEngine;

[System.Serializable]
public class DrawCameraAngles_Ortho : MonoBehaviour{
	//이동할 범위
    public Transform horzAngle;
    public Transform vertAngle;

public virtual void Start () {
	int iTemp = 0;
	Vector3 temp = horzAngle.position;
	temp.x = iTemp;
	horzAngle.position = temp;

	iTemp = 0;
	temp  = vertAngle.position;
	temp.y = iTemp;
	vertAngle.position = temp;
}

public virtual void Update () {
	if(Camera.main != null){
		float horCurAngle = Camera.main.transform.eulerAngles.y;
		if(horCurAngle > 180) horCurAngle -=360;
		
		Vector3 curPosX = horzAngle.position;
		curPosX.x = -horCurAngle * 5;
		horzAngle.position = curPosX;
		
		float verCurAngle = Camera.main.transform.eulerAngles.x;
		if(verCurAngle > 180)
			verCurAngle -=360;
		
		verCurAngle = -verCurAngle *10;
		Vector3 curPosY = vertAngle.position;
		curPosY.y = verCurAngle;
		vertAngle.position = curPosY;
	}
}

}
