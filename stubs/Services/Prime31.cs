// Stands in for Prime31's Etcetera plugin (Android): only EtceteraAndroidManager's notification event.
// There is no device here, so no local notification ever arrives; the event is only kept.
using System;

namespace Prime31
{
	public static class EtceteraAndroidManager
	{
		public static event Action<string> notificationReceivedEvent;
	}
}
