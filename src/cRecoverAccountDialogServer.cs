/*
 * Sends the two account recovery requests and interprets their responses. RecoverAccount posts the
 * player name and current unique id to a path ending in the PIN. EmailPin sends a GET whose path
 * holds the unique id and the address. Both completion handlers hide the loader that
 * cRecoverAccountDialog showed and then pick a dialog. A successful recovery replaces the stored
 * identity with ids from the response and reconnects.
 */
using System.Collections.Generic;

public class cRecoverAccountDialogServer : Singleton<cRecoverAccountDialogServer>
{
	private const string RECOVER_ACCOUNT_URL_STRING = "gu/f/";
	private const string EMAIL_PIN_URL_STRING = "recover_email/f/";

    protected cRecoverAccountDialogServer()
    {

    }
	
	#region Recover Account
	public void RecoverAccount(string username, string recoveryPin)
	{
		// The PIN is part of the path, so "123456789" gives "gu/f/123456789".
		string url = RECOVER_ACCOUNT_URL_STRING + recoveryPin;
		
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("player_name", username);
		dictionary.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		Singleton<cServer>.Instance.SendPostRequest(url, dictionary, RecoverAccountComplete, RecoverAccountFailed);
	}
	
	public void RecoverAccountComplete(Dictionary<string, object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide();
		string error = GenericHelper.GetString("i10", responseDict);
		// Only an "i10" value of "5003" counts as rejection; any other value, including a missing
		// one, is treated as success.
		if (error != null && error.Equals("5003"))
		{
			Singleton<cRecoverAccountDialog>.Instance.ShowInvalidNameOrPinDialog();
		}
		else
		{
			Singleton<cData>.Instance.GameData.StartGameTicker = false;
			// IsExistingPlayer is read before ClearPrefs and written back afterwards, so it
			// survives the wipe.
			bool isExistingPlayer = Singleton<cPlayerPrefs>.Instance.IsExistingPlayer;
			Singleton<cPlayerPrefs>.Instance.ClearPrefs();
			Singleton<cData>.Instance.GameData.UniqueId = GenericHelper.GetString("i29", responseDict);
			Singleton<cData>.Instance.GameData.DeviceId = GenericHelper.GetString("i3308", responseDict);
			Singleton<cPlayerPrefs>.Instance.DeviceID = Singleton<cData>.Instance.GameData.DeviceId;
			Singleton<cPlayerPrefs>.Instance.UniqueID = Singleton<cData>.Instance.GameData.UniqueId;
			// The catalog and localization versions come from the current GameData, because
			// ClearPrefs removed the stored copies.
			Singleton<cPlayerPrefs>.Instance.CatalogVersion = Singleton<cData>.Instance.GameData.CatalogVersion;
			Singleton<cPlayerPrefs>.Instance.LocalizationVersion = Singleton<cData>.Instance.GameData.LocalizationVersion;
			Singleton<cPlayerPrefs>.Instance.IsSetupComplete = true;
			Singleton<cPlayerPrefs>.Instance.IsExistingPlayer = isExistingPlayer;			
			Singleton<cPlayerPrefs>.Instance.DeletedPlayer = true;
			Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
			Singleton<cPlayerPrefs>.Instance.SavePrefs();
			// The reconnect starts only after SavePrefs, so the new ids and flags are already
			// saved.
			Singleton<cRecoverAccountDialog>.Instance.ReconnectGame();                  
		}
	}
	
	public void RecoverAccountFailed()
	{

	}
	#endregion
	
	#region Email Pin
	public void EmailPin(string emailID)
	{
		string url = EMAIL_PIN_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + emailID;
		
		Singleton<cServer>.Instance.SendGetRequest(url, EmailPinComplete, EmailPinFailed);
	}
	
	public void EmailPinComplete(Dictionary<string, object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide();
		string emailedError = GenericHelper.GetString("i693", responseDict);
		string regexStatus = GenericHelper.GetString("i692", responseDict);
		// The email error flag is checked first, so when both flags are "5002" the
		// internal-server-error dialog wins over invalid email.
		if (emailedError != null && emailedError.Equals("5002"))
		{
			Singleton<cRecoverAccountDialog>.Instance.ShowInternalServerErrorDialog();
		}
		else if (regexStatus != null && regexStatus.Equals("5002"))
		{
			Singleton<cRecoverAccountDialog>.Instance.ShowInvalidEmailDialog();
		}
		else
		{
			Singleton<cRecoverAccountDialog>.Instance.ShowPinEmailedDialog();
		}
	}
	
	public void EmailPinFailed()
	{
		
	}
	#endregion
}
