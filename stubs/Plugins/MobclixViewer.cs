// Stand-in for the Mobclix ad-banner wrapper (MobclixViewer): the ad-free flag, and a component that takes the
// banner messages and shows nothing.
using UnityEngine;

public class MobclixViewer : MonoBehaviour
{
    public static bool gAdFree;
    void showBanner(bool show) { }
    void createBanner() { }
    void destroyBanner() { }
}
