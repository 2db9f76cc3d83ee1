/*
 * Shows one modal error dialog built from the ErrorDialog resource, with a localized title, a
 * message, an optional error code line and one button whose behavior is chosen by Action. The many
 * Show* entry points only pick localization keys and forward to Show. The chosen Action and an
 * optional callback are kept in fields until the button is pressed. ErrorDialogBtnClick,
 * registered with cViewStack when the dialog is pushed, pops and destroys the dialog. It then
 * resumes play, quits, reconnects through cLoading, or runs the retry callback a frame later; the
 * session and device errors open cWelcomeBack instead of this dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cErrorDialog : Singleton<cErrorDialog>
{
	/// <summary>
	/// Chosen per dialog and read back in ErrorDialogBtnClick. Ok, Quit and Reconnect all label the
	/// button with KEY_OK, Retry uses KEY_RETRY, and None hides the button.
	/// </summary>
	public enum Action
	{
		None = 0,
		Ok = 1,
		Quit = 2,
		Reconnect = 3,
		Retry = 4
	}

	public delegate void CallBack();

	public enum ErrorDiscription
	{
		HttpError = 0,
		WWWisNull = 1,
		RequestTimeOut = 2,
		ResponseTextIsNull = 3,
		ServerHashError = 4,
		DeserializationError = 5,
		ClientHashError = 6,
		UserNotFound = 7,
		NotEnoughMoney = 8,
		DownloadingError = 9,
		TransactionError = 10,
		YouAreBanned = 11
	}

	private Action action;

	/// <summary>
	/// Set only by ShowInternetError and the three-argument ShowHttpError, and run only when the
	/// button's action is Retry.
	/// </summary>
	private CallBack callBack;

	private rErrorDialog errorDialogRef;

	/// <summary>
	/// Instance of the dialog prefab. Unity's null check on it turns true once ErrorDialogBtnClick
	/// destroys its GameObject, which is what lets Show build a new dialog.
	/// </summary>
	private GameObject errorDialog;

	public void ShowInternetError(Action action, CallBack callBack)
	{
		this.callBack = callBack;
		Show("KEY_INTERNET_UNAVAILABLE", "KEY_CHECK_INTERNET", action);
	}

	public void ShowRequestTimeOut(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_CANNOT_CONNECT_SRVR", action, errorCode);
	}

	public void ShowWWWIsNull(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_CANNOT_CONNECT_SRVR", action, errorCode);
	}

	public void ShowHttpError(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_CANNOT_CONNECT_SRVR", action, errorCode);
	}

	public void ShowHttpError(Action action, CallBack callBack, string errorCode)
	{
		this.callBack = callBack;
		Show("KEY_SERVER_PROBLEM", "KEY_CANNOT_CONNECT_SRVR", action, errorCode);
	}

	public void ShowTextIsNull(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_CANNOT_CONNECT_SRVR", action, errorCode);
	}

	public void ShowHashClientError(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_DETECTED_AN_ERROR", action, errorCode);
	}

	public void ShowHashServerError(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_DETECTED_AN_ERROR", action, errorCode);
	}

	public void ShowDeserializeError(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_DETECTED_AN_ERROR", action, errorCode);
	}

	public void ShowSessionIdError(Action action)
	{
		// Opens cWelcomeBack instead of the error dialog.
		Singleton<cWelcomeBack>.Instance.Open();
	}

	public void ShowDeviceIdError(Action action)
	{
		Singleton<cWelcomeBack>.Instance.Open();
	}

	public void ShowUserNotFoundError(Action action, string errorCode)
	{
		Show("KEY_PROFILE_PROBLEM", "KEY_CANNOT_LOAD_PROFILE", action, errorCode);
	}

	public void ShowMaintainanceFlag(Action action, string errorCode)
	{
		Show("KEY_MAINTENANCE_BREAK", "KEY_MAINTENANCE_BREAK", action, errorCode);
	}

	public void ShowNotEnoughMoney(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_NOT_ENOUGH_CRYSTALS", action, errorCode);
	}

	public void ShowBannedFlag(Action action, string errorCode)
	{
		Show("KEY_PROFILE_PROBLEM", "KEY_CANNOT_LOAD_PROFILE", action, errorCode);
	}

	public void ShowTransactionError(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_DETECTED_AN_ERROR", action, errorCode);
	}

	public void ShowSmartError(Action action, string message)
	{
		// The server-supplied message is shown as given rather than looked up as a localization
		// key, and no error code line is added.
		Show("KEY_SERVER_PROBLEM", message, action, string.Empty, true);
	}

	public void ShowDownloadImageError(Action action, string errorCode)
	{
		Show("KEY_SERVER_PROBLEM", "KEY_CANNOT_CONNECT_SRVR", action, errorCode);
	}

	public void Show(string title, string message, Action action, string errorCode = "", bool isCustomError = false)
	{
		// Only one dialog exists at a time: while one is open, further calls return without
		// changing it or its stored action.
		if (!(errorDialog != null))
		{
			// Disables the hub map's 2D camera events and hides the loader before the dialog goes
			// up; ErrorDialogBtnClick re-enables the events.
			Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
			Singleton<SNSLoader>.Instance.Hide();
			errorDialog = UnityEngine.Object.Instantiate(Resources.Load("ErrorDialog")) as GameObject;
			Singleton<cViewStack>.Instance.PushView(errorDialog, ErrorDialogBtnClick, ViewScreen.Dialog);
			errorDialogRef = errorDialog.GetComponent<rErrorDialog>();
			// Parents the dialog to the loading view's camera when it has one, otherwise to the
			// HUD camera, then resets local position and scale so it sits at that camera's origin
			// at prefab size.
			if (Singleton<cLoadingView>.Instance.refLoading.camera != null)
			{
				errorDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
			}
			else
			{
				errorDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.gameObject.transform;
			}
			errorDialog.transform.localPosition = Vector3.zero;
			errorDialog.transform.localScale = Vector3.one;
			Singleton<cLocale>.Instance.SetLabelString(title, errorDialogRef.title);
			if (!isCustomError)
			{
				Singleton<cLocale>.Instance.SetLabelString(message, errorDialogRef.text);
			}
			else
			{
				errorDialogRef.text.text = message;
			}
			if (!string.IsNullOrEmpty(errorCode))
			{
				Singleton<cLocale>.Instance.SetLabelString("KEY_CODE", errorDialogRef.errorCode);
				// SetLabelString fills the label with the localized KEY_CODE text, and the code is
				// then appended, giving that text followed by ": C-4" for an HTTP error.
				errorDialogRef.errorCode.text = errorDialogRef.errorCode.text + ": " + errorCode;
			}
			else
			{
				errorDialogRef.errorCode.text = string.Empty;
			}
			this.action = action;
			if (this.action == Action.Ok)
			{
				Singleton<cLocale>.Instance.SetLabelString("KEY_OK", errorDialogRef.buttonText);
			}
			else if (this.action == Action.Quit)
			{
				Singleton<cLocale>.Instance.SetLabelString("KEY_OK", errorDialogRef.buttonText);
			}
			else if (this.action == Action.Reconnect)
			{
				Singleton<cLocale>.Instance.SetLabelString("KEY_OK", errorDialogRef.buttonText);
			}
			else if (this.action == Action.Retry)
			{
				Singleton<cLocale>.Instance.SetLabelString("KEY_RETRY", errorDialogRef.buttonText);
			}
			else if (this.action == Action.None)
			{
				NGUITools.SetActive(errorDialogRef.button, false);
			}
		}
	}

	/// <summary>
	/// Tears the dialog down first, so any action below is free to open a new one.
	/// </summary>
	public void ErrorDialogBtnClick()
	{
		Singleton<cViewStack>.Instance.PopView(errorDialog);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		UnityEngine.Object.Destroy(errorDialogRef.gameObject);
		if (action == Action.Ok)
		{
			// Clears the flag that makes cServer and cServerChatQueue drop new requests, and runs the
			// game tick (and with it the poll) that the error stopped.
			Singleton<cErrorHandler>.Instance.connectionError = false;
			Singleton<cData>.Instance.GameData.StartGameTicker = true;
		}
		else if (action == Action.Quit)
		{
			Singleton<cAppState>.Instance.Quit();
		}
		else if (action == Action.Reconnect)
		{
			Singleton<cLoading>.Instance.RetryConnection();
		}
		else if (action == Action.Retry)
		{
			// Runs the stored callback a frame later through a coroutine.
			StartCoroutine(RetryCallBackCoroutine());
		}
	}

	private IEnumerator RetryCallBackCoroutine()
	{
		// Destroy takes effect at the end of the frame, so waiting one frame lets the destroyed
		// dialog compare as null; a callback that fails again can then open a fresh dialog instead
		// of being ignored by Show.
		yield return null;
		if (callBack != null)
		{
			callBack();
		}
	}

	public void CreateNewUser()
	{
	}

	public void RecoverUser()
	{
	}
}
