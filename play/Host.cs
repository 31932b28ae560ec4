// The host: does the engine's part for the game's scripts. It registers the level setups, loads level 0,
// runs frames at 30 per second of game time, takes the commands of a user (look, tap, hold, swipe, wait,
// tilt, type, key, answer, quit) and prints the screen: level, native dialog, what the GUI drew, URLs, log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Count the Engine.log and Engine.openedUrls entries already printed. Screen prints only the
    /// entries past these counts, then moves the counts up, so each entry appears once. levelShown
    /// starts at "menu" because the constructor loads it, so the first screen prints no before-load
    /// frame.
    /// </summary>
    int logShown, urlsShown;
    string levelShown = "menu";

    /// <summary>The static fields of the game and of the add-on stand-ins as a new process has them.</summary>
    static readonly List<(FieldInfo field, object value)> freshStatics = Snapshot();

    /// <summary>
    /// Records every static field of the game's two assemblies together with its value. Host's
    /// static initializer calls it before any constructor runs a game. Types in the UnityEngine
    /// namespace and open generic type definitions are passed over. Consts and readonly fields are
    /// left out, since only assignable fields are put back later.
    /// </summary>
    static List<(FieldInfo, object)> Snapshot()
    {
        var fields = new List<(FieldInfo, object)>();
        foreach (Assembly assembly in new[] { typeof(GlobalData).Assembly, typeof(PlayerPrefsX).Assembly })
            foreach (Type t in assembly.GetTypes())
            {
                if (t.Namespace == "UnityEngine" || t.IsGenericTypeDefinition) continue;
                // Runs the type's static initializer now, so each recorded value is the one the
                // initializer gives, before any game code has written to it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) fields.Add((f, Copy(f.GetValue(null))));
            }
        return fields;
    }

    /// <summary>
    /// Arrays are cloned both at capture and at each restore, so one run's writes into an array
    /// reach neither the snapshot nor the next run. Any other object, such as a list, is shared by
    /// reference, and its contents carry over.
    /// </summary>
    static object Copy(object value) { return value is Array a ? a.Clone() : value; }

    /// <summary>The ranking server address the game names (Facebook.cs), mapped to the stand-in.</summary>
    public const string RankingAddress = "http://203.0.113.10:8081";

    /// <summary>A new run of the game, as a new process: the game's static state starts again.
    /// rankingServer: where the ranking server stand-in listens (none: the game's address is not mapped).</summary>
    public Host(string prefsFile, int seed, string friends = null, string rankingServer = null)
    {
        // Every recorded field is put back before anything else runs, so the engine reset, the
        // level setups and the menu all start from first-run static state.
        foreach (var (field, value) in freshStatics) field.SetValue(null, Copy(value));
        Engine.Reset(seed);
        PlayerPrefs.FilePath = prefsFile;
        // The restore sets field values but does not empty a shared collection, so the friend list
        // is cleared here.
        FacebookAndroid.Friends.Clear();
        // Friends come as "id:name" pairs separated by commas. "a:Ann,b" gives (a, Ann) and (b,
        // b), because a missing name repeats the id. Null or empty input gives no friends.
        foreach (string friend in (friends ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] p = friend.Split(':');
            FacebookAndroid.Friends.Add(new KeyValuePair<string, string>(p[0], p.Length > 1 ? p[1] : p[0]));
        }
        // Cleared so that an earlier run's mapping does not carry over. The ranking address is
        // mapped only when a server is given.
        WWW.AddressMap.Clear();
        if (rankingServer != null) WWW.AddressMap[RankingAddress] = rankingServer;
        Levels.Register();
        Engine.LoadLevel("menu");
        // One frame runs so the menu has drawn before the first command, since Find and Screen
        // read what the last frame drew.
        Frames(1);
    }

    public bool Quit { get { return Engine.quit; } }

    public void Frames(int count)
    {
        // Stops as soon as the game has quit, so every later command runs no frames.
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
    }

    /// <summary>
    /// Seconds are turned into a rounded frame count. With 1/30 s frames, 0.5 s is 15 frames, and
    /// anything under half a frame rounds to 0 and runs nothing.
    /// </summary>
    public void Wait(float seconds) { Frames((int)Math.Round(seconds / Time.frameTime)); }

    /// <summary>The button (or, failing that, anything) drawn last frame under that name.</summary>
    public Drawn Find(string name)
    {
        // Labels are never matched. The search tries four steps in turn: a button with exactly
        // this text, then anything with exactly this text, then a button whose text ends in
        // "/name" (ignoring case), then the last drawn thing whose text contains the name. For
        // "Play", a texture "Play" beats a button "menu/play". Returns null when nothing fits.
        var drawn = Engine.Drawn.Where(d => d.kind != "label").ToList();
        return drawn.FirstOrDefault(d => d.kind == "button" && d.text == name)
            ?? drawn.FirstOrDefault(d => d.text == name)
            ?? drawn.FirstOrDefault(d => d.kind == "button" && d.text.EndsWith("/" + name, StringComparison.OrdinalIgnoreCase))
            ?? drawn.LastOrDefault(d => d.text.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
    }

    static Touch TouchAt(Vector2 gui, TouchPhase phase, Vector2 delta)
    {
        // GUI points count y down from the top, while touch positions count up from the bottom, so
        // y is flipped. With Screen.height 320, GUI y 100 becomes 220.
        return new Touch { fingerId = 1, position = new Vector2(gui.x, UnityEngine.Screen.height - gui.y), deltaPosition = delta, phase = phase, tapCount = 1 };
    }

    public void Tap(Vector2 point, Drawn target = null)
    {
        // The target reaches the engine only when it is a button; coordinate taps pass null. Began
        // and Ended go in separate frames so scripts see both the press and the release. The final
        // clear leaves no finger down afterwards.
        Engine.SetTap(point, target != null && target.kind == "button" ? target : null);
        Engine.SetTouches(TouchAt(point, TouchPhase.Began, Vector2.zero));
        Frames(1);
        Engine.SetTouches(TouchAt(point, TouchPhase.Ended, Vector2.zero));
        Frames(1);
        Engine.SetTouches();
    }

    public void Tap(string name)
    {
        // An unmatched name throws ArgumentException, which Run reports as a message.
        Drawn d = Find(name) ?? throw new ArgumentException("nothing drawn named " + name);
        // A texture drawn over an invisible button is that button's face.
        if (d.kind != "button") d = Engine.Drawn.FirstOrDefault(b => b.kind == "button" && b.rect.Equals(d.rect)) ?? d;
        // Taps the centre of the rect: a rect at (10, 20) sized 100 by 40 is tapped at (60, 40).
        Tap(new Vector2(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2), d);
    }

    public void Hold(Vector2 point, float seconds)
    {
        // The touch is Began for one frame, Stationary for the rounded wait, then Ended for one
        // frame. A 1 s hold at 30 frames a second therefore spans 32 frames.
        Engine.SetTouches(TouchAt(point, TouchPhase.Began, Vector2.zero));
        Frames(1);
        Engine.SetTouches(TouchAt(point, TouchPhase.Stationary, Vector2.zero));
        Wait(seconds);
        Engine.SetTouches(TouchAt(point, TouchPhase.Ended, Vector2.zero));
        Frames(1);
        Engine.SetTouches();
    }

    public void Swipe(Vector2 from, Vector2 to)
    {
        const int steps = 6;
        // The move is split into six equal steps, and deltaPosition has its y negated to match
        // TouchAt's flip. From (0, 0) to (60, 120), each step moves (10, 20) and reports (10,
        // -20). The sixth Moved touch lands exactly on the end point, and the whole swipe takes
        // eight frames.
        Vector2 delta = (to - from) * (1f / steps);
        Vector2 unityDelta = new Vector2(delta.x, -delta.y);
        Engine.SetTouches(TouchAt(from, TouchPhase.Began, Vector2.zero));
        Frames(1);
        for (int i = 1; i <= steps; i++)
        {
            Engine.SetTouches(TouchAt(from + delta * i, TouchPhase.Moved, unityDelta));
            Frames(1);
        }
        Engine.SetTouches(TouchAt(to, TouchPhase.Ended, Vector2.zero));
        Frames(1);
        Engine.SetTouches();
    }

    public void Key(KeyCode key)
    {
        Engine.SetKey(key, true);
        Frames(1);
        Engine.SetKey(key, false);
        Frames(1);
    }

    public void Answer(bool ok)
    {
        Engine.AnswerDialog(ok);
        Frames(1);
    }

    /// <summary>
    /// Parses with the invariant culture, so "0.5" reads the same on every machine. Text that is
    /// not a number throws FormatException, which the catch in Run does not take.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command line and gives the screen after it.</summary>
    public string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // For "tap Start Game", w is tap, Start, Game, and rest is "Start Game", which keeps names
        // that contain spaces.
        string rest = line.Substring(w[0].Length).Trim();
        // A native dialog takes the input until it is answered.
        if (Engine.Dialog != null && (w[0] == "tap" || w[0] == "hold" || w[0] == "swipe" || w[0] == "key"))
            return "a dialog is open: answer it\n" + Screen();
        try
        {
            // look runs no frame and only prints. look, wait, tilt, type, answer and quit also run
            // while a dialog is open.
            switch (w[0])
            {
                case "look": break;
                case "tap":
                    // Coordinates are used only when exactly two words follow and the first is a
                    // number. "tap 10 20" taps a point, while "tap Level 2" looks up "Level 2".
                    if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) Tap(new Vector2(x, F(w[2])));
                    else Tap(rest);
                    break;
                case "hold":
                {
                    // The last word is always the duration: "hold Fire Button 2" holds the centre
                    // of "Fire Button" for 2 s.
                    float seconds = F(w[w.Length - 1]);
                    Vector2 p;
                    if (w.Length == 4 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float hx)) p = new Vector2(hx, F(w[2]));
                    else
                    {
                        // Unlike Tap(name), no button that shares a texture's rect is looked for.
                        Drawn d = Find(string.Join(" ", w.Skip(1).Take(w.Length - 2))) ?? throw new ArgumentException("nothing drawn named that");
                        p = new Vector2(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
                    }
                    Hold(p, seconds);
                    break;
                }
                case "swipe": Swipe(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4]))); break;
                case "wait": Wait(F(w[1])); break;
                // The tilt stays set after this frame, until the next tilt command.
                case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); Frames(1); break;
                case "type":
                    // If no keyboard is open, no frame runs and the text is dropped.
                    if (!Engine.TypeText(rest)) return "no keyboard is open\n" + Screen();
                    Frames(1);
                    break;
                // Key names match ignoring case. An unknown name throws ArgumentException, which
                // is reported along with the screen.
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); break;
                case "answer": Answer(rest == "ok"); break;
                // Only the flag is set: no frame runs and no screen is returned.
                case "quit": Engine.quit = true; return "bye";
                default: return "unknown command: " + w[0] + "\n";
            }
        }
        catch (ArgumentException e) { return e.Message + "\n" + Screen(); }
        return Screen();
    }

    public string Screen()
    {
        StringBuilder sb = new StringBuilder();
        // Time since the level loaded is shown to one decimal place. A time scale of exactly zero
        // is shown as paused.
        sb.AppendLine("== level " + Engine.LoadedLevel + "  t=" + Time.timeSinceLevelLoad.ToString("0.0", CultureInfo.InvariantCulture) + "s" + (Time.timeScale == 0 ? " (paused)" : ""));
        // After a level change, the frame drawn just before the load is printed once, and then the
        // new level is recorded.
        if (Engine.LoadedLevel != levelShown)
        {
            sb.AppendLine("(the last frame before the level changed:)");
            foreach (Drawn d in Engine.DrawnBeforeLoad) sb.AppendLine("  " + d);
            levelShown = Engine.LoadedLevel;
        }
        if (Engine.Dialog != null) sb.AppendLine("dialog: " + Engine.Dialog + (Engine.Dialog.HasCancel ? "   [answer ok|cancel]" : "   [answer ok]"));
        foreach (Drawn d in Engine.Drawn.Where(d => !(d.kind == "label" && d.text == ""))) sb.AppendLine("  " + d);
        // The renderer's part: the enemies the gunner's camera sees, at their screen point.
        Camera camera = Camera.main;
        // Only objects carrying a fighter or Haunebu flight script count. Viewport x and y run
        // from 0 to 1 starting at the bottom left, and z > 0 keeps only things in front of the
        // camera. The point is converted to pixels with y measured from the top: viewport (0.5,
        // 0.25) on a 400 by 300 screen prints (200, 225).
        if (camera != null)
            foreach (GameObject enemy in Engine.Objects.Where(o => o.GetComponent<EachFighterFlight>() != null || o.GetComponent<HaunebuFlight>() != null))
            {
                Vector3 view = camera.WorldToViewportPoint(enemy.transform.position);
                if (view.z > 0 && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1)
                    sb.AppendLine("  sees " + enemy.name.Replace("(Clone)", "") + " (" + (int)(view.x * UnityEngine.Screen.width) + "," + (int)((1 - view.y) * UnityEngine.Screen.height) + ") " + (int)view.z + "m");
            }
        foreach (string url in Engine.openedUrls.Skip(urlsShown)) sb.AppendLine("url: " + url);
        urlsShown = Engine.openedUrls.Count;
        // Null entries and entries starting with "warning" are never shown, but the count still
        // moves past them.
        foreach (string l in Engine.log.Skip(logShown).Where(l => l != null && !l.StartsWith("warning"))) sb.AppendLine("log: " + l);
        logShown = Engine.log.Count;
        if (Engine.quit) sb.AppendLine("(the game has quit)");
        return sb.ToString();
    }
}
