using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// GenericHelper: localized texts (durations, reputation grades, chat confirmations).
/// </summary>
public static partial class GenericHelper
{
	/// <summary>
	/// The player's reputation as a share of the reputation cap, given as a localized grade.
	/// </summary>
	public static string GetUserReputationGrade()
	{
		mPlayer player = Singleton<cData>.Instance.PlayerData;
		float percentage = 0f;
		if (player.ReputationCap > 0)
		{
			percentage = player.Reputation * 100f / player.ReputationCap;
		}
		return percentage.GetReputationGradeForPercentage();
	}

	/// <summary>
	/// Twelve grades from A+ down to D-, each covering an equal band of 0 to 100 percent; for
	/// example 95 gives A+ and 30 gives C-.
	/// </summary>
	public static string GetReputationGradeForPercentage(this float percentage)
	{
		string[] grades = {
			gLocale.KEY_GRADE_A_PLUS, gLocale.KEY_GRADE_A, gLocale.KEY_GRADE_A_MINUS,
			gLocale.KEY_GRADE_B_PLUS, gLocale.KEY_GRADE_B, gLocale.KEY_GRADE_B_MINUS,
			gLocale.KEY_GRADE_C_PLUS, gLocale.KEY_GRADE_C, gLocale.KEY_GRADE_C_MINUS,
			gLocale.KEY_GRADE_D_PLUS, gLocale.KEY_GRADE_D, gLocale.KEY_GRADE_D_MINUS };

		float band = 100f / grades.Length;
		int index = Mathf.FloorToInt((100f - Mathf.Clamp(percentage, 0f, 100f)) / band);
		index = Mathf.Clamp(index, 0, grades.Length - 1);
		return Singleton<cLocale>.Instance.GetString(grades[index]);
	}

	/// <summary>
	/// A duration in its largest whole unit, localized, e.g. 7200 gives "2 Hours" and 90 gives
	/// "1 Min".
	/// </summary>
	public static string GetTimeFormat(int seconds)
	{
		if (seconds >= 86400)
			return UnitString(seconds / 86400, gLocale.KEY_DAY, gLocale.KEY_DAYS);
		if (seconds >= 3600)
			return UnitString(seconds / 3600, gLocale.KEY_HOUR, gLocale.KEY_HOURS);
		if (seconds >= 60)
			return UnitString(seconds / 60, gLocale.KEY_MIN, gLocale.KEY_MINS);
		return UnitString(Math.Max(seconds, 0), gLocale.KEY_SECOND, gLocale.KEY_SECONDS);
	}

	/// <summary>
	/// With sinceTimestamp the value is a server timestamp and the text tells the time passed
	/// since it on the game clock; otherwise the value is itself the duration.
	/// </summary>
	public static string GetTimeString(int time, bool sinceTimestamp)
	{
		int seconds = time;
		if (sinceTimestamp)
			seconds = Singleton<cData>.Instance.GameData.GameTimer - time;
		return GetTimeFormat(seconds);
	}

	/// <summary>
	/// Seconds as whole minutes with the localized minute word, e.g. 300 gives "5 Minute".
	/// </summary>
	public static string ConvertAndLocalizedSecondsToMinute(int seconds)
	{
		return (seconds / 60) + " " + Singleton<cLocale>.Instance.GetString(gLocale.KEY_MINUTE);
	}

	private static string UnitString(int count, string singularKey, string pluralKey)
	{
		return count + " " + Singleton<cLocale>.Instance.GetString(count == 1 ? singularKey : pluralKey);
	}

	/// <summary>
	/// Confirmation text for ignoring a player in chat for GameData.ChatIgnoreTime minutes, given
	/// in hours when that is a whole number of hours.
	/// </summary>
	public static string FormatIgnoreConfirmationString(string username)
	{
		int ignoreMinutes = Singleton<cData>.Instance.GameData.ChatIgnoreTime;
		Dictionary<string, string> format = new Dictionary<string, string>();
		format.Add("FMT_NAME", username);
		if (ignoreMinutes >= 60 && ignoreMinutes % 60 == 0)
		{
			format.Add("FMT_HOURS", (ignoreMinutes / 60).ToString());
			return Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_IGNORE_COMFIRM_HOURS, format);
		}
		format.Add("FMT_MINUTES", ignoreMinutes.ToString());
		return Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_IGNORE_COMFIRM_MINUTES, format);
	}

	public static string FormatReportConfirmationString(string username)
	{
		Dictionary<string, string> format = new Dictionary<string, string>();
		format.Add("FMT_NAME", username);
		return Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_CONFIRM_REPORT, format);
	}
}
