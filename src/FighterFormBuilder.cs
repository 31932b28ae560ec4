using UnityEngine;

/// <summary>
/// Builds the fighter form of a type 1 mission event, for CreateMission, CreateSurvival and
/// CreateTraining: the form with its FighterForm set from the event the way CreateHaunebu sets a
/// Haunebu, and Count fighters of the event's type as its children, each pushed to the item manager.
/// </summary>
public static class FighterFormBuilder
{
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
	/// 목표수 증가, on the game system's own fields: every fighter counts for totalGoal; a looping one
	/// also for its type's goal (the goals in fighter-code order), as GetDestroyedFighter lowers it;
	/// a final target turns the final mode on.
	/// </summary>
	public static void RaiseGoals(EventEntity @event, ref int totalGoal, ref bool isFinalMode,
		ref int bf109, ref int bf109Boss, ref int fw190d, ref int fw190dBoss, ref int ta152, ref int ta152Boss,
		ref int me262, ref int me262Boss, ref int bf110g, ref int bf110gBoss)
	{
		totalGoal += @event.Count;
		if (@event.Loop)
		{
			switch (@event.Fighter)
			{
				case 1: bf109 += @event.Count; break;
				case 2: bf109Boss += @event.Count; break;
				case 3: fw190d += @event.Count; break;
				case 4: fw190dBoss += @event.Count; break;
				case 5: ta152 += @event.Count; break;
				case 6: ta152Boss += @event.Count; break;
				case 7: me262 += @event.Count; break;
				case 8: me262Boss += @event.Count; break;
				case 9: bf110g += @event.Count; break;
				case 10: bf110gBoss += @event.Count; break;
			}
		}
		if (@event.Final)
			isFinalMode = true;
	}
}
