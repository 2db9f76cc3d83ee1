/*
 * Builds each kind of local notification from current game state and passes it to
 * cLocalNotification.Notify, after checking that kind's own toggle in cLocalNotification's
 * settings. Delays are seconds from now, and DonotDisturbAtNight drops any reminder whose fire
 * time falls in the night window. Stamina and energy delays add the current countdown to one regen
 * period per missing point. Crop delays come from cIso and the summon delay from cAltarMainPanel.
 * Inactivity reminders are placed at fixed hours on days picked by weekday.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cLocalNotificationHelper : Singleton< cLocalNotificationHelper >
{
	/// <summary>
	/// Returns true when quiet hours are on and now plus remainingTime lands at or after hour 22 or
	/// before hour 10. Example: at 20:00:00, 7200 seconds gives hour 22 and is suppressed, while
	/// 7199 gives 21:59:59 and is allowed.
	/// </summary>
	bool DonotDisturbAtNight( int remainingTime )
	{
		var time = DateTime.Now.AddSeconds( remainingTime );
		var hour = time.Hour;
		
		if ( cLocalNotification.Instance.settings.DonotDisturbAtNight )
		{
			if ( hour >= kNotifications.NIGHT_TIME || hour < kNotifications.DAY_TIME )
			{
				return true;
			}
		}
		
		return false;
	}
	
	public void SingleStaminaRefillNotification()
	{
		if ( cLocalNotification.Instance.settings.StaminaNotificationEnable == false )
		{
			return;
		}
		
		// Fires only when stamina is fully drained; StaminaRefillNotification returns on zero
		// stamina, so at most one of the two stamina reminders is built per call.
		if ( cData.Instance.PlayerData.Stamina != 0 )
		{
			return;
		}
		
		var remainingRefillTime = cData.Instance.GameData.NextStaminaSec;
		
		if ( DonotDisturbAtNight( remainingRefillTime ) )
		{
			return;
		}
		
		if ( remainingRefillTime > 0 )
		{
			var notification = new mLocalNotification(
				"SINGLE_STAMINA_NOTIFICATION_KEY",
				remainingRefillTime,
				cLocale.Instance.GetString( "KEY_SNS" ),
				cLocale.Instance.GetString( "KEY_STAMINAREFIL_NOTIFICATION_TEXT" ),
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty );
				
			cLocalNotification.Instance.Notify( notification );
		}
	}

	public void StaminaRefillNotification()
	{
		if ( cLocalNotification.Instance.settings.StaminaNotificationEnable == false )
		{
			return;
		}
		
		if ( cData.Instance.PlayerData.Stamina == 0 )
		{
			return;
		}
		
		// Counts the points still to regenerate after the one already counting down, clamped at
		// zero. Example: cap 10 and stamina 4 give 5; cap 10 and stamina 10 give -1, clamped to 0.
		var remainingRefillStaminaCount = 
			( ( cData.Instance.PlayerData.StaminaCap - cData.Instance.PlayerData.Stamina - 1 ) <= 0 ) ? 
			0 : 
			( cData.Instance.PlayerData.StaminaCap - cData.Instance.PlayerData.Stamina - 1 );
		
		// Seconds until full. Example: NextStaminaSec 120, StaminaRegen 300 and 5 points give 120
		// + 1500 = 1620.
		var remainingRefillTime = cData.Instance.GameData.NextStaminaSec + 
			( cData.Instance.GameData.StaminaRegen * remainingRefillStaminaCount );
			
		if ( DonotDisturbAtNight( remainingRefillTime ) )
		{
			return;
		}
		
		// A zero or negative delay sends nothing.
		if ( remainingRefillTime > 0 )
		{
			var notification = new mLocalNotification(
				"FULL_STAMINA_NOTIFICATION_KEY",
				remainingRefillTime,
				cLocale.Instance.GetString( "KEY_SNS" ),
				cLocale.Instance.GetString( "KEY_STAMINAREFIL_NOTIFICATION_TEXT" ),
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty );
				
			cLocalNotification.Instance.Notify( notification );
		}
	}
	
	public void EnergyRefillNotification()
	{
		if ( cLocalNotification.Instance.settings.EnergyNotificationEnable == false )
		{
			return;
		}
		
		// Uses the same clamp as stamina but has no zero-energy branch, so this one reminder
		// covers every energy level.
		var remainingRefillEnergyCount = 
			( ( cData.Instance.PlayerData.EnergyCap - cData.Instance.PlayerData.Energy - 1 ) <= 0 ) ? 
			0 : 
			( cData.Instance.PlayerData.EnergyCap - cData.Instance.PlayerData.Energy - 1 );
			
		var remainingRefillTime = 
			cData.Instance.GameData.NextEnergySec + ( cData.Instance.GameData.EnergyRegen * remainingRefillEnergyCount );
			
		if ( DonotDisturbAtNight( remainingRefillTime ) )
		{
			return;
		}
		
		if ( remainingRefillTime > 0 )
		{
			mLocalNotification notification = new mLocalNotification( 
				"FULL_ENERGY_NOTIFICATION_KEY",
				remainingRefillTime,
				cLocale.Instance.GetString( "KEY_SNS" ),
				cLocale.Instance.GetString( "KEY_ENERGYREFIL_NOTIFICATION_TEXT" ),
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty );
				
			cLocalNotification.Instance.Notify( notification );
		}
	}
	
	public void AboutToWiltCropNotification()
	{
		if ( cLocalNotification.Instance.settings.CropsNotificationEnable == false )
		{
			return;
		}
		
		// cIso returns a crop object paired with its remaining seconds; a null key skips the
		// reminder.
		var cropAndRemainingTime = cIso.Instance.GetCropAboutToBeWilted();
		
		if ( cropAndRemainingTime.Key != null )
		{
			var mIsoObject = cropAndRemainingTime.Key;
			var name = cLocale.Instance.GetLocalizedDynamicString( mIsoObject.MultiLingualItemName, mIsoObject.ItemName );
			
			var toString = new Dictionary<string, string>();
			toString.Add( "FMT_NAME", name );
			var notificationText = cLocale.Instance.GetStringWithFormat( "KEY_WILTED_CROP_NOTIFICATION", toString );
			
			var remainingTime = cropAndRemainingTime.Value;
			// Pulls the fire time ahead of the wilt: with over an hour left it fires an hour
			// early, otherwise at a tenth of the time left. Example: 5000 gives 1400, 600 gives
			// 60, 30 gives 3.
			if ( remainingTime > 3600 )
			{
				remainingTime -= 3600;
			}
			else if ( remainingTime >= 60 )
			{
				remainingTime = (int)( remainingTime * 0.1f );
			}
			else
			{
				remainingTime = (int)( remainingTime * 0.1f );
			}
			
			if ( DonotDisturbAtNight( remainingTime ) )
			{
				return;
			}
			
			var notification = new mLocalNotification(
				"ABOUT_TO_WILT_CROP_NOTIFICATION_KEY",
				remainingTime,
				cLocale.Instance.GetString( "KEY_SNS" ),
				notificationText,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty );
				
			cLocalNotification.Instance.Notify( notification );
		}
	}
	
	public void ReadyToHarvestNotification()
	{
		if ( cLocalNotification.Instance.settings.CropsNotificationEnable == false )
		{
			return;
		}
		
		var firstToHarvest = cIso.Instance.GetFristToHarvest();
		// One dictionary is reused for every crop and cleared at the end of each pass, so the next
		// Add of FMT_NAME does not throw on a duplicate key.
		var toString = new Dictionary<string, string>();
		
		if ( firstToHarvest.Count > 0 )
		{
			for ( int i = 0; i < firstToHarvest.Count; i++ )
			{
				var mIsoObject = firstToHarvest[ i ].Key;
				var name = mIsoObject.GetName();
				toString.Add( "FMT_NAME", name );
				var notificationText = cLocale.Instance.GetStringWithFormat( "KEY_HARVEST_CROP_NOTIFICATION", toString );
				
				var remainingTime = firstToHarvest[ i ].Value;
				
				// A night-time result returns from the whole method, so crops later in the list
				// get no reminder either.
				if ( DonotDisturbAtNight( remainingTime ) )
				{
					return;
				}
				
				var notification = new mLocalNotification(
					"READY_TO_HARVEST_CROP_NOTIFICATION_KEY",
					remainingTime,
					cLocale.Instance.GetString( "KEY_SNS" ),
					notificationText,
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty );
					
				cLocalNotification.Instance.Notify( notification );
			
				toString.Clear();
			}
		}
	}

	public void DailySummonNotification()
	{
		if ( cLocalNotification.Instance.settings.DailySummonNotificationEnable == false )
		{
			return;
		}
		
		// The summon delay comes from the altar panel singleton, which is called during
		// scheduling.
		var remainingTime = cAltarMainPanel.Instance.GetFreeRemainingSummonTime();
		
		if ( DonotDisturbAtNight( remainingTime ) )
		{
			return;
		}
		
		if ( remainingTime > 0 )
		{
			var notification = new mLocalNotification (
				"DAILY_SUMMON_NOTIFICATION_KEY",
				remainingTime,
				cLocale.Instance.GetString( "KEY_SNS" ),
				cLocale.Instance.GetString( "KEY_SUMMON_NOTIFICATION" ),
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty );
				
			cLocalNotification.Instance.Notify( notification );
		}
	}
	
	public void UserInactivityNotification()
	{
		// index numbers the keys (INACTIVE_USER_NOTIFICATION_KEY0, 1, ...) and counts reminders
		// against MAX_INACTIVE_USER_NOTIFICATIONS.
		var index = 0;
  		// The int overload excludes the upper bound, so this is 0 or 1, an index into the
  		// two-entry safe-zone arrays.
  		var safeZoneIndex = UnityEngine.Random.Range( 0, 2 );
  		
		var keyValueList = new List<KeyValuePair<string, string>>();
		keyValueList.Add( new KeyValuePair<string, string>( "KEY_SNS", "KEY_FIRST_INACTIVITY_NOTIFICATION" ) );
		
		var notificationText = keyValueList;

		// Starts three days out; Monday, Tuesday and Wednesday are pushed a further 5, 4 or 3
		// days, each landing on a Saturday. Example: on a Friday, three days out is Monday, and
		// plus 5 is Saturday.
		var dateTime = DateTime.Now.AddDays(3);
		// hourPad is later added with AddDays, so it counts days between the first reminder and
		// the start of the weekly loop.
		var hourPad = 0;
		var safeZonePad = 0.0;
		switch(dateTime.DayOfWeek)
		{
		case DayOfWeek.Monday:
			dateTime = dateTime.AddDays(5);
			safeZonePad = kNotifications.weekDaySafeZones[safeZoneIndex];
			break;
		case DayOfWeek.Tuesday:
			dateTime = dateTime.AddDays(4);
			safeZonePad = kNotifications.weekDaySafeZones[safeZoneIndex];
			break;
		case DayOfWeek.Wednesday:
			dateTime = dateTime.AddDays(3);
			safeZonePad = kNotifications.weekDaySafeZones[safeZoneIndex];
			break;
		case DayOfWeek.Thursday:
			hourPad = 9;
			safeZonePad = kNotifications.weekDaySafeZones[safeZoneIndex];
			break;
		case DayOfWeek.Friday:
			hourPad = 8;
			safeZonePad = kNotifications.weekDaySafeZones[safeZoneIndex];
			break;
		case DayOfWeek.Saturday:
			hourPad = 0;
			safeZonePad = kNotifications.weekendSafeZones[safeZoneIndex];
			break;
		case DayOfWeek.Sunday:
			hourPad = 6;
			safeZonePad = kNotifications.weekendSafeZones[safeZoneIndex];
			break;
		default:
			break;
		}
		
		// Rewinds to midnight of the chosen day, keeping seconds, then adds the safe-zone hour, so
		// 12.5 gives 12:30.
		dateTime = dateTime.AddHours(-1 * dateTime.Hour);
		dateTime = dateTime.AddMinutes(-1 * dateTime.Minute);
		dateTime = dateTime.AddHours(safeZonePad);
		
		var time = 0L;
		// The cast truncates the delay to whole seconds.
		time = (long)(dateTime.Subtract(DateTime.Now).TotalSeconds);
		
		var notification = new mLocalNotification(
			"INACTIVE_USER_NOTIFICATION_KEY" + index++,
			time,
			cLocale.Instance.GetString(notificationText[0].Key),
			cLocale.Instance.GetString(notificationText[0].Value),
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty );
		
		cLocalNotification.Instance.Notify( notification );
		
		dateTime = dateTime.AddDays(hourPad);
		// Sends up to ten more reminders, one week apart, while index is below 11, so at most 11
		// in total counting the first.
		for (int i = 0; i < 10; i++)
		{
			if ( index < kNotifications.MAX_INACTIVE_USER_NOTIFICATIONS )
			{
				safeZoneIndex = UnityEngine.Random.Range( 0, 2 );
				
				// subscribe following to day, with reset the time at the begin
				dateTime = dateTime.AddHours(-1 * dateTime.Hour);
				dateTime = dateTime.AddMinutes(-1 * dateTime.Minute);
				// This loop always uses the weekend hours, and the same random index adds 0 or 1
				// day below.
				dateTime = dateTime.AddHours(kNotifications.weekendSafeZones[safeZoneIndex]);
				
				var day = safeZoneIndex;
				var dateOfNextDay = dateTime;
				dateOfNextDay = dateOfNextDay.AddDays(day);
				
				time = (long)(dateOfNextDay.Subtract(DateTime.Now).TotalSeconds);				
				
				notification = new mLocalNotification(
					"INACTIVE_USER_NOTIFICATION_KEY" + index++,
					time,
					cLocale.Instance.GetString(notificationText[0].Key),
					cLocale.Instance.GetString(notificationText[0].Value),
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty );
				
				cLocalNotification.Instance.Notify( notification );
			}
			else
			{
				break;
			}

			dateTime = dateTime.AddDays(7);
		}		
	}
}
