/*
 * Toggle click handlers for the notification settings screen; each one forwards through
 * cLocalNotification to cLocalNotificationsView, which copies that toggle into settings and saved
 * prefs.
 */
using UnityEngine;

public class eLocalNotificationSettings : MonoBehaviour
{
	public void StaminaToggleClicked()
	{
		cLocalNotification.Instance.UpdateStaminaNotificationSettings();
	}
	
	public void EnergyToggleClicked()
	{
		cLocalNotification.Instance.UpdateEnergyNotificationSettings();
	}
	
	public void CropsToggleClicked()
	{
		cLocalNotification.Instance.UpdateCropsNotificationSettings();
	}
	
	public void DailySummonToggleClicked()
	{
		cLocalNotification.Instance.UpdateDailySummonNotificationSettings();
	}
	
	public void DonotDisturbAtNightToggleClicked()
	{
		cLocalNotification.Instance.UpdateDonotDisturbNotificationSettings();
	}
}
