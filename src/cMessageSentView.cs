/*
 * Shows the message-sent confirmation dialog. Open instantiates the MessageSent prefab, pushes it
 * on the view stack with cInbox's close callback, parents it to the HUD camera and localizes its
 * labels.
 */
using UnityEngine;

using DG.Tweening;

public class cMessageSentView : Singleton<cMessageSentView> {

	private rMessageSent messageRef;
	public GameObject message;

	protected cMessageSentView () {}
	
	// Opens Message Sent screen
	public void Open() {
		message = Instantiate( Resources.Load("MessageSent") ) as GameObject;
		Singleton<cViewStack>.Instance.PushView(message, Singleton<cInbox>.Instance.CloseMessageSentDisplay, ViewScreen.Dialog);
		message.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		message.transform.localPosition = Vector3.zero;
		message.transform.localScale = Vector3.one;
		messageRef = message.GetComponent<rMessageSent>();
		LocalizeLabels();
	}
	
	public void LocalizeLabels() {		
		Singleton<cLocale>.Instance.SetLabelString("KEY_SUCCESS", messageRef.headerTxtLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MESSAGE_SENT", messageRef.mainTextTxtLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", messageRef.okBtnLbl);
	}
	
	// Closes the Message Sent screen
	public void Close() {
		// The null check lets Close run more than once; the first call clears messageRef and later
		// calls do nothing.
		if ( messageRef != null ) {
			Destroy(messageRef.gameObject);
			messageRef = null;
		}
	}
}
