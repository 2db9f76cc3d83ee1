/*
 * Shared constants for notifications: key names, the quiet-hour bounds read by
 * cLocalNotificationHelper, and the safe-zone hours for inactivity reminders.
 */
using UnityEngine;

public class kNotifications
{
	public const string SINGLE_STAMINA_NOTIFICATION_KEY = "SINGLE_STAMINA_NOTIFICATION_KEY";
	public const string FULL_STAMINA_NOTIFICATION_KEY = "FULL_STAMINA_NOTIFICATION_KEY";
	public const string FULL_ENERGY_NOTIFICATION_KEY = "FULL_ENERGY_NOTIFICATION_KEY";
	public const string ABOUT_TO_WILT_CROP_NOTIFICATION_KEY = "ABOUT_TO_WILT_CROP_NOTIFICATION_KEY";
	public const string READY_TO_HARVEST_CROP_NOTIFICATION_KEY = "READY_TO_HARVEST_CROP_NOTIFICATION_KEY";
	public const string DAILY_SUMMON_NOTIFICATION_KEY = "DAILY_SUMMON_NOTIFICATION_KEY";
	public const string INACTIVE_USER_NOTIFICATION_KEY = "INACTIVE_USER_NOTIFICATION_KEY";

	public static readonly string[] notificationsKeys = { 
		SINGLE_STAMINA_NOTIFICATION_KEY,
		FULL_STAMINA_NOTIFICATION_KEY,
		FULL_ENERGY_NOTIFICATION_KEY, 
		ABOUT_TO_WILT_CROP_NOTIFICATION_KEY, 
		READY_TO_HARVEST_CROP_NOTIFICATION_KEY, 
		DAILY_SUMMON_NOTIFICATION_KEY,
		INACTIVE_USER_NOTIFICATION_KEY
	};

	/// <summary>
	/// Hours are fractional and are added with AddHours, so 19.5 means 19:30.
	/// </summary>
	public const double WEEKEND_SAFE_ZONE_HOUR_10 = 10;
	public const double WEEKEND_SAFE_ZONE_HOUR_19_30 = 19.5;
	public const double SAFE_ZONE_HOUR_12_30 = 12.5;
	public const double SAFE_ZONE_HOUR_19_30 = 19.5;
    /// <summary>
    /// Quiet hours run from 22:00 up to, but not including, 10:00, compared against an integer
    /// hour.
    /// </summary>
    public const double NIGHT_TIME = 22;
	public const double DAY_TIME = 10;
	/// <summary>
	/// Caps the inactivity reminders, counting the first one.
	/// </summary>
	public const int MAX_INACTIVE_USER_NOTIFICATIONS = 11;

	/// <summary>
	/// Each array has two entries, matching the 0 or 1 index from Random.Range(0, 2).
	/// </summary>
	public static readonly double[] weekendSafeZones = new double[] { WEEKEND_SAFE_ZONE_HOUR_10, WEEKEND_SAFE_ZONE_HOUR_19_30};
	public static readonly double[] weekDaySafeZones = new double[] { SAFE_ZONE_HOUR_12_30, SAFE_ZONE_HOUR_19_30 };
} 
