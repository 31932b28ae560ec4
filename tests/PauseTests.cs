/*
 * Pauses mission 1 and checks that game time stops. The test then changes the tilt mode and speed
 * from the pause window, which applies and saves them at once; the gun's PlayerTiltControl takes
 * the new speed after Resume. Finally Quit returns to the menu level and its main page.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The pause window.</summary>
public class PauseTests
{
    [Fact]
    public void PauseStopsTimeAppliesAndSavesTheControlOptionsAndQuitGoesBackToTheMenu()
    {
        Host host = MissionTests.StartMission1();
        host.Tap("Textures/MenuScene/Btn_Ok");
        host.Wait(1);
        host.Tap("Textures/UIGameScene/Btn_Pause");
        Assert.Equal(0f, Time.timeScale);
        float clock = Time.timeSinceLevelLoad;
        host.Wait(1);
        // After a second of host time the level clock has not moved, so paused time does not
        // count.
        Assert.Equal(clock, Time.timeSinceLevelLoad);

        int tilt = GlobalData.gOptionTiltOnOff;
        host.Tap(WelriNorFilePath.TextureOptionButtonTiltJoypad1);
        // The tap flips the tilt flag between 0 and 1, both in GlobalData and in the saved
        // options.
        Assert.Equal(1 - tilt, GlobalData.gOptionTiltOnOff);
        Assert.Equal(1 - tilt, PlayerData.LoadOptionTiltOnOff());
        host.Tap(new Vector2(260, 210));
        // A tap at x 260 on the pause window's slider sets the speed to 187.5.
        Assert.Equal(187.5f, GlobalData.gRotationSpeed.x, 1);
        host.Tap("Textures/UIGameScene/Btn_Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(187.5f, PlayerData.LoadOptionTilt().x, 1);
        host.Frames(1);   // the gun turns at the new speed at once
        Assert.Equal(187.5f, Engine.Objects.Select(o => o.GetComponent<PlayerTiltControl>()).First(c => c != null).rotationSpeed.x, 1);

        host.Tap("Textures/UIGameScene/Btn_Pause");
        host.Tap("Textures/UIGameScene/Btn_Quit");
        // Quit loads the menu level at once, and the main menu page is open a second later.
        Assert.Equal("menu", Engine.LoadedLevel);
        host.Wait(1);
        Assert.True(Game.PageOpen("MainMenu"));
    }
}
