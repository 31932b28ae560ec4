// Stand-in for the maker's server link (ElvitecSocket: network check, one-time sign-in, gift box, purchase log):
// a plain stand-in that lets the start go on. It connects and signs in, brings no gift and drops purchase logs.
public class ElvitecSocket
{
    public static string mUserID = "";
    public static bool tryConnect() { return true; }
    public static bool sendSMSReceive(bool sendSMS, string appVersion) { return true; }
    public static void getGiftBoxList(string appVersion) { }
    public static void sendPurchaseLog(int usageType, int productGroupType, bool isNew, string appVersion) { }
}
