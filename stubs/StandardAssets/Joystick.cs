// Stand-in for the mobile Standard Assets' Joystick touch pad (and JoystickRotate, the game's copy of it):
// follows the touches that fall inside its GUITexture's rect.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
    public int tapCount;
    bool disabled;
    int fingerId = -1;

    public bool IsFingerDown() { return fingerId != -1; }
    public void Disable() { disabled = true; fingerId = -1; tapCount = 0; position = Vector2.zero; }

    public virtual void Update()
    {
        // A pad whose texture is switched off (the bolt pad while the bolt slides back) takes no touch.
        if (disabled || guiTexture == null || !guiTexture.enabled) { fingerId = -1; tapCount = 0; position = Vector2.zero; return; }
        Rect r = guiTexture.ScreenRect;
        bool down = false;
        foreach (Touch t in Input.touches)
        {
            Vector2 gui = new Vector2(t.position.x, Screen.height - t.position.y);
            bool inside = r.Contains(gui);
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
            {
                if (t.fingerId == fingerId) fingerId = -1;
                continue;
            }
            if (!inside && t.fingerId != fingerId) continue;
            fingerId = t.fingerId;
            down = true;
            tapCount = System.Math.Max(1, t.tapCount);
            float cx = r.x + r.width / 2, cy = r.y + r.height / 2;
            position = new Vector2(Mathf.Clamp((gui.x - cx) / (r.width / 2), -1, 1), Mathf.Clamp((cy - gui.y) / (r.height / 2), -1, 1));
        }
        if (!down) { fingerId = -1; tapCount = 0; position = Vector2.zero; }
    }
}

public class JoystickRotate : Joystick { }
