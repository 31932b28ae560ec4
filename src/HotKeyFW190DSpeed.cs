/*
 * Shows and edits two shared FW190D speed values kept in GlobalData, a normal one and a boss one.
 * Update copies both into GUIText labels every frame, and four buttons call SetSpeed to step
 * either value by one.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyFW190DSpeed : MonoBehaviour
{
    public GUIText textSpeed1;
    public GUIText textSpeed2;
    
    // Update is called once per frame
    public void Update ()
    {
        textSpeed1.text = GlobalData.gSpeed_FW190D_NORMAL.ToString();
        textSpeed2.text = GlobalData.gSpeed_FW190D_BOSS.ToString();
    }
    
    public void OnGUI ()
    {
        if(GUI.Button(new Rect(50, 100+40, 100, 30), "Normal Down -1")) SetSpeed(false, 0);
        if(GUI.Button(new Rect(50, 100+75, 100, 30), "Boss Down -1")) SetSpeed(false, 1);
        if(GUI.Button(new Rect(155, 100+40, 100, 30), "Normal Up +1")) SetSpeed(true, 0);
        if(GUI.Button(new Rect(155, 100+75, 100, 30), "Boss Up +1")) SetSpeed(true, 1);
    }
    
    /// <summary>
    /// Index 0 selects the normal speed, 1 the boss speed, and any other index does nothing.
    /// Lowering clamps at 1, so 1 − 1 = 0 is set back to 1, while raising has no upper limit.
    /// </summary>
    public void SetSpeed(bool updown, int index)
    {
        if(index==0)
        {
            if(updown)
                GlobalData.gSpeed_FW190D_NORMAL+=1;
            else
            {
                GlobalData.gSpeed_FW190D_NORMAL-=1;
                if(GlobalData.gSpeed_FW190D_NORMAL<1) GlobalData.gSpeed_FW190D_NORMAL=1;
            }
        }
        else if(index==1)
        {
            if(updown)
                GlobalData.gSpeed_FW190D_BOSS+=1;
            else
            {
                GlobalData.gSpeed_FW190D_BOSS-=1;
                if(GlobalData.gSpeed_FW190D_BOSS<1) GlobalData.gSpeed_FW190D_BOSS=1;
            }
        }        
    }
}
