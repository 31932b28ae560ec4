// Stand-in for UnityEngine's platform services: Application, Screen, Time, Input (fed by the host), PlayerPrefs
// (a key/value file), Resources (text assets from Resources/*.xml, blank art placeholders), WWW (real HTTP GET with
// an address mapping) and the Android activity (its dialogs open on the host's screen; the answer goes back as the
// callback the game declares).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer, Android }
    public enum SystemLanguage { English, Korean }

    public class Application
    {
        /// <summary>
        /// The answers are fixed (Android, English, not the editor), where Unity reports the real
        /// device and its settings.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static bool isEditor { get { return false; } }
        public static void LoadLevel(int index) { Engine.pendingLevel = Engine.LevelName(index); }
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void OpenURL(string url) { Engine.openedUrls.Add(url); Engine.Log("open URL " + url); }
    }

    public class Screen
    {
        /// <summary>
        /// The size is a fixed 480 by 320, where Unity reports the real resolution.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 320; } }
    }

    public class Time
    {
        public const float frameTime = 1f / 30f;
        public static float timeScale = 1;
        /// <summary>
        /// Each frame counts as exactly 1/30 s times timeScale, where Unity measures how long the
        /// last frame took. At timeScale 0.5 this gives about 0.0167.
        /// </summary>
        public static float deltaTime { get { return frameTime * timeScale; } }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - Engine.levelStart; } }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public class Input
    {
        internal static Touch[] currentTouches = new Touch[0];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 acceleration = new Vector3(0, 0, -1);
        public static Touch[] touches { get { return currentTouches; } }
        public static int touchCount { get { return currentTouches.Length; } }
        public static int accelerationEventCount { get { return 1; } }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>No joystick or mouse axes on the device.</summary>
        public static float GetAxis(string axisName) { return 0; }
    }

    public enum TouchScreenKeyboardType { NamePhonePad }

    public class TouchScreenKeyboard
    {
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
        internal static TouchScreenKeyboard open;
        public static bool visible { get { return open != null && !open.done; } }
        public string text = "";
        public bool done;
        /// <summary>
        /// Only the text is kept. The type, the flags and the placeholder are ignored, and no
        /// device keyboard opens as it would in Unity.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string placeholder)
        {
            open = new TouchScreenKeyboard { text = text };
            return open;
        }
    }

    /// <summary>A real key/value store kept in a file (one "type key value" line a key).</summary>
    public class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file;
        public static string FilePath
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (file != null && File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = Uri.UnescapeDataString(p[2]);
                        values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        /// <summary>
        /// Every Set and every DeleteKey rewrites the whole file, while Unity keeps changes in
        /// memory until Save or quit.
        /// </summary>
        static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, Values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                + Uri.EscapeDataString(kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
    }

    public class Resources
    {
        /// <summary>The folder holding the text assets (Resources/ beside the program).</summary>
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The art already loaded: one asset path is one object, as in Unity.</summary>
        internal static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) { return Load(path, null); }
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Folder, path + ".xml");
            if ((type == null || type == typeof(TextAsset)) && File.Exists(file))
                return new TextAsset { name = path, text = File.ReadAllText(file) };
            if (type == null || type == typeof(TextAsset) || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            // Each call builds a new template, where Unity returns the same asset for the same
            // path.
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A prefab by path: a blank inactive template.
                GameObject prefab = Engine.Prefab(new GameObject(path));
                return type == typeof(GameObject) ? prefab : prefab.GetComponent(type) ?? prefab.AddComponent(type);
            }
            if (loaded.TryGetValue((path, type), out Object asset)) return asset;
            // A path with no asset still gives an object here, where Unity's Load returns null.
            Object placeholder = (Object)Activator.CreateInstance(type);
            placeholder.name = path;
            return loaded[(path, type)] = placeholder;
        }
    }

    /// <summary>A real HTTP GET; an address the code names can be mapped to another (the host's setting).</summary>
    public class WWW
    {
        public static readonly Dictionary<string, string> AddressMap = new Dictionary<string, string>();
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;
        public string url;
        public string error;

        public WWW(string url)
        {
            this.url = url;
            string target = url;
            foreach (var kv in AddressMap) if (target.StartsWith(kv.Key)) target = kv.Value + target.Substring(kv.Key.Length);
            try { request = client.GetStringAsync(target); }
            catch (Exception e) { request = Task.FromException<string>(e); }
        }

        /// <summary>The frames are faster than the network: a request is waited for (10 s at most) when first asked.</summary>
        public bool isDone
        {
            get
            {
                try { request.Wait(TimeSpan.FromSeconds(10)); } catch (Exception) { }
                return request.IsCompleted;
            }
        }
        public string text
        {
            get
            {
                try { return request.Result; }
                catch (Exception e) { error = e.GetBaseException().Message; return ""; }
            }
        }
        /// <summary>
        /// The body is empty, so the texture stays unchanged, unlike Unity, which puts the
        /// downloaded image into it.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex) { }
    }

    public class AndroidJavaObject
    {
        internal readonly string className;
        internal MonoBehaviour owner;
        public AndroidJavaObject(string className) { this.className = className; }
        /// <summary>
        /// The field name is ignored. Each call gives a new activity object tied to the script
        /// running now, where Unity reads the named static Java field.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            object activity = new AndroidJavaObject("activity") { owner = Engine.running };
            return (FieldType)activity;
        }
        /// <summary>
        /// No Java method runs as it would in Unity. The name and the arguments go to the host as a
        /// dialog.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            Engine.OpenDialog(new NativeDialog(owner, methodName, args));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>A dialog the Android activity opened; its answer goes back to the script that got the activity.</summary>
    public class NativeDialog
    {
        public readonly string method;
        public readonly object[] args;
        readonly MonoBehaviour owner;
        internal NativeDialog(MonoBehaviour owner, string method, object[] args) { this.owner = owner; this.method = method; this.args = args; }

        public override string ToString() { return method + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")"; }

        /// <summary>A message opened with an empty cancel label has no cancel button.</summary>
        public bool HasCancel { get { return !(method == "showMessage" && args.Length > 3 && string.IsNullOrEmpty(args[3]?.ToString())); } }

        /// <summary>The callback the activity sends: onDialogOk/onDialogCancel(tag) for showMessage and showIAPWarning,
        /// onDialogOk("notice") when the notice closes, onPopupOk/onPopupCancel for showRatePopup,
        /// onWarningOK for the rank warning; a quit dialog's ok ends the program.</summary>
        public void Answer(bool ok)
        {
            if (method == "showQuitButton") { if (ok) Engine.quit = true; return; }
            if (owner == null) return;
            if (method == "showNoticeDialog") owner.SendMessage("onDialogOk", "notice");
            else if (method == "showRatePopup") owner.SendMessage(ok ? "onPopupOk" : "onPopupCancel", "");
            else if (method == "showMessage" || method == "showIAPWarning")
            {
                string tag = method == "showMessage" && args.Length > 4 ? args[4]?.ToString() : args.LastOrDefault()?.ToString();
                owner.SendMessage(ok ? "onDialogOk" : "onDialogCancel", tag ?? "");
            }
            else if (method == "showRankWarning") owner.gameObject.SendMessage("onWarningOK", "", SendMessageOptions.DontRequireReceiver);
        }
    }
}
