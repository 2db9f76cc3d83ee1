/*
 * Runs the dialog for recovering another account by player name and recovery PIN, with two nested
 * panels: a confirmation and a get-PIN-by-email form. Open instantiates the prefab under the
 * loading-screen camera when one is set, otherwise under the HUD camera. It pushes the prefab on
 * the view stack, and Init hides both panels and sets up the inputs. Requests go through
 * cRecoverAccountDialogServer, whose completion handlers call back into the Show methods here.
 * Each nested panel is pushed while open; closing it pops the panel and pushes the main dialog
 * again with Close.
 */
using System.Collections.Generic;
using UnityEngine;

public class cRecoverAccountDialog : Singleton<cRecoverAccountDialog>
{
	rRecoverAccountDialog recoverAccountDialogRef;
    /// <summary>
    /// The main dialog root. Nested panels re-push it when they close, so it must stay set until
    /// Close.
    /// </summary>
    public GameObject menu;

    protected cRecoverAccountDialog()
    {

    }

	#region Internal Methods
    public void Open()
	{
		menu = Instantiate(Resources.Load("RecoverAccountDialog")) as GameObject;
        // The loading-screen camera is preferred, so the dialog can appear before the HUD exists.
        // The HUD camera is the fallback.
        if(Singleton<cLoadingView>.Instance.refLoading.camera != null)
        {
            menu.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
        }
        else
        {
            menu.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        }
        Singleton<cViewStack>.Instance.PushView(menu, new System.Action(Close), ViewScreen.Dialog);
		menu.transform.localPosition = Vector3.zero;
		menu.transform.localScale = Vector3.one;
		recoverAccountDialogRef = menu.GetComponent<rRecoverAccountDialog>();
		Init();
	}

	public void Init()
	{
        LocalizeAllDialogLabels();
        recoverAccountDialogRef.confirmationDialog.SetActive(false);
		// Besides hiding the panels, Init attaches the space filter to the email input and caps
		// the name input at the game's maximum username length.
		recoverAccountDialogRef.getRecoveryPinDialog.SetActive(false);
		(recoverAccountDialogRef.getRecoveryPinDialogEmailInputField).GetComponent<UIInput>().onValidate = CheckEmailValidation;
        (recoverAccountDialogRef.usernameInputField).GetComponent<UIInput>().characterLimit = Singleton<cData>.Instance.GameData.MaximumUsernameLength;
	}

    public void LocalizeAllDialogLabels()
    {
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVER_ANOTHER_ACCOUNT", recoverAccountDialogRef.titleLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_PLAYERNAME", recoverAccountDialogRef.usernameLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVERY_PIN", recoverAccountDialogRef.recoveryPinLabel);
		// The text is wrapped in NGUI underline tags so the PIN request label looks like a link.
		recoverAccountDialogRef.getUserPinLabel.text = "[u]" + Singleton<cLocale>.Instance.GetString("KEY_GET_RECOVERY_PIN") + "[/u]";
        Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVER", recoverAccountDialogRef.recoverAccountBtnLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CONFIRMATION", recoverAccountDialogRef.confirmationDialogTitleLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_OK", recoverAccountDialogRef.confirmationDialogOkBtnLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CANCEL", recoverAccountDialogRef.confirmationDialogCancelBtnLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GET_RECOVERY_PIN", recoverAccountDialogRef.getRecoveryPinDialogTitleLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GET_RECOVERY_PIN_SUBTITLE_1", recoverAccountDialogRef.getRecoveryPinDialogSubtitleLabel1);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GET_RECOVERY_PIN_SUBTITLE_2", recoverAccountDialogRef.getRecoveryPinDialogSubtitleLabel2);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ENTER_EMAIL_HERE", recoverAccountDialogRef.getRecoveryPinDialogEmailInputField);
		Singleton<cLocale>.Instance.SetLabelString("KEY_EMAIL_MY_PIN", recoverAccountDialogRef.getRecoveryPinDialogEmailMyPinBtnLabel);
    }

    public void Close()
    {
        Singleton<cViewStack>.Instance.PopView(menu);
        menu = null;
		Destroy(recoverAccountDialogRef.gameObject);
		recoverAccountDialogRef = null;
        // After teardown, cWelcomeBack is opened only when cErrorHandler reports a device error.
        if (Singleton<cErrorHandler>.Instance.deviceError)
        {
            Singleton<cWelcomeBack>.Instance.Open();
        }
    }

	public void ValidateUsernameAndPin()
	{
		// Only lengths are checked: the name must be non-empty and the PIN exactly 9 characters.
		// An 8-character PIN shows the invalid name-or-PIN dialog without any request.
		if (recoverAccountDialogRef.usernameInputField.text.Length > 0 && recoverAccountDialogRef.recoveryPinInputField.text.Length == 9)
            OpenConfirmationDialog();
		else
            ShowInvalidNameOrPinDialog();
	}
    	
	public void RecoverAccount()
	{	
		// The confirmation panel is closed first, which also re-pushes the main dialog. The loader
		// is shown next and is hidden by the server's completion handler.
		CloseConfirmationDialog();
		Singleton<SNSLoader>.Instance.Show(false);
		string username = recoverAccountDialogRef.usernameInputField.text;
		string recoveryPin = recoverAccountDialogRef.recoveryPinInputField.text;
		Singleton<cRecoverAccountDialogServer>.Instance.RecoverAccount(username, recoveryPin);
	}

    /// <summary>
    /// Used as NGUI's UIInput.onValidate, where returning '\0' drops the typed character. Only a
    /// space is rejected, so typing "a b" yields "ab".
    /// </summary>
    public char CheckEmailValidation(string text, int charIndex, char addedChar)
    {
        string unwantedChar = " ";
        if (unwantedChar.Contains(addedChar.ToString()))
            return '\0';
        else
            return addedChar;
    }

	public void EmailPin()
	{
		string email = recoverAccountDialogRef.getRecoveryPinDialogEmailInputField.text;
		// The format is checked locally, so an invalid address shows an error without a request
		// and without showing the loader.
		if (GenericHelper.IsEmailAddressValid(email))
		{
			Singleton<SNSLoader>.Instance.Show(false);
			Singleton<cRecoverAccountDialogServer>.Instance.EmailPin(email);
		}
		else
		{
			Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", 
			                                       "KEY_INVALID_EMAIL", 
			                                       cCommonDialog.dialogButtonType.Ok,
			                                       null);	
		}
	}

	public void ShowPinEmailedDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS", 
		                                       "KEY_RECOVERY_PIN_EMAILED", 
		                                       cCommonDialog.dialogButtonType.Ok,
                                               null);
		// Only the get-PIN panel closes; the main dialog stays open for entering the PIN.
		CloseGetRecoveryPinDialog();
	}
	
	public void ShowInternalServerErrorDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_FAILED", 
		                                       "KEY_INTERNAL_SERVER_ERROR", 
		                                       cCommonDialog.dialogButtonType.Ok,
                                               null);
		// A server error closes the whole dialog, including the device-error follow-up in Close.
		Close();
	}

	public void ShowInvalidNameOrPinDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_OOPS",
                   "KEY_INVALID_PLAYER_NAME",
                   cCommonDialog.dialogButtonType.Ok,
                   null);
	}

	public void ShowInvalidEmailDialog()
	{
		Singleton<cCommonDialog>.Instance.Show("KEY_OOPS",
		                                       "KEY_INVALID_EMAIL",
		                                       cCommonDialog.dialogButtonType.Ok,
		                                       null);
	}
	
	public void ShowAccountRecoveredDialog()
	{
		// ReconnectGame runs as the OK callback, so the connection restarts only after the player
		// dismisses the message.
		Singleton<cCommonDialog>.Instance.Show("KEY_ACCOUNT_RECOVERED", "KEY_RESTART_GAME", cCommonDialog.dialogButtonType.Ok, ReconnectGame);
	}

    public void ReconnectGame()
    {
        Singleton<cLoading>.Instance.RetryConnection();
    }

    public void OpenConfirmationDialog()
	{
		Dictionary<string, string> replaceStringDictionary = new Dictionary<string, string>();
		// FMT_NAME in the localized template is replaced by the typed player name.
		replaceStringDictionary.Add("FMT_NAME", recoverAccountDialogRef.usernameInputField.text);
		recoverAccountDialogRef.confirmationDialogMessageLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat(
			"KEY_ARE_YOU_SURE_TO_RECOVER", replaceStringDictionary);
		recoverAccountDialogRef.confirmationDialog.SetActive(true);
        Singleton<cViewStack>.Instance.PushView(recoverAccountDialogRef.confirmationDialog, new System.Action(CloseConfirmationDialog), ViewScreen.Dialog);
	}

    public void CloseConfirmationDialog()
	{
        Singleton<cViewStack>.Instance.PopView(recoverAccountDialogRef.confirmationDialog);
        recoverAccountDialogRef.confirmationDialog.SetActive(false);
        // After the panel is popped, the main dialog is pushed again with Close as its callback.
        // CloseGetRecoveryPinDialog follows the same pattern.
        Singleton<cViewStack>.Instance.PushView(menu, new System.Action(Close), ViewScreen.Dialog);
    }
	
	public void OpenGetRecoveryPinDialog()
	{
		recoverAccountDialogRef.getRecoveryPinDialog.SetActive(true);
        Singleton<cViewStack>.Instance.PushView(recoverAccountDialogRef.getRecoveryPinDialog, new System.Action(CloseGetRecoveryPinDialog), ViewScreen.Dialog);
    }

    public void CloseGetRecoveryPinDialog()
    {
        Singleton<cViewStack>.Instance.PopView(recoverAccountDialogRef.getRecoveryPinDialog);
        recoverAccountDialogRef.getRecoveryPinDialog.SetActive(false);
        Singleton<cViewStack>.Instance.PushView(menu, new System.Action(Close), ViewScreen.Dialog);
    }
    #endregion

    #region Private Methods
    #endregion
}
