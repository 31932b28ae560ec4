/// <summary>
/// The callable types the UnityScript compiler generates for SwipeDetector's callbacks.
/// </summary>
public class CompilerGenerated
{
    public delegate void t(float x, float y);
    public delegate void u();
    public delegate void v(SwipeDirection direction, float speed);
}
