// Stand-in for the UIToolkit HUD sprite add-on (UIToolkit, UISprite, UIButton, UIKnob, UIEdgeOffsets):
// sprites placed from the top left; every sprite not hidden is drawn through the GUI stand-in under its file name.
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit : MonoBehaviour
{
    internal static readonly List<UISprite> sprites = new List<UISprite>();

    static UIToolkit()
    {
        Engine.DrawExtras += () =>
        {
            sprites.RemoveAll(s => s.manager == null);
            foreach (UISprite s in sprites)
                if (!s.hidden && s.manager.gameObject.active) GUI.Record("sprite", s.filename, new Rect(s.left, s.top, s.width, s.height));
        };
    }
}

public struct UIEdgeOffsets
{
    /// <summary>
    /// The offset is ignored in this stub; UIToolkit's UIEdgeOffsets(int) sets all four edges to
    /// it.
    /// </summary>
    public UIEdgeOffsets(int offset) { }
}

public class UISprite
{
    internal UIToolkit manager;
    internal string filename;
    internal float left, top;
    public bool hidden { get; set; }
    /// <summary>
    /// Width and height are fixed at 32 in this stub whatever the image, whereas UIToolkit takes
    /// them from the sprite's frame in its texture atlas.
    /// </summary>
    public float width { get { return 32; } }
    public float height { get { return 32; } }

    protected static T Create<T>(UIToolkit manager, string filename, int xPos, int yPos) where T : UISprite, new()
    {
        T sprite = new T { manager = manager, filename = filename, left = xPos, top = yPos };
        UIToolkit.sprites.Add(sprite);
        return sprite;
    }

    public void pixelsFromTopLeft(int top, int left) { this.top = top; this.left = left; }
    public void positionFromTopLeft(float percentFromTop, float percentFromLeft)
    {
        top = percentFromTop * Screen.height;
        left = percentFromLeft * Screen.width;
    }
    public void destroy() { UIToolkit.sprites.Remove(this); }
}

public class UITouchableSprite : UISprite
{
    public UIEdgeOffsets normalTouchOffsets { get; set; }
    public UIEdgeOffsets highlightedTouchOffsets { get; set; }
    public string highlightedFilename;
}

public class UIButton : UITouchableSprite
{
    public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos)
    {
        UIButton b = Create<UIButton>(manager, filename, xPos, yPos);
        b.highlightedFilename = highlightedFilename;
        return b;
    }
}

public class UIKnob : UITouchableSprite
{
    /// <summary>Rotation of the knob.</summary>
    public float value { get; set; }
    public bool touchEnable { get; set; }
    public static UIKnob create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos)
    {
        UIKnob k = Create<UIKnob>(manager, filename, xPos, yPos);
        k.highlightedFilename = highlightedFilename;
        return k;
    }
}
