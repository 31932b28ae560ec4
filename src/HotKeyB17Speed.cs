/*
 * Debug panel for two GlobalData values, gOurForceSpeed and gFighterStatRate. Update copies both
 * into the labels every frame. OnGUI's four buttons all go through SetSpeed, where index picks the
 * value and updown picks the direction.
 */
using UnityEngine;

public class HotKeyB17Speed : MonoBehaviour
{
	public GUIText textSpeed;
	public GUIText textRate;
	
	void Update()
	{
		textSpeed.text = GlobalData.gOurForceSpeed.ToString();
		textRate.text = GlobalData.gFighterStatRate.ToString();
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 140, 100, 30), "Down -1"))
			SetSpeed(false, 0);
		if (GUI.Button(new Rect(50, 205, 100, 30), "Rate Down -0.1"))
			SetSpeed(false, 1);
		if (GUI.Button(new Rect(155, 140, 100, 30), "Up +1"))
			SetSpeed(true, 0);
		if (GUI.Button(new Rect(155, 205, 100, 30), "Rate Up +0.1"))
			SetSpeed(true, 1);
	}
	
	/// <summary>
	/// Index 0 moves gOurForceSpeed by 1 and index 1 moves gFighterStatRate by 0.1. Lowering stops
	/// at 1 and 0.1, so a speed of 1 stays at 1. Any other index changes nothing.
	/// </summary>
	public void SetSpeed(bool updown, int index)
	{
		if (index == 0)
		{
			if (updown == true)
				GlobalData.gOurForceSpeed += 1;
			else
			{
				GlobalData.gOurForceSpeed -= 1;
				if (GlobalData.gOurForceSpeed < 1)
					GlobalData.gOurForceSpeed = 1;
			}
		}
		else if (index == 1)
		{
			if (updown == true)
				GlobalData.gFighterStatRate += 0.1f;
			else
			{
				GlobalData.gFighterStatRate -= 0.1f;
				if (GlobalData.gFighterStatRate < 0.1f)
					GlobalData.gFighterStatRate = 0.1f;
			}
		}
	}
	
	
}
