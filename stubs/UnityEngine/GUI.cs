// Stand-in for UnityEngine's immediate-mode GUI (the renderer's part): each call records what it draws this frame,
// with group and window offsets applied; GUI.Button answers this frame's tap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
        public RectOffset padding = new RectOffset();
        public TextAnchor alignment;
        public Font font;
        public bool wordWrap;
    }

    public enum EventType { MouseUp, Repaint }

    public class Event
    {
        public EventType type = EventType.Repaint;
        public static Event current = new Event();
    }

    /// <summary>One thing drawn this frame: kind (label, button, texture, window, slider, guitext, guitexture, sprite), its text or texture name, its rect.</summary>
    public class Drawn
    {
        public string kind, text;
        public Rect rect;
        public override string ToString() { return kind + " \"" + text + "\" " + rect; }
    }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color = Color.white;
        /// <summary>
        /// depth is kept but nothing in this stub reads it; in Unity it orders the GUI of different
        /// behaviours, with lower depth drawn on top.
        /// </summary>
        public static int depth;
        public static bool enabled = true;

        internal static readonly List<Drawn> drawn = new List<Drawn>();
        internal static Vector2? tap;
        internal static Drawn tapTarget;
        /// <summary>Group and window origins, with the area they clip to (screen coordinates).</summary>
        static readonly Stack<(Vector2 origin, Rect clip)> offsets = new Stack<(Vector2, Rect)>();
        static readonly List<Action> windows = new List<Action>();

        static Vector2 Offset { get { return offsets.Count == 0 ? Vector2.zero : offsets.Peek().origin; } }
        static Rect Clip { get { return offsets.Count == 0 ? new Rect(0, 0, Screen.width, Screen.height) : offsets.Peek().clip; } }
        static Rect Intersect(Rect a, Rect b)
        {
            float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
            return new Rect(x, y, Math.Max(0, Math.Min(a.xMax, b.xMax) - x), Math.Max(0, Math.Min(a.yMax, b.yMax) - y));
        }
        static void Push(Rect area, bool clip = true) { offsets.Push((new Vector2(area.x, area.y), clip ? Intersect(Clip, area) : Clip)); }
        static Rect Place(Rect r) { Vector2 o = Offset; return new Rect(r.x + o.x, r.y + o.y, r.width, r.height); }
        static string Name(Object o) { return o == null ? "" : o.name; }
        /// <summary>Records a draw; what falls wholly outside the group's area is clipped away (null).</summary>
        internal static Drawn Record(string kind, string text, Rect rect)
        {
            Rect visible = Intersect(Clip, rect);
            if ((visible.width <= 0 || visible.height <= 0) && rect.width > 0 && rect.height > 0) return null;
            Drawn d = new Drawn { kind = kind, text = text ?? "", rect = rect };
            drawn.Add(d);
            return d;
        }

        internal static void BeginFrame()
        {
            drawn.Clear();
            offsets.Clear();
            windows.Clear();
            enabled = true;
            color = Color.white;
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < windows.Count; i++)
            {
                enabled = true;
                windows[i]();
            }
        }

        static bool Tapped(Drawn d)
        {
            if (d == null || tap == null || !enabled || !Clip.Contains(tap.Value)) return false;
            bool hit = tapTarget != null ? tapTarget.text == d.text && tapTarget.rect.Equals(d.rect) : d.rect.Contains(tap.Value);
            if (hit) { tap = null; tapTarget = null; }
            return hit;
        }

        /// <summary>
        /// Label ignores its style here, so font, alignment and wrapping change nothing that is
        /// recorded; in Unity they shape how the text is drawn.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, Place(position)); }
        public static void DrawTexture(Rect position, Texture image) { Record("texture", Name(image), Place(position)); }
        public static bool Button(Rect position, string text) { return Tapped(Record("button", text, Place(position))); }
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            string name = string.IsNullOrEmpty(text) && style != null ? Name(style.normal.background) : text;
            return Tapped(Record("button", name, Place(position)));
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            Drawn d = Record("slider", value.ToString("0.##"), Place(position));
            // The thumb follows a tap, or a finger that moves (dragging) inside the slider.
            Vector2? finger = tap;
            foreach (Touch t in Input.touches)
                if (finger == null && t.phase == TouchPhase.Moved) finger = new Vector2(t.position.x, Screen.height - t.position.y);
            if (d != null && finger != null && enabled && d.rect.Contains(finger.Value))
            {
                value = leftValue + (finger.Value.x - d.rect.x) / d.rect.width * (rightValue - leftValue);
                tap = null;
                d.text = value.ToString("0.##");
            }
            return value;
        }

        public static void BeginGroup(Rect position) { Push(Place(position)); }
        public static void EndGroup() { if (offsets.Count > 0) offsets.Pop(); }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Rect placed = Place(clientRect);
            windows.Add(() =>
            {
                Record("window", string.IsNullOrEmpty(text) && style != null ? Name(style.normal.background) : text, placed);
                // A window sized by its (placeholder) background does not clip what it holds.
                Push(placed, false);
                func(id);
                offsets.Pop();
            });
            return clientRect;
        }
    }
}
