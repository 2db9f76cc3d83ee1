// Headless stand-in of the Unity engine: UnityEngine.Analytics. Sends nothing; records what it is given
// (for the host and tests).
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok = 0,
        NotInitialized = 1
    }

    public static class Analytics
    {
        /// <summary>Each call as "CustomEvent name" or "Transaction product amount currency", oldest first.</summary>
        public static readonly List<string> Recorded = new List<string>();

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Recorded.Add("CustomEvent " + customEventName);
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
        {
            Recorded.Add("Transaction " + productId + " " + amount + " " + currency);
            return AnalyticsResult.Ok;
        }
    }
}
