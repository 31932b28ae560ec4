/*
 * Tests that the loading page draws one of common messages 6 to 10 as a tip before it loads the
 * level that matches the difficulty: MissionCreate for 2, SurvivalMode for 6.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The loading page.</summary>
public class LoadingTests
{
    [Theory]
    [InlineData(2, "MissionCreate")]
    [InlineData(6, "SurvivalMode")]
    public void LoadingShowsATipThenLoadsTheLevelOfTheDifficulty(int difficulty, string level)
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        GlobalData.gDifficulty = difficulty;
        GameObject.Find("Menu").SendMessage("LoadMenu", MenuManager.PageMenuLoading);
        host.Frames(1);

        Assert.Equal(level, Engine.LoadedLevel);
        // Range(6, 5) gives message ids 6 through 10; DrawnBeforeLoad holds what was drawn before
        // the level change, since the tip is gone after it.
        string[] tips = Enumerable.Range(6, 5).Select(MessageLoader.GetCommonMessage).ToArray();
        Assert.Contains(Engine.DrawnBeforeLoad, d => d.kind == "label" && tips.Contains(d.text));
    }
}
