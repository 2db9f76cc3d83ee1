using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The player's support conversation and the count of support replies not yet read, which the HUD
/// shows as a bubble. The conversation itself belongs to the support service (UserSupport).
/// </summary>
public class cUserFeedback : Singleton<cUserFeedback>
{
	public class CountEvent : UnityEvent<string> { }

	/// <summary>
	/// Raised with the unread count as text each time the count is fetched.
	/// </summary>
	public CountEvent onNotificationCountUpdated = new CountEvent();

	private bool isInitialised;

	protected cUserFeedback()
	{
	}

	/// <summary>
	/// Signs the player in to the support service under the unique id, with the player's name, and
	/// fetches the count for that conversation. The tutorial calls it once it is complete.
	/// </summary>
	public void Init()
	{
		UserSupport.SetUser(Singleton<cData>.Instance.GameData.UniqueId, Singleton<cData>.Instance.PlayerData.PlayerName);
		isInitialised = true;
		FetchNotificationCount();
	}

	public void FetchNotificationCount()
	{
		UserSupport.RequestUnreadCount(NotificationCountReceived);
	}

	/// <summary>
	/// A player who finished the tutorial in an earlier session is signed in here. Opening the
	/// conversation reads the replies, so the count is fetched again.
	/// </summary>
	public void OnShowConversationClick()
	{
		if (!isInitialised)
		{
			Init();
		}
		UserSupport.ShowConversation();
		FetchNotificationCount();
	}

	private void NotificationCountReceived(int count)
	{
		onNotificationCountUpdated.Invoke(count.ToString());
	}
}
