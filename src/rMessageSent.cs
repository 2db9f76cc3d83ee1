using UnityEngine;

public class rMessageSent : MonoBehaviour {
	
	/// <summary>
	/// Inspector references to the header, body and OK button labels of the message-sent dialog.
	/// </summary>
	public UILabel headerTxtLbl;
	public UILabel mainTextTxtLbl;
	public UILabel okBtnLbl;

	protected rMessageSent() {
	}
	
}
