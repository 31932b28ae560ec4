/*
 * Cycles the same eight position objects on a timer with no player input. Start sets a random
 * starting position. Update then drives a two-state machine on whole seconds since the level
 * loaded: wait turns to change when the seconds reach a multiple of term. Change then advances
 * gunPos by one, wrapping from 8 to 1, once the remainder is 1. Unlike the manual switcher, this
 * broadcasts only SetInitAngle and uses no sound or global state.
 */
using UnityEngine;

public class SwitchingPositionAuto : MonoBehaviour
{
	public GameObject oBombardier;
	public GameObject oMate;
	public GameObject oTopTurret;
	public GameObject oRadio;
	public GameObject oBallTurret;
	public GameObject oBodyLeft;
	public GameObject oBodyRight;
	public GameObject oBackTurret;
	/// <summary>
	/// Public, but reset to wait in Start; Update hands it to ChangePosAuto every frame.
	/// </summary>
	public ChangeGunnerPos curStatus;
	/// <summary>
	/// Must be at least 2: a value of 0 makes the modulo in ChangePosAuto throw, and a value of 1
	/// keeps the remainder at 0, so the change state never switches.
	/// </summary>
	public int term = 5;	// second
	private int gunPos = 1;
	
	
	void Start()
	{
		// Current State
		curStatus = ChangeGunnerPos.wait;
	
		// Initial Gun State
		gunPos = UnityEngine.Random.Range(1, 9);
		SwitchPosTo(gunPos);
	}
	
	public void SwitchPosTo( int iPos )
	{
		// A number outside 1 to 8 matches no case and leaves every object as it was.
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
			oBackTurret.BroadcastMessage("SetInitAngle");	// init angle
			break;
		}
	}
	
	void Update()
	{
		ChangePosAuto(curStatus);
	}
	
	public void ChangePosAuto(ChangeGunnerPos status)
	{
		// Many frames share one whole-second value, so splitting the work into two states keeps a
		// second from switching more than once. Example with term 5: at 5 s wait turns to change,
		// at 6 s the position advances and wait resumes, then again at 10 and 11 s, so switches
		// fall every 5 s.
		int time = (int)Time.timeSinceLevelLoad;
		int residual = time % term;
		switch( status )
		{
		case ChangeGunnerPos.wait:
			// The time >= term test stops second 0, whose remainder is also 0, from starting a
			// change.
			if( time >= term && residual == 0)
				curStatus = ChangeGunnerPos.change;
			break;
		case ChangeGunnerPos.change:
			// If a long frame skips the second with remainder 1, the switch waits a whole further
			// cycle of term seconds.
			if( residual == 1)
			{
				gunPos++;
				if( gunPos > 8 )
					gunPos = 1;
				SwitchPosTo(gunPos);
				curStatus = ChangeGunnerPos.wait;
			}
			break;
		}
	}
	
}
