/*
 * Debug panel that shows GlobalData.gPlayerBulletSpeed and raises or lowers it by 1 with two
 * buttons.
 */
using UnityEngine;

public class HotKeyBulletSpeed : MonoBehaviour
{
	public GUIText textBulletSpeed;
	
	void Update()
	{
		textBulletSpeed.text = GlobalData.gPlayerBulletSpeed.ToString();
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 140, 100, 30), "Down -1"))
			SetBulletSpeed(false);
		if (GUI.Button(new Rect(155, 140, 100, 30), "Up +1"))
			SetBulletSpeed(true);
	}
	
	/// <summary>
	/// Lowering never goes below 1, so lowering 1 leaves it at 1.
	/// </summary>
	public void SetBulletSpeed(bool updown)
	{
		if (updown == true)
			GlobalData.gPlayerBulletSpeed += 1;
		else
		{
			GlobalData.gPlayerBulletSpeed -= 1;
			if (GlobalData.gPlayerBulletSpeed < 1)
				GlobalData.gPlayerBulletSpeed = 1;
		}
	}
	
}
