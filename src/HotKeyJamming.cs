/*
 * Edits four shared jamming counts in GlobalData.gGunJamming and shows each as an "N in 1000"
 * label. Start fills the shared array from GlobalData.CheckGunJamming(). Update writes all four
 * entries into the four GUIText labels every frame. OnGUI draws a Down/Up button pair for each
 * entry, and each pair calls SetGunJamming with its row index.
 */
using UnityEngine;

[System.Serializable]
public class HotKeyJamming : MonoBehaviour
{
    public GUIText[] textGunJamming;
    
    public HotKeyJamming()
    {
        // Update reads indices 0 to 3, so this array and GlobalData.gGunJamming both need at least
        // four entries.
        textGunJamming = new GUIText[4];
    }
    
    public void Start()
    {
        GlobalData.gGunJamming = GlobalData.CheckGunJamming();
    }
    
    public void Update()
    {
        textGunJamming[0].text = GlobalData.gGunJamming[0]+" in 1000 ";
        textGunJamming[1].text = GlobalData.gGunJamming[1]+" in 1000 ";
        textGunJamming[2].text = GlobalData.gGunJamming[2]+" in 1000 ";
        textGunJamming[3].text = GlobalData.gGunJamming[3]+" in 1000 ";
    }
    
    public void OnGUI()
    {
        ControlGunJamming();
    }
    
    public void ControlGunJamming()
    {
        // Rows sit 35 pixels apart (at 140, 175, 210 and 245), and row k edits entry k; the range
        // text on each Down button labels its row.
        if(GUI.Button(new Rect(50, 140, 100, 30), "0~50 Down")) SetGunJamming(false, 0);
        if(GUI.Button(new Rect(100+55, 140, 100, 30), "Up")) SetGunJamming(true, 0);
        if(GUI.Button(new Rect(50, 175, 100, 30), "50~100 Down")) SetGunJamming(false, 1);
        if(GUI.Button(new Rect(100+55, 175, 100, 30), "Up")) SetGunJamming(true, 1);
        if(GUI.Button(new Rect(50, 210, 100, 30), "100~150 Down")) SetGunJamming(false, 2);
        if(GUI.Button(new Rect(100+55, 210, 100, 30), "Up")) SetGunJamming(true, 2);
        if(GUI.Button(new Rect(50, 245, 100, 30), "150~200 Down")) SetGunJamming(false, 3);
        if(GUI.Button(new Rect(100+55, 245, 100, 30), "Up")) SetGunJamming(true, 3);
    }
    
    public void SetGunJamming(bool updown, int index)
    {
        if(updown)
            GlobalData.gGunJamming[index] = GlobalData.gGunJamming[index]+1;
        else
        {
            GlobalData.gGunJamming[index] = GlobalData.gGunJamming[index]-1;
            // This method never lets a count go below 0; raising has no cap.
            if(GlobalData.gGunJamming[index]<0) GlobalData.gGunJamming[index]=0;
        }
    }
}
