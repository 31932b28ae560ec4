using System.Collections.Generic;
using System.Xml;

/// <summary>
/// One story message; a backslash in Msg marks a line break.
/// </summary>
public class StoryMessageEntity
{
	public string Msg;
}

/// <summary>
/// The messages of one level, in file order: [0] intro, [1] every bomber saved, [2] some lost,
/// [3] only the player's bomber left. Level -1 (in the Normal file) holds the opening text.
/// </summary>
public class StoryLevelEntity
{
	public List<StoryMessageEntity> Messages = new List<StoryMessageEntity>();
}

/// <summary>
/// Reads a story file (Resources/StoryMessage_*): one Message element per message, with its Level.
/// </summary>
public class StoryMsgLoader
{
	private Dictionary<int, StoryLevelEntity> levels = new Dictionary<int, StoryLevelEntity>();

	public void LoadXml(string name)
	{
		levels.Clear();
		foreach (XmlElement node in XmlTextAsset.Entries(name))
		{
			int level = int.Parse(node.GetAttribute("Level"));
			StoryLevelEntity entity;
			if (!levels.TryGetValue(level, out entity))
			{
				entity = new StoryLevelEntity();
				levels[level] = entity;
			}
			StoryMessageEntity message = new StoryMessageEntity();
			message.Msg = node.GetAttribute("Msg");
			entity.Messages.Add(message);
		}
	}

	/// <summary>
	/// The level with that id (not its position in the file).
	/// </summary>
	public StoryLevelEntity GetLevel(int level)
	{
		return levels[level];
	}
}
