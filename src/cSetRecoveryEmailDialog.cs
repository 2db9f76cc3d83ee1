/*
 * Runs the dialog where the player sets a recovery email. Open instantiates the prefab, pushes it
 * on the view stack with Close, and parents it under the HUD camera. Init localizes the labels and
 * pre-fills the stored address. SetEmail checks the format and sends the address with "5003"
 * through cSetRecoveryEmailDialogServer. The Show methods report the possible outcomes. Some close
 * the dialog; others leave it open so the player can edit and retry.
 * ShowAnotherEmailRegisteredDialog hands the typed address to cEmailAlreadyExistsDialog, which can
 * resend it with "5002" and closes this dialog when dismissed.
 */
using System.Collections.Generic;
using UnityEngine;

public class cSetRecoveryEmailDialog : Singleton<cSetRecoveryEmailDialog>
{
	rSetRecoveryEmailDialog setRecoveryEmailDialogRef;
    GameObject setRecoveryEmailDialog;

    protected cSetRecoveryEmailDialog()
    {

    }

	#region Internal Methods
    public void Open()
	{
        setRecoveryEmailDialog = Instantiate(Resources.Load("SetRecoveryEmailDialog")) as GameObject;
        Singleton<cViewStack>.Instance.PushView(setRecoveryEmailDialog, new System.Action(Close), ViewScreen.Dialog);
        setRecoveryEmailDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        setRecoveryEmailDialog.transform.localPosition = Vector3.zero;
        setRecoveryEmailDialog.transform.localScale = Vector3.one;
        setRecoveryEmailDialogRef = setRecoveryEmailDialog.GetComponent<rSetRecoveryEmailDialog>();
		Init();
	}

	public void Init()
	{
		LocalizeAllDialogLabels();
		// This is the same registered test as the settings view. A stored value of null, empty or
		// "5010" leaves the input showing its placeholder.
		if (Singleton<cData>.Instance.PlayerData.EmailID != null &&
		    !Singleton<cData>.Instance.PlayerData.EmailID.Equals("5010") && 
		    !Singleton<cData>.Instance.PlayerData.EmailID.Equals(string.Empty))
		{
		    setRecoveryEmailDialogRef.emailInputField.text = Singleton<cData>.Instance.PlayerData.EmailID;
		}
	}

    public void LocalizeAllDialogLabels()
    {
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVERY_EMAIL", setRecoveryEmailDialogRef.titleLabel);
		Dictionary<string, string> replaceStringDictionary = new Dictionary<string, string>();
		// FMT_NAME in the subtitle template is replaced by the current player name.
		replaceStringDictionary.Add("FMT_NAME", Singleton<cData>.Instance.PlayerData.PlayerName);
		setRecoveryEmailDialogRef.subtitleLabel1.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_RECOVERY_EMAIL_SUBTITLE_1", 
		                                                                                   replaceStringDictionary);
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVERY_EMAIL_SUBTITLE_2", setRecoveryEmailDialogRef.subtitleLabel2);
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVERY_EMAIL_SUBTITLE_3", setRecoveryEmailDialogRef.subtitleLabel3);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ENTER_EMAIL_HERE", setRecoveryEmailDialogRef.emailInputField);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", setRecoveryEmailDialogRef.okBtnLabel);
    }

    public void Close()
    {
        Singleton<cViewStack>.Instance.PopView(setRecoveryEmailDialog);
        setRecoveryEmailDialog = null;
		Destroy(setRecoveryEmailDialogRef.gameObject);
		setRecoveryEmailDialogRef = null;
    }

	public void SetEmail()
	{
		string email = setRecoveryEmailDialogRef.emailInputField.text;
		if (GenericHelper.IsEmailAddressValid(email))
		{
			// "5003" marks a first attempt; the resend from cEmailAlreadyExistsDialog uses "5002"
			// for the same address.
			Singleton<cSetRecoveryEmailDialogServer>.Instance.registerEmail(email, "5003");
		}
		else
		{
			// A local format error keeps the dialog open, unlike the server-reported invalid email
			// below, which closes it.
			Singleton<cCommonDialog>.Instance.Show("KEY_ERROR",
                               "KEY_INVALID_EMAIL",
                               cCommonDialog.dialogButtonType.Ok,
                               null);			
		}
	}
	public void ShowThisEmailAlreadyRegisteredDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_FAILED", "KEY_EMAIL_ALREADY_REGISTERED", cCommonDialog.dialogButtonType.Ok,
                                               null);
	}

	public void ShowInvalidEmailDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_FAILED", "KEY_INVALID_EMAIL", cCommonDialog.dialogButtonType.Ok,
                                               null);
		Close();
	}

	public void ShowInternalServerErrorDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_FAILED", "KEY_INTERNAL_SERVER_ERROR", cCommonDialog.dialogButtonType.Ok,
                                               null);
		Close();
	}

	public void ShowAnotherEmailRegisteredDialog()
	{
		// Reads the input field, so it must be called while this dialog still exists.
		Singleton<cEmailAlreadyExistsDialog>.Instance.Open(setRecoveryEmailDialogRef.emailInputField.text);
    }

	public void ShowEmailSuccessfullyRegisteredDialog()
	{
		// The dialog is closed before the success message is shown; the failure methods show their
		// message first.
		Close();
		Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS", "KEY_EMAIL_SUCCESSFULLY_REGISTERED", cCommonDialog.dialogButtonType.Ok,
                                               null);
	}

	public void ShowUnableToRegisterEmailDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_UNABLE_TO_REGISTER_EMAIL", cCommonDialog.dialogButtonType.Ok,
                                               null);
	}
    #endregion

    #region Private Methods
    #endregion
}
