/*
 * On start, replaces the notification scheduled under id 1 with a repeating one titled with the
 * product name, whose text is picked at random from the Notifications array set in the Inspector.
 */
using UnityEngine;

public class NotificationScript : MonoBehaviour {

    public string[] Notifications;

	// Use this for initialization
	void Start () {

        // Id 1 is cancelled and then rescheduled below, so each start replaces the previous
        // schedule instead of adding another.
        LocalNotification.CancelNotification(1);
        // Integer Random.Range excludes its upper bound, so the index runs from 0 to Length minus
        // 1; 1440 * 60 gives 86400.
        LocalNotification.SendRepeatingNotification(1,
                                                     3600,
                                                     1440 * 60,
                                                     Application.productName,
                                                     Notifications[Random.Range(0, Notifications.Length)],
                                                     new Color32(255, 68, 68, 255),
                                                     true,
                                                     true,
                                                     true,
                                                     string.Empty);
    
    }

    void RegisterForNotif() 
    {
    }
       
    void ScheduleNotification()
    {
    }

    void OnApplicationPause(bool isPause)
    {
    }
}
