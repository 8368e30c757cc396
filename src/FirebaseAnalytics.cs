/*
 * Forwards analytics calls to the Android Java plugin held in LanletraPlugin.pluginObject;
 * Instance lazily creates one shared object, and InitializeFirebaseAnalytics should run before
 * logEventFA sends events.
 */
using UnityEngine;

public class FirebaseAnalytics : MonoBehaviour
{

    private static FirebaseAnalytics _instance;

    public static FirebaseAnalytics Instance()
    {
        if (_instance == null)
        {
            _instance = new FirebaseAnalytics();

        }
        return _instance;
    }

    public void InitializeFirebaseAnalytics()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only on Android, reads the current Activity from Unity's UnityPlayer Java class and
            // hands it to the plugin's InitializeFirebaseAnalytics method.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            LanletraPlugin.pluginObject.Call("InitializeFirebaseAnalytics", currentActivity);
        }
    }






/// <summary>
/// Has no platform or null check, so LanletraPlugin.pluginObject must already be set.
/// </summary>
public void logEventFA(AndroidJavaObject parameter)
{
    LanletraPlugin.pluginObject.Call("logEvent",parameter);
}
}
