/*
 * Button handlers for the recover-account dialog and its nested confirmation and get-recovery-pin
 * dialogs, each forwarding to cRecoverAccountDialog.
 */
using UnityEngine;

public class eRecoverAccountDialog : MonoBehaviour {
	
	public void CloseTapped() {
		cRecoverAccountDialog.Instance.Close();		
	}
	
	public void RecoverAccountTapped() {	
		// Only validates the input; RecoverAccount runs from the confirmation dialog's OK button.
		cRecoverAccountDialog.Instance.ValidateUsernameAndPin();
	}
	
	public void GetRecoveryPinButtonTapped() {
		cRecoverAccountDialog.Instance.OpenGetRecoveryPinDialog();
	}
	
	public void ConfirmationDialogOkButtonTapped() {
		cRecoverAccountDialog.Instance.RecoverAccount();
	}
	
	public void ConfirmationDialogCancelButtonTapped() {
		cRecoverAccountDialog.Instance.CloseConfirmationDialog();
	}
	
	public void GetRecoveryPinDialogCloseButtonTapped() {
		cRecoverAccountDialog.Instance.CloseGetRecoveryPinDialog();
	}
	
	public void GetRecoveryPinDialogEmailMyPinButtonTapped() {
		cRecoverAccountDialog.Instance.EmailPin();
	}

	public void userNameSubmit(){

	}
}
