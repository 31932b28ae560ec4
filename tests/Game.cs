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
        Host.TakeFreshStatics();
        return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
    }

    /// <summary>Starts the game on that file and answers the one-time sign-in dialogs, up to the main menu.</summary>
    public static Host StartToMainMenu(string prefs)
    {
        Host host = new Host(prefs, 1);
        host.Wait(10);
        while (Engine.Dialog != null) host.Answer(true);
        host.Wait(1);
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
}
