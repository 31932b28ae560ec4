/*
 * Displays GlobalData.gPlayerFireRate in a GUIText every frame and offers four buttons that raise
 * or lower it by 0.1 or 0.01 through SetGunRecoil.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyGunFireRate : MonoBehaviour
{
    public GUIText textGunFireRate;
    
    // Update is called once per frame
    public void Update ()
    {
        textGunFireRate.text = GlobalData.gPlayerFireRate.ToString();
    }
    
    public void OnGUI ()
    {
        if(GUI.Button(new Rect(50, 100+40, 100, 30), "Down -0.1")) SetGunRecoil(false, 0.1f);
        if(GUI.Button(new Rect(50, 100+75, 100, 30), "Down -0.01")) SetGunRecoil(false, 0.01f);
        if(GUI.Button(new Rect(155, 100+40, 100, 30), "Up +0.1")) SetGunRecoil(true, 0.1f);
        if(GUI.Button(new Rect(155, 100+75, 100, 30), "Up +0.01")) SetGunRecoil(true, 0.01f);
    }
    
    public void SetGunRecoil(bool updown, float rate)
    {
        if(updown)
            GlobalData.gPlayerFireRate+=rate;
        else
        {
            GlobalData.gPlayerFireRate-=rate;
            // Only a result below zero is corrected, and it becomes 0.01 rather than 0: 0.05 − 0.1
            // = −0.05 becomes 0.01, while a result of exactly 0 is kept.
            if(GlobalData.gPlayerFireRate<0) GlobalData.gPlayerFireRate = 0.01f;
        }
    }
}
