/*
 * Tests the gunner's controls in a running mission by holding screen pads, setting the tilt, and
 * reading the gun globals the game updates. One test switches to the tail turret, fires until the
 * gun heats up and jams, then clears it with the bolt. Another checks that the gun turns as fast
 * left as right. The last checks that locked weather keeps the station.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The gunner's controls.</summary>
public class GunnerTests
{
    /// <summary>
    /// Screen points of the bolt pad, the station switch button and the tail turret in the station
    /// picker.
    /// </summary>
    static readonly Vector2 boltPad = new Vector2(50, 270), switchButton = new Vector2(30, 60), tailTurret = new Vector2(240, 275);

    [Fact]
    public void StationChangesFireHeatsAndJamsTheGunAndTheBoltClearsIt()
    {
        Host host = MissionTests.StartMission1(4);
        host.Tap("Textures/MenuScene/Btn_Ok");
        Assert.Equal(4, GlobalData.gCurGunPos);
        GameObject system = GameObject.Find("GameSystem");   // a lone fighter that waits, parked where guns preload their shot
        // Trigger and Time values make one fighter that waits instead of attacking, so the shots
        // below have a target that stays put.
        system.GetComponent<CreateMission>().CreateFighterForm(system.GetComponent<GameSystem>(),
            new EventEntity { Type = 1, FormID = 2, Fighter = 1, Count = 1, Hour = 6, Time = 60, Trigger = 1, GunType = 1, AttackType = 1 });
        host.Tap(switchButton);
        host.Tap(tailTurret);
        // The tail turret is station 8, and its name is drawn.
        Assert.Equal(8, GlobalData.gCurGunPos);
        Assert.True(Game.Drawn("Tail"));
        // The waiting fighter is the one parked at x 500, still at its full 90 HP.
        GameObject waiting = Engine.Objects.Single(o => o.GetComponent<EachFighterFlight>() != null && o.transform.position.x == 500);
        Assert.Equal(90f, waiting.GetComponent<EachFighterFlight>().fHP);

        int ammo = GlobalData.GetBulletsLeft();
        // Twelve seconds of fire must use more than 50 rounds and bring the gun temperature above
        // 20.
        host.Hold(MissionTests.firePad, 12);
        Assert.True(GlobalData.GetBulletsLeft() < ammo - 50);
        Assert.True(GlobalData.gGunTemperature > 20);

        bool jammed = false;
        // Keeps firing one second at a time, for at most 60 seconds, until gGunAvailable goes
        // false; a 0.2 s hold on the bolt must then clear the jam, and the test fails if the gun
        // never jams.
        for (int i = 0; i < 60 && !jammed; i++)
        {
            host.Hold(MissionTests.firePad, 1);
            if (!GlobalData.gGunAvailable)
            {
                jammed = true;
                Assert.Contains(Engine.Drawn, d => d.kind == "guitext" && d.text == "Gun jammed! Tap the bolt.");
                host.Hold(boltPad, 0.2f);
                Assert.True(GlobalData.gGunAvailable);
            }
        }
        Assert.True(jammed);
    }

    [Fact]
    public void TiltTurnsTheGunAsFastToEitherSide()
    {
        Host host = MissionTests.StartMission1();
        host.Tap("Textures/MenuScene/Btn_Ok");
        Transform gun = Camera.main.transform;
        float start = gun.eulerAngles.y;
        // Tilt 0.55 one way for 0.5 s and then 0.55 the other way for 0.5 s must bring the yaw
        // back to its start to one decimal place, which holds only if both sides turn at the same
        // rate.
        Input.acceleration = new Vector3(0, 0.55f, -1);
        host.Wait(0.5f);
        float turned = gun.eulerAngles.y;
        Input.acceleration = new Vector3(0, -0.55f, -1);
        host.Wait(0.5f);
        Input.acceleration = new Vector3(0, 0, -1);
        Assert.NotEqual(start, turned, 0);
        Assert.Equal(start, gun.eulerAngles.y, 1);
    }

    [Fact]
    public void WeatherThatLocksStationsShowsTheWarning()
    {
        Host host = MissionTests.StartMission1(3);
        host.Tap("Textures/MenuScene/Btn_Ok");
        // At station 3 the mission locks the stations, so the switch button shows common message
        // 51 and the station stays 3.
        Assert.False(GlobalData.gGunPosMovable);
        host.Tap(switchButton);
        Assert.True(Game.Drawn(MessageLoader.GetCommonMessage(51)));
        Assert.Equal(3, GlobalData.gCurGunPos);
    }
}
