/*
 * Same pattern as the fire-rate panel, but for GlobalData.gBulletTempRate. Update mirrors the
 * value into a GUIText every frame, and four buttons step it by ±0.1 or ±0.01 through
 * SetGunTemperature.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyGunTemperature : MonoBehaviour
{
    public GUIText textGunTemperature;
    
    // Update is called once per frame
    public void Update ()
    {
        textGunTemperature.text = GlobalData.gBulletTempRate.ToString();
    }
    
    public void OnGUI ()
    {
        if(GUI.Button(new Rect(50, 100+40, 100, 30), "Down -0.1")) SetGunTemperature(false, 0.1f);
        if(GUI.Button(new Rect(50, 100+75, 100, 30), "Down -0.01")) SetGunTemperature(false, 0.01f);
        if(GUI.Button(new Rect(155, 100+40, 100, 30), "Up +0.1")) SetGunTemperature(true, 0.1f);
        if(GUI.Button(new Rect(155, 100+75, 100, 30), "Up +0.01")) SetGunTemperature(true, 0.01f);
    }
    
    public void SetGunTemperature(bool updown, float rate)
    {
        if(updown)
            GlobalData.gBulletTempRate+=rate;
        else
        {
            GlobalData.gBulletTempRate-=rate;
            // A negative result is reset to 0.01, so 0.03 − 0.1 = −0.07 becomes 0.01; increases
            // have no upper bound.
            if(GlobalData.gBulletTempRate<0) GlobalData.gBulletTempRate = 0.01f;
        }
    }
}
