/*
 * Records tutorial step endings, purchases and named events by passing each to the
 * cAnalyticsProcessor singleton; a step ending is first turned into an event name by
 * cAnalyticsFormatter.
 */
using UnityEngine;

public class cAnalytics : Singleton<cAnalytics> 
{
    public cAnalytics()
    {
    }
	
	/*
    * EVENT: Tutorial Step End
    * 
    * Params:
    * step - Tutorial step number
    */
	public void LogTutorialStepEnd(int step) {
		// Step 3 is logged as "tutorial:step03:end".
		Singleton<cAnalyticsProcessor>.Instance.LogEvent(cAnalyticsFormatter.FormatStepEvent(kAnalytics.CATEGORY_TUTORIAL, kAnalytics.SUB_CATEGORY_STEP, kAnalytics.OUTCOME_END, step));
	}
	
	/*
    * EVENT: Transaction
    */
	public void LogTransaction(string productId) {
		Singleton<cAnalyticsProcessor>.Instance.LogTransaction(productId);
	}
	
	public void LogEvent(string eventName) {
		Singleton<cAnalyticsProcessor>.Instance.LogEvent(eventName);
	}
}
