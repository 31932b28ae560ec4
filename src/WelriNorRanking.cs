/*
 * Start calls an empty initializer and OnGUI draws nothing, so the declared fields aren't assigned
 * here. InitIPhoneRanking sends LoadMenu with the main menu page up the hierarchy.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorRanking : MonoBehaviour
{
    public Texture2D textureMainFrame;
    public Texture2D[] textureBack = new Texture2D[2];

    public GUIStyle buttonBack;

    public Rect rectBack;

    void Start()
    {
        InitWelriNorRanking();
    }

    void InitWelriNorRanking()
    {
    }

    void InitIPhoneRanking()
    {
        transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
    }

    void OnGUI()
    {
        
    }

    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
