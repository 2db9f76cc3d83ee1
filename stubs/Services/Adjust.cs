// Stands in for the Adjust SDK (com.adjust.sdk): Adjust.trackEvent and AdjustEvent.
// It keeps the events it is given and sends nothing.
using System.Collections.Generic;

namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		public string eventToken { get; private set; }
		public double? revenue { get; private set; }
		public string currency { get; private set; }

		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}

		public void setRevenue(double amount, string currency)
		{
			this.revenue = amount;
			this.currency = currency;
		}
	}

	public static class Adjust
	{
		public static readonly List<AdjustEvent> trackedEvents = new List<AdjustEvent>();

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			trackedEvents.Add(adjustEvent);
		}
	}
}
