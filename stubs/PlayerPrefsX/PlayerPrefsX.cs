// Stand-in for the PlayerPrefsX array-prefs script: int, float and string arrays kept in PlayerPrefs
// (one string key a list; a missing key gives the default value defaultSize times).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class PlayerPrefsX
{
    const char separator = '\u001f';

    static string[] Get(string key) { return PlayerPrefs.GetString(key).Split(separator); }
    static bool Set(string key, string[] values) { PlayerPrefs.SetString(key, string.Join(separator.ToString(), values)); return true; }

    public static int[] GetIntArray(string key) { return GetIntArray(key, 0, 0); }
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        return PlayerPrefs.GetString(key) == "" ? new int[0] : Get(key).Select(int.Parse).ToArray();
    }
    public static bool SetIntArray(string key, int[] values) { return Set(key, values.Select(v => v.ToString()).ToArray()); }

    public static float[] GetFloatArray(string key) { return GetFloatArray(key, 0, 0); }
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        return PlayerPrefs.GetString(key) == "" ? new float[0] : Get(key).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }
    public static bool SetFloatArray(string key, float[] values) { return Set(key, values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)).ToArray()); }

    public static string[] GetStringArray(string key) { return PlayerPrefs.HasKey(key) ? Get(key) : new string[0]; }
    /// <summary>
    /// separatorChar is ignored in this stub, which always splits on its own separator character,
    /// unlike PlayerPrefsX, which splits the stored string on the given character.
    /// </summary>
    public static string[] GetStringArray(string key, char separatorChar, string defaultValue, int defaultSize)
    {
        return PlayerPrefs.HasKey(key) ? Get(key) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();
    }
    public static bool SetStringArray(string key, string[] values) { return Set(key, values); }
}
