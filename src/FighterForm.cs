/*
 * Runs a formation whose fighters are its child transforms. Once game time reaches startTime, it
 * places the group at availableRange from oStartPos along the horAngle/verAngle direction, aims it
 * at the target and broadcasts AllowToFly to the children. Each RelocateCount call is counted.
 * When the count reaches the number of fighters, the formation relocates again and turnCount
 * rises. turnCount is what CallDestroyOurForces checks before asking GameSystem to destroy a
 * friendly unit. The formation object destroys itself once no children remain.
 */
using UnityEngine;

public class FighterForm : MonoBehaviour {

	public int startTime;
	public Transform oStartTarget;
	public int horAngle;
	public int verAngle;
	
	public int totalFighters;
	
	public GameObject oOurForces;
	
	public Transform oTarget;
	public Transform oStartPos;
	private Vector3 startPos;
	
	public int bulletMarkCount;	
	public GUIText autoBriefingText;
	public GUITexture itemTelescope;
	private float timeOut = 2.5f;
	
	public int relocateCount;
	
	public float availableRange;
	
	public bool availableTotalFighters = true;
	
	public Transform itemManager;
	
	public bool initFighterForm = true;
	
	public AudioClip soundBriefing;
	
	public bool bDestroyOurForce;
	public float destroyTime;
	public int destroyOurForceIndex;
	public int destroyCount;
	
	public int turnCount = 0;
	
	public int fighterGunType;
	public float fighterProximity;
	public int fighterAttackType;
	
	void Start () {
		
		itemTelescope.enabled = false;
		
		InitFighter();
	}
	
	
	void InitFighter(){
		soundBriefing = Resources.Load(WelriNorFilePath.Sound_Fx_Briefing, typeof(AudioClip)) as AudioClip;
		
		if(oStartPos==null) Debug.LogError("oStartPos["+gameObject.name+"] is null.");
	
		// An assigned start target wins. Otherwise, while a main camera exists, the object tagged
		// FormPlayer becomes the target.
		if(oStartTarget) oTarget = oStartTarget ;
		else if(Camera.main) oTarget = GameObject.FindGameObjectWithTag("FormPlayer").transform;
			
		availableRange = GlobalData.gFighterAvailableRange;
		
		// The settings reach every child fighter by broadcast, so the children must already be
		// attached when Start runs.
		gameObject.BroadcastMessage("SetFighterAttackType", fighterAttackType);
		gameObject.BroadcastMessage("SetFighterProximity", fighterProximity );
		gameObject.BroadcastMessage("SetFighterGunType", fighterGunType );
		gameObject.BroadcastMessage("SetFighterSpec");
		gameObject.BroadcastMessage("SetDifficultyStat");
	}
	
	void Update () {
		
		// Recounted every frame; RelocateCount and the briefing text both rely on this figure.
		totalFighters = transform.childCount;
		
		if(totalFighters==0) DestroyObject(gameObject); 
		
		if(oTarget == null && Camera.main) oTarget = GameObject.FindGameObjectWithTag("FormPlayer").transform;
		
		StatusWaiting();
	}
	
	//Call Message for ME262E Guided Missile....
	void CallDestroyOurForcesForME262EMissile (){
		
		// Unlike CallDestroyOurForces, this never clears bDestroyOurForce, so it broadcasts on
		// every call once the time and turn conditions hold, but only while the target is not the
		// FormPlayer object.
		if(bDestroyOurForce && destroyTime<=GlobalData.gGameTime ){
			if(turnCount>=destroyCount) {
				if(oTarget!=GameObject.FindGameObjectWithTag("FormPlayer").transform){
					gameObject.BroadcastMessage("SetMissileResult", true);
					Debug.LogWarning("sending message to missile launcher true");
				}
			}
		}	
	}
		
	
	void CallDestroyOurForces (){

		if(bDestroyOurForce && destroyTime<=GlobalData.gGameTime ){
			if(turnCount>=destroyCount) {
				GameObject gameSystem = GameObject.Find("GameSystem");
				gameSystem.SendMessage("DestroyOurForces", destroyOurForceIndex);
				
				// Cleared so GameSystem receives the request only once.
				bDestroyOurForce=false;
			}
			
		}	
	}
	
	void Relocate (){
		
		turnCount++;
		
		// Pitch is set first, then yaw, each by reading back eulerAngles, so oStartPos.forward
		// points along the configured direction.
		Vector3 angles = oStartPos.eulerAngles;
		angles.x = verAngle;
		oStartPos.eulerAngles = angles;
		angles = oStartPos.eulerAngles;
		angles.y = horAngle;
		oStartPos.eulerAngles = angles;
		
		startPos = oStartPos.position + oStartPos.forward * availableRange;
		// The integer Random.Range gives -30 to 29. With availableRange 1000, the group lands 1000
		// units out, shifted by up to about 30 on x and y.
		startPos.x = startPos.x + Random.Range(-30,30);
		startPos.y = startPos.y + Random.Range(-30,30);
		
		transform.position = startPos;
		transform.LookAt(oTarget);
		
		// Below difficulty 4 every relocation is announced; at 4 and above, only the first turn
		// is.
		if(GlobalData.gDifficulty<4){
			if(transform.childCount>0) AutoBriefing();
		}else{
			if(turnCount <=1) if(transform.childCount>0) AutoBriefing();
		}
				
		//relocate and change the message don't need to count
		transform.BroadcastMessage("SetRelocateStatus",true);
	}
	
	void RelocateCount (){
		relocateCount++;
		// With three fighters, the third call relocates the group and restarts the count.
		if(relocateCount>=totalFighters){
			Relocate();
			relocateCount=0;
		}
	}
	
	void StatusWaiting () 
	{
		int time = (int)GlobalData.gGameTime;
		// availableTotalFighters makes this start happen once; it runs again only after
		// FighterAvailable sets the flag back.
		if(startTime<=time && availableTotalFighters){
			
			if(transform.childCount>0){
				
				Relocate();
			
				transform.BroadcastMessage("AllowToFly",false);
			}else	Debug.LogError("no fighters in "+transform.name);
			
			availableTotalFighters = false;
		}
		
	}
	
		
	void FighterAvailable(){
		availableTotalFighters = true;
	}
	

	void AutoBriefing(){
		if( transform.childCount< 1 ) return;
		
		if(!GlobalData.gGameEnd)
		if(autoBriefingText ){
			
			if(GlobalData.gOptionSoundFX!=0) audio.PlayOneShot(soundBriefing);
			
			// Converts the heading to a clock position, e.g. 90 gives 3, and anything from 0 to 29
			// gives 0, shown as 12.
			int angleText = horAngle/30;
			if(angleText==0) angleText = 12;
			
			autoBriefingText.enabled = true;
			
			if(GlobalData.gDifficulty==0){
				//trainingMode
				InGameWarningMsg inGameWarningMsg = (InGameWarningMsg) GameObject.Find("PlayerGUI/WarningWindow").GetComponent("InGameWarningMsg") ;
				inGameWarningMsg.TrainingChangeGunSight(angleText);
			}
			
			// Either telescope item adds the vertical direction to the briefing.
			if(GlobalData.gItemTelescope || GlobalData.gItemTelescopeNew )
				autoBriefingText.text = totalFighters + MessageLoader.GetCommonMessage(58)+ angleText + MessageLoader.GetCommonMessage(59) +GetVerAngle() ;
			else
				autoBriefingText.text = totalFighters + MessageLoader.GetCommonMessage(58)+ angleText + MessageLoader.GetCommonMessage(59) ;
			
			autoBriefingText.SendMessage("HideAutoBriefing");
		}
		else Debug.LogWarning("no assigned AutoBriefing GUIText.");
	}
	
	string GetVerAngle(){
		string message = string.Empty;
		
		// Angles above 180 are shown as upward, e.g. 330 becomes (+30). Angles from 1 to 180 are
		// shown as downward, e.g. 20 becomes (-20). Zero or negative values appear as the bare
		// number.
		if(verAngle>180)
			message = MessageLoader.GetCommonMessage(61) +" (+"+ (360 -verAngle) + ")";
		else if(verAngle >0)
			message = MessageLoader.GetCommonMessage(62)+" (-"+ verAngle + ")";
		else
			message =verAngle.ToString();
		
		return message;
	}
	
	void HideAutoBriefing () {
		autoBriefingText.enabled = false;
		itemTelescope.enabled = false;
	}
	
	void ApplyBrokenWinDamage ( float dmg ){
		if(oOurForces) oOurForces.SendMessage("ApplyDamagePlayerB17",dmg);
	}
	
	void CallItemManager ( ){
		if(itemManager)itemManager.BroadcastMessage("GetRandomItem");
		else Debug.LogError("error! no item manager!");
	}			
			
}
