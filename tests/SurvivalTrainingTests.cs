/*
 * Covers survival runs and the training mission. Survival is opened from the Normal level page
 * through the crosshair and the survival button, and the page sets the difficulty and rank.
 * Training is stepped through its pages with taps, tilts and holds, then fired through to its end.
 */
using UnityEngine;
using Xunit;

/// <summary>Survival and training.</summary>
public class SurvivalTrainingTests
{
    /// <summary>
    /// Point tapped on the training window to move to the next page.
    /// </summary>
    static readonly Vector2 windowCentre = new Vector2(240, 160);

    [Fact]
    public void SurvivalWavesCarryHealthAndKillsUntilShotDownThenTheBestIsSaved()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        Game.OpenNormal(host, 7);
        host.Tap("Textures/MenuScene/Btn_Lv_Normal");
        host.Tap("Textures/MenuScene/Main_CrossHair");
        host.Tap(new Vector2(372, 292));   // survival
        // The page for mission 7 gives difficulty 4 to the survival run.
        Assert.Equal(4, GlobalData.gDifficulty);
        host.Tap("Textures/BX/Btn_Start");
        host.Frames(2);
        Assert.Equal("SurvivalMode", Engine.LoadedLevel);
        host.Tap("Textures/MenuScene/Btn_Ok");
        // Thirty seconds of fire shoot down the first wave's two fighters.
        host.Hold(MissionTests.firePad, 30);
        Assert.Equal(2, GlobalData.gTotalDestroyed);
        float health = GlobalData.gPlayerHealth;
        float money = PlayerData.GetMoney();

        // Twenty seconds later the loop level is 1, and both the kill count and the health carry
        // over unchanged.
        host.Wait(20);
        Assert.Equal(1, GlobalData.gSurvivalLoopLevel);
        Assert.Equal(2, GlobalData.gTotalDestroyed);
        Assert.Equal(health, GlobalData.gPlayerHealth);
        host.Tap("Textures/MenuScene/Btn_Ok");
        // At most 60 rounds of 5 seconds each, so 300 seconds. Ok is tapped whenever the goal
        // window is showing, and the loop stops once GameEnd loads.
        for (int i = 0; i < 60 && Engine.LoadedLevel != "GameEnd"; i++)
        {
            if (GlobalData.gShowingGameGoal) host.Tap("Textures/MenuScene/Btn_Ok");
            host.Wait(5);
        }

        Assert.Equal("GameEnd", Engine.LoadedLevel);
        float[] best = PlayerData.GetSurvivalScores();
        // Both bests are saved: the first above 0 and the second at least the 2 kills.
        Assert.True(best[0] > 0);
        Assert.True(best[1] >= 2);
        Assert.True(PlayerData.GetMoney() > money);
    }

    [Fact]
    public void SurvivalOfTheSecondNormalPagePlaysAsRankTwo()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        Game.OpenNormal(host, 13);
        host.Tap("Textures/MenuScene/Btn_Lv_Normal");
        // The swipe turns to the second Normal page, which gives play level 3 and rank 2.
        host.Swipe(new Vector2(300, 110), new Vector2(200, 110));
        host.Wait(1);
        host.Tap("Textures/MenuScene/Main_CrossHair");
        host.Tap(new Vector2(372, 292));   // survival
        Assert.Equal(3, GlobalData.gCurPlayLevel);
        Assert.Equal(2, GlobalData.gCurrentPlayRanks);   // what the run saves for the ranking
    }

    [Fact]
    public void SecondSurvivalRunStartsFromNoKills()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        // Leftover kill counts, difficulty 6 and play level 1 are set by hand, then LoadMenu with
        // PageMenuLoading loads SurvivalMode. Loading it must reset both counts to 0.
        GlobalData.gBF110G_Normal = 3;   // left by an earlier run
        GlobalData.gBF110G_Boss = 1;
        GlobalData.gDifficulty = 6;
        GlobalData.gCurPlayLevel = 1;
        GameObject.Find("Menu").SendMessage("LoadMenu", MenuManager.PageMenuLoading);
        host.Frames(3);
        Assert.Equal("SurvivalMode", Engine.LoadedLevel);
        Assert.Equal(0, GlobalData.gBF110G_Normal);
        Assert.Equal(0, GlobalData.gBF110G_Boss);
    }

    [Fact]
    public void TrainingPagesLessonsAndMissionSaveTheMedalAndOpenNormal()
    {
        Host host = Game.StartToTrainingRank();
        host.Tap("Textures/MissionMenu/Btn_Tutorial_Mission");
        host.Frames(2);
        GameSystemTraining training = GameObject.Find("GameSystem").GetComponent<GameSystemTraining>();
        TranningUILoader texts = new TranningUILoader();
        texts.LoadXml("TranningUI");
        // The first step's first message is drawn with each backslash turned into a line break.
        Assert.True(Game.Drawn(texts.GetStep(0).Messages[0].Msg.Replace("\\", "\n")));
        // Each tap on the window advances trainingPage by one, from 1 to 4.
        for (int page = 1; page <= 4; page++)
        {
            host.Tap(windowCentre);
            Assert.Equal(page, training.trainingPage);
        }
        // Tilts back and forth ten times and then levels out. Ten pairs of holds at two points
        // follow, and together they take the lesson to page 5.
        for (int i = 0; i < 10; i++) { host.Run("tilt 0.5 0.5 -0.7"); host.Wait(0.3f); host.Run("tilt -0.5 -0.5 -0.7"); host.Wait(0.3f); }
        host.Run("tilt 0 0 -1");
        for (int i = 0; i < 10; i++) { host.Hold(new Vector2(200, 240), 0.3f); host.Hold(new Vector2(140, 280), 0.3f); }
        Assert.Equal(5, training.trainingPage);
        host.Tap(windowCentre);
        host.Tap(windowCentre);
        // Two more taps, then the station window and the top turret, bring the training to page 8.
        host.Tap(new Vector2(30, 60));     // station window
        host.Tap(new Vector2(314, 133));   // top turret
        Assert.Equal(8, training.trainingPage);
        host.Tap(windowCentre);
        host.Tap("Textures/MenuScene/Btn_Ok");

        // After firing and ten seconds the game is back in the menu level. A training medal and
        // the first Normal medal are saved and money is above 10000, and a second later the Result
        // page is open.
        Game.AimAndFire(host, 150);
        host.Wait(10);
        Assert.Equal("menu", Engine.LoadedLevel);
        Assert.True(PlayerData.GetTrainingMedals() > 0);
        Assert.True(PlayerData.GetNormalMedals()[0] > 0);
        Assert.True(PlayerData.GetMoney() > 10000);
        host.Wait(1);
        Assert.True(Game.PageOpen("Result"));
    }
}
