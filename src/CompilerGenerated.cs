/// <summary>
/// The callable types the UnityScript compiler generates for SwipeDetector's callbacks.
/// </summary>
public class CompilerGenerated
{
    public delegate void PointCallback(float x, float y);
    public delegate void DragEndCallback();
    public delegate void SwipeCallback(SwipeDirection direction, float speed);
}
