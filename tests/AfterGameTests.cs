/*
 * Tests the screens after a mission by writing the globals a finished game leaves and then loading
 * the ending or menu level directly, so no mission is played. AfterGame seeds that state on a new
 * account. LeaveLevel waits for the menu level and checks that it opens on the Result page. The
 * tests check the ending text and fall scene, the result art and pages, the rate popup payment,
 * the promotion after training and the paging of the fighter guide.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The ending levels, the results, the promotion and the fighter guide.</summary>
public class AfterGameTests
{
    /// <summary>The state a finished game leaves for the ending and result pages.</summary>
    static Host AfterGame(int difficulty, int level, bool clear)
    {
        // A new prefs file makes each run start as a new account; the globals below are written
        // only once the main menu is up, so anything startup writes to them is overwritten.
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        GlobalData.gDifficulty = difficulty;
        GlobalData.gCurPlayLevel = level;
        GlobalData.gGameClear = clear;
        GlobalData.gResultPage = clear ? 1 : 0;
        // Three of three forces saved and two destroyed Bf109G Normals give the numbers the result
        // tests check: two BF109_N icons and a total of 2 * gScoreBf109Nor.
        GlobalData.gGameResultTotalOurForces = 3;
        GlobalData.gSavedOurForces = 3;
        GlobalData.gBF109G_Normal = 2;
        GlobalData.gTotalDestroyed = 2;
        GlobalData.gMenuNum = 4;
        // Difficulty 1 gives scroll index 3 and difficulty 0 gives 2.
        GlobalData.gMainMenuScrollIndex = difficulty > 0 ? 3 : 2;   // the rank the game was picked from
        GlobalData.gDetailOpen = true;                              // in the detail window
        return host;
    }

    static void LeaveLevel(Host host)
    {
        // Polls in one-second steps for at most 20 seconds; the assert that follows reports the
        // level actually loaded if the ending never hands back.
        for (int i = 0; i < 20 && Engine.LoadedLevel != "menu"; i++) host.Wait(1);
        Assert.Equal("menu", Engine.LoadedLevel);
        // Two frames let the menu build its pages before the Result page is looked up.
        host.Frames(2);
        Assert.True(Game.PageOpen("Result"));
    }

    [Fact]
    public void EndingShowsTheStoryOrTheFallThenFadesToTheResults()
    {
        Host host = AfterGame(1, 3, true);
        GlobalData.gPlayerPerfectHealth = 1000;
        GlobalData.gPlayerHealth = 300;   // badly hit: the bombers burn
        Engine.LoadLevel("GameEnd");
        host.Wait(1);
        // Difficulty 1 with level 3 is expected to give the "Normal mission 3:" heading, and the
        // cleared story line is expected at the end of the same drawn text.
        Assert.Contains(Engine.Drawn, d => d.text.StartsWith("Normal mission 3:") && d.text.EndsWith("Every bomber came home. Command is proud of your gunnery."));
        Assert.Contains(Engine.Objects, o => o.GetComponent<EndSceneOurForces>() != null && o.GetComponent<EndSceneOurForces>().oExplosion.enabled);
        LeaveLevel(host);

        // An uncleared game at difficulty 2, level 5 must show the Failed object and no label with
        // text.
        host = AfterGame(2, 5, false);
        Engine.LoadLevel("GameEnd");
        host.Wait(1);
        Assert.NotNull(GameObject.Find("Failed"));
        Assert.DoesNotContain(Engine.Drawn, d => d.kind == "label" && d.text.Length > 0);
        LeaveLevel(host);

        // Level 25 goes through GameEndFinal, which is checked by common message 84 instead of a
        // mission heading.
        host = AfterGame(2, 25, true);
        Engine.LoadLevel("GameEndFinal");
        host.Wait(1);
        Assert.True(Game.Drawn(MessageLoader.GetCommonMessage(84)));
        LeaveLevel(host);
    }

    [Fact]
    public void ResultsDrawABf110GBossWithTheBf110GArt()
    {
        Host host = AfterGame(1, 3, true);
        // With one Bf110G boss and the two Bf109G Normals, exactly one ME262_N result texture must
        // be drawn and no BF109_B texture.
        GlobalData.gBF110G_Boss = 1;
        Engine.LoadLevel("menu");
        host.Wait(3);
        Assert.Equal(1, Engine.Drawn.Count(d => d.text == WelriNorFilePath.TextureResultME262_N));
        Assert.DoesNotContain(Engine.Drawn, d => d.text == WelriNorFilePath.TextureResultBF109_B);
    }

    [Fact]
    public void ResultsPageThroughTheRecordBonusAndPayThenTheMenuRateOkPays3000()
    {
        Host host = AfterGame(1, 3, true);
        Engine.LoadLevel("menu");   // as the ending hands back to level 0
        host.Wait(3);
        Assert.Equal("showRatePopup", Engine.Dialog.method);
        float money = PlayerData.GetMoney();
        host.Answer(true);
        Assert.Contains(Engine.openedUrls, u => u.StartsWith("market://"));
        Assert.Equal(money + 3000, PlayerData.GetMoney());
        Assert.True(Game.Drawn("Shoot Down Record"));
        Assert.Equal(2, Engine.Drawn.Count(d => d.text == WelriNorFilePath.TextureResultBF109_N));
        // The total's value is the drawn entry right after the "total : " label.
        int total = Engine.Drawn.ToList().FindIndex(d => d.text == "total : ");
        Assert.Equal((2 * GlobalData.gScoreBf109Nor).ToString(), Engine.Drawn[total + 1].text);

        // Each OK tap moves on one result page: record, bonus, total, then the main menu; waits of
        // three seconds let each page finish counting.
        host.Tap(WelriNorFilePath.TextureButtonOK1);
        host.Wait(3);
        Assert.True(Game.Drawn("Bonus Score"));
        host.Tap(WelriNorFilePath.TextureButtonOK1);
        host.Wait(3);
        Assert.True(Game.Drawn("Total: "));
        host.Tap(WelriNorFilePath.TextureButtonOK1);
        Assert.True(Game.PageOpen("MainMenu"));
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("exception"));

        // The bonus counts up one step (2 %) every 0.6 s, however many GUI passes draw the page.
        host = AfterGame(1, 3, true);
        // With a life score of 1000, three seconds at one 2 % step every 0.6 s is 5 steps, 10 %,
        // or 100; the range up to 120 allows one extra step.
        GlobalData.gLifeScore = 1000;
        Engine.LoadLevel("menu");
        host.Wait(3);
        host.Answer(true);
        host.Tap(WelriNorFilePath.TextureButtonOK1);
        host.Wait(3);
        int life = Engine.Drawn.ToList().FindIndex(d => d.text == "Life :");
        Assert.InRange(int.Parse(Engine.Drawn[life + 1].text), 100, 120);
    }

    [Fact]
    public void ClearedTrainingPromotesWithTheCloverThenTheMenu()
    {
        // Difficulty 0 and level 0 make a cleared training game; the dialog the result page raises
        // is declined so no payment or link gets in the way.
        Host host = AfterGame(0, 0, true);
        GameObject.Find("Menu").SendMessage("LoadMenu", MenuManager.PageMenuResult);
        host.Answer(false);
        // Taps OK on at most three pages, four seconds apart, stopping as soon as the Congrats
        // page opens.
        for (int page = 0; page < 3 && !Game.PageOpen("Congrats"); page++)
        {
            host.Wait(4);
            host.Tap(WelriNorFilePath.TextureButtonOK1);
        }
        Assert.True(Game.PageOpen("Congrats"));
        Assert.True(Game.Drawn(MessageLoader.GetCommonMessage(63)));
        // A tap anywhere on the Congrats page shows item name 17; a second tap goes to the main
        // menu.
        host.Tap(new Vector2(240, 160));
        host.Frames(2);
        Assert.True(Game.Drawn(MessageLoader.GetItemName(17)));
        host.Tap(new Vector2(240, 160));
        Assert.True(Game.PageOpen("MainMenu"));
    }

    [Fact]
    public void FighterGuideTurnsItsPagesThenReturnsToTheMainMenu()
    {
        // The training rank's detail window holds the tutorial info button that loads the Fighters
        // level.
        Host host = Game.StartToTrainingRank();
        host.Tap("Textures/MissionMenu/Btn_Tutorial_Info");
        Assert.Equal("Fighters", Engine.LoadedLevel);
        host.Frames(2);
        Assert.True(Game.Drawn("Medal Bonus (Mission Mode Only)"));
        HelpFighters guide = GameObject.Find("HelpFighters").GetComponent<HelpFighters>();
        // Nine taps move fighterIndex from 0 up to 9, one tap each, and the tenth tap leaves for
        // the menu.
        for (int page = 1; page <= 9; page++)
        {
            host.Tap(new Vector2(240, 160));
            Assert.Equal(page, guide.fighterIndex);
        }
        host.Tap(new Vector2(240, 160));
        Assert.Equal("menu", Engine.LoadedLevel);
        host.Frames(2);
        Assert.True(Game.PageOpen("MainMenu"));
    }
}
