/*
 * Holds the five notification on/off flags in memory. The constructor reads them from
 * cPlayerPrefs, or on first run turns them all on, writes them to prefs and clears the first-run
 * flag. The setters change only these fields; cLocalNotificationsView writes the prefs itself.
 */
using UnityEngine;

public class mLocalNotificationSettings
{
	private bool donotDisturbAtNight;
	private bool staminaNotificationEnable;
	private bool energyNotificationEnable;
	private bool cropsNotificationEnable;
	private bool dailySummonNotificationEnable;
	
	public mLocalNotificationSettings()
	{
		// On first run every flag is set to true, quiet hours included, and PlayerPrefs.Save
		// writes the values at once.
		if ( cPlayerPrefs.Instance.IsDefaultNotificationsSettings )
		{
			cPlayerPrefs.Instance.StaminaNotificationEnabled = staminaNotificationEnable = true;
			cPlayerPrefs.Instance.EnergyNotificationEnabled = energyNotificationEnable = true;
			cPlayerPrefs.Instance.CropsNotificationEnabled = cropsNotificationEnable = true;
			cPlayerPrefs.Instance.DailySummonNotificationEnabled = dailySummonNotificationEnable = true;
			cPlayerPrefs.Instance.DonotDisturnAtNightNotificationEnabled = donotDisturbAtNight = true;
			
			cPlayerPrefs.Instance.IsDefaultNotificationsSettings = false;
			
			PlayerPrefs.Save();
		}
		else
		{
			// Later constructions read back whatever the settings screen last stored.
			staminaNotificationEnable = cPlayerPrefs.Instance.StaminaNotificationEnabled;
			energyNotificationEnable = cPlayerPrefs.Instance.EnergyNotificationEnabled;
			cropsNotificationEnable = cPlayerPrefs.Instance.CropsNotificationEnabled;
			dailySummonNotificationEnable = cPlayerPrefs.Instance.DailySummonNotificationEnabled;
			donotDisturbAtNight = cPlayerPrefs.Instance.DonotDisturnAtNightNotificationEnabled;
		}
	}
	
	public bool DonotDisturbAtNight
	{
		get
		{
			return donotDisturbAtNight;
		}
		set
		{
			donotDisturbAtNight = value;
		}
	}
	
	public bool StaminaNotificationEnable
	{
		get
		{
			return staminaNotificationEnable;
		}
		set
		{
			staminaNotificationEnable = value;
		}
	}
	
	public bool EnergyNotificationEnable
	{
		get
		{
			return energyNotificationEnable;
		}
		set
		{
			energyNotificationEnable = value;
		}
	}
	
	public bool CropsNotificationEnable
	{
		get
		{
			return cropsNotificationEnable;
		}
		set
		{
			cropsNotificationEnable = value;
		}
	}
	
	public bool DailySummonNotificationEnable
	{
		get
		{
			return dailySummonNotificationEnable;
		}
		set
		{
			dailySummonNotificationEnable = value;
		}
	}
}
