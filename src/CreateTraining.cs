/*
 * Builds the training mission from the first mission in the TrainingMission XML. CreateMissionData
 * loads it and copies its score, weather, time of day, gunner position and play time into
 * GlobalData, the GameSystemTraining component and the render skybox. It then calls CreatePlayer,
 * CreateFighters and CreateGameSystem in that order. CreatePlayer spawns the bomber formation
 * under Player and fills ourForces, which CreateGameSystem later hands to the game system, so
 * CreatePlayer must run first. CreateFighters walks the mission events: it passes form creation to
 * CreateFighterForm, spawns the Haunebu and arms destroy triggers on forms kept in fighterForms by
 * FormID.
 */
using UnityEngine;

[System.Serializable]
public partial class CreateTraining : MonoBehaviour{
	public GameObject player_current;
	public GameObject player_ally;

	public GameObject fighterform;
	public GameObject bf109;
	public GameObject bf109_boss;
	public GameObject fw190d;
	public GameObject fw190d_boss;
	public GameObject me262;
	public GameObject me262_boss;
	public GameObject ta152;
	public GameObject ta152_boss;
	public GameObject haunebu;
	public GameObject bf110g;
	public GameObject bf110g_boss;
		
	public Material[] skybox= new Material[3];
	private GameObject[] ourForces;
	
	private MissionEntity mission;
	
	/// <summary>
	/// Indexed by event FormID. SetDestroyTrigger reads entries back from here, so a destroy event
	/// must come after the event that stored its form.
	/// </summary>
	private UnityScript.Lang.Array fighterForms = new UnityScript.Lang.Array();

public virtual void CreateMissionData () {
	MissionLoader saxLoader = (MissionLoader)gameObject.AddComponent("MissionLoader");
	GameSystemTraining scriptGameSystem = (GameSystemTraining)GameObject.Find("GameSystem").GetComponent("GameSystemTraining");
	
	string bsXmlFile = "TrainingMission";
	int bsNumber = 0;
	saxLoader.LoadXml(bsXmlFile);
	mission = saxLoader.GetMission(bsNumber);

	GlobalData.gPerfectScore = mission.BasicScore;

	// Only weather 0 lets the gunner move between positions; every other value, known or not,
	// locks the gunner in place.
	switch(mission.Weather){
		case 0:
			GlobalData.gGunPosMovable = true;break;
		case 1:
			GlobalData.gGunPosMovable = false;break;
		case 2:
			GlobalData.gGunPosMovable = false;break;
		default:
			GlobalData.gGunPosMovable = false;break;
	}

	switch(mission.Time){
		case 0:
			// Random.Range with integer bounds excludes the maximum, so this picks skybox 0, 1 or
			// 2.
			GlobalData.gGameSkyBox = Random.Range(0, 3);
			RenderSettings.skybox = skybox[GlobalData.gGameSkyBox] ; break;
		case 1:
			RenderSettings.skybox = skybox[0] ; GlobalData.gGameSkyBox = 0; break;
		case 2:
			RenderSettings.skybox = skybox[1] ; GlobalData.gGameSkyBox = 1;break;
		case 3:
			RenderSettings.skybox = skybox[2] ; GlobalData.gGameSkyBox = 2; break;
		case 4:
			RenderSettings.skybox = skybox[3] ; GlobalData.gGameSkyBox = 3; break;
		case 5:
			RenderSettings.skybox = skybox[4] ; GlobalData.gGameSkyBox = 4; break;
		default:
			GlobalData.gGameSkyBox = Random.Range(0, 3);
			RenderSettings.skybox = skybox[GlobalData.gGameSkyBox] ; break;
	}
	
	
	// A gunner position of 0 means random: Range(1, 8) yields 1 to 7, and the flag records that
	// the mission did not fix the start position.
	if(mission.GunnerPos != 0){
		GlobalData.gStartGunPos = mission.GunnerPos;
		GlobalData.gStartGunPosRandom = false;
	}else{
		GlobalData.gStartGunPos = Random.Range(1, 8); //Pos7와 Pos8은 같은 위치
		GlobalData.gStartGunPosRandom = true;
	}

	scriptGameSystem.gameTime = mission.PlayTime;

	CreatePlayer();
	CreateFighters();
	CreateGameSystem();
}

public virtual void CreatePlayer () {
	GameObject player = GameObject.Find("Player");
	OurForces script = (OurForces)player.GetComponent("OurForces");
	
	// Formtype is the number of bombers. Offsets are written for counts 1 to 5, and any slot not
	// set below stays at the zero vector.
	ourForces = new GameObject[mission.Formtype];
	script.oAlly = new Transform[mission.Formtype];
	
	Debug.Log("Formtype: " + mission.Formtype);
	Vector3[] pos = new Vector3[mission.Formtype];
	if(mission.Formtype == 1){
		pos[0] = new Vector3(0, 0, 0) ;
	}else if(mission.Formtype == 2){
		pos[0] = new Vector3(0, 0, 0) ;
		pos[1] = new Vector3(-30, -10, -30) ;
	}else if(mission.Formtype == 3){
		pos[0] = new Vector3(0, 0, 0) ;
		pos[1] = new Vector3(-30, -10, -30) ;
		pos[2] = new Vector3(30, -20, -30) ;
	}else if(mission.Formtype == 4){
		pos[0] = new Vector3(0, 0, 0) ;
		pos[1] = new Vector3(-30, -10, -30) ;
		pos[2] = new Vector3(30, -20, -30) ;
		pos[3] = new Vector3(-60, -30, -60) ;
	}else if(mission.Formtype == 5){
		pos[0] = new Vector3(0, 0, 0) ;
		pos[1] = new Vector3(-30, -10, -30) ;
		pos[2] = new Vector3(30, -20, -30) ;
		pos[3] = new Vector3(-60, -30, -60) ;
		pos[4] = new Vector3(60, -40, -60) ;
	}
	
	// PlayerID is 1-based, and every offset is rebased so the player's own bomber sits at the
	// origin. For Formtype 3 and PlayerID 2, subtracting (-30,-10,-30) gives (30,10,30), (0,0,0)
	// and (60,-10,0).
	Vector3 curPlayerPos = pos[mission.PlayerID - 1];
	int i;
	for(i = 0 ; i < mission.Formtype  ; i++ ){
		pos[i] = pos[i] - curPlayerPos;
	}

	for(i = 0 ; i < mission.Formtype  ; i++ ){
		if((mission.PlayerID - 1) == i){
			// Only the player's bomber is named CurPlayer, and the Find paths below depend on that
			// name.
			ourForces[i] = (GameObject)Instantiate(player_current, pos[i], Quaternion.identity);
			ourForces[i].name = "CurPlayer";
			
		}else{
			ourForces[i] = (GameObject)Instantiate(player_ally, pos[i], Quaternion.identity);
		}
		// Parenting under Player moves the formation as one; oAlly holds the same transforms in
		// slot order.
		ourForces[i].transform.parent = player.transform;
		script.oAlly[i] = ourForces[i].transform;
	}

	GameObject oPlayerControl = null;
	PlayerControl oTempControl = null;
	string[] ammoPositions = new string[] {"Pos1_Bombardier", "Pos2_Mate", "Pos3_TopTurret",
		"Pos4_Radio", "Pos5_Ballturret", "Pos6_BodyLeft", "Pos7_BodyRight",
		"Pos8_Backturret"	};

	//Set Switching Position Buttons
	oPlayerControl = GameObject.Find("Player/CurPlayer/PlayerControl");
	if(oPlayerControl != null){
		SwitchingPosition playerSwitchingPos = (SwitchingPosition)oPlayerControl.GetComponent("SwitchingPosition");
		if(playerSwitchingPos != null){
			playerSwitchingPos.oSwitchButton =  GameObject.Find("PlayerGUI/SwitchingPosition");
		}
	}
	
	//Set Each Button & Player
	for(int j = 0 ; j < 8  ; j++ ){
		oPlayerControl = GameObject.Find("Player/CurPlayer/PlayerControl/" + ammoPositions[j] + "/Player");
		// GunnerPos is 1-based, and only the gunner under that slot is activated. When GunnerPos
		// is 0, no slot matches and all eight are deactivated here.
		if(mission.GunnerPos-1 == j){
			oPlayerControl.SetActiveRecursively(true);
		}else{
			oPlayerControl.SetActiveRecursively(false);
		}
		
		// Touch pads are wired on all eight controls, so each one has them whether or not it
		// starts active.
		oTempControl = (PlayerControl)oPlayerControl.GetComponent("PlayerControl");
		oTempControl.shootTouchPad = (Joystick)GameObject.Find("PlayerGUI/TouchPad_Shoot").GetComponent("Joystick");
		oTempControl.boltTouchPad = (Joystick)GameObject.Find("PlayerGUI/TouchPad_Bolt").GetComponent("Joystick");
	}
	
}

public virtual void CreateFighters () {
	GameSystemTraining gameSystem = (GameSystemTraining)GameObject.Find("GameSystem").GetComponent("GameSystemTraining");
	
	// Events run in array order; types other than 1, 2 and 3 are ignored.
	for(int i = 0 ; i < mission.Events.Length ; i++){
		EventEntity @event = mission.Events[i];
		switch(@event.Type){
			case 1: //FormCreate
				CreateFighterForm(gameSystem,  @event);break;
			case 2: //FormDestroy
				SetDestroyTrigger(@event);break;
			case 3: //HarnebuCreate
				CreateHaunebu(gameSystem, @event);break;
		}
	 }
}

public virtual void CreateHaunebu (GameSystemTraining scriptGameSystem, EventEntity @event) {
	GameObject oFighterForms = (GameObject)Instantiate( haunebu, new Vector3(500, 500, 500), Quaternion.identity );
	fighterForms[@event.FormID] = oFighterForms;	
    HaunebuFlight script = (HaunebuFlight)oFighterForms.GetComponent("HaunebuFlight");
   	script.itemTelescope = (GUITexture)GameObject.Find("PlayerGUI/Item_Telescope").GetComponent("GUITexture");
   	script.autoBriefingText = (GUIText)GameObject.Find("PlayerGUI/AutoBriefingText").GetComponent("GUIText");
	script.oHealthBarBG = (GUITexture)GameObject.Find("PlayerGUI/HaunebuHealthBar").GetComponent("GUITexture");
	script.oHealthBar = (GUITexture)GameObject.Find("PlayerGUI/HaunebuHealthBar_Red").GetComponent("GUITexture");
	script.oStartPos = GameObject.Find("Player/StartPos").transform;
	script.oOurForces = GameObject.Find("Player").transform;

	script.fighterProximity = @event.Trigger;
	script.startTime = @event.Time;
	
	// Hour is a clock direction at 30 degrees per hour, so 3 gives 90. A negative hour picks a
	// random hour from 0 to 10, giving 0 to 300 degrees.
	if(@event.Hour >= 0){
		script.horAngle = @event.Hour * 30;
	}else{
		script.horAngle = Random.Range(0, 11) * 30;
	}

	if(@event.Angle >= 0){
		script.verAngle = @event.Angle;
	}else{
		// Picks a random step of 15 degrees from -45 to 30. Negative results are wrapped upward,
		// so -45 becomes 315.
		script.verAngle = Random.Range(-3, 3) * 15;
		if(script.verAngle < 0)
			script.verAngle = script.verAngle + 360;
	}

	// Each Haunebu adds one to both the Haunebu goal and the total goal.
	scriptGameSystem.goalHaunebu = scriptGameSystem.goalHaunebu + 1 ;
	scriptGameSystem.totalGoal = scriptGameSystem.totalGoal + 1 ;
		
}

public virtual void SetDestroyTrigger (EventEntity @event) {
	GameObject oFighterForms = (GameObject)fighterForms[@event.FormID];
	FighterForm script = (FighterForm)oFighterForms.GetComponent("FighterForm");
	script.bDestroyOurForce = true ;
	script.destroyTime = @event.Time;
	// Target is a 1-based bomber number turned into a formation index. Trigger is truncated to a
	// whole count.
	script.destroyOurForceIndex = @event.Target - 1;
	script.destroyCount = (int)@event.Trigger;
}

public virtual void CreateGameSystem () {
	GameObject player = GameObject.Find("GameSystem");
	GameSystemTraining script = (GameSystemTraining)player.GetComponent("GameSystemTraining");
	// Relies on CreatePlayer having filled ourForces first.
	script.oOurForce = ourForces;
}
	
	public virtual void Update () {
	}

}
