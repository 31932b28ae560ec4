/*
 * Sets the four option toggles off and drags the tilt speed slider on the Option page. Back saves
 * them, and a second start on the same prefs file must read every value back into GlobalData.
 */
using UnityEngine;
using Xunit;

/// <summary>The options.</summary>
public class OptionTests
{
    [Fact]
    public void TogglesAndDraggedSliderAreSavedOnBackAndReadAtTheNextStart()
    {
        string prefs = Game.NewPrefsFile();
        Host host = Game.StartToMainMenu(prefs);
        host.Tap("Textures/MenuScene/Btn_MenuUp");
        host.Tap("Textures/MenuScene/Btn_Option");
        Assert.True(Game.PageOpen("Option"));
        host.Tap(new Vector2(100, 90));    // sound off
        host.Tap(new Vector2(100, 155));   // graphics off
        host.Tap(new Vector2(100, 225));   // tilt off: touch pad
        host.Tap(new Vector2(320, 270));   // vibration off
        host.Swipe(new Vector2(70, 270), new Vector2(118, 270));   // drag the tilt speed slider
        Assert.Equal(0, GlobalData.gOptionSoundBM);
        host.Tap("Textures/MenuScene/Btn_Back");
        Assert.True(Game.PageOpen("MainMenu"));
        // The graphic option key exists in PlayerPrefs only once Back has saved the options.
        Assert.True(PlayerPrefs.HasKey(PlayerData.keyOption_Graphic));

        // The second start uses the same prefs file, so the values below can only come from what
        // was saved.
        Game.StartToMainMenu(prefs);
        Assert.Equal(0, GlobalData.gOptionSoundBM);
        Assert.Equal(0, GlobalData.gOptionGraphic);
        Assert.Equal(0, GlobalData.gOptionTiltOnOff);
        Assert.Equal(0, GlobalData.gOptionVibeOnOff);
        // The slider maps its x position onto speed as 25 + (x-60)/64*200. A drag to 118 gives 25
        // + 58/64*200 = 206.25, checked to one decimal.
        Assert.Equal(25f + (118f - 60f) / 64f * 200f, GlobalData.gRotationSpeed.x, 1);
    }
}
