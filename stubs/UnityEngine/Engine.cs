// Stand-in for the Unity player loop: the part the host drives. It registers level setups, loads a level,
// steps a frame with this frame's input (Start, Update, coroutines and Invoke, LateUpdate, physics, OnGUI,
// destroys, level load) and keeps what was drawn and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public float until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        /// <summary>Components of inactive objects: Awake when their object first goes live.</summary>
        static readonly List<MonoBehaviour> sleeping = new List<MonoBehaviour>();
        static int building;
        static readonly Dictionary<string, Action> setups = new Dictionary<string, Action>();
        static readonly List<string> levelNames = new List<string>();
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal static string pendingLevel;
        internal static float levelStart;
        internal static MonoBehaviour running;
        public static bool quit;
        public static string LoadedLevel { get; private set; }
        public static readonly List<string> openedUrls = new List<string>();
        public static readonly List<string> log = new List<string>();
        public static NativeDialog Dialog { get; private set; }

        /// <summary>Levels in build order: index 0 first.</summary>
        public static void RegisterLevel(string name, Action setup) { setups[name] = setup; levelNames.Add(name); }
        internal static string LevelName(int index) { return index < levelNames.Count ? levelNames[index] : index.ToString(); }

        /// <summary>Forget every object, level, input and record: a new run (the static game state is the game's).</summary>
        public static void Reset(int seed)
        {
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear(); pendingAwake.Clear(); sleeping.Clear();
            setups.Clear(); levelNames.Clear(); openedUrls.Clear(); log.Clear();
            pendingLevel = null; LoadedLevel = null; Dialog = null; quit = false; building = 0;
            Time.time = 0; Time.frameCount = 0; Time.timeScale = 1; levelStart = 0;
            Random.source = new System.Random(seed);
            GUI.BeginFrame(); GUI.tap = null; GUI.tapTarget = null;
            Input.currentTouches = new Touch[0]; Input.keysDown.Clear();
            TouchScreenKeyboard.open = null;
            Resources.loaded.Clear();
        }

        /// <summary>What the last frame of the level before drew (a loading page shows only that frame).</summary>
        public static List<Drawn> DrawnBeforeLoad = new List<Drawn>();

        public static void LoadLevel(string name)
        {
            DrawnBeforeLoad = GUI.drawn.ToList();
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            objects.Clear(); invokes.Clear(); routines.Clear();
            LoadedLevel = name;
            levelStart = Time.time;
            Build(setups.TryGetValue(name, out Action setup) ? setup : () => { });
        }

        /// <summary>Runs a level setup or a copy: Awake waits until every field is filled.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0) FlushAwake();
        }

        /// <summary>Keeps a built object as an inactive template for Instantiate.</summary>
        public static GameObject Prefab(GameObject go) { go.isPrefab = true; return go; }

        internal static void Created(Component c)
        {
            if (c is MonoBehaviour mb) { pendingAwake.Add(mb); if (building == 0) FlushAwake(); }
        }

        static void FlushAwake()
        {
            while (pendingAwake.Count > 0)
            {
                MonoBehaviour mb = pendingAwake[0];
                pendingAwake.RemoveAt(0);
                if (mb.destroyed) continue;
                if (!mb.gameObject.live) { sleeping.Add(mb); continue; }
                Call(mb, "Awake");
            }
        }

        internal static Type FindType(string name)
        {
            if (typeCache.TryGetValue(name, out Type t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false))
                .FirstOrDefault(x => x != null && typeof(Component).IsAssignableFrom(x));
            typeCache[name] = t;
            return t;
        }

        /// <summary>The object and every descendant, depth first.</summary>
        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        /// <summary>Instantiate: the whole hierarchy and its components; fields that point inside it point at the copy.</summary>
        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<object, object>();
            GameObject copyRoot = null;
            Build(() =>
            {
                GameObject CopyTree(GameObject g, Transform parent)
                {
                    GameObject c = new GameObject(g.name + (parent == null ? "(Clone)" : "")) { tag = g.tag, layer = g.layer, active = g.active };
                    map[g] = c;
                    map[g.transform] = c.transform;
                    if (parent != null) { c.transform.parent = parent; }
                    c.transform.localPosition = g.transform.localPosition;
                    c.transform.localRotation = g.transform.localRotation;
                    foreach (Component comp in g.components.Skip(1))
                    {
                        if (comp.destroyed) continue;
                        Component nc = (Component)Activator.CreateInstance(comp.GetType());
                        nc.gameObject = c;
                        c.components.Add(nc);
                        map[comp] = nc;
                    }
                    foreach (Transform child in g.transform.children.ToList()) CopyTree(child.gameObject, c.transform);
                    return c;
                }
                copyRoot = CopyTree(source, null);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component oc && !(oc is Transform))
                    {
                        CopyFields(oc, pair.Value, map);
                        Created((Component)pair.Value);
                    }
            });
            return copyRoot;
        }

        /// <summary>
        /// Instantiate in this stub copies every instance field, private ones included, and shares
        /// non-Object references such as lists with the source; Unity copies only serialized
        /// fields, giving the clone its own copies of serialized lists and defaults for the rest.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "started" || f.IsInitOnly) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out object mapped)) v = mapped;
                    else if (v is Array a && a.GetType().GetElementType() != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out object me)) na.SetValue(me, i);
                        v = na;
                    }
                    f.SetValue(to, v);
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(routine);
            Advance(r);
            if (r.stack.Count > 0) routines.Add(r);
            return new Coroutine();
        }

        /// <summary>Runs a coroutine to its next yield; false when it is done.</summary>
        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                MonoBehaviour before = running;
                running = r.owner;
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                finally { running = before; }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
        }

        /// <summary>
        /// Any yielded value other than WaitForSeconds or WWW, a Coroutine from StartCoroutine
        /// included, resumes the next frame here; in Unity, yielding a Coroutine waits until that
        /// coroutine has finished.
        /// </summary>
        static bool Ready(Routine r)
        {
            if (r.wait is WaitForSeconds) return Time.time >= r.until - 1e-4f;
            if (r.wait is WWW www) return www.isDone;
            return true;
        }

        static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = Messages.Find(mb.GetType(), method, null, false);
            if (m == null) return;
            MonoBehaviour before = running;
            running = mb;
            try
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            // As in Unity, a script's exception is logged and the frame goes on.
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            finally { running = before; }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            return objects.Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList();
        }

        /// <summary>One frame of game time with this frame's input.</summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            // A component whose object goes live during a frame gets Awake only at the start of
            // the next Step here; Unity calls Awake at the moment the object is activated.
            foreach (MonoBehaviour mb in sleeping.ToList())
                if (mb.destroyed) sleeping.Remove(mb);
                else if (mb.gameObject.live) { sleeping.Remove(mb); Call(mb, "Awake"); }

            StartNew();
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.live) Call(mb, "Update");

            foreach (Invocation inv in invokes.Where(i => Time.time >= i.at - 1e-4f).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.live) { routines.Remove(r); continue; }
                if (!Ready(r)) continue;
                Advance(r);
                if (r.stack.Count == 0) routines.Remove(r);
            }

            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.live) Call(mb, "LateUpdate");

            // Physics runs once a frame here, after LateUpdate, with the frame's deltaTime; in
            // Unity it runs on a fixed timestep before Update, so trigger messages arrive at
            // another point of the frame.
            SimplePhysics.Step();

            // As in Unity, a tap is an input event pass of OnGUI before the repaint pass that is recorded.
            if (GUI.tap != null)
            {
                Event.current.type = EventType.MouseUp;
                GUIPass();
                GUI.tap = null; GUI.tapTarget = null;
            }
            StartNew();   // what this frame switched on starts before it is drawn
            Event.current.type = EventType.Repaint;
            GUIPass();
            foreach (GameObject g in objects.Where(g => g.live).ToList())
            {
                GUIText text = g.GetComponent<GUIText>();
                if (text != null && text.enabled) GUI.Record("guitext", text.text, new Rect(g.transform.position.x * Screen.width + text.pixelOffset.x, Screen.height - g.transform.position.y * Screen.height - text.pixelOffset.y, 0, 0));
                GUITexture tex = g.GetComponent<GUITexture>();
                if (tex != null && tex.enabled) GUI.Record("guitexture", tex.texture == null ? g.name : tex.texture.name, tex.ScreenRect);
            }
            if (DrawExtras != null) DrawExtras();
            GUI.tap = null; GUI.tapTarget = null;

            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        static void StartNew()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (!mb.started && mb.enabled && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }
        }

        static void GUIPass()
        {
            GUI.BeginFrame();
            foreach (MonoBehaviour mb in LiveBehaviours())   // Start comes before a behaviour's other per-frame calls
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.live) Call(mb, "OnGUI");
            GUI.EndFrame();
        }

        /// <summary>Hook for add-ons that draw after OnGUI (the HUD sprite stand-in).</summary>
        public static Action DrawExtras;

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (GameObject child in Tree(g).Reverse().ToList())
                {
                    // OnDestroy here goes only to behaviours that have started; Unity also calls
                    // it on behaviours that got Awake on an active object but never reached Start.
                    foreach (Component c in child.components) { if (c is MonoBehaviour mb && mb.started) Call(mb, "OnDestroy"); }
                    foreach (Component c in child.components) c.destroyed = true;
                    child.destroyed = true;
                    objects.Remove(child);
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it and logs an
                // error.
                if (c is Transform) return;
                if (c is MonoBehaviour mb && mb.started) Call(mb, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        public static void Log(string message) { log.Add(message); }
        internal static void LogException(Exception e)
        {
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Log("exception: " + e.GetType().Name + ": " + e.Message + " " + where);
        }
        internal static void OpenDialog(NativeDialog dialog) { Dialog = dialog; Log("dialog " + dialog); }

        /// <summary>Answers the open native dialog.</summary>
        public static void AnswerDialog(bool ok)
        {
            NativeDialog d = Dialog;
            if (d != null && !ok && !d.HasCancel) throw new ArgumentException("this dialog has no cancel button");
            Dialog = null;
            d?.Answer(ok);
        }

        /// <summary>This frame's input: a tap at a GUI point (top-left origin), optionally aimed at one drawn button.</summary>
        public static void SetTap(Vector2 point, Drawn target) { GUI.tap = point; GUI.tapTarget = target; }
        public static void SetTouches(params Touch[] touches) { Input.currentTouches = touches; }
        public static void SetKey(KeyCode key, bool down) { if (down) Input.keysDown.Add(key); else Input.keysDown.Remove(key); }
        /// <summary>The on-screen keyboard's text, done; false when no keyboard is open.</summary>
        public static bool TypeText(string text)
        {
            if (TouchScreenKeyboard.open == null) return false;
            TouchScreenKeyboard.open.text = text;
            TouchScreenKeyboard.open.done = true;
            return true;
        }
        public static IReadOnlyList<Drawn> Drawn { get { return GUI.drawn; } }
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.live); } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Plain physics: rigidbody velocity and gravity, and trigger enters between spheres; a sphere's
    /// path since the last frame counts, so a fast bullet does not pass through.</summary>
    static class SimplePhysics
    {
        static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<Collider, Vector3> lastPositions = new Dictionary<Collider, Vector3>();

        /// <summary>The closest the two spheres came while moving in a straight line over the frame.</summary>
        static float ClosestApproach(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1)
        {
            Vector3 start = a0 - b0, move = (a1 - b1) - start;
            float len2 = Vector3.Dot(move, move);
            float t = len2 < 1e-6f ? 0 : Mathf.Clamp01(-Vector3.Dot(start, move) / len2);
            return (start + move * t).magnitude;
        }

        public static void Step()
        {
            float dt = Time.deltaTime;
            foreach (GameObject g in Engine.objects.Where(g => g.live).ToList())
            {
                Rigidbody rb = g.GetComponent<Rigidbody>();
                if (rb == null) continue;
                if (rb.useGravity) rb.velocity = rb.velocity + Physics.gravity * dt;
                g.transform.position = g.transform.position + rb.velocity * dt;
            }
            // As in Unity, what was passed to Destroy this frame takes no part.
            var colliders = Engine.objects.Where(g => g.live && !Engine.destroyQueue.Contains(g)).SelectMany(g => g.GetComponents<Collider>())
                .Where(c => !(c is CharacterController) && !Engine.destroyQueue.Contains(c)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var positions = colliders.ToDictionary(c => c, c => c.transform.position);
            Vector3 Last(Collider c) { return lastPositions.TryGetValue(c, out Vector3 p) ? p : positions[c]; }
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Pairs where neither collider is a trigger are skipped, so solid colliders
                    // never collide or get collision messages here, and no Rigidbody is needed for
                    // a trigger enter, which Unity requires on at least one side.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject || a.destroyed || b.destroyed) continue;
                    if (Physics.ignored.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)))) continue;
                    // Every collider counts as a sphere here, a SphereCollider with its radius and
                    // the other shown colliders with 0.5; Unity tests each collider's real shape.
                    if (ClosestApproach(Last(a), positions[a], Last(b), positions[b]) > a.Radius + b.Radius) continue;
                    now.Add((a, b));
                    if (overlapping.Contains((a, b))) continue;
                    // Only OnTriggerEnter is sent; this stub has no OnTriggerStay or OnTriggerExit
                    // as Unity does.
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    if (!b.destroyed) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
            overlapping.Clear();
            overlapping.UnionWith(now);
            lastPositions.Clear();
            foreach (var kv in positions) lastPositions[kv.Key] = kv.Value;
        }
    }
}
