// Stand-in for UnityEngine's built-in components and assets (physics, camera, audio, rendering, particles,
// GUIText/GUITexture) and art placeholders: they keep what the scripts set; nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Move here shifts the transform by the whole motion with no collision test, so the controller
    /// passes through everything; Unity's Move stops or slides it at colliders.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity = Vector3.zero;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual float Radius { get { return 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// isGrounded is always false in this stub, whereas Unity reports whether the controller
        /// touched the ground during its last Move.
        /// </summary>
        public bool isGrounded { get { return false; } }
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
        }
    }

    public class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(key); else ignored.Remove(key);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
        public static Camera mainCamera { get { return main; } }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float aspect = (float)Screen.width / Screen.height;
            if (Math.Abs(local.z) < 1e-5f) local.z = 1e-5f;
            return new Vector3(0.5f + local.x / (local.z * tan * aspect) / 2, 0.5f + local.y / (local.z * tan) / 2, local.z);
        }
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1, minDistance = 1, maxDistance = 500, time;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip shot) { }
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation) { return true; }
    }

    public class Texture : Object
    {
        public virtual int width { get { return 64; } }
        public virtual int height { get { return 64; } }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        readonly int w = 64, h = 64;
        public Texture2D() { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; }
        public override int width { get { return w; } }
        public override int height { get { return h; } }
    }

    public class Font : Object { }

    public class TextAsset : Object
    {
        public string text = "";
    }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public void SetColor(string property, Color color) { properties[property] = color; }
        public void SetTexture(string property, Texture texture) { properties[property] = texture; if (property == "_MainTex") mainTexture = texture; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = { new Material() };
        public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
        /// <summary>
        /// The material getter returns the shared material itself, so a change made through it
        /// reaches every renderer sharing it; in Unity this getter first gives the renderer its own
        /// copy.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
    }

    public class Mesh : Object
    {
        public Vector2[] uv = new Vector2[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public struct Particle
    {
        public Vector3 position;
        public float energy;
        public Color color;
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true, emit = true;
        public float minEnergy = 1, maxEnergy = 1;
        public Particle[] particles = new Particle[0];
        public int particleCount { get { return particles.Length; } }
    }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Font font;
        public Vector2 pixelOffset;
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        /// <summary>The inset in GUI coordinates (top-left origin), as the host shows it.</summary>
        internal Rect ScreenRect
        {
            get
            {
                Vector3 p = transform.position;
                float x = p.x * Screen.width + pixelInset.x, y = p.y * Screen.height + pixelInset.y;
                return new Rect(x, Screen.height - y - pixelInset.height, pixelInset.width, pixelInset.height);
            }
        }
    }

    public class RenderSettings
    {
        public static Material skybox;
    }

    public class QualitySettings
    {
        public static int antiAliasing;
    }

    public class Graphics
    {
        /// <summary>
        /// sourceRect and the four borders are ignored and the whole texture is recorded as a GUI
        /// texture at screenRect, unlike Unity, which draws only that part of the texture with its
        /// borders.
        /// </summary>
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
        {
            GUI.DrawTexture(screenRect, texture);
        }
    }

    public class Debug
    {
        public static void Log(object message) { Engine.Log(message?.ToString()); }
        public static void LogWarning(object message) { Engine.Log("warning: " + message); }
        public static void LogError(object message) { Engine.Log("error: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class Handheld
    {
        public static void Vibrate() { Engine.Log("vibrate"); }
    }
}
