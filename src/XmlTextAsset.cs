using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The game's XML text assets (Resources/): the entries under the root element, in file order.
/// </summary>
public static class XmlTextAsset
{
	public static IEnumerable<XmlElement> Entries(string name)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(name, typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(textAsset.text);
		foreach (XmlElement node in xmlDoc.DocumentElement.ChildNodes)
			yield return node;
	}
}
