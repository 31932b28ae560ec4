/*
 * Runs the timed title sequence and then switches between the game's menu screens. Update advances
 * titlePage through CheckTitlePage, and OnGUI draws that page's full-screen texture through
 * ShowTitle. On Android the Welrinor page instead waits on a chain of native dialogs for SMS
 * authentication and a notice, and those dialogs report back through onDialogOk and
 * onDialogCancel. When titlePage reaches PageTitleStartGame, StartMenu sets isStarted, which ends
 * both title methods, and loads GlobalData.gMenuNum. LoadMenu then deactivates every menu
 * GameObject and activates one, sending it an init message and starting the matching background
 * music where needed.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Title page ids in display order; titlePage counts through them, and CheckTitlePage
    /// multiplies the current id by titleTimeOut to get that page's end time.
    /// </summary>
    public static int PageTitleElvitec;
    
    public static int PageTitleJaltavik 
        = 1;
    
    public static int PageTitleGameRank 
        = 2;
    
    public static int PageTitleWelrinor 
        = 3;
    
    public static int PageTitleStartGame 
        = 4;

    /// <summary>
    /// Menu ids passed to LoadMenu. PageMenuRanking and PageMenuTest have no branch there, so those
    /// two values reach LoadError and open the main menu.
    /// </summary>
    public static int PageMenuMain 
        = 1;
    
    public static int PageMenuDetail 
        = 2;
    
    public static int PageMenuStore 
        = 3;
    
    public static int PageMenuResult 
        = 4;
    
    public static int PageMenuLoading 
        = 5;
    
    public static int PageMenuRanking 
        = 6;
    
    public static int PageMenuHelp 
        = 7;
    
    public static int PageMenuOption 
        = 8;
    
    public static int PageMenuCreadits 
        = 9;
    
    public static int PageMenuCongrats 
        = 10;
    
    public static int PageMenuTest 
        = 11;
    
    public static int PageMenuStory 
        = 12;
    
    public static int PageMenuShop 
        = 13;
    
    /// <summary>
    /// Left at 0, so LoadMenu(0) opens the account page. PageTitleElvitec is 0 for the same reason.
    /// </summary>
    public static int PageMenuAccount;

    /// <summary>
    /// These copy the music type ids from WelriNorMenuBGMusic when the class initialises, so they stay
    /// in line with what PlaySound expects.
    /// </summary>
    public static int TypeSoundIntro 
        = WelriNorMenuBGMusic.TypeSoundIntro;
    
    public static int TypeSoundLobby 
        = WelriNorMenuBGMusic.TypeSoundLobby;
    
    public static int TypeSoundSuccess 
        = WelriNorMenuBGMusic.TypeSoundSuccess;
    
    public static int TypeSoundFailed 
        = WelriNorMenuBGMusic.TypeSoundFailed;

    /// <summary>
    /// Set by StartMenu; once it is true, Update and OnGUI stop calling the title methods.
    /// </summary>
    public bool isStarted;
    public WelriNorMenuBGMusic oSoundBGMusic;
    public MoGUISound oSoundUI;

    public GameObject oAccount;
    public GameObject oMainMenu;
    public GameObject oGameDetail;
    public GameObject oStore;
    public GameObject oResult;
    public GameObject oLoading;
    public GameObject oRanking;
    public GameObject oHelp;
    public GameObject oOption;
    public GameObject oCredits;
    public GameObject oCongrats;
    public GameObject oStory;
    public GameObject oShop;

    public Texture2D textureTitle;

    public Texture2D titleElvitec;
    public Texture2D titleJaltavik;
    public Texture2D titleMedalOfGunne;
    public Texture2D titleGameRankGuide;
    
    public Rect rectTitle;

    /// <summary>
    /// Seconds per title page, set to 3 in SetVars; page n ends once Time.timeSinceLevelLoad passes
    /// n * titleTimeOut.
    /// </summary>
    public float titleTimeOut;
    public int titlePage = 0;

    /// <summary>
    /// True while the authentication dialog chain is open, so CheckTitlePage does not reopen the
    /// prompt every frame; the notice callback clears it.
    /// </summary>
    public bool dialogShow = false;
    /// <summary>
    /// Passed to ElvitecSocket.sendSMSReceive; cancelling the page1 prompt sets it false, but only
    /// while authRetryCount is still 0.
    /// </summary>
    public bool sendSMS = true;

    /// <summary>
    /// Counts failed authentication attempts; once it reaches 3, the next failure shows the exit
    /// dialog instead of another retry.
    /// </summary>
    public int authRetryCount = 0;

    public virtual void Start()
    {
        // If the connection test fails, a native dialog tagged exit is shown, but the setup below
        // still runs. The process ends only when that dialog's OK reaches onDialogOk.
        if ( ElvitecSocket.tryConnect() == false ) {
            AndroidJavaClass  javaClass  = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity   = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

            if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                activity.Call( "showMessage" , "접속 실패" , "네트워크 연결이 불가능 합니다.\n프로그램을 종료합니다." , "확인" , "" , "exit" , 1 );
            }else { 
                activity.Call( "showMessage" , "Connection Failed" , "Network Unavailable\nExit program." , "OK" , "" , "exit" , 1 );
            }
        }

        GetReadyToStart();
        LoadTextures();
        SetVars();
    }

    public virtual void GetReadyToStart()
    {
        // Keyboard autorotation is turned off for all four orientations, so the on-screen keyboard
        // does not turn with the device.
        TouchScreenKeyboard.autorotateToPortrait = false;
        TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
        TouchScreenKeyboard.autorotateToLandscapeLeft = false;
        TouchScreenKeyboard.autorotateToLandscapeRight = false;

        GlobalData.SetInitOption();
    }

    public virtual void LoadTextures() 
    {
        titleJaltavik = (Texture2D)Resources.Load(WelriNorFilePath.TitleJaltavik, typeof(Texture2D));
        // titleMedalOfGunne is loaded from the Welrinor path and is the texture ShowTitle draws
        // for PageTitleWelrinor.
        titleMedalOfGunne = (Texture2D)Resources.Load(WelriNorFilePath.TitleWelrinor, typeof(Texture2D));
        titleElvitec = (Texture2D)Resources.Load(WelriNorFilePath.TitleElvitec, typeof(Texture2D));
        titleGameRankGuide = (Texture2D)Resources.Load(WelriNorFilePath.TitleGameRankGuide, typeof(Texture2D));
    }

    public virtual void SetVars() 
    {
        titleTimeOut = 3f;
        // The rect uses the screen size read at Start, so the title textures fill the screen as it
        // was at that moment.
        rectTitle = new Rect( 0 , 0 , Screen.width , Screen.height );
    }

    public virtual void CheckTitlePage()
    {
        if ( isStarted ) { return; }

        // Example with titleTimeOut 3: page 1 ends after 3 s, page 2 after 6 s and page 3 after 9
        // s. The increment at 9 s reaches 4, and ShowTitle then calls StartMenu.
        float startTime 
            = Time.timeSinceLevelLoad;

        // titlePage starts at PageTitleElvitec (0), so the first page ends as soon as any time has
        // passed.
        float endTime 
            = titlePage * titleTimeOut;

        if ( startTime > endTime ) { 
            // On Android the Welrinor page does not advance on the timer. It waits here until the
            // native dialog chain raises titlePage, or until the saved auth flag lets it move on.
            if ( titlePage == PageTitleWelrinor && Application.platform == RuntimePlatform.Android ) {
                if ( dialogShow == false ) { 
                    AndroidJavaClass  javaClass  = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject activity   = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
                    if ( PlayerData.GetSMSAuth() == false ) {
                        if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                            activity.Call( "showMessage" , "사용자 인증 안내" , "최초 1회에 한해 사용자 인증을 진행합니다. 수집항목(이용자의 전화번호, 게임버전, 결재기록)" , "확인" , "" , "page2" , 1 );
                        }else { 
                            activity.Call( "showMessage" , "User Authentication" , "The first one-time user authentication will start." , "Confirm" , "" , "page2" , 1 );
                        }
                        dialogShow = true;
                        // A timeScale of 0 pauses scaled game time until the notice branch of
                        // onDialogOk sets it back to 1.
                        Time.timeScale = 0;
                    }else { 
                        // Authentication is already saved, so the prompt is skipped: titlePage
                        // moves to PageTitleStartGame and the notice dialog opens.
                        titlePage++;
                        activity.Call( "showNoticeDialog" , "http://notice.example/link/sNotice/GP_welrinor_free.php" );
                    }

                }
            }else { 
                titlePage++;
            }
        }
    }

    public virtual void ShowTitle()
    {
        // Once the app has started before, the titles are skipped and StartMenu runs on the first
        // OnGUI call.
        if ( GlobalData.gAppStarted == true ) { 
            titlePage = PageTitleStartGame;
        }

        if ( titlePage == PageTitleElvitec ) {
            textureTitle = titleElvitec;
        }else if ( titlePage == PageTitleJaltavik) {
            textureTitle = titleJaltavik;
        }else if ( titlePage == PageTitleGameRank) {
            // Nothing new is drawn for PageTitleGameRank. The page steps straight to Welrinor, and
            // this frame redraws whatever textureTitle already holds, normally titleJaltavik.
            titlePage++;
        }else if ( titlePage == PageTitleWelrinor) {
            textureTitle = titleMedalOfGunne;
        }else if ( titlePage == PageTitleStartGame) {
            StartMenu();
        }else {
            // Any unexpected page value falls back to the first title texture and logs an error.
            textureTitle = titleElvitec;
            Debug.LogError("title page error!");
        }

        // At PageTitleStartGame textureTitle keeps its last value, so that title is drawn once
        // more in the frame where StartMenu runs.
        if ( textureTitle ) {
            GUI.DrawTexture( rectTitle , textureTitle );
        }
    }

    /// <summary>
    /// Each showMessage call carries a tag such as page1, page2, page3 or exit, and the branches
    /// below test for those same strings, so each answer leads to the next dialog.
    /// </summary>
    public virtual void onDialogOk( string userData )
    {
        AndroidJavaClass  javaClass  = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity   = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

        Debug.Log( "onDialogOk: " + userData );

        string _userData
            = userData;

        if ( _userData == "page1" ) {
            if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                activity.Call( "showMessage" , "사용자 인증 안내" , "최초 1회에 한해 사용자 인증을 진행합니다. 수집항목(이용자의 전화번호, 게임버전, 결재기록)" , "확인" , "" , "page2" , 1 );
            }else { 
                activity.Call( "showMessage" , "User Authentication" , "The first one-time user authentication will start. Requirements(User’s phone number, Game version, Billing records)" , "Confirm" , "" , "page2" , 1 );
            }

            // sendSMS is reset to true only while no attempt has failed; after a failure it keeps
            // whatever value it had.
            if ( authRetryCount == 0 ) { 
                sendSMS = true;
            }

        }else if ( _userData == "page2" ) {
            if ( ElvitecSocket.sendSMSReceive( sendSMS , GlobalData.gAppVersion ) == true ) {
                if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                    activity.Call( "showMessage" , "인증 완료" , "인증이 정상적으로 완료되었습니다. 감사합니다." , "확인" , "" , "page3" , 1 );
                }else { 
                    activity.Call( "showMessage" , "Authentication Completed" , "Authentication has been completed properly. Thank you." , "Confirm" , "" , "page3" , 1 );
                }
                // Saving the flag makes later runs take the skip branch in CheckTitlePage instead
                // of prompting again.
                PlayerData.SaveSMSAuth( true );
            }else {
                // Trace: failures with authRetryCount at 0, 1 and 2 each show a retry dialog
                // tagged page1 and add 1. The fourth failure, with the count at 3, shows a dialog
                // tagged exit.
                if ( authRetryCount < 3 ) {
                    if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                        activity.Call( "showMessage" , "인증 실패" , "인증이 정상처리 되지 않았습니다. 다시 시도해 주세요." , "확인" , "" , "page1" , 1 );
                    }else { 
                        activity.Call( "showMessage" , "Authentication Failed" , "Authentication has not been completed properly. Please try again." , "Confirm" , "" , "page1" , 1 );
                    }
                    authRetryCount++; 
                }else {
                    if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                        activity.Call( "showMessage" , "인증 실패" , "통신 문제로 인해 인증이 정상 처리되지 않았습니다. 아래 연락처로 문의 주시면 감사하겠습니다. 0000-0000(평일 오전 10시 ~ 오후 7시)" , "확인" , "" , "exit" , 1 );
                    }else { 
                        activity.Call( "showMessage" , "Authentication Failed" , "Authentication has not been completed properly due to communication problems. help@support.example." , "Confirm" , "" , "exit" , 1 );
                    }
                }
            }

        }else if ( _userData == "page3" ) {
            // This moves the title page on past Welrinor before the notice appears. The "notice"
            // callback raises it once more.
            titlePage++;
            activity.Call( "showNoticeDialog" , "http://notice.example/link/sNotice/GP_welrinor_free.php" );

        }else if ( _userData == "notice" ) {
            // Restores the time scale that CheckTitlePage set to 0, asks the server for the gift
            // box list and clears dialogShow.
            Time.timeScale = 1;
            titlePage++;
            ElvitecSocket.getGiftBoxList(GlobalData.gAppVersion);
            dialogShow = false;
 
        }else if ( _userData == "exit" ) {
            // Ends the app by killing its own process; every dialog tagged exit leads here.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

    }

    public virtual void onDialogCancel( string userData )
    {
        AndroidJavaClass  javaClass  = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity   = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

        Debug.Log( "onDialogCancel: " + userData );

        string _userData
            = userData;

        // Only page1 has a cancel branch. It shows the same page2 prompt as OK does, but sets
        // sendSMS false if no attempt has failed yet.
        if ( _userData == "page1" ) {
            if ( Application.systemLanguage == SystemLanguage.Korean ) { 
                activity.Call( "showMessage" , "사용자 인증 안내" , "최초 1회에 한해 사용자 인증을 진행합니다. 수집항목(이용자의 전화번호, 게임버전, 결재기록)" , "확인" , "" , "page2" , 1 );
            }else { 
                activity.Call( "showMessage" , "User Authentication" , "The first one-time user authentication will start. Requirements(User’s phone number, Game version, Billing records)" , "Confirm" , "" , "page2" , 1 );
            }

            if ( authRetryCount == 0 ) { 
                sendSMS = false;
            }
        }
    }
    
    public virtual void StartMenu()
    {
        // isStarted is set first so Update and OnGUI stop the title handling. gAppStarted is set
        // last, after LoadMenu, so LoadMain still sees false and fetches the high ranks on the
        // first load.
        isStarted = true;
        LoadMenu( GlobalData.gMenuNum );
        GlobalData.gAppStarted = true;
    }

    public virtual void PlaySoundBolt()
    {
        oSoundUI.PlayBolt();
    }

    public virtual void PlaySoundJamming()
    {
        oSoundUI.PlayJamming();
    }

    public virtual void PlaySoundFire()
    {
        oSoundUI.PlayFire();
    }

    public virtual void PlayStopBGMusic()
    {
        oSoundBGMusic.StopPlay();
    }

    public virtual void DisableMenu()
    {
        // Every one of the thirteen menu roots is deactivated so that LoadMenu can enable just
        // one. A missing reference only logs an error, and the remaining objects are still
        // handled.
        if ( oAccount ) { 
            oAccount.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no account object");
        }

        if ( oMainMenu ) { 
            oMainMenu.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no main object");
        }

        if ( oGameDetail ) { 
            oGameDetail.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no detail object");
        }

        if ( oStore ) { 
            oStore.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no store object");
        }

        if ( oResult ) { 
            oResult.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no result object");
        }

        if ( oLoading ) { 
            oLoading.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no loading object");
        }

        if ( oRanking ) { 
            oRanking.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no ranking object");
        }

        if ( oHelp ) { 
            oHelp.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no help object");
        }

        if ( oOption ) { 
            oOption.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no option object");
        }

        if ( oCredits ) { 
            oCredits.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error! no credits object");
        }

        if ( oCongrats ) { 
            oCongrats.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error!");
        }
        
        if ( oStory ) { 
            oStory.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error!");
        }
        
        if ( oShop ) { 
            oShop.SetActiveRecursively( false );
        }else { 
            Debug.LogError("error!");
        }
    }

    public virtual void LoadAccount()
    {
        oAccount.SetActiveRecursively( true );
        oAccount.SendMessage( "InitAccount" );
        // The account page sets gCurLoadedMenu to -1 rather than to its own id, 0.
        GlobalData.gCurLoadedMenu = -1;
    }

    public virtual void LoadMain()
    {
        // High ranks are fetched only until the first StartMenu call has finished.
        if ( GlobalData.gAppStarted == false ) { 
            GlobalData.GetHighRanks(0);
        }

        oMainMenu.SetActiveRecursively( true );
        oMainMenu.SendMessage( "SetUpgradeItems" );
        oSoundBGMusic.PlaySound( TypeSoundLobby );
        GlobalData.gCurLoadedMenu = PageMenuMain;

        if ( GlobalData.gInitMain == true ) {
            oMainMenu.SendMessage( "ResetMissionLock" );
        }
    }

    public virtual void LoadDetail()
    {
        oGameDetail.SetActiveRecursively( true );
        // The detail screen receives the level stored in GlobalData.gStartButtonLevel.
        oGameDetail.SendMessage( "SetLevel" , GlobalData.gStartButtonLevel );
        GlobalData.gCurLoadedMenu = PageMenuDetail;
    }

    public virtual void LoadStore()
    {
        // Store and Shop both send InitStore, each to its own object. Apart from Account, Main and
        // Detail, no load method updates gCurLoadedMenu.
        oStore.SetActiveRecursively( true );
        oStore.SendMessage( "InitStore" );
    }   

    public virtual void LoadResult()
    {
        oResult.SetActiveRecursively( true );
        oResult.SendMessage( "InitResult" );

        // gGameClear picks the result music: the success track when the game was cleared, the
        // failed track otherwise.
        if ( GlobalData.gGameClear == true ) { 
            oSoundBGMusic.PlaySound( TypeSoundSuccess );
        }else { 
            oSoundBGMusic.PlaySound( TypeSoundFailed );
        }
    }

    public virtual void LoadLoading()
    {
        oLoading.SetActiveRecursively( true );
        oLoading.SendMessage( "InitLoading" );
        // The loading screen stops the background music rather than choosing a track.
        oSoundBGMusic.StopPlay();
    }

    public virtual void LoadOption()
    {
        oOption.SetActiveRecursively( true );
        PlaySoundJamming();
        oOption.SendMessage( "InitOptionValue" );
    }

    public virtual void LoadCreadits()
    {
        oCredits.SetActiveRecursively( true );
        PlaySoundJamming();
        oCredits.SendMessage( "InitCredits" );
    }

    public virtual void LoadCongrats()
    {
        oCongrats.SetActiveRecursively( true );
        oCongrats.SendMessage( "InitCongrats" );
    }

    public virtual void LoadStory()
    {
        oStory.SetActiveRecursively( true );
        Debug.LogError("load story");
    }

    public virtual void LoadShop()
    {
        oShop.SetActiveRecursively( true );
        oShop.SendMessage( "InitStore" );
    }

    public virtual void LoadError( int index )
    {
        // index is ignored: any unmatched id, such as 6, 11 or a negative value, logs an error and
        // opens the main menu.
        Debug.LogError("error");
        LoadMain();
    }

    public virtual void LoadHelp()
    {
        oHelp.SetActiveRecursively( true );
    }

    public virtual void LoadMenu( int index )
    {
        // DisableMenu runs first so that only the chosen menu stays active.
        this.DisableMenu();

        if ( index == PageMenuAccount ) {
            LoadAccount();
        }else if ( index == PageMenuMain ) {
            LoadMain();
        }else if ( index == PageMenuDetail ) {
            LoadDetail();
        }else if ( index == PageMenuStore ) {
            LoadStore();
        }else if ( index == PageMenuResult ) {
            LoadResult();
        }else if ( index == PageMenuLoading ) {
            LoadLoading();
        }else if ( index == PageMenuHelp ) {
            LoadHelp();
        }else if ( index == PageMenuOption ) {
            LoadOption();
        }else if ( index == PageMenuCreadits ) {
            LoadCreadits();
        }else if ( index == PageMenuCongrats ) {
            LoadCongrats();
        }else if ( index == PageMenuStory ) {
            LoadStory();
        }else if ( index == PageMenuShop ) {
            LoadShop();
        }else {
            LoadError( index );
        }
    }

    public virtual void Update()
    {
        // Update advances the title timer and OnGUI draws the current page; both stop once
        // StartMenu sets isStarted.
        if ( false == isStarted ) {
            CheckTitlePage();
        }
    }

    public virtual void OnGUI()
    {
        if ( false == isStarted ) {
            ShowTitle();
        }
    }

    public virtual void Main()
    {
    }
}
