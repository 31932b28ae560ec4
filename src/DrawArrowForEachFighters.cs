/*
 * Shows an off-screen indicator for one enemy fighter or the Haunebu. When the object is outside
 * the main camera's view, an arrow sprite sits on the screen edge and points toward it. When the
 * object is on screen but far away, a distance marker is drawn over it instead. Start creates the
 * three hidden UIToolkit sprites, OnDestroy destroys them, and Update decides each frame which of
 * them, if any, to show.
 */
using UnityEngine;

[System.Serializable]
public class DrawArrowForEachFighters : MonoBehaviour{

private object aWidth;
private object aHeight;
private float posX  = 0;
private float posY  = 0;
public Transform oTarget;
public Camera curCamera;
public bool isInCamera = false;
public Vector3 viewPos;
private float rotAngle;

private EachFighterFlight eachFighterFlight;
private HaunebuFlight haunebuFlight;

private UIKnob arrowYellow;
private UIKnob arrowRed;

private UIKnob farMarker;
private float farMarkerDistance = 200;

private Transform curPlayer;

public UIToolkit uiManager;
public FighterForm fighterForm;

public virtual void Start () {
	uiManager = (UIToolkit)GameObject.Find("UI/UIToolKit_Sprites").GetComponent("UIToolkit");
	arrowYellow = UIKnob.create(uiManager,"Img_Enemy_Position_D.png","Img_Enemy_Position_D.png",0,0);
	arrowYellow.hidden = true;
	arrowYellow.touchEnable = false;
	
	arrowRed = UIKnob.create(uiManager,"Img_Enemy_Position.png","Img_Enemy_Position.png",0,0);
	arrowRed.hidden = true;
	arrowRed.touchEnable = false;
	
	// The bullet-box upgrade selects both a different far-marker image and, below, a shorter
	// marker distance.
	if(ItemUpgrade.CheckUpgradeBulletsBox()){
		farMarker = UIKnob.create(uiManager,"Img_FarEnemy_Mark2.png","Img_FarEnemy_Mark2.png",0,0);
	}else{
		farMarker = UIKnob.create(uiManager,"Img_FarEnemy_Mark.png","Img_FarEnemy_Mark.png",0,0);
	}
	farMarker.hidden = true;
	farMarker.touchEnable = false;
	
	eachFighterFlight = (EachFighterFlight)gameObject.GetComponent("EachFighterFlight");
	haunebuFlight = (HaunebuFlight)gameObject.GetComponent("HaunebuFlight");
	
	curPlayer= GameObject.FindGameObjectWithTag("FormPlayer").transform;
	
	if(PlayerData.GetUpgradeBulletBoxStatus()){
		farMarkerDistance = 150;
	}else{
		farMarkerDistance = 200;
	}
}

public virtual void OnDestroy()
{
	arrowYellow.destroy();
	arrowRed.destroy();
	farMarker.destroy();
}

public virtual void Update () {

	// Every sprite is hidden while the flight waits, or when there is no camera, target or parent
	// form.
	if(eachFighterFlight && eachFighterFlight.bWaiting){
		arrowYellow.hidden = true;
		arrowRed.hidden = true;
		farMarker.hidden = true;
		return;
	}
	
	if(haunebuFlight && haunebuFlight.bWaiting){
		arrowYellow.hidden = true;
		arrowRed.hidden = true;
		farMarker.hidden = true;
		return;
	}
		
	curCamera = Camera.main;

	// The Haunebu always targets the player's formation. A fighter uses its parent form's target,
	// and the form lookup is cached once it is found.
	if(haunebuFlight){
		oTarget = curPlayer;
	}else{
		if(!fighterForm && transform.parent)
			fighterForm = (FighterForm)transform.parent.GetComponent("FighterForm");
		if(fighterForm){
			oTarget = fighterForm.oTarget;
		}else{
			arrowYellow.hidden = true;
			arrowRed.hidden = true;
			farMarker.hidden = true;
			return;
		}
	}
		
	if(!curCamera || !oTarget){
		arrowYellow.hidden = true;
		arrowRed.hidden = true;
		farMarker.hidden = true;
		return;
	}

		UIKnob curArrow = null;
		// The red arrow is used only when the telescope item is on and this object targets the
		// player.
		if(GlobalData.gItemTelescopeNew == true && oTarget == curPlayer){
			curArrow = arrowRed;
			arrowYellow.hidden = true;
		}else{
			curArrow = arrowYellow;
			arrowRed.hidden = true;
		}

	// No indicator is shown in the waiting state or in run states A to C.
	if(eachFighterFlight){
		switch(eachFighterFlight.curStatus){
			case FlightFormStatus.waiting:
			case FlightFormStatus.runA:
			case FlightFormStatus.runB:
			case FlightFormStatus.runC:
				curArrow.hidden = true;
				farMarker.hidden = true;
				return;
			default:
			break;
		}
	}
	
	viewPos = curCamera.WorldToViewportPoint(transform.position);
	bool isBack = (viewPos.z <0 );
	
	// For a point behind the camera, z is negative and the viewport x and y come out mirrored
	// about the centre; mirroring them back makes the arrow point the right way, and z becomes a
	// positive distance.
	if(isBack) viewPos = new Vector3(1 - viewPos.x, 1 - viewPos.y, -viewPos.z);
	
	// rotAngle is a fraction of a turn: 0 is above, 0.25 right, 0.5 below and 0.75 left, with the
	// diagonals in between. A point at (1.3, 0.5) gets 0.25. A point lying exactly on some edge
	// lines matches no branch and keeps the previous angle.
	if( viewPos.x>0 && viewPos.x<1 && viewPos.y>=1){
		rotAngle = 0;
	}else if( viewPos.x>1 && viewPos.y>1){
		rotAngle = 0.125f;
	}else if( viewPos.x>1 && viewPos.y>0 && viewPos.y<1){
		rotAngle = 0.25f;
	}else if( viewPos.x>1 && viewPos.y<0){
		rotAngle = 0.375f;
	}else if( viewPos.x>0 && viewPos.x<1 && viewPos.y<0){
		rotAngle = 0.5f;
	}else if( viewPos.x<0 && viewPos.y<0){
		rotAngle = 0.625f;
	}else if( viewPos.x<0 && viewPos.y>0 && viewPos.y<1){
		rotAngle = 0.75f;
	}else if( viewPos.x<0 && viewPos.y>1){
		rotAngle = 0.875f;
	}
	
	// Clamping pins an off-screen point to the edge; only a point that started on screen stays
	// strictly inside both ranges.
	if(viewPos.x >= 1)
		viewPos.x = 1;
	if(viewPos.x <= 0)
		viewPos.x = 0;
	if(viewPos.y >= 1)
		viewPos.y = 1;
	if(viewPos.y <= 0)
		viewPos.y = 0;
	
	if(viewPos.x>0 && viewPos.x<1 && viewPos.y>0 && viewPos.y<1){
		curArrow.hidden = true;
		// The marker shows only for a target in front of the camera at a depth of at least
		// farMarkerDistance. Viewport y grows upward, so it is flipped for top-left placement.
		farMarker.hidden = isBack || viewPos.z < farMarkerDistance;
		if(farMarker.hidden == false)
			farMarker.positionFromTopLeft((1-viewPos.y), viewPos.x);
	}else{
		// Half the arrow's size as a fraction of a 480 by 320 layout; it pushes the arrow inward
		// from whichever edge it is clamped to.
		float sprX = curArrow.width/480/2;
		float sprY = curArrow.height/320/2;
		if(viewPos.x >= 1)
			posX = viewPos.x - sprX;
		else
			posX = viewPos.x + sprX;
		if(viewPos.y <= 0)
			posY = (1-viewPos.y)- sprY;
		else
			posY = (1-viewPos.y)+ sprY;
			
		curArrow.positionFromTopLeft(posY, posX);		
		curArrow.value = rotAngle;
		curArrow.hidden = false;
		farMarker.hidden = true;
	}
}

}
