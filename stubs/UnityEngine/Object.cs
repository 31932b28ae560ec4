// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// a plain tree of objects with components, found by type or by name, messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { if (!IsNull(o)) Engine.destroyQueue.Add(o); }
        public static void DestroyObject(Object o) { Destroy(o); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            GameObject copy = Engine.Clone(source);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is Component) return copy.GetComponent(original.GetType());
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool isActive = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool active { get { return isActive; } set { isActive = value; } }
        /// <summary>Active, in the scene (not under a prefab template) and not destroyed.</summary>
        internal bool live
        {
            get
            {
                if (destroyed || !isActive) return false;
                for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.isPrefab) return false;
                return true;
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(state);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Serialization.FillDefaults(c);
            if (type.GetCustomAttributes(typeof(RequireComponent), true) is RequireComponent[] required)
                foreach (RequireComponent r in required) if (GetComponent(r.type) == null) AddComponent(r.type);
            Engine.Created(c);
            return c;
        }
        public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return type == null ? null : components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }
        public Component GetComponent(string className) { return GetComponent(Engine.FindType(className)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Engine.Tree(this).Where(g => g.active).SelectMany(g => g.GetComponents<T>()).ToArray();
        }
        public Component GetComponentInChildren(Type type)
        {
            return Engine.Tree(this).Where(g => g.active).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public static GameObject Find(string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            foreach (GameObject root in Engine.objects.ToList())
            {
                if (!root.live || root.transform.parent != null || root.name != parts[0]) continue;
                Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                if (found != null && found.gameObject.live) return found.gameObject;
            }
            if (parts.Length == 1)
                return Engine.objects.FirstOrDefault(g => g.live && g.name == path);
            return null;
        }
        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.live && g.tag == tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.live && g.tag == tag).ToArray(); }

        public void SendMessage(string method) { Messages.Send(this, method, null, false, true); }
        public void SendMessage(string method, object value) { Messages.Send(this, method, value, true, true); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            Messages.Send(this, method, value, true, options == SendMessageOptions.RequireReceiver);
        }
        public void SendMessageUpwards(string method) { Messages.Upwards(this, method, null, false); }
        public void SendMessageUpwards(string method, object value) { Messages.Upwards(this, method, value, true); }
        public void BroadcastMessage(string method) { Messages.Broadcast(this, method, null, false); }
        public void BroadcastMessage(string method, object value) { Messages.Broadcast(this, method, value, true); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string className) { return gameObject.GetComponent(className); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
        public void SendMessageUpwards(string method) { gameObject.SendMessageUpwards(method); }
        public void SendMessageUpwards(string method, object value) { gameObject.SendMessageUpwards(method, value); }
        public void BroadcastMessage(string method) { gameObject.BroadcastMessage(method); }
        public void BroadcastMessage(string method, object value) { gameObject.BroadcastMessage(method, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Time.time + time }); }
    }

    public class Coroutine { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>What Unity's deserializer gives a new component's public fields.</summary>
    static class Serialization
    {
        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
                && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>
        /// Only public fields are filled, and a null array stays null, while Unity's deserializer
        /// gives an empty array and also fills private fields marked SerializeField.
        /// </summary>
        public static void FillDefaults(object target, int depth = 0)
        {
            if (depth > 4) return;
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                Type t = f.FieldType;
                object value = f.GetValue(target);
                if (t == typeof(string) && value == null) f.SetValue(target, "");
                else if (IsSerializableClass(t) && value == null && !(target is Component && t == target.GetType()))
                {
                    object fresh = Activator.CreateInstance(t);
                    FillDefaults(fresh, depth + 1);
                    f.SetValue(target, fresh);
                }
                else if (t.IsArray && value is Array array && IsSerializableClass(t.GetElementType()))
                {
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null)
                        {
                            object fresh = Activator.CreateInstance(t.GetElementType());
                            FillDefaults(fresh, depth + 1);
                            array.SetValue(fresh, i);
                        }
                }
            }
        }
    }

    /// <summary>SendMessage, SendMessageUpwards and BroadcastMessage: any method of that name, public or not.</summary>
    static class Messages
    {
        internal static MethodInfo Find(Type type, string method, object value, bool hasValue)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == method).ToArray();
                MethodInfo withValue = candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && hasValue
                    && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
                if (withValue != null) return withValue;
                MethodInfo plain = candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (plain != null) return plain;
            }
            return null;
        }

        internal static bool Call(Component c, string method, object value, bool hasValue)
        {
            MethodInfo m = Find(c.GetType(), method, value, hasValue);
            if (m == null) return false;
            object result;
            MonoBehaviour before = Engine.running;
            if (c is MonoBehaviour running) Engine.running = running;
            try { result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Engine.LogException(e.InnerException); return true; }
            finally { Engine.running = before; }
            if (result is IEnumerator routine && c is MonoBehaviour mb) Engine.StartCoroutine(mb, routine);
            return true;
        }

        public static bool Send(GameObject go, string method, object value, bool hasValue, bool require)
        {
            bool received = false;
            if (go.live)
                foreach (Component c in go.components.ToList())
                    if (!c.destroyed && Call(c, method, value, hasValue)) received = true;
            if (!received && require) Debug.LogError("SendMessage " + method + " has no receiver on " + go.name);
            return received;
        }

        public static void Upwards(GameObject go, string method, object value, bool hasValue)
        {
            bool received = false;
            for (Transform t = go.transform; t != null; t = t.parent)
                received |= Send(t.gameObject, method, value, hasValue, false);
            if (!received) Debug.LogError("SendMessageUpwards " + method + " has no receiver on " + go.name);
        }

        public static void Broadcast(GameObject go, string method, object value, bool hasValue)
        {
            bool received = false;
            foreach (GameObject g in Engine.Tree(go)) received |= Send(g, method, value, hasValue, false);
            if (!received) Debug.LogError("BroadcastMessage " + method + " has no receiver on " + go.name);
        }
    }
}
