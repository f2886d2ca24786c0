// Stand-in for the device-notification plugin: sends nothing to a device, prints what it would do
// and keeps the pending notifications by id.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public static readonly Dictionary<int, string> Pending = new Dictionary<int, string>();

    public static void CancelNotification(int id)
    {
        Pending.Remove(id);
        UnityPlayer.Print("Notification " + id + " cancelled");
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message,
        Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
    {
        Pending[id] = message;
        UnityPlayer.Print("Notification " + id + " in " + delay + " s, every " + timeout + " s: " + title + ": " + message);
    }
}
