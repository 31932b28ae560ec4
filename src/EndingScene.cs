/*
 * Plays the ending scene. Start picks success or failure, places the camera and schedules EndGame,
 * which sends fadeOut to the camera after timeOut seconds. Update keeps the camera looking at the
 * chosen target. Success happens only below difficulty 4 with the game cleared; it shows the level
 * story and flies the formation. Any other outcome shows a falling failure object.
 */
using UnityEngine;

[System.Serializable]
public class EndingScene : MonoBehaviour{
	public Camera oCamera;
	public Transform oTarget; //카메라가 볼 대상
	
	public float timeOut;
	public float speed = 15;
	
	public AudioClip soundExplosion;
	public AudioClip soundSuccess;
	public AudioClip soundFailed;
	
	public GameObject oOurForce;
	public GameObject[] oOurForces = new GameObject[5];

	public GameObject oFailed;	
	
	//폰트 설정
	//Need Helvetica Black font
	public GUIStyle fontHelveticaBlack;

	public Rect rectLabelStory;
	public string labelStory;
	
	public float screenX;
	public float screenY;

	public virtual void Start () {
		
	// Restores the normal time scale, since both Invoke and Time.deltaTime depend on it.
	Time.timeScale = 1;
		
		screenX = 480;
		screenY = 320;
		
		fontHelveticaBlack.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
		fontHelveticaBlack.normal.textColor = GlobalData.FontYellow;
		fontHelveticaBlack.alignment = TextAnchor.LowerCenter;
		fontHelveticaBlack.wordWrap = true;
		
		// A 400-wide box centred on a 480 by 320 layout, starting at x 40, then scaled.
		rectLabelStory = ScreenResolution.RectX(new Rect( (screenX-400)/2, 10, 400, 300 ));

				
		if(GlobalData.gDifficulty < 4){
			if(GlobalData.gGameClear){
				SetStory();
				
				timeOut = 9;
				oCamera.transform.position = new Vector3(120, -30, 150);
				
				oOurForce.SetActiveRecursively(true);
				oFailed.SetActiveRecursively(false);
				// Keeps the first gSavedOurForces of the five bombers and destroys the rest.
				for(int i = 0 ; i < 5 ; i++){
					if(i < GlobalData.gSavedOurForces){
						oOurForces[i].SetActiveRecursively(true);
					}else{
						Destroy(oOurForces[i]);
					}
				}
				oTarget = oOurForce.transform;
		
			}else{ //Game Over
				timeOut = 3;
				oCamera.transform.position = new Vector3(0, 30, 0);
				
				oOurForce.SetActiveRecursively(false);
				oFailed.SetActiveRecursively(true);
				
				oTarget = oFailed.transform;
				// Launches the failure object forward with gravity on, so it arcs downward.
				oFailed.transform.rigidbody.velocity = Vector3.forward * speed;
				oFailed.rigidbody.useGravity = true;
			}
		}else{
			timeOut = 3;
			oCamera.transform.position = new Vector3(0, 30, 0);
			
			oOurForce.SetActiveRecursively(false);
			oFailed.SetActiveRecursively(true);
			
			oTarget = oFailed.transform;
			oFailed.transform.rigidbody.velocity = Vector3.forward * speed;
			oFailed.rigidbody.useGravity = true;			
		}

		Invoke("EndGame", timeOut);
		
		// The launch above has already used the earlier speed value, since this assignment comes
		// after it.
		speed = GlobalData.gOurForceSpeed;
	}
	
	public virtual void OnGUI () {
		if(labelStory.Length > 0)
			GUI.Label (rectLabelStory, labelStory , fontHelveticaBlack);
	}

	public virtual void SetStory(){
		labelStory = WelriNorEnding.GetStory(GlobalData.gCurPlayLevel);
	}

	public virtual void Update () {
		oCamera.transform.LookAt(oTarget);
		
		if(GlobalData.gDifficulty < 4){
			if(GlobalData.gGameClear){
				oOurForce.transform.Translate(Vector3.forward * GlobalData.gOurForceSpeed * Time.deltaTime, Space.World);
			}else{
				//항상 백터 방향의 LookAt...
				oFailed.transform.LookAt(oFailed.transform.position + oFailed.transform.rigidbody.velocity);
			}
		}else{
			//항상 백터 방향의 LookAt...
			oFailed.transform.LookAt(oFailed.transform.position + oFailed.transform.rigidbody.velocity);
		}
	}
	
	public virtual void EndGame () {
		oCamera.SendMessage("fadeOut");
	}

}
