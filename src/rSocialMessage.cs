using UnityEngine;

public class rSocialMessage : MonoBehaviour {
	
	/// <summary>
	/// Labels for one inbox row. messageId is what eSocialMessage passes to cInbox when the message
	/// is viewed.
	/// </summary>
	public UILabel fromTxtLbl,subjectTxtLbl, fromNameLbl, subjectContentLbl, timeLbl, viewBtnLbl;
	public UIButton deleteBtn;	
	public UISprite messageRowBackground;
	public string messageId;

	protected rSocialMessage() {
	}
}
