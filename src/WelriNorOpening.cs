/*
 * Shows the first message of the "StoryMessage_Normal" story XML as a centered, word-wrapped
 * yellow label, with a skip button that sends LoadMenu with the main menu page up the hierarchy.
 * Start loads the font and the skip texture and builds both rects in a 480x320 layout passed
 * through ScreenResolution.RectX. OnGUI draws them each frame.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorOpening : MonoBehaviour
{
    public float screenX;
    public float screenY;
    public Texture2D textureSkip;

    public Rect rectSkip;
    public GUIStyle buttonSkip;
    public string labelStory;
    public Rect rectLabelStory;
    public GUIStyle fontHelveticaBlack;

    StoryMsgLoader storyLoader = new StoryMsgLoader();

    void Start()
    {
        storyLoader.LoadXml("StoryMessage_Normal");

        screenX = 480;
        screenY = 320;

        fontHelveticaBlack.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
        fontHelveticaBlack.normal.textColor = GlobalData.FontYellow;
        fontHelveticaBlack.alignment = TextAnchor.MiddleCenter;
        fontHelveticaBlack.wordWrap = true;

        textureSkip = Resources.Load(WelriNorFilePath.TextureHelpSkip, typeof(Texture2D)) as Texture2D;
        rectSkip = ScreenResolution.RectX(new Rect(380, 195, textureSkip.width, textureSkip.height));
        buttonSkip.normal.background = textureSkip;

        // The 400-wide label is centered in the 480-wide layout: (480 - 400) / 2 = 40.
        rectLabelStory = ScreenResolution.RectX(new Rect((screenX - 400) / 2, 10, 400, 300));
        labelStory = storyLoader.GetLevel(-1).Messages[0].Msg;
    }

    void OnGUI()
    {
        // An empty message draws no label, but the skip button still shows.
        if (labelStory.Length > 0)
            GUI.Label(rectLabelStory, labelStory, fontHelveticaBlack);

        if (GUI.Button(rectSkip, string.Empty, buttonSkip))
            transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
    }

    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
