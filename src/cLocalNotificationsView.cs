/*
 * Keeps the notification settings screen in step with cLocalNotification.settings. Open copies
 * each flag onto its toggle and sets the localized labels. Each Update method copies one toggle
 * back into settings and into cPlayerPrefs so the choice is kept. Open must run first, because
 * Localise and every Update method read the stored rSettings reference.
 */
using UnityEngine;

public class cLocalNotificationsView : Singleton< cLocalNotificationsView >
{
	private rSettings settingsRef;
	
	public void Open( rSettings settingsReference )
	{
		// Stored so that later toggle clicks read these same toggles.
		settingsRef = settingsReference;
		// The toggles show the in-memory flags, which were loaded from prefs when
		// cLocalNotification woke.
		settingsRef.staminaToggleButton.value = cLocalNotification.Instance.settings.StaminaNotificationEnable;
		settingsRef.energyToggleButton.value = cLocalNotification.Instance.settings.EnergyNotificationEnable;
		settingsRef.cropsToggleButton.value = cLocalNotification.Instance.settings.CropsNotificationEnable;
		settingsRef.dailySummonToggleButton.value = cLocalNotification.Instance.settings.DailySummonNotificationEnable;
		settingsRef.donotDisturbToggleButton.value = cLocalNotification.Instance.settings.DonotDisturbAtNight;
		
		Localise();
	}
	
	public void Localise()
	{
		settingsRef.staminaLabel.text = cLocale.Instance.GetString( "KEY_STAMINA" );
		settingsRef.energyLabel.text = cLocale.Instance.GetString( "KEY_ENERGY" );
		settingsRef.cropsLabel.text = cLocale.Instance.GetString( "KEY_CROPS" );
		settingsRef.dailySummonLabel.text = cLocale.Instance.GetString( "KEY_DAILY_SUMMON" );
		settingsRef.donotDisturbLabel.text = cLocale.Instance.GetString( "KEY_DONOT_DISTURB_AT_NIGHT" );
		settingsRef.timingLabel.text = cLocale.Instance.GetString( "KEY_DONOT_DISTURB_AT_NIGHT_TIME" );
	}
	
	public void UpdateStaminaNotificationSettings()
	{
		// Settings are written first and the pref is copied from them, so both hold the same value
		// after this call.
		cLocalNotification.Instance.settings.StaminaNotificationEnable = settingsRef.staminaToggleButton.value;
		cPlayerPrefs.Instance.StaminaNotificationEnabled = cLocalNotification.Instance.settings.StaminaNotificationEnable;
	}
	
	public void UpdateEnergyNotificationSettings()
	{
		cLocalNotification.Instance.settings.EnergyNotificationEnable = settingsRef.energyToggleButton.value;
		cPlayerPrefs.Instance.EnergyNotificationEnabled = cLocalNotification.Instance.settings.EnergyNotificationEnable;
	}
	
	public void UpdateCropsNotificationSettings()
	{
		cLocalNotification.Instance.settings.CropsNotificationEnable = settingsRef.cropsToggleButton.value;
		cPlayerPrefs.Instance.CropsNotificationEnabled = cLocalNotification.Instance.settings.CropsNotificationEnable;
	}
	
	public void UpdateDailySummonNotificationSettings()
	{
		cLocalNotification.Instance.settings.DailySummonNotificationEnable = settingsRef.dailySummonToggleButton.value;
		cPlayerPrefs.Instance.DailySummonNotificationEnabled = cLocalNotification.Instance.settings.DailySummonNotificationEnable;
	}
	
	public void UpdateDonotDisturbNotificationSettings()
	{
		cLocalNotification.Instance.settings.DonotDisturbAtNight = settingsRef.donotDisturbToggleButton.value;
		// The prefs property is spelled differently from the settings property but receives the
		// same quiet-hours flag.
		cPlayerPrefs.Instance.DonotDisturnAtNightNotificationEnabled = cLocalNotification.Instance.settings.DonotDisturbAtNight;
	}
}
