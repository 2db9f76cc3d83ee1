/*
 * Validates each server response and turns every failure into a user-facing dialog, a flag that
 * blocks further requests, and a crash-report log. GetValidatedDictionary runs a chain of private
 * checks in fixed order. Each check either returns false, or shows its dialog, records errorType
 * and errorResponse and returns true, which stops the chain. The checks share the response,
 * responseDict, transactionResult and errorCode fields, so later checks depend on earlier ones
 * having run. connectionError makes cServer and cServerChatQueue drop new requests until it is
 * cleared, and retryRequestDelegate, supplied by cServer, turns HTTP errors into a Retry dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class cErrorHandler : Singleton<cErrorHandler>
{
	public delegate void RetryRequestDelegate();

	private Dictionary<string, object> responseDict;

	private bool transactionResult;

	private WWW response;

	private string errorCode;

	/// <summary>
	/// Set on every failed validation, image download error and timeout; cleared by the dialog's Ok
	/// button or by cServer.RetryRequest.
	/// </summary>
	public bool connectionError;

	public bool deviceError;

	/// <summary>
	/// Crash-report metadata keys. LogError pairs them by index with a four-element values array,
	/// so both must keep the same length and order.
	/// </summary>
	public string[] keys = new string[4] { "UserID", "Store", "ClientVersion", "ErrorCode" };

	public string errorResponse = string.Empty;

	/// <summary>
	/// Set by cServer while a retryable request runs and cleared after it succeeds; while set, an
	/// HTTP error offers Retry instead of Reconnect.
	/// </summary>
	public RetryRequestDelegate retryRequestDelegate;

	public kServer.ErrorType errorType;

	public string errorUrl;

	/// <summary>
	/// When true, the next failed validation skips logging and leaves the game ticker running;
	/// GetValidatedDictionary clears it after every failure.
	/// </summary>
	public bool ignoreErrorLog;

	public Dictionary<string, object> GetValidatedDictionary(WWW www)
	{
		response = www;
		// Short-circuit order matters. WWWisNull guards the dereferences in every later check,
		// DeserializeError fills responseDict, and HashServerError sets transactionResult and
		// errorCode for the coded checks after it. TransactionError comes last and catches any
		// outcome other than "5005" that no specific code matched.
		if (WWWisNull() || HttpError() || TextIsNull() || HashClientError() || DeserializeError() || HashServerError() || SessionIdError() || DeviceIdError() || UserNotFoundError() || SmartError() || BannedFlag() || MaintainanceFlag() || NotEnoughMoney() || TransactionError())
		{
			connectionError = true;
			if (!ignoreErrorLog)
			{
				errorUrl = (response != null) ? response.url : string.Empty;
				Singleton<cData>.Instance.GameData.StartGameTicker = false;
				LogError(errorUrl, errorResponse, errorType.ToString());
			}
			ignoreErrorLog = false;
			return null;
		}
		// On success this is the dictionary parsed by DeserializeError.
		return responseDict;
	}

	private bool WWWisNull()
	{
		if (response == null)
		{
			Singleton<cErrorDialog>.Instance.ShowWWWIsNull(cErrorDialog.Action.Reconnect, "C-3");
			errorType = kServer.ErrorType.C_WWWIsNull;
			return true;
		}
		return false;
	}

	private bool HttpError()
	{
		if (response.error != null && !string.IsNullOrEmpty(response.error))
		{
			// Flips the saved RequestToDNS preference on every HTTP error, so consecutive failures
			// alternate its value.
			Singleton<cPlayerPrefs>.Instance.RequestToDNS = !Singleton<cPlayerPrefs>.Instance.RequestToDNS;
			Singleton<cPlayerPrefs>.Instance.SavePrefs();
			if (retryRequestDelegate == null)
			{
				Singleton<cErrorDialog>.Instance.ShowHttpError(cErrorDialog.Action.Reconnect, "C-4");
			}
			else
			{
				// The Retry button calls RetryRequest below, which forwards to whatever delegate
				// cServer registered.
				Singleton<cErrorDialog>.Instance.ShowHttpError(cErrorDialog.Action.Retry, RetryRequest, "C-4");
			}
			errorType = kServer.ErrorType.C_HttpError;
			errorResponse = response.error;
			return true;
		}
		return false;
	}

	private bool TextIsNull()
	{
		if (string.IsNullOrEmpty(response.text))
		{
			Singleton<cErrorDialog>.Instance.ShowTextIsNull(cErrorDialog.Action.Reconnect, "C-5");
			errorType = kServer.ErrorType.C_TextNull;
			return true;
		}
		return false;
	}

	private bool HashClientError()
	{
		// Checks the raw text with cServerHelper.ValidateData before any JSON parsing.
		if (!Singleton<cServerHelper>.Instance.ValidateData(response.text))
		{
			Singleton<cErrorDialog>.Instance.ShowHashClientError(cErrorDialog.Action.Reconnect, "C-1");
			errorType = kServer.ErrorType.C_HashError;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool DeserializeError()
	{
		errorUrl = response.url;
		errorResponse = response.text;
		// Anything that does not parse to a JSON object, such as an array or a plain string,
		// leaves responseDict null and fails here.
		responseDict = fastJSON.JSON.Parse(errorResponse) as Dictionary<string, object>;
		if (responseDict == null)
		{
			Singleton<cErrorDialog>.Instance.ShowDeserializeError(cErrorDialog.Action.Reconnect, "C-2");
			errorType = kServer.ErrorType.C_InvalidJason;
			return true;
		}
		return false;
	}

	private bool HashServerError()
	{
		// transactionResult is true only when the "i8" value is exactly "5005". Every coded check
		// below requires it to be false, so a response with that outcome passes them all whatever
		// its "s2" code.
		transactionResult = GenericHelper.GetStringFromDictionary(responseDict, "i8").ToString().Equals("5005");
		errorCode = GenericHelper.GetStringFromDictionary(responseDict, "s2");
		if (!transactionResult && errorCode != null && errorCode.Equals("E-166"))
		{
			Singleton<cErrorDialog>.Instance.ShowHashServerError(cErrorDialog.Action.Reconnect, "E-166");
			errorType = kServer.ErrorType.S_HashError;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool SessionIdError()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("E-238"))
		{
			// Marks a session or device failure; the user is sent to cWelcomeBack instead of an
			// error dialog.
			deviceError = true;
			Singleton<cErrorDialog>.Instance.ShowSessionIdError(cErrorDialog.Action.Reconnect);
			errorType = kServer.ErrorType.S_InvalidSession;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool DeviceIdError()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("E-239"))
		{
			deviceError = true;
			Singleton<cErrorDialog>.Instance.ShowDeviceIdError(cErrorDialog.Action.Reconnect);
			errorType = kServer.ErrorType.S_InvalidDevice;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool UserNotFoundError()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("E-3"))
		{
			Singleton<cErrorDialog>.Instance.ShowUserNotFoundError(cErrorDialog.Action.Reconnect, "E-3");
			errorType = kServer.ErrorType.S_InvalidUser;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool SmartError()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("5023"))
		{
			cErrorDialog.Action action = cErrorDialog.Action.Reconnect;
			// The "s6" value picks the button: "quit" gives Quit, "continue" gives Ok, and
			// "reconnect" or any other value keeps Reconnect. The message shown is the "s3" value.
			if (GenericHelper.GetStringFromDictionary(responseDict, "s6") == "quit")
			{
				action = cErrorDialog.Action.Quit;
			}
			else if (GenericHelper.GetStringFromDictionary(responseDict, "s6") == "reconnect")
			{
				action = cErrorDialog.Action.Reconnect;
			}
			else if (GenericHelper.GetStringFromDictionary(responseDict, "s6") == "continue")
			{
				action = cErrorDialog.Action.Ok;
			}
			Singleton<cErrorDialog>.Instance.ShowSmartError(action, GenericHelper.GetStringFromDictionary(responseDict, "s3"));
			errorType = kServer.ErrorType.S_SmartError;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool TransactionError()
	{
		if (!transactionResult)
		{
			Singleton<cErrorDialog>.Instance.ShowTransactionError(cErrorDialog.Action.Reconnect, "C-8");
			errorType = kServer.ErrorType.C_InvalidTransaction;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool NotEnoughMoney()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("E-45"))
		{
			Singleton<cErrorDialog>.Instance.ShowNotEnoughMoney(cErrorDialog.Action.Reconnect, "E-45");
			errorType = kServer.ErrorType.S_NotEnoughMoney;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool MaintainanceFlag()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("E-187"))
		{
			// Shows the maintenance dialog instead of an error dialog and sets ignoreErrorLog, so
			// this failure is neither logged nor stops the ticker.
			Singleton<cMaintenanceDialogView>.Instance.ShowMaintenanceDialog();
			ignoreErrorLog = true;
			errorType = kServer.ErrorType.S_ServerOffline;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	private bool BannedFlag()
	{
		if (!transactionResult && errorCode != null && errorCode.Equals("E-121"))
		{
			Singleton<cErrorDialog>.Instance.ShowBannedFlag(cErrorDialog.Action.Reconnect, "E-121");
			errorType = kServer.ErrorType.S_UserBanned;
			errorResponse = response.text;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reports an image download failure outside the validation chain. It blocks requests, stops
	/// the ticker and shows the dialog, but does not call LogError.
	/// </summary>
	public void DownloadImageError(string error)
	{
		connectionError = true;
		Singleton<cData>.Instance.GameData.StartGameTicker = false;
		Singleton<cErrorDialog>.Instance.ShowDownloadImageError(cErrorDialog.Action.Reconnect, "C-6");
		errorType = kServer.ErrorType.C_DownloadImageError;
		errorResponse = error;
	}

	/// <summary>
	/// Called by cServer when a request outlives its time limit. It also leaves ignoreErrorLog set,
	/// so the next failed validation is not logged.
	/// </summary>
	public void RequestTimeOut()
	{
		ignoreErrorLog = true;
		connectionError = true;
		Singleton<cErrorDialog>.Instance.ShowRequestTimeOut(cErrorDialog.Action.Reconnect, "C-7");
	}

	private void RetryRequest()
	{
		if (retryRequestDelegate != null)
		{
			retryRequestDelegate();
		}
	}

	/// <summary>
	/// Sends the error to cElasticErrorLog. On Android or iOS it also goes to Crittercism, with
	/// metadata of user id (or "none"), store, build version and error type; other platforms only
	/// get the first log.
	/// </summary>
	public void LogError(string logString, string stackTrace, string errorType)
	{
		Singleton<cElasticErrorLog>.Instance.SendError(logString, stackTrace, errorType, string.Empty);
		string empty = "none";
		if (Singleton<cData>.Instance.GameData != null && Singleton<cData>.Instance.GameData.UniqueId != null)
		{
			empty = Singleton<cData>.Instance.GameData.UniqueId;
		}
		string[] values = new string[4] { empty, "GooglePlay", config.DISPLAY_BUILD_VERSION, errorType };
		System.Exception error = new System.Exception(logString);
		if (Application.platform == RuntimePlatform.Android)
		{
			CrittercismAndroid.SetMetadata(keys, values);
			CrittercismAndroid.LogHandledException(error);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// The iOS plugin takes one key-value pair per call, so values[i] is paired with
			// keys[i].
			for (int i = 0; i < keys.Length; i++)
			{
				CrittercismIOS.SetValue(values[i], keys[i]);
			}
			CrittercismIOS.LogHandledException(error);
		}
	}
}
