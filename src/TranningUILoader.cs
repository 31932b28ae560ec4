using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// One text of a training page: its TextAnchor name, its rect on the 480x320 layout and the text
/// (a backslash marks a line break).
/// </summary>
public class TrainingMessageEntity
{
	public string Align;
	public float Left;
	public float Top;
	public float Width;
	public float Height;
	public string Msg;
}

/// <summary>
/// The texts of one training page.
/// </summary>
public class TrainningStepEntity
{
	public TrainingMessageEntity[] Messages;
}

/// <summary>
/// Reads the training pages (Resources/TranningUI): one Message element per text, with its Step.
/// </summary>
public class TranningUILoader
{
	private List<TrainningStepEntity> steps = new List<TrainningStepEntity>();

	public void LoadXml(string name)
	{
		List<List<TrainingMessageEntity>> pages = new List<List<TrainingMessageEntity>>();
		foreach (XmlElement node in XmlTextAsset.Entries(name))
		{
			int step = int.Parse(node.GetAttribute("Step"));
			while (pages.Count <= step) pages.Add(new List<TrainingMessageEntity>());
			TrainingMessageEntity message = new TrainingMessageEntity();
			message.Align = node.GetAttribute("Align");
			message.Left = float.Parse(node.GetAttribute("Left"), CultureInfo.InvariantCulture);
			message.Top = float.Parse(node.GetAttribute("Top"), CultureInfo.InvariantCulture);
			message.Width = float.Parse(node.GetAttribute("Width"), CultureInfo.InvariantCulture);
			message.Height = float.Parse(node.GetAttribute("Height"), CultureInfo.InvariantCulture);
			message.Msg = node.GetAttribute("Msg");
			pages[step].Add(message);
		}
		steps.Clear();
		foreach (List<TrainingMessageEntity> page in pages)
		{
			TrainningStepEntity entity = new TrainningStepEntity();
			entity.Messages = page.ToArray();
			steps.Add(entity);
		}
	}

	public TrainningStepEntity GetStep(int page)
	{
		return steps[page];
	}
}
