using UnityEngine;

/// <summary>
/// Builds the fighter form of a type 1 mission event, for CreateMission, CreateSurvival and
/// CreateTraining: the form with its FighterForm set from the event the way CreateHaunebu sets a
/// Haunebu, and Count fighters of the event's type as its children, each pushed to the item manager.
/// </summary>
public static class FighterFormBuilder
{
	// The game systems' per-type goals, in fighter-code order.
	private static readonly string[] goalNames = {
		"goalBF109G_NORMAL", "goalBF109G_BOSS", "goalFW190D_NORMAL", "goalFW190D_BOSS", "goalTA152_NORMAL",
		"goalTA152_BOSS", "goalME262E_NORAML", "goalME262E_BOSS", "goalBF110G_NORMAL", "goalBF110G_BOSS" };

	/// <summary>
	/// prefabs in fighter-code order: bf109, bf109_boss, fw190d, fw190d_boss, ta152, ta152_boss,
	/// me262, me262_boss, bf110g, bf110g_boss.
	/// </summary>
	public static GameObject Create(GameObject fighterform, GameObject[] prefabs, EventEntity @event)
	{
		GameObject goForm = (GameObject)Object.Instantiate(fighterform, new Vector3(500, 500, 500), Quaternion.identity);

		FighterForm scriptForm = (FighterForm)goForm.GetComponent("FighterForm");
		scriptForm.itemTelescope = (GUITexture)GameObject.Find("PlayerGUI/Item_Telescope").GetComponent("GUITexture");
		scriptForm.autoBriefingText = (GUIText)GameObject.Find("PlayerGUI/AutoBriefingText").GetComponent("GUIText");
		scriptForm.oStartPos = GameObject.Find("Player/StartPos").transform;
		scriptForm.oOurForces = GameObject.Find("Player");
		scriptForm.itemManager = GameObject.Find("ItemManager").transform;

		scriptForm.startTime = @event.Time;
		scriptForm.fighterProximity = @event.Trigger;
		scriptForm.fighterGunType = @event.GunType;
		scriptForm.fighterAttackType = @event.AttackType;

		// The same rules as the Haunebu: 30 degrees per hour, random hour 0 to 10; a random
		// vertical angle -45 to 30 in 15-degree steps, negatives taken from 360.
		if (@event.Hour >= 0)
			scriptForm.horAngle = @event.Hour * 30;
		else
			scriptForm.horAngle = Random.Range(0, 11) * 30;

		if (@event.Angle >= 0)
			scriptForm.verAngle = @event.Angle;
		else
		{
			scriptForm.verAngle = Random.Range(-3, 3) * 15;
			if (scriptForm.verAngle < 0)
				scriptForm.verAngle += 360;
		}

		WelriNorItemManager scriptItems = (WelriNorItemManager)GameObject.Find("ItemManager").GetComponent("WelriNorItemManager");
		GameObject prefab = prefabs[@event.Fighter - 1];
		for (int i = 0; i < @event.Count; ++i)
		{
			// Fighters fly side by side, 15 apart, centred on the form.
			Vector3 offset = new Vector3((i - (@event.Count - 1) / 2.0f) * 15, 0, 0);
			GameObject goFighter = (GameObject)Object.Instantiate(prefab, goForm.transform.position + offset, Quaternion.identity);
			goFighter.transform.parent = goForm.transform;

			EachFighterFlight scriptFighter = (EachFighterFlight)goFighter.GetComponent("EachFighterFlight");
			scriptFighter.fighterLoop = @event.Loop;
			scriptFighter.isItem = @event.Item && i == 0;
			scriptFighter.isFinal = @event.Final && i == 0;

			scriptItems.PushFighter(goFighter);
		}
		return goForm;
	}

	/// <summary>
	/// 목표수 증가 on GameSystem, GameSystemSurvival or GameSystemTraining (the same fields in each):
	/// every fighter counts for totalGoal; looping ones also for their type's goal, as
	/// GetDestroyedFighter lowers them; a final target turns the final mode on.
	/// </summary>
	public static void RaiseGoals(MonoBehaviour gameSystem, EventEntity @event)
	{
		AddToGoal(gameSystem, "totalGoal", @event.Count);
		if (@event.Loop)
			AddToGoal(gameSystem, goalNames[@event.Fighter - 1], @event.Count);
		if (@event.Final)
			gameSystem.GetType().GetField("isFinalMode").SetValue(gameSystem, true);
	}

	private static void AddToGoal(MonoBehaviour gameSystem, string goal, int count)
	{
		System.Reflection.FieldInfo field = gameSystem.GetType().GetField(goal);
		field.SetValue(gameSystem, (int)field.GetValue(gameSystem) + count);
	}
}
