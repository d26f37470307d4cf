// Stand-ins for analytics (SA.Analytics.Google), local notifications (UM_NotificationController,
// AndroidNotificationManager) and sharing (UM_ShareUtility). Not rebuilt: hits, scheduled
// notifications and shares are logged; the app was launched with no notification (id 0).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Analytics.Google
{
    public class Client
    {
        public void SendScreenHit(string screenName) => Debug.Log("Analytics: screen " + screenName);
        public void SendEventHit(string category, string action, string label, int value) =>
            Debug.Log("Analytics: event " + category + "/" + action + "/" + label + " " + value);
    }

    public static class Manager
    {
        static string trackingId;
        public static Client Client = new Client();
        public static void SetTrackingId(string id) => trackingId = id;
        public static void StartTracking() => Debug.Log("Analytics: tracking " + trackingId);
    }
}

public class UM_NotificationController : SA.Common.Pattern.Singleton<UM_NotificationController>
{
    List<string> scheduled = new List<string>();

    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        scheduled.Add(title + ": " + message);
        Debug.Log("Notification " + scheduled.Count + " in " + seconds + " s: " + title + ": " + message);
        // Nothing is delivered after the delay; the id returned is the count of notifications
        // scheduled so far, 1 for the first.
        return scheduled.Count;
    }
}

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
{
    int launchNotificationId;
    public event Action<int> OnNotificationIdLoaded;
    public void LocadAppLaunchNotificationId() => OnNotificationIdLoaded?.Invoke(launchNotificationId);
}

public static class UM_ShareUtility
{
    static void Log(string where, string text, Texture2D texture) =>
        Debug.Log("Share to " + where + ": " + text + (texture == null ? "" : " with a " + texture.width + "x" + texture.height + " image"));

    public static void FacebookShare(string text, Texture2D texture = null) => Log("Facebook", text, texture);
    public static void TwitterShare(string text, Texture2D texture = null) => Log("Twitter", text, texture);
    public static void WhatsappShare(string text, Texture2D texture = null) => Log("WhatsApp", text, texture);
    public static void ShareMedia(string caption, string text, Texture2D texture = null) => Log("apps", caption + " - " + text, texture);
}
