/*
 * Button handlers for the General settings tab. Each one forwards to the cGeneralSettings
 * singleton, except Feedback, which asks cUserFeedback to show the conversation view. No handler
 * holds state of its own.
 */
using UnityEngine;

public class eGeneralSettings : MonoBehaviour {

	public void RecoverAccountTapped() {
		cGeneralSettings.Instance.OpenRecoverAccountDialog();
	}
	
	public void SetRecoveryEmailTapped() {
		cGeneralSettings.Instance.OpenSetRecoveryEmailDialog();
	}

	public void RenameUserTapped() {
		cGeneralSettings.Instance.OpenRenameUserDialog();
	}
	
	public void SoundFXToggleTapped() {
		cGeneralSettings.Instance.ChangeSoundFXSettings();	
	}
	
	public void MusicToggleTapped() {
		cGeneralSettings.Instance.ChangeMusicSettings();	
	}
	
	public void FeedbackTapped() {
        cUserFeedback.Instance.OnShowConversationClick();
	}
    public void ShowIgnoredUserList()
    {
        cGeneralSettings.Instance.ShowIgnoredUserList();
    }
	
	
}
