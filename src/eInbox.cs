/*
 * Unity click handlers for the inbox window. Each one forwards to the cInbox singleton; the
 * new-message button passes an empty string.
 */
using UnityEngine;

public class eInbox : MonoBehaviour {
	
	#region Close
	public void closeClicked() 
	{
		Singleton<cInbox>.Instance.CloseView();
	}
	
	#endregion
	
	#region Inbox Tab clicked
	public void ShowInboxList() { 
		Singleton<cInbox>.Instance.ShowInboxListClicked();
	}
	#endregion
	
	#region News Tab clicked
	public void ShowNewsList() 
	{
		Singleton<cInbox>.Instance.ShowNewsListClicked();
	}
	#endregion
	
	#region NewMessage Button clicked
	public void NewMessage()
	{
		Singleton<cInbox>.Instance.NewMessage(string.Empty);
	}
	#endregion
}
