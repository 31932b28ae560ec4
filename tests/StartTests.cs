/*
 * The first test starts on a new prefs file and goes through the sign-in dialogs to a new account
 * with 10000. A second start on the same file shows a notice instead and keeps the saved money.
 * The second test writes two older pilot slots with WelriNorPlayerPrefs, then checks that the
 * Account page merges them.
 */
using UnityEngine;
using Xunit;

/// <summary>Start the game.</summary>
public class StartTests
{
    [Fact]
    public void FirstStartSignsInThroughItsDialogsAndCreatesTheAccountSecondStartKeepsIt()
    {
        string prefs = Game.NewPrefsFile();
        Host host = new Host(prefs, 1);
        host.Wait(10);
        Assert.Equal("showMessage", Engine.Dialog.method);
        // The host refuses a cancel on this dialog and any tap while a dialog is open, and the
        // dialog stays open.
        Assert.StartsWith("this dialog has no cancel button", host.Run("answer cancel"));
        Assert.StartsWith("a dialog is open: answer it", host.Run("tap 240 160"));
        Assert.Equal("showMessage", Engine.Dialog.method);
        while (Engine.Dialog != null) host.Answer(true);
        host.Wait(1);
        Assert.True(Game.PageOpen("MainMenu"));
        Assert.Equal(10000f, PlayerData.GetMoney());
        // Saving 7000 lets the second start prove it keeps the account instead of creating a new
        // one with 10000.
        PlayerData.SaveMoney(7000);

        host = new Host(prefs, 1);
        host.Wait(10);
        Assert.Equal("showNoticeDialog", Engine.Dialog.method);
        host.Answer(true);
        host.Wait(1);
        Assert.True(Game.PageOpen("MainMenu"));
        Assert.Equal(7000f, PlayerData.GetMoney());
    }

    [Fact]
    public void OlderPilotSlotsAreMergedIntoTheAccount()
    {
        string prefs = Game.NewPrefsFile();
        // FilePath is set before the slots are written, so they go into the same file the game
        // then starts on.
        PlayerPrefs.FilePath = prefs;
        MergeAccount oldSlots = new MergeAccount();
        for (int slot = 0; slot < 2; slot++)
        {
            // Each slot gets a fake ID, then money of 1000 for slot 0 and 2000 for slot 1.
            oldSlots.SetFakeID(slot);
            WelriNorPlayerPrefs.SaveMoney(slot, 1000 * (slot + 1));
        }
        WelriNorPlayerPrefs.SaveHardScores(0, 24, 0);   // slot 0 has not finished Hard
        WelriNorPlayerPrefs.SaveNormalMedals(1, 3, 4);  // slot 1, the furthest, has a gold on Normal 4

        Host host = Game.StartToMainMenu(prefs);
        Assert.True(Game.PageOpen("Account"));
        host.Tap(WelriNorFilePath.TexturePopupWindow);
        host.Tap(WelriNorFilePath.TexturePopupWindow);

        Assert.True(Game.PageOpen("MainMenu"));

        // The merged money is the sum of both slots, 1000 + 2000 = 3000.
        Assert.Equal(3000f, PlayerData.GetMoney());
        // The Normal medals come from slot 1, so index 3 holds 4.
        Assert.Equal(4, PlayerData.GetNormalMedals()[3]);
    }
}
