/// <summary>
/// Gives the ILocalNotification of the platform the game runs on.
/// </summary>
public class LocalNotificationFactory
{
	private static LocalNotificationFactory instance;

	private ILocalNotification notificationService;

	public static LocalNotificationFactory Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LocalNotificationFactory();
			}
			return instance;
		}
	}

	/// <summary>
	/// Every platform here schedules through the device's own notification service.
	/// </summary>
	public ILocalNotification GetObject()
	{
		if (notificationService == null)
		{
			notificationService = new DeviceLocalNotification();
		}
		return notificationService;
	}
}
