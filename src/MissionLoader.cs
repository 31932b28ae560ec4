/*
 * Reads a mission XML asset into MissionEntity objects. Each entry from XmlTextAsset.Entries
 * becomes one mission, and each of its child elements becomes one EventEntity. A missing attribute
 * reads as 0, or false for the flags. A present but non-numeric value makes the parse throw.
 * Missions keep file order and are fetched by 0-based index.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads a mission file (Resources/MissionMode_*, SurvivalMode_*, TrainingMission): one Mission
/// element per mission, holding one Event element per event.
/// </summary>
public class MissionLoader : MonoBehaviour
{
	private List<MissionEntity> missions = new List<MissionEntity>();

	public void LoadXml(string name)
	{
		// Clearing first means loading another file replaces the missions instead of adding to
		// them.
		missions.Clear();
		foreach (XmlElement node in XmlTextAsset.Entries(name))
		{
			MissionEntity mission = new MissionEntity();
			mission.BasicScore = GetInt(node, "BasicScore");
			mission.Weather = GetInt(node, "Weather");
			mission.Time = GetInt(node, "Time");
			mission.GunnerPos = GetInt(node, "GunnerPos");
			mission.PlayTime = GetInt(node, "PlayTime");
			mission.Formtype = GetInt(node, "Formtype");
			mission.PlayerID = GetInt(node, "PlayerID");
			List<EventEntity> events = new List<EventEntity>();
			// Every child element is read as an event, whatever its element name.
			foreach (XmlElement eventNode in node.ChildNodes)
			{
				EventEntity @event = new EventEntity();
				@event.Type = GetInt(eventNode, "Type");
				@event.FormID = GetInt(eventNode, "FormID");
				@event.Time = GetInt(eventNode, "Time");
				@event.Hour = GetInt(eventNode, "Hour");
				@event.Angle = GetInt(eventNode, "Angle");
				// Invariant culture makes "0.5" parse the same on a machine whose locale writes
				// decimals with a comma.
				@event.Trigger = float.Parse(Get(eventNode, "Trigger", "0"), CultureInfo.InvariantCulture);
				@event.Target = GetInt(eventNode, "Target");
				@event.Fighter = GetInt(eventNode, "Fighter");
				@event.Count = GetInt(eventNode, "Count");
				@event.GunType = GetInt(eventNode, "GunType");
				@event.AttackType = GetInt(eventNode, "AttackType");
				// Only the exact text "1" counts as true; "true" or "2" read as false.
				@event.Loop = Get(eventNode, "Loop", "0") == "1";
				@event.Item = Get(eventNode, "Item", "0") == "1";
				@event.Final = Get(eventNode, "Final", "0") == "1";
				events.Add(@event);
			}
			mission.Events = events.ToArray();
			missions.Add(mission);
		}
	}

	private static string Get(XmlElement node, string attribute, string defaultValue)
	{
		return node.HasAttribute(attribute) ? node.GetAttribute(attribute) : defaultValue;
	}

	private static int GetInt(XmlElement node, string attribute)
	{
		return int.Parse(Get(node, attribute, "0"), CultureInfo.InvariantCulture);
	}

	public MissionEntity GetMission(int index)
	{
		// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
		return missions[index];
	}
}
