using System;
using System.IO;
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
}
