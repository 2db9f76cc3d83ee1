/*
 * Singleton front for local notifications. Awake takes a service from LocalNotificationFactory and
 * loads the on/off flags into settings. When ScheduleNotifications runs, it calls each reminder
 * builder in cLocalNotificationHelper in turn, and each builder reads those flags and hands its
 * result back to Notify. The settings screen calls Open and the Update methods, which only forward
 * to cLocalNotificationsView; that view writes toggle states back into the same settings object.
 */
using UnityEngine;

public class cLocalNotification : Singleton< cLocalNotification >
{
	public mLocalNotificationSettings settings;
	
	private ILocalNotification notificationService;
	
	private object id;
	
	private void Awake()
	{
		// The service must be set before Notify or CancelAllNotifications run, since both call it
		// directly.
		notificationService = LocalNotificationFactory.Instance.GetObject();
		RegisterIOS8Notification( SystemInfo.operatingSystem );
		settings = new mLocalNotificationSettings();
	}
	
	public void Open( rSettings settingsReference )
	{
		cLocalNotificationsView.Instance.Open( settingsReference );
	}

	private void RegisterIOS8Notification( string systemOS )
    {
    }
	
	public void Notify( mLocalNotification notification )
	{
		notificationService.Notify( notification );
	}
	
	public void ScheduleNotifications()
	{
        // Nothing is scheduled until game data and the iso object list exist, because the crop
        // builders read from cIso.
        if ( cData.Instance.GameData == null || cIso.Instance.updateObjectsList == null )
        {
            return;
        }
		
		if ( cData.Instance.GameData.IsNotificationsEnabled )
		{
			cLocalNotificationHelper.Instance.SingleStaminaRefillNotification();
			cLocalNotificationHelper.Instance.StaminaRefillNotification();
			cLocalNotificationHelper.Instance.EnergyRefillNotification();
			cLocalNotificationHelper.Instance.AboutToWiltCropNotification();
			cLocalNotificationHelper.Instance.ReadyToHarvestNotification();
			cLocalNotificationHelper.Instance.DailySummonNotification();
			cLocalNotificationHelper.Instance.UserInactivityNotification();
			
			// Preferences are saved only on the enabled path, after every builder has run.
			cPlayerPrefs.Instance.SavePrefs();
		}
	}
	
	public void CancelAllNotifications()
	{
		// Cancels only while notifications are enabled, and GameData must already be loaded
		// because it is read without a check here.
		if ( cData.Instance.GameData.IsNotificationsEnabled )
		{
			notificationService.CancelAllNotifications();
		}
	}
	
	public void UpdateStaminaNotificationSettings()
	{
		cLocalNotificationsView.Instance.UpdateStaminaNotificationSettings();
	}
	
	public void UpdateEnergyNotificationSettings()
	{
		cLocalNotificationsView.Instance.UpdateEnergyNotificationSettings();
	}
	
	public void UpdateCropsNotificationSettings()
	{
		cLocalNotificationsView.Instance.UpdateCropsNotificationSettings();
	}
	
	public void UpdateDailySummonNotificationSettings()
	{
		cLocalNotificationsView.Instance.UpdateDailySummonNotificationSettings();
	}
	
	public void UpdateDonotDisturbNotificationSettings()
	{
		cLocalNotificationsView.Instance.UpdateDonotDisturbNotificationSettings();
	}
	
	public void Close()
	{
	}
}
