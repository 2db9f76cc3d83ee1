using UnityEngine;

/// <summary>
/// Lifecycle hook that schedules reminders when the app leaves the foreground and clears them on
/// return.
/// </summary>
public class eLocalNotification : MonoBehaviour
{
	// Subscribe to events of Etcetera
	void OnEnable()
    {
		Prime31.EtceteraAndroidManager.notificationReceivedEvent += LocalNotificationReceivedEvent;
	}
	
	// Unsubscribe to events of Etcetera
	void OnDisable()
    {
		// remove all the event handlers
		Prime31.EtceteraAndroidManager.notificationReceivedEvent -= LocalNotificationReceivedEvent;
	}
	
	void LocalNotificationReceivedEvent( string extraData )
    {
	}

	private void OnApplicationPause( bool paused )
	{
		// Pausing schedules from the current state, and resuming cancels, so reminders never
		// duplicate across sessions.
		if ( paused == true )
		{
			cLocalNotification.Instance.ScheduleNotifications();
		}
		
		if ( paused == false)
		{
			cLocalNotification.Instance.CancelAllNotifications();
		}
	}
	
	private void OnApplicationQuit()
	{
		cLocalNotification.Instance.ScheduleNotifications();
	}
}
