/*
 * Click handlers on an inbox row. Both read the rSocialMessage on the same GameObject; delete
 * passes the whole component to cInbox, and view passes only its messageId.
 */
using UnityEngine;

public class eSocialMessage : MonoBehaviour {
	
	#region On delete message button clieck
	public void DeleteMessage()
	{
		rSocialMessage refs = gameObject.GetComponent<rSocialMessage>();
		Singleton<cInbox>.Instance.ShowDeleteConfirmationMessage(refs);
	}
	
	#endregion 
	
	#region Init view message dialog
	
	public void ViewMessage()
	{
		rSocialMessage refs = gameObject.GetComponent<rSocialMessage>();
		Singleton<cInbox>.Instance.ShowMessage(refs.messageId);
	}
	
	#endregion
	
}
