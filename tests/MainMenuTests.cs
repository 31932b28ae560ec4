/*
 * Tests the main menu. The difficulty tabs must set the difficulty and the carousel index, More
 * Games must open its URL, and a swipe must reach the training rank, whose detail window starts
 * training mode. A mission with no medal must stay shut, Back must ask to quit, and an opened
 * mission must lead to the loadout.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu.</summary>
public class MainMenuTests
{
    [Fact]
    public void TabsCarouselDetailAndTrainingRouteTheGame()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        // Hard sets difficulty 2 with scroll index 7; Extreme moves the scroll index to 11.
        host.Tap("Textures/MenuScene/Btn_Lv_Hard");
        Assert.Equal(2, GlobalData.gDifficulty);
        Assert.Equal(7, GlobalData.gMainMenuScrollIndex);
        host.Tap("Textures/MenuScene/Btn_Lv_Extreme");
        Assert.Equal(11, GlobalData.gMainMenuScrollIndex);

        host.Tap("Textures/MenuScene/Btn_More_Game");
        Assert.Contains(GlobalData.gURLMoreGames, Engine.openedUrls);

        host.Tap("Textures/MenuScene/Btn_Lv_Normal");
        // A 100-pixel swipe to the right on Normal must land the carousel on the training rank.
        host.Swipe(new Vector2(200, 110), new Vector2(300, 110));
        host.Wait(1);
        Assert.Equal((int)RanksType.Training, GlobalData.gMainMenuScrollIndex);
        host.Tap("Textures/MenuScene/Main_CrossHair");
        host.Tap("Textures/MissionMenu/Btn_Tutorial_Mission");
        Assert.Equal(0, GlobalData.gDifficulty);
        Assert.Equal("TrainingMode", Engine.LoadedLevel);
    }

    [Fact]
    public void ClosedMissionDoesNothingOpenOneGoesToTheLoadoutBackKeyAsksToQuit()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        // A new account has no Normal medal, so tapping mission 1 must leave the main menu open.
        Game.OpenLoadoutOfMission1(host);
        Assert.True(Game.PageOpen("MainMenu"));

        // Escape on the main menu raises the quit dialog, which is declined so the menu stays.
        host.Key(KeyCode.Escape);
        Assert.Equal("showQuitButton", Engine.Dialog.method);
        host.Answer(false);

        // Once the first medal is given, the same taps must open StoreBX with difficulty 1 and
        // level 1.
        Game.OpenNormal(host);
        Game.OpenLoadoutOfMission1(host);
        Assert.True(Game.PageOpen("StoreBX"));
        Assert.Equal(1, GlobalData.gDifficulty);
        Assert.Equal(1, GlobalData.gCurPlayLevel);
    }
}
