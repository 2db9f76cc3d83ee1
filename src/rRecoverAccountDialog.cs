/*
 * Inspector-assigned references for the recover-account dialog. They include two nested dialog
 * GameObjects, the confirmation and get-recovery-pin dialogs, with their labels. The input fields
 * are typed as UILabel, which holds the displayed text, rather than as an input component.
 */
using UnityEngine;

public class rRecoverAccountDialog : MonoBehaviour {
	
	public UILabel 						titleLabel;
	public UILabel 						usernameLabel;
	public UILabel 						usernameInputField;
	public UILabel 						recoveryPinLabel;
	public UILabel 						recoveryPinInputField;
	public UILabel						getUserPinLabel;
	public UILabel 						recoverAccountBtnLabel;
	public GameObject					confirmationDialog;
	public UILabel						confirmationDialogTitleLabel;
	public UILabel						confirmationDialogMessageLabel;
	public UILabel						confirmationDialogOkBtnLabel;
	public UILabel						confirmationDialogCancelBtnLabel;
	public GameObject					getRecoveryPinDialog;
	public UILabel 						getRecoveryPinDialogTitleLabel;
	public UILabel						getRecoveryPinDialogSubtitleLabel1;
	public UILabel						getRecoveryPinDialogSubtitleLabel2;
	public UILabel						getRecoveryPinDialogEmailInputField;
	public UILabel						getRecoveryPinDialogEmailMyPinBtnLabel;
	
}
