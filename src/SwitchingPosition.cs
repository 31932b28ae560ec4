/*
 * Shows exactly one of eight crew-position objects, chosen by a number from 1 to 8, and hides the
 * rest. The choice is recorded in GlobalData.gCurGunPos. Start reads the first position from
 * GlobalData.gStartGunPos, applies it through SwitchPosTo, and then looks up the main camera. Each
 * switch sends CheckGunStatus and SetInitAngle to the scripts under the newly active object. Each
 * switch also plays the position-change sound when bStarted is already true and
 * GlobalData.gOptionSoundFX is non-zero, so other code changes position simply by calling
 * SwitchPosTo.
 */
using UnityEngine;

public class SwitchingPosition : MonoBehaviour
{
	public GameObject oSwitchButton;
	public GameObject oBombardier;
	public GameObject oMate;
	public GameObject oTopTurret;
	public GameObject oRadio;
	public GameObject oBallTurret;
	public GameObject oBodyLeft;
	public GameObject oBodyRight;
	public GameObject oBackTurret;
	public Transform oMainCamera;
	public AudioClip switchSound;
	/// <summary>
	/// Set true at the end of every SwitchPosTo call; while it is still false the sound is not
	/// played, so the call from Start is silent if this begins false.
	/// </summary>
	public bool bStarted;
	private DrawCameraAngles oCamera;
	private GlobalData globalData;
	/// <summary>
	/// The 1 is overwritten in Start by GlobalData.gStartGunPos before any switch happens.
	/// </summary>
	private int gunPos = 1;

	
	void Start()
	{
		// AudioClip Setting
		audio.playOnAwake = false;
		// Replaces any clip set in the inspector, and is loaded before the SwitchPosTo call below
		// so that call can already put it on the AudioSource.
		switchSound = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Position_Change, typeof(AudioClip));
		
		gunPos = GlobalData.gStartGunPos;
		SwitchPosTo(gunPos);
		FindMainCam();
	}
	
	public void SwitchPosTo( int iPos )
	{
		// Stored before the switch picks a case, so a number outside 1 to 8 is still recorded and
		// may still play the sound, while no object is shown or hidden.
		GlobalData.gCurGunPos = iPos;
		
		// Play Sound
		if (switchSound)
		{
			audio.clip = switchSound;
			if (bStarted && GlobalData.gOptionSoundFX != 0)
				audio.Play();
		}
		bStarted = true;

		// Each case activates one object with all its children and deactivates the other seven;
		// the broadcasts come after activation because Unity does not deliver messages to inactive
		// objects. Example: iPos 3 leaves only oTopTurret active and sends its scripts
		// CheckGunStatus, then SetInitAngle.
		switch( iPos )
		{
		case 1 :
			oBombardier.SetActiveRecursively(true);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			// BroadcastMessage reaches every component under the object; with the default options
			// Unity logs an error if none of them has the method.
			oBombardier.BroadcastMessage("CheckGunStatus");
			oBombardier.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 2 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(true);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oMate.BroadcastMessage("CheckGunStatus");
			oMate.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 3 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(true);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oTopTurret.BroadcastMessage("CheckGunStatus");
			oTopTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 4 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(true);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oRadio.BroadcastMessage("CheckGunStatus");
			oRadio.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 5 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(true);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBallTurret.BroadcastMessage("CheckGunStatus");
			oBallTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 6 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(true);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(false);
			oBodyLeft.BroadcastMessage("CheckGunStatus");
			oBodyLeft.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 7 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(true);
			oBackTurret.SetActiveRecursively(false);
			oBodyRight.BroadcastMessage("CheckGunStatus");
			oBodyRight.BroadcastMessage("SetInitAngle");	// init angle
			break;
	
		case 8 :
			oBombardier.SetActiveRecursively(false);
			oMate.SetActiveRecursively(false);
			oTopTurret.SetActiveRecursively(false);
			oRadio.SetActiveRecursively(false);
			oBallTurret.SetActiveRecursively(false);
			oBodyLeft.SetActiveRecursively(false);
			oBodyRight.SetActiveRecursively(false);
			oBackTurret.SetActiveRecursively(true);
			oBackTurret.BroadcastMessage("CheckGunStatus");
			oBackTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
		}
	}
	
	public void FindMainCam()
	{
		// find camera setting
		oMainCamera = null;
		// Clearing the field first means every call finds the camera again by the MainCamera tag,
		// discarding any inspector value and picking up a camera that has replaced the old one.
		if (oMainCamera == null)
			if (GameObject.FindGameObjectWithTag("MainCamera"))
				oMainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		
		// If no object carries the MainCamera tag, oMainCamera is still null here and this line
		// throws; otherwise oCamera is the camera's DrawCameraAngles component, or null if it has
		// none.
		oCamera = (DrawCameraAngles)oMainCamera.GetComponent(typeof(DrawCameraAngles));
	}
}
