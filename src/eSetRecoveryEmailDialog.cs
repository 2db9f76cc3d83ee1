/*
 * Close and OK buttons forward to the cSetRecoveryEmailDialog singleton.
 */
using UnityEngine;

public class eSetRecoveryEmailDialog : MonoBehaviour {
	
	public void CloseTapped() {
		cSetRecoveryEmailDialog.Instance.Close();
	}
	
	public void OkTapped() {
		cSetRecoveryEmailDialog.Instance.SetEmail();
	}
}
