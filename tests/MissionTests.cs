using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 9: play a mission.</summary>
public class MissionTests
{
    /// <summary>From a new account: Normal open, mission 1's loadout, Start, the briefing's OK.</summary>
    public static Host StartMission1()
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        Game.OpenNormal(host);
        Game.OpenLoadoutOfMission1(host);
        host.Tap("Textures/BX/Btn_Start");
        host.Frames(2);
        return host;
    }

    public static readonly Vector2 firePad = new Vector2(420, 260);

    [Fact]
    public void BriefingThenTwoKillsClearTheMissionAndSaveItsScore()
    {
        Host host = StartMission1();
        Assert.Equal("MissionCreate", Engine.LoadedLevel);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains(Engine.Drawn, d => d.text.Contains("Enemy fighters: 2"));
        Assert.Equal("CurPlayer", GameObject.FindWithTag("FormPlayer").name);
        Assert.Equal(8, GlobalData.gCurGunPos);
        host.Tap("Textures/MenuScene/Btn_Ok");
        Assert.Equal(1f, Time.timeScale);

        host.Wait(5);
        Assert.Equal(2, Engine.Objects.Count(o => o.GetComponent<EachFighterFlight>() != null));
        host.Hold(firePad, 20);
        Assert.Equal(2, GlobalData.gBF109G_Normal);
        Assert.True(GlobalData.gGameClear);
        Assert.True(PlayerData.GetNormalScores()[1] > 0);
        Assert.True(PlayerData.GetMoney() > 10000);

        host.Wait(8);
        Assert.Equal("GameEnd", Engine.LoadedLevel);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("exception"));
    }
}
