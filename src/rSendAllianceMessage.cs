using UnityEngine;

/// <summary>
/// Inputs for recipient, subject and body, plus the labels of the message form.
/// </summary>
public class rSendAllianceMessage : MonoBehaviour {
	public UIInput to;
	public UIInput subject;
	public UIInput body;
	
	public UILabel toTextLbl;
	public UILabel subjectTextLbl;
	public UILabel sendBtnLbl;
}
