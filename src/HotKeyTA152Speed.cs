/*
 * The same two-value speed editor as the other aircraft panels, here for the TA152 normal and boss
 * speeds in GlobalData. Update refreshes the two GUIText labels every frame, and OnGUI maps the
 * Down and Up buttons to SetSpeed.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyTA152Speed : MonoBehaviour
{
    public GUIText textSpeed1;
    public GUIText textSpeed2;
    
    // Update is called once per frame
    public void Update ()
    {
        textSpeed1.text = GlobalData.gSpeed_TA152_NORMAL.ToString();
        textSpeed2.text = GlobalData.gSpeed_TA152_BOSS.ToString();
    }
    
    public void OnGUI ()
    {
        // The left column (x 50) lowers and the right column (x 155) raises; the top row (y 140)
        // edits the normal speed and the second row (y 175) the boss speed.
        if(GUI.Button(new Rect(50, 100+40, 100, 30), "Normal Down -1")) SetSpeed(false, 0);
        if(GUI.Button(new Rect(50, 100+75, 100, 30), "Boss Down -1")) SetSpeed(false, 1);
        if(GUI.Button(new Rect(155, 100+40, 100, 30), "Normal Up +1")) SetSpeed(true, 0);
        if(GUI.Button(new Rect(155, 100+75, 100, 30), "Boss Up +1")) SetSpeed(true, 1);
    }
    
    /// <summary>
    /// Index 0 is the normal speed and 1 the boss speed. Lowering stops at a floor of 1, and
    /// raising has no upper limit.
    /// </summary>
    public void SetSpeed(bool updown, int index)
    {
        if(index==0)
        {
            if(updown)
                GlobalData.gSpeed_TA152_NORMAL+=1;
            else
            {
                GlobalData.gSpeed_TA152_NORMAL-=1;
                if(GlobalData.gSpeed_TA152_NORMAL<1) GlobalData.gSpeed_TA152_NORMAL=1;
            }
        }
        else if(index==1)
        {
            if(updown)
                GlobalData.gSpeed_TA152_BOSS+=1;
            else
            {
                GlobalData.gSpeed_TA152_BOSS-=1;
                if(GlobalData.gSpeed_TA152_BOSS<1) GlobalData.gSpeed_TA152_BOSS=1;
            }
        }
    }
}
