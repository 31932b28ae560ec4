using Xunit;

/// <summary>The story texts the ending shows (WelriNorEnding.GetStory over the StoryMessage files).</summary>
public class StoryTests
{
    [Fact]
    public void StoryIsTheIntroThenTheOutcomeBySavedBombers()
    {
        new Host(Game.NewPrefsFile(), 1);
        GlobalData.gDifficulty = 2;
        GlobalData.gGameResultTotalOurForces = 4;

        GlobalData.gSavedOurForces = 4;
        string allSaved = WelriNorEnding.GetStory(3);
        Assert.StartsWith("Hard mission 3:", allSaved);
        Assert.Contains("target 3.\nEvery bomber came home.", allSaved);

        GlobalData.gSavedOurForces = 1;
        Assert.EndsWith("\nOnly your bomber made it back. The crews of the others will not be forgotten.", WelriNorEnding.GetStory(3));

        GlobalData.gSavedOurForces = 2;
        Assert.EndsWith("\nSome bombers were lost, but the target was hit.", WelriNorEnding.GetStory(25));
    }
}
