/*
 * Works like the gun panel switcher, but over five aircraft objects. Start and SetStart make the
 * B-17 object the only active one. Each OnGUI button activates its own aircraft object and
 * deactivates the other four through SetActiveRecursively. The buttons share one row at y = 100,
 * with x starting at 40 and rising in steps of 82. The objects' active flags are the only state,
 * so after any click exactly one of the five is active.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyController_Speed : MonoBehaviour
{
    /// <summary>
    /// Each field must be assigned in the Inspector, because every method touches all five.
    /// </summary>
    public GameObject oB17;
    public GameObject oBF109G;
    public GameObject oFW190D;
    public GameObject oTA152;
    public GameObject oME262E;
    
    public void Start ()
    {
        oB17.SetActiveRecursively(true);
        oBF109G.SetActiveRecursively(false);
        oFW190D.SetActiveRecursively(false);
        oTA152.SetActiveRecursively(false);
        oME262E.SetActiveRecursively(false);
    }
    
    public void OnGUI ()
    {
        // GUI.Button returns true only for the click itself, so these toggles run once per press
        // rather than on every frame.
        if (GUI.Button(new Rect(40, 100, 80, 30), "B-17"))
        {
            oB17.SetActiveRecursively(true);
            oBF109G.SetActiveRecursively(false);
            oFW190D.SetActiveRecursively(false);
            oTA152.SetActiveRecursively(false);
            oME262E.SetActiveRecursively(false);
        }
        
        if (GUI.Button(new Rect(40+82, 100, 80, 30), "BF-109G"))
        {
            oB17.SetActiveRecursively(false);
            oBF109G.SetActiveRecursively(true);
            oFW190D.SetActiveRecursively(false);
            oTA152.SetActiveRecursively(false);
            oME262E.SetActiveRecursively(false);
        }
        
        if (GUI.Button(new Rect(40+164, 100, 80, 30), "FW-190D"))
        {
            oB17.SetActiveRecursively(false);
            oBF109G.SetActiveRecursively(false);
            oFW190D.SetActiveRecursively(true);
            oTA152.SetActiveRecursively(false);
            oME262E.SetActiveRecursively(false);
        }
        
        if (GUI.Button(new Rect(40+246, 100, 80, 30), "TA-152"))
        {
            oB17.SetActiveRecursively(false);
            oBF109G.SetActiveRecursively(false);
            oFW190D.SetActiveRecursively(false);
            oTA152.SetActiveRecursively(true);
            oME262E.SetActiveRecursively(false);
        }
        
        if (GUI.Button(new Rect(40+328, 100, 80, 30), "ME-262E"))
        {
            oB17.SetActiveRecursively(false);
            oBF109G.SetActiveRecursively(false);
            oFW190D.SetActiveRecursively(false);
            oTA152.SetActiveRecursively(false);
            oME262E.SetActiveRecursively(true);
        }
    }
    
    /// <summary>
    /// Identical to Start; it can be invoked later to make the B-17 object the sole active one
    /// again.
    /// </summary>
    public void SetStart ()
    {
        oB17.SetActiveRecursively(true);
        oBF109G.SetActiveRecursively(false);
        oFW190D.SetActiveRecursively(false);
        oTA152.SetActiveRecursively(false);
        oME262E.SetActiveRecursively(false);
    }
}
