/*
 * Lets the user switch between five panels, each a GameObject assigned in the Inspector, so that
 * exactly one is active at a time. Start and SetStart both reset to the bullet-speed panel. OnGUI
 * draws a row of five buttons, and each one activates its own panel and deactivates the other four
 * through SetActiveRecursively, which also switches the children. No field records which panel is
 * showing; that is known only from the objects' active flags in the scene.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyController_Gun : MonoBehaviour
{
    /// <summary>
    /// All five references must be assigned in the Inspector, because Start, SetStart and every
    /// button call into all five of them.
    /// </summary>
    public GameObject oGunBulletSpeed;
    public GameObject oGunFireRate;
    public GameObject oGunRecoil;
    public GameObject oGunJamming;
    public GameObject oGunTemperature;

    public void Start ()
    {
        oGunBulletSpeed.SetActiveRecursively(true);
        oGunFireRate.SetActiveRecursively(false);
        oGunRecoil.SetActiveRecursively(false);
        oGunJamming.SetActiveRecursively(false);
        oGunTemperature.SetActiveRecursively(false);
    }
    
    // Update is called once per frame
    public void Update ()
    {
    }
    
    public void OnGUI ()
    {
        // Each button is 80 pixels wide and the buttons are 82 pixels apart, which leaves a
        // 2-pixel gap; the fifth starts at 40 + 4 × 82 = 368.
        if (GUI.Button(new Rect(40, 100, 80, 30), "BulletSpeed"))
        {
            oGunBulletSpeed.SetActiveRecursively(true);
            oGunFireRate.SetActiveRecursively(false);
            oGunRecoil.SetActiveRecursively(false);
            oGunJamming.SetActiveRecursively(false);
            oGunTemperature.SetActiveRecursively(false);
        }
        
        if (GUI.Button(new Rect(40+82, 100, 80, 30), "Fire Rate"))
        {
            oGunBulletSpeed.SetActiveRecursively(false);
            oGunFireRate.SetActiveRecursively(true);
            oGunRecoil.SetActiveRecursively(false);
            oGunJamming.SetActiveRecursively(false);
            oGunTemperature.SetActiveRecursively(false);
        }
        
        if (GUI.Button(new Rect(40+164, 100, 80, 30), "Gun Recoil"))
        {
            oGunBulletSpeed.SetActiveRecursively(false);
            oGunFireRate.SetActiveRecursively(false);
            oGunRecoil.SetActiveRecursively(true);
            oGunJamming.SetActiveRecursively(false);
            oGunTemperature.SetActiveRecursively(false);
        }

        if (GUI.Button(new Rect(40+246, 100, 80, 30), "Jamming"))
        {
            oGunBulletSpeed.SetActiveRecursively(false);
            oGunFireRate.SetActiveRecursively(false);
            oGunRecoil.SetActiveRecursively(false);
            oGunJamming.SetActiveRecursively(true);
            oGunTemperature.SetActiveRecursively(false);
        }

        if (GUI.Button(new Rect(40+328, 100, 80, 30), "Temperature"))
        {
            oGunBulletSpeed.SetActiveRecursively(false);
            oGunFireRate.SetActiveRecursively(false);
            oGunRecoil.SetActiveRecursively(false);
            oGunJamming.SetActiveRecursively(false);
            oGunTemperature.SetActiveRecursively(true);
        }
    }
    
    /// <summary>
    /// Repeats Start's reset and can be called at any time to return to the bullet-speed panel.
    /// </summary>
    public void SetStart ()
    {
        oGunBulletSpeed.SetActiveRecursively(true);
        oGunFireRate.SetActiveRecursively(false);
        oGunRecoil.SetActiveRecursively(false);
        oGunJamming.SetActiveRecursively(false);
        oGunTemperature.SetActiveRecursively(false);
    }
}
