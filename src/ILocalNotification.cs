/// <summary>
/// The device's notification service as the game uses it: schedule one reminder, or take back all
/// of them. LocalNotificationFactory gives the implementation for the platform.
/// </summary>
public interface ILocalNotification
{
	void Notify(mLocalNotification notification);

	void CancelAllNotifications();
}
