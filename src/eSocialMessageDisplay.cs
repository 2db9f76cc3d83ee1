/*
 * Button and input handlers for the message display panel. Each one fetches the
 * rSocialMessageDisplay on the same GameObject and forwards to cInbox. Send, ignore, the character
 * count and the alliance accept and reject pass the whole component. Reply passes only messageId,
 * and close passes nothing.
 */
using UnityEngine;

public class eSocialMessageDisplay : MonoBehaviour {

	#region Close Social Message Display
	public void CloseSocialMessageDisplay()
	{
		Singleton<cInbox>.Instance.CloseMessageDisplay();
	}
	#endregion CloseSocialMessageDisplay
	
	#region Send message
	public void SendNewMessage()
	{
		// The component is looked up on every call. GetComponent returns null when
		// rSocialMessageDisplay is not on this same GameObject.
		rSocialMessageDisplay refs = gameObject.GetComponent<rSocialMessageDisplay>();
		Singleton<cInbox>.Instance.SendMessage(refs);
	}
	#endregion
	
	#region Reply to message
	public void ReplyToMessage()
	{
		rSocialMessageDisplay refs = gameObject.GetComponent<rSocialMessageDisplay>();
		Singleton<cInbox>.Instance.ReplyToMessage(refs.messageId);
	}
	#endregion
	
	#region Ignore sender
	public void IgnoreSender()
	{
		rSocialMessageDisplay refs = gameObject.GetComponent<rSocialMessageDisplay>();
		Singleton<cInbox>.Instance.IgnoreSender(refs);
	}
	#endregion

	#region UpdateChatInputCharacterCounter
	/// <summary>
	/// Fires from the message input, so the lookup repeats for each change it reports.
	/// </summary>
	public void UpdateJalvonorCharCount()
	{
		rSocialMessageDisplay refs = gameObject.GetComponent<rSocialMessageDisplay>();
		Singleton<cInbox>.Instance.UpdateCharCount(refs);
	}
	#endregion

	#region Alliance Join Request
	/// <summary>
	/// Accept and reject both hand cInbox the whole component, which holds the alliance request
	/// labels and buttons.
	/// </summary>
	public void AcceptAllianceJoinRequest()
	{
		rSocialMessageDisplay refs = gameObject.GetComponent<rSocialMessageDisplay>();
		Singleton<cInbox>.Instance.AcceptJoinRequest(refs);
	}
	
	public void RejectAllianceJoinRequest()
	{
		rSocialMessageDisplay refs = gameObject.GetComponent<rSocialMessageDisplay>();
		Singleton<cInbox>.Instance.RejectJoinRequest(refs);
	}

	#endregion
	
}
