/// <summary>
/// ILocalNotification on the device's notification service: a reminder is scheduled under its key,
/// so scheduling the same key again replaces the earlier one.
/// </summary>
public class DeviceLocalNotification : ILocalNotification
{
	public void Notify(mLocalNotification notification)
	{
		LocalNotifications.Notification deviceNotification = new LocalNotifications.Notification();
		deviceNotification.Key = notification.Key;
		deviceNotification.SecondsFromNow = notification.SecondsFromNow;
		deviceNotification.Title = notification.Title;
		deviceNotification.SubTitle = notification.SubTitle;
		deviceNotification.Text = notification.Text;
		deviceNotification.Note = notification.Note;
		deviceNotification.SmallIcon = notification.SmallIcon;
		deviceNotification.LargeIcon = notification.LargeIcon;
		LocalNotifications.Schedule(deviceNotification);
	}

	public void CancelAllNotifications()
	{
		LocalNotifications.CancelAll();
	}
}
