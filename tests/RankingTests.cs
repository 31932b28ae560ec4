/*
 * Drives the friends' ranking against a RankingServer that keeps its data in a file next to the
 * prefs file. The player signs in with two friends and submits the saved best survival score,
 * which must then head the list. A restart with a new server on the same file must still list the
 * score. A last pair of submits with the server gone must log nothing bad.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The friends' ranking.</summary>
public class RankingTests
{
    /// <summary>From the main menu to the friends' list of the ranking level.</summary>
    static void ShowRanking(Host host)
    {
        host.Tap("Textures/MenuScene/Btn_MenuUp");
        host.Tap("Textures/MenuScene/Btn_Ranking");
        Assert.Equal("Ranking_Android", Engine.LoadedLevel);
        // Answer(true) accepts the dialog the Ranking_Android level opens before the list can be
        // shown.
        host.Answer(true);
        host.Tap("Textures/MenuScene/Btn_ShowRanking");
    }

    // The list's score column (the bar at the bottom shows the saved best all along).
    static bool Listed(string text) { return Engine.Drawn.Any(d => d.kind == "label" && d.text == text && d.rect.x == 295); }

    [Fact]
    public void SignInListsTheFriendsAndTheSubmittedBestSurvivalScoreComesBackAfterARestart()
    {
        string prefs = Game.NewPrefsFile();
        RankingServer server = new RankingServer(prefs + ".ranking");
        Host host = Game.StartToMainMenu(prefs, "2001:Anna,2002:Ben", server.Address);
        // Survival bests are saved before the ranking opens. After the submit, 1234 must show in
        // the score column at x 295 and 7 at x 330.
        PlayerData.SaveSurvivalScores(new float[] { 1234, 7, 1 });
        ShowRanking(host);
        Assert.True(Game.Drawn("Anna") && Game.Drawn("Ben") && Game.Drawn("Player"));
        // Before the submit the list column does not hold 1234, even though the bottom bar already
        // shows it.
        Assert.False(Listed("1234"));

        host.Tap("Textures/MenuScene/Btn_Submit");
        host.Wait(1);
        // The Player row is drawn within 5 pixels of the "1" rank label, so the submitted score
        // ranks first.
        Drawn first = Engine.Drawn.First(d => d.text == "1");
        Assert.Contains(Engine.Drawn, d => d.text == "Player" && d.rect.y - first.rect.y < 5);
        Assert.True(Listed("1234"));
        Assert.Contains(Engine.Drawn, d => d.text == "7" && d.rect.x == 330);

        host.Swipe(new Vector2(240, 200), new Vector2(240, 100));
        host.Tap("Textures/MenuScene/Btn_Back");
        Assert.Equal("menu", Engine.LoadedLevel);
        host.Frames(2);
        Assert.True(Game.PageOpen("MainMenu"));

        server.Dispose();
        using RankingServer again = new RankingServer(prefs + ".ranking");
        host = Game.StartToMainMenu(prefs, "2001:Anna,2002:Ben", again.Address);
        ShowRanking(host);
        Assert.True(Listed("1234"));

        again.Dispose();   // the server goes away: a submit fails and can be tried again
        host.Tap("Textures/MenuScene/Btn_Submit");
        // Two submits in a row with no server must log no exception and no line ending in "in
        // process".
        host.Tap("Textures/MenuScene/Btn_Submit");
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("exception") || l.EndsWith("in process"));
    }
}
