/*
 * Debug panel for the BF109G speeds in GlobalData, normal and boss. Update shows both in their
 * labels every frame. The four OnGUI buttons call SetSpeed, where index 0 means normal, index 1
 * means boss, and updown picks raise or lower.
 */
using UnityEngine;

public class HotKeyBF109GSpeed : MonoBehaviour
{
	public GUIText textSpeed1;
	public GUIText textSpeed2;
	
	void Update()
	{
		textSpeed1.text = GlobalData.gSpeed_BF109G_NORMAL.ToString();
		textSpeed2.text = GlobalData.gSpeed_BF109G_BOSS.ToString();
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 140, 100, 30), "Normal Down -1"))
			SetSpeed(false, 0);
		if (GUI.Button(new Rect(50, 175, 100, 30), "Boss Down -1"))
			SetSpeed(false, 1);
		if (GUI.Button(new Rect(155, 140, 100, 30), "Normal Up +1"))
			SetSpeed(true, 0);
		if (GUI.Button(new Rect(155, 175, 100, 30), "Boss Up +1"))
			SetSpeed(true, 1);
	}
	
	/// <summary>
	/// Each step is 1, and lowering stops at 1. For example, a boss speed of 1 lowered stays at 1,
	/// and a speed of 5 lowered becomes 4.
	/// </summary>
	public void SetSpeed(bool updown, int index)
	{
		if (index == 0)
		{
			if (updown == true)
				GlobalData.gSpeed_BF109G_NORMAL += 1;
			else
			{
				GlobalData.gSpeed_BF109G_NORMAL -= 1;
				if (GlobalData.gSpeed_BF109G_NORMAL < 1)
					GlobalData.gSpeed_BF109G_NORMAL = 1;
			}
		}
		else if (index == 1)
		{
			if (updown == true)
				GlobalData.gSpeed_BF109G_BOSS += 1;
			else
			{
				GlobalData.gSpeed_BF109G_BOSS -= 1;
				if (GlobalData.gSpeed_BF109G_BOSS < 1)
					GlobalData.gSpeed_BF109G_BOSS = 1;
			}
		}
	}
	
	
}
