/*
 * OK-button handler that asks cInbox to close the message-sent display.
 */
using UnityEngine;

public class eMessageSent : MonoBehaviour {
	
	#region OnClick of ok button
	public void CloseDialog()
	{
		Singleton<cInbox>.Instance.CloseMessageSentDisplay();
	}
	#endregion
	
}
