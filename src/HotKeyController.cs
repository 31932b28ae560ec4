/*
 * Tuning screen that switches between three panels (fighter, weapon, range). Each button activates
 * one object tree and deactivates the other two, and Start opens the fighter panel. A start button
 * asks the parents to load the loading page.
 */
using UnityEngine;

public class HotKeyController : MonoBehaviour
{
	public GameObject oFighter;
	public GameObject oWeapon;
	public GameObject oRange;
	
	void Start()
	{
		oFighter.SetActiveRecursively(true);
		oWeapon.SetActiveRecursively(false);
		oRange.SetActiveRecursively(false);
		// SetStart is sent after the tree is activated. The range panel is never sent one.
		oFighter.SendMessage("SetStart");	// set fighter script start
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(90, 65, 100, 30), "Fighter"))
		{
			oFighter.SetActiveRecursively(true);
			oWeapon.SetActiveRecursively(false);
			oRange.SetActiveRecursively(false);
			oFighter.SendMessage("SetStart");	// set fighter script start
		}
		if (GUI.Button(new Rect(195, 65, 100, 30), "Weapon"))
		{
			oFighter.SetActiveRecursively(false);
			oWeapon.SetActiveRecursively(true);
			oRange.SetActiveRecursively(false);
			oWeapon.SendMessage("SetStart");	// set weapon script start
		}
		if (GUI.Button(new Rect(300, 65, 100, 30), "Range"))
		{
			oFighter.SetActiveRecursively(false);
			oWeapon.SetActiveRecursively(false);
			oRange.SetActiveRecursively(true);
		}
		if (GUI.Button(new Rect(350, 260, 100, 30), "start"))
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuLoading);
	}
}
