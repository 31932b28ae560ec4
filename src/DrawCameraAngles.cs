/*
 * Draws a scrolling heading tape and pitch tape, each with a fixed pointer arrow, around the
 * screen centre. Update turns the main camera's yaw and pitch into a 0..1 fraction of a full turn.
 * OnGUI draws only on Repaint, and not while the goal screen or game end is showing. It draws a
 * window of each texture centred on that fraction.
 */
using UnityEngine;

[System.Serializable]
public class DrawCameraAngles : MonoBehaviour{
	//화면에 표시할 위치...
	//1. 실제 텍스쳐 보다 작을때
	//2. 실제 텍스쳐 보다 클때
	public float horPos;
	public float verPos;
	
	public Texture horTexture;
	private float horTexWidth;
	private float horTexHeight;
	private float horCurAngle;
	private float horStartPos;
	public Texture verTexture;
	private float verTexWidth;
	private float verTexHeight;
	private float verCurAngle;
	private float verStartPos;
	
	public Texture horArrow;
	public Texture verArrow;

	
	public float fsWidth;
	public float fsHeight;
	public Rect rectHorArrow;
	public Rect rectVerArrow;
	public float tempHorPos;
	public float tempVerPos;

	//visible refion....
	public Rect rectHorArea;
	public Rect rectHorSource;
	public Rect rectVerArea;
	public Rect rectVerSource;

public virtual void Start () {
	// horPos and verPos are half the visible tape length in scaled pixels. The offsets below add
	// 30 and 10 scaled units to place each tape beside the other's span.
	horPos = ScreenResolution.Width(90);
	verPos = ScreenResolution.Height(60);
	fsWidth = Screen.width;
	fsHeight = Screen.height;
	
	tempHorPos = horPos + ScreenResolution.Width(30);
	tempVerPos = verPos + ScreenResolution.Height(10);

	horTexWidth = ScreenResolution.Width(horTexture.width);
	horTexHeight = ScreenResolution.Height(horTexture.height);
	verTexWidth = ScreenResolution.Width(verTexture.width);
	verTexHeight = ScreenResolution.Width(verTexture.height);
	
	rectHorArrow = new Rect((fsWidth/2) - (ScreenResolution.Width(horArrow.width)/2), fsHeight/2 - tempVerPos - 5,
		ScreenResolution.Width(horArrow.width),	ScreenResolution.Height(horArrow.height));
	rectVerArrow = new Rect((fsWidth/2) - tempHorPos - 5, (fsHeight/2) - (ScreenResolution.Height(verArrow.height)/2),
		ScreenResolution.Width(verArrow.width),	ScreenResolution.Height(verArrow.height));
}

public virtual void Update () {
	if(Camera.main != null){
		horCurAngle = Camera.main.transform.eulerAngles.y;
		// For example, a yaw of 90 degrees gives 0.25, a quarter of the way along the heading
		// texture.
		horStartPos = horCurAngle / 360;
		verCurAngle = Camera.main.transform.eulerAngles.x;
		verStartPos = verCurAngle / 360;
	}
}

public virtual void OnGUI () {
	float depthOrder = 1;
	if(GlobalData.gShowingGameGoal || GlobalData.gGameEnd) return;
	GUI.depth = (int)depthOrder;
	if (Event.current.type == EventType.Repaint)
	{
		GUI.DrawTexture(rectHorArrow, horArrow);
		GUI.DrawTexture(rectVerArrow, verArrow);
		
		rectHorArea = new Rect(fsWidth/2-horPos, fsHeight/2-tempVerPos, horPos*2, horTexHeight);
		// The source window starts half a visible length before the current fraction and spans the
		// full visible length, so the current angle lands at the middle of the drawn area.
		rectHorSource = new Rect(horStartPos - horPos/horTexWidth, 0, horPos*2/horTexWidth, 1);
		rectVerArea = new Rect(fsWidth/2-tempHorPos, fsHeight/2-verPos, verTexWidth, verPos*2);
		rectVerSource = new Rect(0, verStartPos - verPos/verTexHeight, 1, verPos*2/verTexHeight);
		
		Graphics.DrawTexture(rectHorArea, horTexture, rectHorSource, 0,0,0,0);
		Graphics.DrawTexture(rectVerArea, verTexture, rectVerSource, 0,0,0,0);
	}
}

}
