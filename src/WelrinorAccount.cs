/*
 * Runs an account check in Start before the main menu. Start loads and centers the popup; then
 * CheckAccountExist decides whether stored account slots need merging. If they do, windowType
 * becomes Warning and OnGUI shows the popup; otherwise StartGame runs at once. Clicking the
 * warning calls Merge, which switches windowType to Done or Error, and clicking either of those
 * calls StartGame. StartGame closes the popup, repairs the first medal of each difficulty and
 * sends LoadMenu for the main menu page.
 */
using UnityEngine;

[System.Serializable]
public class WelrinorAccount : MonoBehaviour
{
    static public int WinTypeError = -1;
    static public int WinTypeWarning = 1;
    static public int WinTypeDone = 2;

    static public TextAnchor fontAlignment = TextAnchor.LowerCenter;

    /// <summary>
    /// Starts open, so the popup shows until StartGame closes it.
    /// </summary>
    public bool isPopupWindowOpen = true;

    public Texture2D texturePopup;
    public Rect rectPopup;

    public GUIStyle stylePopupWindow;
    public GUIStyle buttonEmpty;

    public int windowType;


    //fonts
    public GUIStyle fontHelveticaWhite;

    void Start()
    {
        texturePopup = Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D)) as Texture2D;
        float windowWidth = texturePopup.width;
        float windowHeight = texturePopup.height;
        // Centers the popup in the 480x320 layout: a 300x200 texture lands at (90, 60) before
        // ScreenResolution.RectX.
        rectPopup = ScreenResolution.RectX(new Rect((480 - windowWidth) / 2, (320 - windowHeight) / 2, windowWidth, windowHeight));
        stylePopupWindow.normal.background = texturePopup;

        fontHelveticaWhite.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
        fontHelveticaWhite.normal.textColor = Color.white;
        fontHelveticaWhite.alignment = fontAlignment;
        fontHelveticaWhite.wordWrap = true;

        //check
        if (CheckAccountExist())
            windowType = WinTypeWarning;
        else
            StartGame();
    }


    //ac
    void InitAccount()
    {

    }

    bool CheckAccountExist()
    {
        // No stored player, or an account PlayerData already has, loads that account and returns
        // false. Otherwise slots 0 to 2 are counted, and the result is true only when at least one
        // slot counts.
        const int AccountCount = 3;

        int accountExistCount = 0;
        bool[] bExist = new bool[AccountCount];

        if (!WelriNorPlayerPrefs.CheckPlayerExist())
        {
            Debug.Log("no account exist");
            PlayerData.LoadPlayerAccount();
            return false;
        }
        else if (PlayerData.CheckAccountExist())
        {
            Debug.Log("no need to merge accounts");
            PlayerData.LoadPlayerAccount();
            return false;
        }
        else
        {
            for (int i = 0; i < AccountCount; i++)
            {
                // A slot counts only with a non-empty name and GetTrainingScores(i, 7) above 0.
                // For example, names in slots 0 and 2 with scores 15 and 0 give a count of 1.
                if (WelriNorPlayerPrefs.GetPlayerName(i) == string.Empty)
                {
                    bExist[i] = false;
                }
                else
                {
                    if (WelriNorPlayerPrefs.GetTrainingScores(i, 7) > 0)
                    {
                        bExist[i] = true;
                        accountExistCount++;
                    }
                    else
                    {
                        bExist[i] = false;
                    }
                }
            }

            if (accountExistCount > 0)
            {
                Debug.LogWarning("account exist, " + accountExistCount);
            }
            else
            {
                Debug.LogWarning("no need to merge accounts. create new one");
                // With no slot counted, a new account is created, and returning false sends Start
                // straight to StartGame.
                PlayerData.CreateNewAccount();
            }

            return accountExistCount > 0;
        }
    }

    void Merge()
    {
        // Reuses an existing MergeAccount component or adds one. The bool from StartMergingAccount
        // picks the window OnGUI draws next.
        MergeAccount mergeAccount = (MergeAccount)gameObject.GetComponent(typeof(MergeAccount));

        if (!mergeAccount)
        {
            gameObject.AddComponent(typeof(MergeAccount));
            mergeAccount = (MergeAccount)gameObject.GetComponent(typeof(MergeAccount));
        }

        if (mergeAccount.StartMergingAccount())
            windowType = WinTypeDone;
        else
            windowType = WinTypeError;
    }

    //Window 
    void WindowDone()
    {
        string doneString = string.Empty;
        if (Application.systemLanguage == SystemLanguage.Korean)
            doneString = "\t1개의 계정으로 통합되었습니다. 감사합니다.";
        else
            doneString = "Your accounts are integrated into one account. Thank you.";

        // The label and an empty button both cover the whole window in window-local coordinates,
        // so a click anywhere in the popup confirms it.
        Rect rectButton = new Rect(0, 0, rectPopup.width, rectPopup.height);

        fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
        GUI.Label(rectButton, doneString, fontHelveticaWhite);
        fontHelveticaWhite.alignment = fontAlignment;

        if (GUI.Button(rectButton, string.Empty, buttonEmpty))
            StartGame();
    }

    void WindowWarning()
    {
        string warningString = string.Empty;
        if (Application.systemLanguage == SystemLanguage.Korean)
            warningString = "현재 버전부터 3개의 계정이 1개로 통합되어 유료 구매 아이템 및 코인, 클리어 한 스테이지 가 합산됩니다.\n\n확인";
        else
            warningString = "In-App purchase items, coins, and cleared stages are added up because three accounts are integrated into one account from this version\n\nconfirm";

        Rect rectButton = new Rect(0, 0, rectPopup.width, rectPopup.height);

        fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
        GUI.Label(rectButton, warningString, fontHelveticaWhite);
        fontHelveticaWhite.alignment = fontAlignment;

        if (GUI.Button(rectButton, string.Empty, buttonEmpty))
            Merge();
    }

    void WindowError()
    {
        string errorString = "error!";

        Rect rectButton = new Rect(0, 0, rectPopup.width, rectPopup.height);

        fontHelveticaWhite.alignment = TextAnchor.MiddleCenter;
        GUI.Label(rectButton, errorString, fontHelveticaWhite);
        fontHelveticaWhite.alignment = fontAlignment;

        if (GUI.Button(rectButton, string.Empty, buttonEmpty))
        {
            // On error the stored account is loaded again, then the game starts as on success.
            PlayerData.LoadPlayerAccount();
            StartGame();
        }
    }

    //start
    void StartGame()
    {
        ClosePopupWindow();
        CheckMedalError();
        transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuMain);
    }

    /// <summary>
    /// Only index 0 of each difficulty is checked: a 0 medal with a positive score becomes 1, so
    /// normal medal 0 with score 1500 becomes medal 1. All three arrays are saved even when nothing
    /// changed.
    /// </summary>
    void CheckMedalError()
    {
        int[] normalMedals = PlayerData.GetNormalMedals();
        float[] normalScores = PlayerData.GetNormalScores();
        int[] hardMedals = PlayerData.GetHardMedals();
        float[] hardScores = PlayerData.GetHardScores();
        int[] extremeMedals = PlayerData.GetExtremeMedals();
        float[] extremeScores = PlayerData.GetExtremeScores();

        if (normalMedals[0] == 0 && normalScores[0] > 0) normalMedals[0] = 1;
        if (hardMedals[0] == 0 && hardScores[0] > 0) hardMedals[0] = 1;
        if (extremeMedals[0] == 0 && extremeScores[0] > 0) extremeMedals[0] = 1;

        PlayerData.SaveNormalMedals(normalMedals);
        PlayerData.SaveHardMedals(hardMedals);
        PlayerData.SaveExtremeMedals(extremeMedals);
    }

    void PopupWindow(int windowID)
    {
        // windowID is the windowType passed to GUI.Window. Any value other than the three types
        // draws the error window and logs.
        if (windowID == WinTypeError)
        {
            WindowError();
        }
        else if (windowID == WinTypeWarning)
        {
            WindowWarning();
        }
        else if (windowID == WinTypeDone)
        {
            WindowDone();
        }
        else
        {
            WindowError();
            Debug.LogError("win type error");
        }
    }

    void ClosePopupWindow()
    {
        isPopupWindowOpen = false;
    }

    void OnGUI()
    {
        if (isPopupWindowOpen)
        {
            // windowType doubles as the window id, so changing it in Merge makes the next call
            // draw a different body. The returned rect is stored back.
            rectPopup = GUI.Window(windowType, rectPopup, PopupWindow, string.Empty, stylePopupWindow);
            // GUI.enabled is cleared after the window call while the popup is open, and set back
            // to true once it closes.
            GUI.enabled = false;
        }
        else
            GUI.enabled = true;
    }

    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
