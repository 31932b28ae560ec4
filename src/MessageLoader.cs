using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The game's text table (Resources/Messages): common messages, item names and item details by index.
/// Nothing initialises it, so it loads its file on first use.
/// </summary>
public class MessageLoader
{
	private static Dictionary<int, string> commonMessages;
	private static Dictionary<int, string> itemNames;
	private static Dictionary<int, string> itemMessages;

	private static void LoadXml()
	{
		if (commonMessages != null) return;
		commonMessages = new Dictionary<int, string>();
		itemNames = new Dictionary<int, string>();
		itemMessages = new Dictionary<int, string>();

		foreach (XmlElement node in XmlTextAsset.Entries("Messages"))
		{
			int id = int.Parse(node.GetAttribute("id"));
			if (node.Name == "Common") commonMessages[id] = node.GetAttribute("Msg");
			else if (node.Name == "Item")
			{
				itemNames[id] = node.GetAttribute("Name");
				itemMessages[id] = node.GetAttribute("Msg");
			}
		}
	}

	public static string GetCommonMessage(int index) { LoadXml(); return commonMessages[index]; }
	public static string GetItemName(int index) { LoadXml(); return itemNames[index]; }
	public static string GetItemMessage(int index) { LoadXml(); return itemMessages[index]; }
}
