// Stand-in for the Facebook plug-in for Android (FacebookAndroid, FacebookAndroidManager): a plain session;
// the login dialog succeeds; graph "me" gives the stand-in user, "me/friends" the friends the host's setting lists.
using System;
using System.Collections;
using System.Collections.Generic;

public class FacebookAndroid
{
    static bool session;
    /// <summary>The stand-in user's id and name.</summary>
    public static string UserId = "1000", UserName = "Player";
    /// <summary>The friends "me/friends" lists (id, name): none unless the host's setting gives some.</summary>
    public static readonly List<KeyValuePair<string, string>> Friends = new List<KeyValuePair<string, string>>();

    public static bool init(string appId) { return session; }
    public static bool isSessionValid() { return session; }
    public static void showLoginDialog()
    {
        session = true;
        FacebookAndroidManager.authDidSucceedEvent?.Invoke();
    }

    static Hashtable Person(string id, string name) { return new Hashtable { ["id"] = id, ["name"] = name, ["picture"] = "" }; }

    public static void graphRequest(string graphPath, string httpMethod, Dictionary<string, string> parameters)
    {
        if (!session) { FacebookAndroidManager.graphRequestDidFailEvent?.Invoke("no session"); return; }
        object result;
        if (graphPath == "me") result = Person(UserId, UserName);
        else if (graphPath == "me/friends")
        {
            ArrayList data = new ArrayList();
            foreach (var f in Friends) data.Add(Person(f.Key, f.Value));
            result = new Hashtable { ["data"] = data };
        }
        else { FacebookAndroidManager.graphRequestDidFailEvent?.Invoke("unknown path " + graphPath); return; }
        FacebookAndroidManager.graphRequestDidSucceedEvent?.Invoke(result);
    }
}

public class FacebookAndroidManager
{
    public static Action authDidSucceedEvent;
    public static Action<string> authDidFailEvent;
    public static Action dialogDidSucceedEvent, dialogWasCancelledEvent;
    public static Action<string> dialogDidFailEvent;
    public static Action<object> graphRequestDidSucceedEvent;
    public static Action<string> graphRequestDidFailEvent;
    public static Action imageUploadDidSucceedEvent;
    public static Action<string> imageUploadDidFailEvent;
}
