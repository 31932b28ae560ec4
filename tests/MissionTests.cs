/*
 * Plays mission 1 through the Host from a new account. The tests check the briefing, the kill
 * counts, a boss, the Haunebu speed, the off-screen arrow and propeller damage. StartMission1 is
 * shared with other test classes. It leaves the game on the briefing with time stopped, so each
 * test taps Btn_Ok before it acts. Several tests call CreateMission directly with hand-built
 * EventEntity values instead of waiting for the mission file's events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Play a mission.</summary>
public class MissionTests
{
    /// <summary>From a new account: Normal open up to the mission, its loadout, Start: the briefing.</summary>
    public static Host StartMission1(int mission = 1, System.Action<Host> loadout = null)
    {
        Host host = Game.StartToMainMenu(Game.NewPrefsFile());
        Game.OpenNormal(host, mission);
        Game.OpenLoadoutOfMission1(host, mission);
        // The optional loadout callback runs on the loadout page before Start, so it can change
        // what the mission is started with.
        loadout?.Invoke(host);
        host.Tap("Textures/BX/Btn_Start");
        // Two frames give the MissionCreate level time to load before the host is handed back.
        host.Frames(2);
        return host;
    }

    /// <summary>
    /// Screen point held down to fire the gun; SurvivalTrainingTests holds the same point.
    /// </summary>
    public static readonly Vector2 firePad = new Vector2(420, 260);

    [Fact]
    public void BriefingThenTwoKillsClearTheMissionAndSaveItsScore()
    {
        Host host = StartMission1();
        Assert.Equal("MissionCreate", Engine.LoadedLevel);
        // The briefing holds timeScale at 0 until Ok sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains(Engine.Drawn, d => d.text.Contains("Enemy fighters: 2"));
        Assert.Equal("CurPlayer", GameObject.FindWithTag("FormPlayer").name);
        // Mission 1 seats the player at gunner station 8.
        Assert.Equal(8, GlobalData.gCurGunPos);
        host.Tap("Textures/MenuScene/Btn_Ok");
        Assert.Equal(1f, Time.timeScale);

        host.Wait(5);
        Assert.Equal(2, Engine.Objects.Count(o => o.GetComponent<EachFighterFlight>() != null));
        Assert.Equal(0, GlobalData.gTotalDestroyed);
        // Twenty seconds of fire shoot down both fighters. The kills land in gBF109G_Normal, and
        // the clear saves a score at index 1 and pays money above the 10000 a new account starts
        // with.
        host.Hold(firePad, 20);
        Assert.Equal(2, GlobalData.gBF109G_Normal);
        Assert.True(GlobalData.gGameClear);
        Assert.True(PlayerData.GetNormalScores()[1] > 0);
        Assert.True(PlayerData.GetMoney() > 10000);

        // Eight more seconds reach the GameEnd level, and the log must hold no line starting with
        // "exception".
        host.Wait(8);
        Assert.Equal("GameEnd", Engine.LoadedLevel);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("exception"));
    }

    [Fact]
    public void ShotDownBossCountsAsItsOwnType()
    {
        Host host = StartMission1();
        host.Tap("Textures/MenuScene/Btn_Ok");
        host.Wait(1);
        GameObject system = GameObject.Find("GameSystem");
        // Fighter 10 in form 9 is a boss; creating it raises goalBF110G_BOSS to 1 at once, before
        // any frame runs.
        system.GetComponent<CreateMission>().CreateFighterForm(system.GetComponent<GameSystem>(),
            new EventEntity { Type = 1, FormID = 9, Fighter = 10, Count = 1, Hour = 6, Trigger = 1, GunType = 1, AttackType = 1, Loop = true });
        Assert.Equal(1, system.GetComponent<GameSystem>().goalBF110G_BOSS);
        host.Frames(2);
        GameObject boss = GameObject.Find("bf110g_boss(Clone)");
        // A 100000 damage message downs the boss. The kill must count in gBF110G_Boss and not in
        // gBF110G_Normal, and the boss goal must drop back to 0.
        boss.SendMessage("ApplyDamage", 100000f);
        host.Frames(2);
        Assert.Equal(1, GlobalData.gBF110G_Boss);
        Assert.Equal(0, GlobalData.gBF110G_Normal);
        Assert.Equal(0, system.GetComponent<GameSystem>().goalBF110G_BOSS);
    }

    [Fact]
    public void HaunebuFliesWithItsMuzzleFlashesFasterOnExtreme()
    {
        Host host = StartMission1();
        host.Tap("Textures/MenuScene/Btn_Ok");
        GameObject system = GameObject.Find("GameSystem");
        system.GetComponent<CreateMission>().CreateHaunebu(system.GetComponent<GameSystem>(),
            new EventEntity { Type = 3, FormID = 8, Time = 1, Hour = -1, Angle = -1, Trigger = 1 });
        host.Wait(2);
        Assert.NotNull(GameObject.Find("Haunebu(Clone)"));
        // On the default difficulty the speed is gSpeed_Haunebu scaled by gFighterStatRate, with
        // no further factor.
        Assert.Equal(GlobalData.gSpeed_Haunebu * GlobalData.gFighterStatRate, GameObject.Find("Haunebu(Clone)").GetComponent<HaunebuFlight>().speed);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("exception"));

        // With gDifficulty set to 3 before the second spawn, the speed gains a factor of 1.3. The
        // check allows 3 decimal places for the float product, and the new Haunebu uses FormID 9
        // instead of 8.
        GlobalData.gDifficulty = 3;
        Object.Destroy(GameObject.Find("Haunebu(Clone)"));
        system.GetComponent<CreateMission>().CreateHaunebu(system.GetComponent<GameSystem>(),
            new EventEntity { Type = 3, FormID = 9, Time = 1, Hour = -1, Angle = -1, Trigger = 1 });
        host.Frames(2);
        Assert.Equal(GlobalData.gSpeed_Haunebu * GlobalData.gFighterStatRate * 1.3f, GameObject.Find("Haunebu(Clone)").GetComponent<HaunebuFlight>().speed, 3);
    }

    [Fact]
    public void ArrowPointsToTheSideOfAFighterBehindTheGunner()
    {
        Host host = StartMission1();
        host.Tap("Textures/MenuScene/Btn_Ok");
        host.Wait(5);
        Transform camera = Camera.main.transform;
        // Moves the fighter 20 units to the right of the camera and 20 behind it, in camera space.
        // The side arrow image must then be drawn at x greater than 400.
        GameObject.Find("bf109(Clone)").transform.position = camera.position + camera.rotation * new Vector3(20, 0, -20);
        host.Frames(1);
        Assert.Contains(Engine.Drawn, d => d.text == "Img_Enemy_Position_D.png" && d.rect.x > 400);
    }

    [Fact]
    public void ADamagedPropellerWindsDown()
    {
        Host host = StartMission1();
        host.Tap("Textures/MenuScene/Btn_Ok");
        // Takes the first PropellerControl on an active object, which is the bomber the player is
        // in.
        PropellerControl bomber = Engine.Objects.Select(o => o.GetComponent<PropellerControl>()).First(p => p != null && p.gameObject.active);
        bomber.SendMessage("SetDamaged", 0);
        host.Wait(1);
        Propeller propeller = bomber.oPropellerControl[0];
        // After one second the damaged speed lies between 1 and rotateSpeed-1, so the propeller
        // has slowed but has not stopped.
        Assert.InRange(propeller.damagedSpeed, 1, propeller.rotateSpeed - 1);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("exception"));
    }
}
