using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game in the host, with its own PlayerPrefs file.</summary>
public static class Game
{
    public static string NewPrefsFile()
    {
        return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
    }

    /// <summary>Starts the game on that file and answers the one-time sign-in dialogs, up to the main menu.</summary>
    public static Host StartToMainMenu(string prefs, string friends = null, string rankingServer = null)
    {
        Host host = new Host(prefs, 1, friends, rankingServer);
        host.Wait(10);
        while (Engine.Dialog != null) host.Answer(true);
        host.Wait(1);
        return host;
    }

    /// <summary>A new account's main menu, swiped to the training rank, its detail window open.</summary>
    public static Host StartToTrainingRank()
    {
        Host host = StartToMainMenu(NewPrefsFile());
        host.Tap("Textures/MenuScene/Btn_Lv_Normal");
        host.Swipe(new Vector2(200, 110), new Vector2(300, 110));
        host.Wait(1);
        host.Tap("Textures/MenuScene/Main_CrossHair");
        return host;
    }

    public static bool PageOpen(string page) { return GameObject.Find("Menu/" + page) != null; }

    /// <summary>Gives the account the first Normal medal (as training does) and medals for the missions
    /// before mission <paramref name="open"/>, then comes back to the main menu.</summary>
    public static void OpenNormal(Host host, int open = 1)
    {
        int[] medals = PlayerData.GetNormalMedals();
        for (int i = 0; i < open; i++) medals[i] = 1;
        PlayerData.SaveNormalMedals(medals);
        host.Tap("Textures/MenuScene/Btn_Shop");
        host.Tap("Textures/MenuScene/Btn_Back");
    }

    /// <summary>From the main menu: Normal tab, detail window, mission 1 (to 4), to the loadout.</summary>
    public static void OpenLoadoutOfMission1(Host host, int mission = 1)
    {
        host.Tap("Textures/MenuScene/Btn_Lv_Normal");
        host.Tap("Textures/MenuScene/Main_CrossHair");
        host.Tap(new Vector2(72 + 100 * (mission - 1), 232));
    }

    public static bool Drawn(string text) { return Engine.Drawn.Any(d => d.text == text); }

    /// <summary>A gunner on tilt steering: turns the gun toward the nearest fighter in sight by tilting the
    /// device, and holds the fire pad while it is in the cross hair.</summary>
    public static void AimAndFire(Host host, float seconds)
    {
        Vector2 firePad = new Vector2(420, 60);
        for (float t = 0; t < seconds; t += 2 * Time.frameTime)
        {
            Camera camera = Camera.main;
            EachFighterFlight target = null;
            Vector3 best = Vector3.zero;
            if (camera != null)
                foreach (EachFighterFlight f in Engine.Objects.Select(o => o.GetComponent<EachFighterFlight>()).Where(f => f != null && f.curStatus != FlightFormStatus.waiting))
                {
                    Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (f.transform.position - camera.transform.position);
                    if (local.z > 0 && (target == null || Mathf.Atan2(new Vector3(local.x, local.y, 0).magnitude, local.z) < Mathf.Atan2(new Vector3(best.x, best.y, 0).magnitude, best.z)))
                    {
                        target = f;
                        best = local;
                    }
                }
            Vector3 tilt = new Vector3(0, 0, -1);
            bool onTarget = false;
            if (target != null)
            {
                float yaw = Mathf.Atan2(best.x, best.z) * Mathf.Rad2Deg, pitch = Mathf.Atan2(best.y, best.z) * Mathf.Rad2Deg;
                tilt.y = -Mathf.Clamp(yaw / 20, -0.9f, 0.9f);
                if (Mathf.Abs(tilt.y) < 0.12f) tilt.y = 0;
                tilt.x = -Mathf.Clamp(pitch / 40, -0.5f, 0.5f);
                onTarget = Mathf.Abs(yaw) < 10 && Mathf.Abs(pitch) < 10;
            }
            Input.acceleration = tilt;
            Engine.SetTouches(onTarget ? new[] { new Touch { fingerId = 1, position = firePad, phase = TouchPhase.Stationary, tapCount = 1 } } : new Touch[0]);
            host.Frames(2);
        }
        Engine.SetTouches();
        Input.acceleration = new Vector3(0, 0, -1);
    }
}
