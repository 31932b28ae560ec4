/*
 * Tests the Help and Credits pages reached from the main menu's upper buttons. Help must draw the
 * app version and open one link, and Escape returns to the main menu; Credits must scroll and then
 * go back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Help and credits.</summary>
public class HelpCreditsTests
{
    [Fact]
    public void HelpShowsVersionAndOpensTheHomepage()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        host.Tap("Textures/MenuScene/Btn_MenuUp");
        host.Tap("Textures/MenuScene/Btn_Help");
        Assert.True(Game.Drawn("v" + GlobalData.gAppVersion));
        // The tap at this point must open exactly one URL.
        host.Tap(new Vector2(184, 252));
        Assert.Single(Engine.openedUrls);
        host.Key(KeyCode.Escape);
        Assert.True(Game.PageOpen("MainMenu"));
    }

    [Fact]
    public void CreditsScrollThenBack()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        host.Tap("Textures/MenuScene/Btn_MenuUp");
        host.Tap("Textures/MenuScene/Btn_Info");
        // The first drawn texture's y must fall within two seconds, which shows the credits scroll
        // upward.
        float y = Engine.Drawn.First(d => d.kind == "texture").rect.y;
        host.Wait(2);
        Assert.True(Engine.Drawn.First(d => d.kind == "texture").rect.y < y);
        host.Tap("Textures/MenuScene/Btn_Back");
        Assert.True(Game.PageOpen("MainMenu"));
    }
}
