/*
 * Edits local copies of the music, effects, graphic, anti-aliasing, tilt-or-joypad, vibration and
 * tilt-speed settings, and commits them when leaving. Start loads fonts and textures and lays out
 * rects in a 480x320 layout. Update maps each flag to the style its toggle is drawn with, and
 * OnGUI flips flags on click and moves the speed slider. ButtonBack, reached from the back button
 * or the Android Escape key, copies every value into GlobalData, saves it through PlayerData and
 * returns to the main menu. The music toggle, and the effects toggle when switched on, also write
 * GlobalData at once.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorOption : MonoBehaviour
{
    public Texture2D textureFrame;

    //button
    public Texture2D[] textureBack = new Texture2D[2];
    public Texture2D[] textureOnOff = new Texture2D[2];
    public Texture2D[] textureTiltJoypad = new Texture2D[2];

    public Rect rectFrame;
    public Rect rectBack;
    public Rect rectBGMOnOff;
    public Rect rectFXOnOff;
    public Rect rectGraphicOnOff;
    public Rect rectTiltOnOff;
    public Rect rectVibeOnOff;
    public Rect rectAntiAliasing;

    public Rect rectLabelSoundBGM;
    public Rect rectLabelSoundFX;
    public Rect rectLabelCamera;
    public Rect rectLabelQuality;
    public Rect rectLabelAntiAliasing;
    public Rect rectLabelTiltSpeed;
    public Rect rectLabelVibration;

    public GUIStyle buttonBack;
    public GUIStyle buttonON;
    public GUIStyle buttonOFF;
    public GUIStyle buttonTilt;
    public GUIStyle buttonJoypad;
    public GUIStyle buttonCurBM;
    public GUIStyle buttonCurFX;
    public GUIStyle buttonCurGraphic;
    public GUIStyle buttonCurTilt;
    public GUIStyle buttonCurAntiAliasing;
    public GUIStyle buttonCurVibe;

    //slider
    public Texture2D textureSliderVar;
    public Texture2D textureSliderPos;

    public GUIStyle styleSliderVar;
    public GUIStyle styleSliderPos;

    public float hSliderValue;
    public Rect rectSlider;

    //value
    public int[] optSound = new int[2];
    /// <summary>
    /// Flags hold 0 or 1. Update draws any value other than 1 as off, or as joypad for tilt.
    /// optSound keeps music at index 0 and effects at index 1.
    /// </summary>
    public int optTiltOnOff = 1;
    /// <summary>
    /// Holds the tilt speed, with the same slider value written to both x and y.
    /// </summary>
    public Vector2 optTilt;
    public int optGraphic;
    public int optAntiAliasing;
    public int optVibe = 1;

    //fonts
    public float screenX;
    public float screenY;
    public GUIStyle fontHelvetica14Yellow;
    public GUIStyle fontHelvetica14White;

    void Start()
    {
        // The layout is authored for a 480x320 screen. Fixed rects go through
        // ScreenResolution.RectX, and each button takes its size from its texture.
        screenX = 480;
        screenY = 320;
        fontHelvetica14Yellow.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
        fontHelvetica14Yellow.normal.textColor = GlobalData.FontYellow;
        fontHelvetica14Yellow.alignment = TextAnchor.MiddleLeft;
        fontHelvetica14Yellow.wordWrap = true;

        fontHelvetica14White.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
        fontHelvetica14White.normal.textColor = Color.white;
        fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
        fontHelvetica14White.wordWrap = true;

        textureFrame = Resources.Load(WelriNorFilePath.TextureOptionFrame, typeof(Texture2D)) as Texture2D;

        textureBack[0] = Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D)) as Texture2D;
        textureBack[1] = Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D)) as Texture2D;

        textureOnOff[0] = Resources.Load(WelriNorFilePath.TextureOptionButtonONOFF1, typeof(Texture2D)) as Texture2D;
        textureOnOff[1] = Resources.Load(WelriNorFilePath.TextureOptionButtonONOFF2, typeof(Texture2D)) as Texture2D;

        textureTiltJoypad[0] = Resources.Load(WelriNorFilePath.TextureOptionButtonTiltJoypad1, typeof(Texture2D)) as Texture2D;
        textureTiltJoypad[1] = Resources.Load(WelriNorFilePath.TextureOptionButtonTiltJoypad2, typeof(Texture2D)) as Texture2D;

        //button
        buttonBack.normal.background = textureBack[0];
        buttonBack.active.background = textureBack[1];
        buttonON.normal.background = textureOnOff[0];
        buttonOFF.normal.background = textureOnOff[1];
        buttonTilt.normal.background = textureTiltJoypad[0];
        buttonJoypad.normal.background = textureTiltJoypad[1];

        //rect
        rectFrame = ScreenResolution.RectX(new Rect(0, 0, screenX, screenY));
        rectBGMOnOff = ScreenResolution.RectX(new Rect(70, 60, textureOnOff[0].width, textureOnOff[0].height));
        rectFXOnOff = ScreenResolution.RectX(new Rect(290, 60, textureOnOff[0].width, textureOnOff[0].height));
        rectGraphicOnOff = ScreenResolution.RectX(new Rect(70, 125, textureOnOff[0].width, textureOnOff[0].height));
        rectAntiAliasing = ScreenResolution.RectX(new Rect(290, 125, textureOnOff[0].width, textureOnOff[0].height));
        rectTiltOnOff = ScreenResolution.RectX(new Rect(70, 195, textureTiltJoypad[0].width, textureTiltJoypad[0].height));
        rectVibeOnOff = ScreenResolution.RectX(new Rect(290, 240, textureOnOff[0].width, textureOnOff[0].height));
        rectBack = ScreenResolution.RectX(new Rect(428, 15, textureBack[0].width, textureBack[0].height));

        // Each of these labels is h tall, shares its button's x and width, and ends at the
        // button's top edge. The anti-aliasing and tilt-speed labels use fixed layout rects
        // instead.
        float h = ScreenResolution.Height(20);
        rectLabelSoundBGM = new Rect(rectBGMOnOff.x, rectBGMOnOff.y - h, rectBGMOnOff.width, h);
        rectLabelSoundFX = new Rect(rectFXOnOff.x, rectFXOnOff.y - h, rectFXOnOff.width, h);
        rectLabelCamera = new Rect(rectGraphicOnOff.x, rectGraphicOnOff.y - h, rectGraphicOnOff.width, h);
        rectLabelQuality = new Rect(rectAntiAliasing.x, rectAntiAliasing.y - h, rectAntiAliasing.width, h);
        rectLabelAntiAliasing = ScreenResolution.RectX(new Rect(305, 165, 180, 20));
        rectLabelTiltSpeed = ScreenResolution.RectX(new Rect(60, 280, 180, 20));
        rectLabelVibration = new Rect(rectVibeOnOff.x, rectVibeOnOff.y - h, rectVibeOnOff.width, h);

        //slider
        textureSliderVar = Resources.Load(WelriNorFilePath.TextureOptionSliderVar, typeof(Texture2D)) as Texture2D;
        textureSliderPos = Resources.Load(WelriNorFilePath.TextureOptionSliderPos, typeof(Texture2D)) as Texture2D;
        styleSliderVar.normal.background = textureSliderVar;
        styleSliderPos.normal.background = textureSliderPos;
        // Left plus right padding add up to the scaled thumb texture width, which
        // GUI.HorizontalSlider uses as the thumb width when the style sets no fixed width.
        styleSliderPos.padding.left = (int)(ScreenResolution.Width(textureSliderPos.width) / 2);
        styleSliderPos.padding.right = (int)(ScreenResolution.Width(textureSliderPos.width) / 2);
        styleSliderPos.padding.top = (int)(ScreenResolution.Height(textureSliderPos.height) / 2);
        styleSliderPos.padding.bottom = (int)(ScreenResolution.Height(textureSliderPos.height) / 2);
        rectSlider = ScreenResolution.RectX(new Rect(60, 240, textureSliderVar.width, textureSliderVar.height));

        // These are starting styles only; Update reassigns every toggle style from the flags
        // before OnGUI draws each frame.
        buttonCurBM = buttonON;
        buttonCurFX = buttonON;
        buttonCurGraphic = buttonON;
        buttonCurTilt = buttonTilt;
        buttonCurAntiAliasing = buttonON;
    }

    /// <summary>
    /// Copies the saved settings from PlayerData into the local fields. The slider starts from
    /// optTilt.x, and Update later writes it into both axes.
    /// </summary>
    void InitOptionValue()
    {
        optSound = PlayerData.LoadOptionSound();
        optTiltOnOff = PlayerData.LoadOptionTiltOnOff();
        optTilt = PlayerData.LoadOptionTilt();
        optGraphic = PlayerData.LoadOptionGraphic();
        optAntiAliasing = PlayerData.LoadOptionAntiAliasing();
        optVibe = PlayerData.LoadOptionVibeOnOff();

        hSliderValue = optTilt.x;
    }

    /// <summary>
    /// Runs before OnGUI each frame, so the styles picked here are the ones the buttons are drawn
    /// with. A click that flips a flag in OnGUI shows its new style on the next frame.
    /// </summary>
    void Update()
    {
        //sound bm
        if (optSound[0] == 1)
            buttonCurBM = buttonON;
        else
            buttonCurBM = buttonOFF;

        //sound fx
        if (optSound[1] == 1)
            buttonCurFX = buttonON;
        else
            buttonCurFX = buttonOFF;

        //graphic
        if (optGraphic == 1)
            buttonCurGraphic = buttonON;
        else
            buttonCurGraphic = buttonOFF;

        //tilt
        if (optTiltOnOff == 1)
            buttonCurTilt = buttonTilt;
        else
            buttonCurTilt = buttonJoypad;

        //anti-aliasing
        if (optAntiAliasing == 1)
            buttonCurAntiAliasing = buttonON;
        else
            buttonCurAntiAliasing = buttonOFF;

        //vibe
        if (optVibe == 1)
            buttonCurVibe = buttonON;
        else
            buttonCurVibe = buttonOFF;

        //tilt speed
        optTilt.x = hSliderValue;
        // Both axes get the same speed, so a slider at 125 gives optTilt (125, 125).
        optTilt.y = hSliderValue;

        // On Android the Escape key takes the same save-and-leave path as the on-screen back
        // button.
        if (Application.platform == RuntimePlatform.Android)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
                ButtonBack ();
        }
    }

    void OnGUI()
    {
        GUI.DrawTexture(rectFrame, textureFrame);

        if (GUI.Button(rectBack, string.Empty, buttonBack))
            ButtonBack();

        // GUI.Button returns true only in the frame a click completes, so each branch flips its
        // flag once per click.
        if (GUI.Button(rectBGMOnOff, string.Empty, buttonCurBM))
        {
            if (optSound[0] == 0)
                optSound[0] = 1;
            else
                optSound[0] = 0;

            // Music takes effect at once: the global flag is written before PlayStopBGMusic is
            // sent up the hierarchy, so the receiver can read the new value.
            GlobalData.gOptionSoundBM = optSound[0];
            transform.SendMessageUpwards("PlayStopBGMusic");
        }

        if (GUI.Button(rectFXOnOff, string.Empty, buttonCurFX))
        {
            // Switching effects on writes the global flag before PlaySoundJamming is sent.
            // Switching off changes only the local value until ButtonBack.
            if (optSound[1] == 0)
            {
                optSound[1] = 1;
                GlobalData.gOptionSoundFX = optSound[1];
                transform.SendMessageUpwards("PlaySoundJamming");
            }
            else
                optSound[1] = 0;
        }

        // Turning the graphic, anti-aliasing or tilt setting on sends PlaySoundJamming as
        // feedback; turning it off is silent.
        if (GUI.Button(rectGraphicOnOff, string.Empty, buttonCurGraphic))
        {
            if (optGraphic == 0)
            {
                optGraphic = 1;
                transform.SendMessageUpwards("PlaySoundJamming");
            }
            else
                optGraphic = 0;
        }

        if (GUI.Button(rectAntiAliasing, string.Empty, buttonCurAntiAliasing))
        {
            if (optAntiAliasing == 0)
            {
                optAntiAliasing = 1;
                transform.SendMessageUpwards("PlaySoundJamming");
            }
            else
                optAntiAliasing = 0;
        }

        if (GUI.Button(rectTiltOnOff, string.Empty, buttonCurTilt))
        {
            if (optTiltOnOff == 0)
            {
                optTiltOnOff = 1;
                transform.SendMessageUpwards("PlaySoundJamming");
            }
            else
                optTiltOnOff = 0;
        }

        if (GUI.Button(rectVibeOnOff, string.Empty, buttonCurVibe))
        {
            // Turning vibration on vibrates the device once as feedback.
            if (optVibe == 0)
            {
                optVibe = 1;

                Handheld.Vibrate();
            }
            else
                optVibe = 0;
        }


        // Both font styles are shared by all labels, so alignment is set just before the labels
        // that need it. The white style is reset to MiddleLeft after the last label.
        fontHelvetica14White.alignment = TextAnchor.MiddleCenter;
        fontHelvetica14Yellow.alignment = TextAnchor.MiddleLeft;

        // Label texts come from MessageLoader.GetCommonMessage by numeric id.
        GUI.Label(rectLabelSoundBGM, MessageLoader.GetCommonMessage(75), fontHelvetica14White);
        GUI.Label(rectLabelSoundFX, MessageLoader.GetCommonMessage(76), fontHelvetica14White);
        GUI.Label(rectLabelCamera, MessageLoader.GetCommonMessage(77), fontHelvetica14White);
        GUI.Label(rectLabelQuality, MessageLoader.GetCommonMessage(78), fontHelvetica14White);
        GUI.Label(rectLabelAntiAliasing, MessageLoader.GetCommonMessage(79), fontHelvetica14Yellow);

        fontHelvetica14White.alignment = TextAnchor.MiddleCenter;
        GUI.Label(rectLabelTiltSpeed, MessageLoader.GetCommonMessage(80), fontHelvetica14White);
        GUI.Label(rectLabelVibration, MessageLoader.GetCommonMessage(87), fontHelvetica14White);

        fontHelvetica14White.alignment = TextAnchor.MiddleLeft;
        // The slider range is 25 to 225. The result is stored back in hSliderValue, and Update
        // copies it into optTilt.
        hSliderValue = GUI.HorizontalSlider(rectSlider, hSliderValue, 25, 225, styleSliderVar, styleSliderPos);
    }

    /// <summary>
    /// Commits every local value. Each is written to GlobalData and saved through PlayerData; then
    /// PlaySoundJamming is sent and LoadMenu returns to the main menu page.
    /// </summary>
    void ButtonBack()
    {
        //save sound 
        GlobalData.gOptionSoundBM = optSound[0];
        GlobalData.gOptionSoundFX = optSound[1];
        PlayerData.SaveOptionSound(optSound[0], optSound[1]);

        //save tilt
        GlobalData.gOptionTiltOnOff = optTiltOnOff;
        PlayerData.SaveOptionTiltOnOff(optTiltOnOff);

        //speed  
        GlobalData.gRotationSpeed.x = optTilt.x;
        GlobalData.gRotationSpeed.y = optTilt.y;
        PlayerData.SaveOptionTilt(optTilt);

        //anti-aliasing
        GlobalData.gOptionAntiAliasing = optAntiAliasing;
        // The anti-aliasing global is assigned and saved before GlobalData.SetAntiAliasing() runs;
        // that call takes no argument.
        PlayerData.SaveOptionAntiAliasing(GlobalData.gOptionAntiAliasing);
        GlobalData.SetAntiAliasing();

        GlobalData.gOptionGraphic = optGraphic;
        PlayerData.SaveOptionGraphic(optGraphic);

        //vibe
        GlobalData.gOptionVibeOnOff = optVibe;
        PlayerData.SaveOptionVibeOnOff(optVibe);

        transform.SendMessageUpwards("PlaySoundJamming");
        transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
    }

    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
