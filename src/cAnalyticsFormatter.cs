/*
 * Joins category, two-digit step and outcome into one colon-separated event name, so step 12 gives
 * "tutorial:step12:end".
 */
using UnityEngine;

public static class cAnalyticsFormatter {

	public static string FormatStepEvent(string category, string subCategory, string outcome, int step) {
		return category + ":" + subCategory + step.ToString("D2") + ":" + outcome;
	}
}
