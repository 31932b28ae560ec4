/// <summary>
/// Turns a single-finger touch into callbacks each frame. Update polls the touch: Began records the
/// start and resets the deltas, and Moved reports the per-frame drag. Ended turns the last drag
/// into a speed, reported as a swipe along its dominant axis or, below the threshold, as a drag
/// end. The fields carry this state from frame to frame, so the phases of one touch must arrive in
/// order.
/// </summary>
[System.Serializable]
public class SwipeDetector : UnityEngine.MonoBehaviour
{
    public SwipeDetector()
    {
        // Defaults: a touch that moves slower than 100 per second on both axes is not a swipe.
        threshold = 100f;
        // Swipe speeds are clamped to 10000 in magnitude.
        limit = 10000f;
    }
    public virtual void Update()
    {
        processTouch();
    }
    public virtual void processTouch()
    {
        // Zero or several touches are ignored, so a second finger freezes the stored state until
        // only one remains.
        if (UnityEngine.Input.touchCount != 1)
            return;
        var touch = UnityEngine.Input.touches[0];
        SwipeDirection swipe;
        switch (touch.phase)
        {
            case UnityEngine.TouchPhase.Began:
                vecStart = touch.position;
                deltaX = 0;
                deltaY = 0;
                if (null != onTouch)
                    onTouch(vecStart.x, vecStart.y);
                break;
            case UnityEngine.TouchPhase.Moved:
                // Only the latest frame's movement is kept, overwriting earlier frames.
                deltaX = touch.deltaPosition.x;
                deltaY = touch.deltaPosition.y;
                deltaTime = UnityEngine.Time.deltaTime;
                if (null != onDrag)
                    onDrag(deltaX, deltaY);
                break;
            case UnityEngine.TouchPhase.Ended:
                // With no onSwipe handler, Ended does nothing, not even onDragEnd.
                if (null != onSwipe)
                {
                    // Example: 5 pixels moved in a 0.02 s frame gives 250 per second, above the
                    // default 100 threshold.
                    deltaX /= deltaTime;
                    deltaY /= deltaTime;
                    if (!(UnityEngine.Mathf.Abs(deltaX) >= threshold) && !(UnityEngine.Mathf.Abs(deltaY) >= threshold))
                    {
                        if (null != onDragEnd)
                            onDragEnd();
                        break;
                    }  
                    // Horizontal wins only when strictly larger; equal magnitudes go vertical.
                    if (!(UnityEngine.Mathf.Abs(deltaX) <= UnityEngine.Mathf.Abs(deltaY)))
                    {  // movimiento izq-der
                        // Zero counts as left, as it counts as down below.
                        swipe = (deltaX <= 0) ? SwipeDirection.left : SwipeDirection.right;
                        // The clamp keeps the sign: -12000 becomes -10000.
                        if (!(UnityEngine.Mathf.Abs(deltaX) <= limit))
                            deltaX = limit * UnityEngine.Mathf.Sign(deltaX);
                        onSwipe(swipe, deltaX);
                    } 
                    else
                    {  // movimiento arr-abajo
                        swipe = (deltaY <= 0) ? SwipeDirection.down : SwipeDirection.up;
                        if (!(UnityEngine.Mathf.Abs(deltaY) <= limit))
                            deltaY = limit * UnityEngine.Mathf.Sign(deltaY);
                        onSwipe(swipe, deltaY);
                    }
                }
                break;
            case UnityEngine.TouchPhase.Canceled:
                if (null != onDragEnd)
                    onDragEnd();
                UnityEngine.Debug.Log("Canceled");
                break;
        }
    }
    private UnityEngine.Vector2 vecStart;
    public float threshold;
    public float limit;
    private float deltaX;
    private float deltaY;
    private float deltaTime;
    public CompilerGenerated.PointCallback onTouch;
    public CompilerGenerated.PointCallback onDrag;
    public CompilerGenerated.DragEndCallback onDragEnd;
    public CompilerGenerated.SwipeCallback onSwipe;
    public virtual void Main()
    {
    }
}
