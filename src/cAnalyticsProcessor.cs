/*
 * Sends each event or purchase to GameAnalytics, Unity Analytics and Adjust. An event reaches
 * Adjust only when kAnalytics.ADJUST_TOKENS maps it to a token. A transaction looks up its dollar
 * price, reports it in cents to GameAnalytics and in dollars to Unity, and sends it to Adjust as
 * revenue under the purchase-success token.
 */
using UnityEngine;
using com.adjust.sdk;

public class cAnalyticsProcessor : Singleton<cAnalyticsProcessor> 
{
    public cAnalyticsProcessor()
    {
    }
	
	public void LogEvent(string eventName) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(eventName);
		UnityEngine.Analytics.Analytics.CustomEvent(eventName, null);
		
		// GEM_PURCHASE_SUCCESS is excluded here; LogTransaction tracks that token with revenue
		// attached.
		if (kAnalytics.ADJUST_TOKENS.ContainsKey(eventName) && eventName != kAnalytics.GEM_PURCHASE_SUCCESS) {
			AdjustEvent adjustEvent = new AdjustEvent(kAnalytics.ADJUST_TOKENS[eventName]);
			Adjust.trackEvent(adjustEvent);
		}
	}
	
	public void LogTransaction(string productId) {
		// Get dollars
		float dollarPrice = cAnalyticsUtils.GetDollarPrice(productId);
		
		// GameAnalytics
		int cents = cAnalyticsUtils.DollarToCents(dollarPrice);
		GameAnalyticsSDK.GameAnalytics.NewBusinessEvent(
			kAnalytics.CURRENCY_USD, cents, kAnalytics.PRODUCT_TYPE_STANDARD, productId, kAnalytics.CART_STANDARD);
		
		// Unity Analytics
		UnityEngine.Analytics.Analytics.Transaction(productId, (decimal)(dollarPrice), kAnalytics.CURRENCY_USD, null, null);
		
		// Adjust
		AdjustEvent adjustEvent = new AdjustEvent(kAnalytics.ADJUST_TOKENS[kAnalytics.GEM_PURCHASE_SUCCESS]);
		adjustEvent.setRevenue(dollarPrice, kAnalytics.CURRENCY_USD);
		Adjust.trackEvent(adjustEvent);
	}
}
