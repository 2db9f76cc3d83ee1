/*
 * Shows a confirmation dialog that is opened with an email address and lets the player send that
 * address again. Open stores the address and instantiates the prefab under the HUD camera. It
 * pushes the prefab on the view stack with Close as its callback, then localizes the labels
 * through Init. Close pops and destroys this dialog and also closes cSetRecoveryEmailDialog.
 * ContinueRegisterEmail resends the stored address before the same teardown, but leaves the
 * recovery-email dialog open.
 */
using UnityEngine;

public class cEmailAlreadyExistsDialog : Singleton<cEmailAlreadyExistsDialog>
{
	rEmailAlreadyExistsDialog emailAlreadyExistDialogRef;
	/// <summary>
	/// Kept from Open so that ContinueRegisterEmail can resend the same address after the input
	/// dialog has moved on.
	/// </summary>
	string alreadyExistingEmail;
    GameObject emailAlreadyExistsDialog;

    protected cEmailAlreadyExistsDialog()
    {

    }

	#region Internal Methods
    public void Open(string email)
	{
		alreadyExistingEmail = email;
        emailAlreadyExistsDialog = Instantiate(Resources.Load("EmailAlreadyExistsDialog")) as GameObject;
        // Registers Close as the view stack callback before the object is parented and scaled.
        Singleton<cViewStack>.Instance.PushView(emailAlreadyExistsDialog, new System.Action(Close), ViewScreen.Dialog);
        emailAlreadyExistsDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        emailAlreadyExistsDialog.transform.localPosition = Vector3.zero;
        emailAlreadyExistsDialog.transform.localScale = Vector3.one;
        // Init reads this reference, so it has to be set before Init runs.
        emailAlreadyExistDialogRef = emailAlreadyExistsDialog.GetComponent<rEmailAlreadyExistsDialog>();
		Init();
	}

	public void Init()
	{
        // Works only after Open has assigned emailAlreadyExistDialogRef; called on its own before
        // that, it dereferences null.
        Singleton<cLocale>.Instance.SetLabelString("KEY_CONFIRMATION", emailAlreadyExistDialogRef.title);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ANOTHER_EMAIL_REGISTERED", emailAlreadyExistDialogRef.message);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CONTINUE", emailAlreadyExistDialogRef.buttonText);
	}

    public void Close()
    {
        Singleton<cViewStack>.Instance.PopView(emailAlreadyExistsDialog);
        emailAlreadyExistsDialog = null;
        // Closing here also dismisses the underlying recovery-email dialog, so backing out removes
        // both dialogs at once.
        Singleton<cSetRecoveryEmailDialog>.Instance.Close();
		// The instance is destroyed through the component reference because the GameObject field
		// was cleared just above.
		Destroy(emailAlreadyExistDialogRef.gameObject);
		emailAlreadyExistDialogRef = null;
    }

	/// <summary>
	/// Sends the stored address again with the "5002" flag instead of the "5003" used by a first
	/// attempt. The view is removed from the view stack and its GameObject destroyed.
	/// </summary>
	public void ContinueRegisterEmail()
	{
		string registeredEmail = alreadyExistingEmail;
		Singleton<cSetRecoveryEmailDialogServer>.Instance.registerEmail(registeredEmail, "5002");
		Singleton<cViewStack>.Instance.PopView(emailAlreadyExistsDialog);
		emailAlreadyExistsDialog = null;
		Destroy(emailAlreadyExistDialogRef.gameObject);
		emailAlreadyExistDialogRef = null;
	}
    #endregion

    #region Private Methods
    #endregion
}
