// Stand-in for the Tapjoy offer-wall plug-in (TapjoyManager): no offers are shown and no points are earned.
public class TapjoyManager
{
    public static int getTapPoints() { return 0; }
    public static void showOffers() { UnityEngine.Debug.Log("offer wall (stand-in): no offers"); }
}
