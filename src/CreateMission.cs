/*
 * Builds a mission scene from XML data. CreateMissionData maps gDifficulty to a mission set name
 * and loads it through an added MissionLoader. It takes the mission for the current level and
 * writes its score, weather, sky, gunner and time settings into GlobalData and the GameSystem. It
 * then calls CreatePlayer, CreateFighters and CreateGameSystem in that order, and they share the
 * mission and ourForces fields. CreatePlayer spawns the formation under the Player object and
 * enables one gunner seat. CreateFighters walks the mission events, using fighterForms, keyed by
 * FormID, to link destroy orders to forms created earlier.
 */
using UnityEngine;

public partial class CreateMission : MonoBehaviour
{
	// created game objects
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

	// skybox
	public Material[] skybox = new Material[3];

	// mission data
	private GameObject[] ourForces;
	private MissionEntity mission;

	// fighters
	private UnityScript.Lang.Array fighterForms = new UnityScript.Lang.Array();

	// 미션 데이터 로딩
	public virtual void CreateMissionData()
	{
		// A new loader component is added to this object on every call.
		MissionLoader missionLoader = (MissionLoader)gameObject.AddComponent("MissionLoader");
		GameSystem gameSystem = (GameSystem)GameObject.Find("GameSystem").GetComponent("GameSystem");

		// missionLoader 에 mission.xml 내용 모두 로딩
		string strMissionMode = "";
		// Every difficulty case decrements the level, so level 1 requests mission 0; an unmatched
		// difficulty leaves the mode empty and the level unchanged.
		int nPlayLevel = GlobalData.gCurPlayLevel;

		switch (GlobalData.gDifficulty)
		{
			case 0: {
				strMissionMode = "MissionMode_Normal";
				--nPlayLevel; }
				break;
			case 1: {
				strMissionMode = "MissionMode_Normal";
				--nPlayLevel; }
				break;
			case 2: {
				strMissionMode = "MissionMode_Hard";
				--nPlayLevel; }
				break;
			case 3: {
				strMissionMode = "MissionMode_Extreme";
				--nPlayLevel; }
				break;
			case 4: {
				strMissionMode = "SurvivalMode_Normal";
				--nPlayLevel; }
				break;
			case 5: {
				strMissionMode = "SurvivalMode_Hard";
				--nPlayLevel; }
				break;
			case 6: {
				strMissionMode = "SurvivalMode_Extreme";
				--nPlayLevel;}
				break;
		}

		missionLoader.LoadXml(strMissionMode);

		// 지금 진행 중인 미션을 가져온다
		mission = missionLoader.GetMission(nPlayLevel);

		GlobalData.gPerfectScore = mission.BasicScore;

		// Only Weather 0 lets the gun position move.
		switch (mission.Weather)
		{
			case 0:
				GlobalData.gGunPosMovable = true;
				break;
			case 1:
				GlobalData.gGunPosMovable = false;
				break;
			default:
				GlobalData.gGunPosMovable = false;
				break;
		}

		switch (mission.Time)
		{
			case 0:
				// Int Random.Range excludes the max, so Time 0 and unknown times pick skybox 0, 1
				// or 2.
				GlobalData.gGameSkyBox = Random.Range(0, 3);
				RenderSettings.skybox = skybox[GlobalData.gGameSkyBox];
				break;

			case 1:
				RenderSettings.skybox = skybox[0];
				GlobalData.gGameSkyBox = 0;
				break;

			case 2:
				RenderSettings.skybox = skybox[1];
				GlobalData.gGameSkyBox = 1;
				break;

			case 3:
				RenderSettings.skybox = skybox[2];
				GlobalData.gGameSkyBox = 2;
				break;

			case 4:
				// Times 4 and 5 read elements 3 and 4, so for them the skybox array must hold at
				// least five materials.
				RenderSettings.skybox = skybox[3];
				GlobalData.gGameSkyBox = 3;
				break;

			case 5:
				RenderSettings.skybox = skybox[4];
				GlobalData.gGameSkyBox = 4;
				break;

			default:
				GlobalData.gGameSkyBox = Random.Range(0, 3);
				RenderSettings.skybox = skybox[GlobalData.gGameSkyBox];
				break;
		}

		// GunnerPos 0 means a random start: Range(1, 8) yields 1 to 7, and gStartGunPosRandom
		// records that the start was not fixed.
		if (mission.GunnerPos != 0)
		{
			GlobalData.gStartGunPos = mission.GunnerPos;
			GlobalData.gStartGunPosRandom = false;
		}
		else
		{
			GlobalData.gStartGunPos = Random.Range(1, 8);
			GlobalData.gStartGunPosRandom = true;
		}

		gameSystem.gameTime = mission.PlayTime;

		// CreateGameSystem reads the ourForces array that CreatePlayer fills, so this order must
		// be kept.
		CreatePlayer();
		CreateFighters();
		CreateGameSystem();
	}

	// 아군 생성
	public virtual void CreatePlayer ()
	{
		GameObject goOurForce = GameObject.Find("Player");
		OurForces scriptOurForce = (OurForces)goOurForce.GetComponent("OurForces");

		// prepare array about our forces' creation
		ourForces = new GameObject[mission.Formtype];
		scriptOurForce.oAlly = new Transform[mission.Formtype];

		Debug.Log("Formtype: " + mission.Formtype);

		Vector3[] positions = new Vector3[mission.Formtype];

		if (mission.Formtype == 1)
		{
			positions[0] = new Vector3(0, 0, 0);
		}
		else if (mission.Formtype == 2)
		{
			positions[0] = new Vector3(0, 0, 0);
			positions[1] = new Vector3(-30, -10, -30);
		}
		else if (mission.Formtype == 3)
		{
			positions[0] = new Vector3(0, 0, 0);
			positions[1] = new Vector3(-30, -10, -30);
			positions[2] = new Vector3(30, -20, -30);
		}
		else if (mission.Formtype == 4)
		{
			positions[0] = new Vector3(0, 0, 0);
			positions[1] = new Vector3(-30, -10, -30);
			positions[2] = new Vector3(30, -20, -30);
			positions[3] = new Vector3(-60, -30, -60);
		}
		else if (mission.Formtype == 5)
		{
			positions[0] = new Vector3(0, 0, 0);
			positions[1] = new Vector3(-30, -10, -30);
			positions[2] = new Vector3(30, -20, -30);
			positions[3] = new Vector3(-60, -30, -60);
			positions[4] = new Vector3(60, -40, -60);
		}

		// 플레이어가 나중에 생성되므로 역위치 보정을 시켜줌
		Vector3 playerReverse = positions[mission.PlayerID - 1];

		for (int i = 0; i < mission.Formtype; ++i)
		{
			positions[i] -= playerReverse;
		}
				
		for (int i = 0; i < mission.Formtype; ++i)
		{
			// 현재 플레이어인가?
			if (mission.PlayerID - 1 == i)
			{
				ourForces[i] = (GameObject)Instantiate(player_current, positions[i], Quaternion.identity);
				// The Player/CurPlayer/... lookups below depend on this name.
				ourForces[i].name = "CurPlayer";
			}
			else
			{
				ourForces[i] = (GameObject)Instantiate(player_ally, positions[i], Quaternion.identity);
			}

			// Parenting under Player is what makes those Find paths resolve.
			ourForces[i].transform.parent = goOurForce.transform;

			// allies
			scriptOurForce.oAlly[i] = ourForces[i].transform;
		}

		// search GunnerPos & select
		GameObject go = null;
		PlayerControl scriptPlayerControl = null;
		// Index i pairs with GunnerPos - 1, so GunnerPos 1 selects Pos1_Bombardier.
		string[] strPosName = new string[8] { "Pos1_Bombardier", "Pos2_Mate", "Pos3_TopTurret", "Pos4_Radio", "Pos5_Ballturret", "Pos6_BodyLeft", "Pos7_BodyRight", "Pos8_Backturret" };
		
		// SwitchingPostion 자동 초기화
		go = GameObject.Find("Player/CurPlayer/PlayerControl");
		if (go != null)
		{
			SwitchingPosition mainSwitchingPosition = (SwitchingPosition)go.GetComponent("SwitchingPosition");
			if (mainSwitchingPosition != null)
			{
				mainSwitchingPosition.oSwitchButton = GameObject.Find("PlayerGUI/SwitchingPosition");
			}
		}

		for (int i = 0; i < 8; ++i)
		{
			string szPath = "Player/CurPlayer/PlayerControl/" + strPosName[i] + "/Player";

			// set selected
			go = GameObject.Find(szPath);
			// Only the seat whose index equals GunnerPos - 1 stays active; with GunnerPos 0 none
			// of the eight is active here.
			go.SetActiveRecursively(mission.GunnerPos - 1 == i);

			// to add joystick scripts
			scriptPlayerControl = (PlayerControl)go.GetComponent("PlayerControl");
			// Every seat's PlayerControl gets both touch pads, whether or not it is active.
			scriptPlayerControl.shootTouchPad = (Joystick)GameObject.Find("PlayerGUI/TouchPad_Shoot").GetComponent("Joystick");
			scriptPlayerControl.boltTouchPad = (Joystick)GameObject.Find("PlayerGUI/TouchPad_Bolt").GetComponent("Joystick");
		}
	}

	// 적군 생성
	public virtual void CreateFighters ()
	{
		GameSystem gameSystem = (GameSystem)GameObject.Find("GameSystem").GetComponent("GameSystem");

		for (int i = 0; i < mission.Events.Length; ++i)
		{
			EventEntity eventEntity = mission.Events[i];

			// Type 1 spawns a fighter form, 2 attaches a destroy order to an existing form, and 3
			// spawns a Haunebu; other types are ignored. Events run in list order, so a type 2
			// must follow the event that filled its FormID.
			switch (eventEntity.Type)
			{
				// Fighter Form
				// 비행기 입장
				case 1:
					CreateFighterForm(gameSystem, eventEntity);
					break;

				// Destroy Trigger
				// 비행기의 특정 우리 군 격추 요청
				case 2:
					SetDestroyTrigger(eventEntity);
					break;

				// Haunebu
				// 허니비 생성/자동 미션 설정
				case 3:
					CreateHaunebu(gameSystem, eventEntity);
					break;
			}
		}

		// 이미 만들어진 contents 가 있을 수 있으니 콘텐츠 등록을 알려준다.
		WelriNorItemManager scriptItems = (WelriNorItemManager)GameObject.Find("ItemManager").GetComponent("WelriNorItemManager");
		// Runs once, after every event has been processed.
		scriptItems.EndPushFighters();
	}

	// 허니비 생성
	public virtual void CreateHaunebu (GameSystem scriptGameSystem, EventEntity @event)
	{
		// Spawned away from the formation at (500,500,500); its timing and approach angles are set
		// below.
		GameObject gameObject = (GameObject)Instantiate(haunebu, new Vector3(500, 500, 500), Quaternion.identity);

		// Fighter Form 리스트에 추가
		fighterForms[@event.FormID] = gameObject;

		HaunebuFlight scriptHaunebu = (HaunebuFlight)gameObject.GetComponent("HaunebuFlight");
		scriptHaunebu.itemTelescope = (GUITexture)GameObject.Find("PlayerGUI/Item_Telescope").GetComponent("GUITexture");
		scriptHaunebu.autoBriefingText = (GUIText)GameObject.Find("PlayerGUI/AutoBriefingText").GetComponent("GUIText");
		scriptHaunebu.oHealthBarBG = (GUITexture)GameObject.Find("PlayerGUI/HaunebuHealthBar").GetComponent("GUITexture");
		scriptHaunebu.oHealthBar = (GUITexture)GameObject.Find("PlayerGUI/HaunebuHealthBar_Red").GetComponent("GUITexture");

		scriptHaunebu.oStartPos = GameObject.Find("Player/StartPos").transform;
		scriptHaunebu.oOurForces = GameObject.Find("Player").transform;

		scriptHaunebu.fighterProximity = @event.Trigger;
		scriptHaunebu.startTime = @event.Time;

		// Hour is a clock position, so Hour 3 gives 90 degrees; a negative Hour uses Range(0,11),
		// which is 0 to 10, giving 0 to 300 degrees.
		if (@event.Hour >= 0)
			scriptHaunebu.horAngle = @event.Hour * 30;
		else
			scriptHaunebu.horAngle = Random.Range(0, 11) * 30;

		if (@event.Angle >= 0)
			scriptHaunebu.verAngle = @event.Angle;
		else
		{
			// Range(-3,3) yields -3 to 2, so -45 to 30 degrees; negatives wrap to 315, 330 or 345
			// to keep the angle non-negative.
			scriptHaunebu.verAngle = Random.Range(-3, 3) * 15;

			if (scriptHaunebu.verAngle < 0)
				scriptHaunebu.verAngle += 360;
		}

		// 목표수 증가
		scriptGameSystem.goalHaunebu++;
		scriptGameSystem.totalGoal++;
	}

	// Fighter Form 의 특정 우리군 격추 요청
	public virtual void SetDestroyTrigger (EventEntity @event)
	{
		// request target name
		GameObject fighterForm = (GameObject)fighterForms[@event.FormID];

		// set destroy target and options
		FighterForm scriptFighterForm = (FighterForm)fighterForm.GetComponent("FighterForm");
		scriptFighterForm.bDestroyOurForce = true;
		scriptFighterForm.destroyTime = @event.Time;
		// Target is 1-based in the data and becomes a 0-based index into the formation.
		scriptFighterForm.destroyOurForceIndex = @event.Target - 1;
		scriptFighterForm.destroyCount = (int)@event.Trigger;
	}

	// 이벤트 등록 저장
	public virtual void CreateGameSystem()
	{
		GameObject goGameSystem = GameObject.Find("GameSystem");
		GameSystem scriptGameSystem = (GameSystem)goGameSystem.GetComponent("GameSystem");
		// Passes the same array instance that CreatePlayer filled.
		scriptGameSystem.oOurForce = ourForces;
	}

	public virtual void Update()
	{
	}
}
