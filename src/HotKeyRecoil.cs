/*
 * Shows the value from GlobalData.CheckRecoil() every frame and lets two buttons move
 * GlobalData.gPlayerGunRecoil up or down by 0.1.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyRecoil : MonoBehaviour
{
    public GUIText textGunRecoil;
    
    // Update is called once per frame
    public void Update ()
    {
        textGunRecoil.text = GlobalData.CheckRecoil().ToString();
    }
    
    public void OnGUI ()
    {
        if(GUI.Button(new Rect(50, 100+40, 100, 30), "Down")) SetGunRecoil(false);
        if(GUI.Button(new Rect(155, 100+40, 100, 30), "Up")) SetGunRecoil(true);
    }
    
    public void SetGunRecoil(bool updown)
    {
        if(updown)
            GlobalData.gPlayerGunRecoil+=0.1f;
        else
        {
            GlobalData.gPlayerGunRecoil-=0.1f;
            // The floor is 0.1: lowering from 0.15 gives 0.05, which is raised back to 0.1.
            if(GlobalData.gPlayerGunRecoil<0.1f) GlobalData.gPlayerGunRecoil = 0.1f;
        }
    }
}
