/*
 * Close and Continue buttons forward to the cEmailAlreadyExistsDialog singleton.
 */
using UnityEngine;

public class eEmailAlreadyExistsDialog : MonoBehaviour {
    
	public void CloseButtonTapped() {
		cEmailAlreadyExistsDialog.Instance.Close();
	}
	
	public void ContinueButtonTapped() {
		cEmailAlreadyExistsDialog.Instance.ContinueRegisterEmail();
	}
}
