/*
 * Each frame, unless the goal screen, pause or game end is active, turns touch-pad taps into
 * messages broadcast to this object and its children: a shoot-pad tap fires, no tap cools the gun,
 * and a bolt-pad tap restores it.
 */
using UnityEngine;

[System.Serializable]
public class PlayerControl : MonoBehaviour {
    	
	public Joystick shootTouchPad;
    public Joystick boltTouchPad;
	
	public void Update()
	{
		if(GlobalData.gShowingGameGoal || GlobalData.gGamePause)
			return;
		
		Joystick finger = null;
		if(!GlobalData.gGameEnd)
        {
		    if (shootTouchPad)
		    {
		        finger = shootTouchPad;
		        if(finger.tapCount >= 1)
					BroadcastMessage("Fire");
				else
					BroadcastMessage("ReduceGunTemperature");
		    }
		
            if (boltTouchPad)
            {
                finger = boltTouchPad;
                if (finger.tapCount >= 1)
                    BroadcastMessage("SetGunAvilable");
            }
        }
	}
}
