/*
 * Inspector-assigned labels for the set-recovery-email dialog; the email input field is held as a
 * UILabel.
 */
using UnityEngine;

public class rSetRecoveryEmailDialog : MonoBehaviour {
	
	public UILabel 						titleLabel;
	public UILabel 						subtitleLabel1;
	public UILabel						subtitleLabel2;
	public UILabel						subtitleLabel3;
	public UILabel 						emailInputField;
	public UILabel 						okBtnLabel;

}
