// Stands in for the GameAnalytics SDK (GameAnalyticsSDK.GameAnalytics): design and business events.
// It keeps the events it is given and sends nothing.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static readonly List<string> designEvents = new List<string>();
		public static readonly List<string> businessEvents = new List<string>();

		public static void NewDesignEvent(string eventName)
		{
			designEvents.Add(eventName);
		}

		public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
		{
			businessEvents.Add(currency + ":" + amount + ":" + itemType + ":" + itemId + ":" + cartType);
		}
	}
}
