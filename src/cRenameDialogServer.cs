/*
 * Sends a name registration or rename to the server and routes the reply to whichever dialog
 * started it. The flag set by RegisterName is shared state read by every reply handler, so the
 * latest call decides where a reply goes.
 */
using UnityEngine;
using System.Collections.Generic;

public class cRenameDialogServer : Singleton<cRenameDialogServer>
{
	/// <summary>
	/// Set by each RegisterName call: true sends replies to cRegisterNameDialog, and false sends
	/// them to cRenameDialog.
	/// </summary>
	bool isCallSentFromRegisterScreen;
    #region URL_STRINGS
    const string RENAME_URL_STRING = "rn/f/";
    #endregion

    protected cRenameDialogServer() { }
	
	public void RegisterName(string username, int gender, bool isSentFromRegisterScreen = false)
	{
		isCallSentFromRegisterScreen = isSentFromRegisterScreen;
		// The endpoint is the fixed rename path plus a platform suffix, and the posted fields are
		// the name and the stored unique id.
		string url = RENAME_URL_STRING + "GooglePlay";
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("player_name", username);
        postData.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
        Singleton<cServer>.Instance.SendPostRequest(url, postData, RegisterNameComplete, RegisterNameFailed, kServer.REQUEST_TYPE.None, false);
	}

    public void RegisterNameComplete(Dictionary<string, object> responseDict)
    {
		Singleton<SNSLoader>.Instance.Hide();
        string code = GenericHelper.GetString("i8", responseDict);
        // Only a reply whose "i8" equals "5005" is acted on; any other value just hides the
        // loader.
        if(code.Equals("5005"))
        {
            string renameErrorCode = GenericHelper.GetString("i10", responseDict);
			string errorCode = GenericHelper.GetString("i3401", responseDict);
            // "5002" under "i10" is checked before "5002" under "i3401"; if neither matches, the
            // reply is handled as a success.
            if(renameErrorCode != null && renameErrorCode.Equals("5002"))
            {
                OpenNameAlreadyTakenDialog();
            }
            else if(errorCode != null && errorCode.Equals("5002"))
            {
                OpenInvalidNameDialog();
            }
            else
            {
                HandleResponse(responseDict);
            }          
        }
    }
	 
    private void OpenNameAlreadyTakenDialog()
    {
		if(isCallSentFromRegisterScreen)
		{
			Singleton<cRegisterNameDialog>.Instance.ShowNameAlreadyTakenDialog();
		}
		else
		{
			Singleton<cRenameDialog>.Instance.ShowNameAlreadyTakenDialog();		
		}
    }

    private void OpenInvalidNameDialog()
    {
		if(isCallSentFromRegisterScreen)
		{
			Singleton<cRegisterNameDialog>.Instance.ShowInvalidNameDialog();
		}
		else
		{
			Singleton<cRenameDialog>.Instance.ShowInvalidNameDialog();		
		}
    }

    private void HandleResponse(Dictionary<string, object> responseDict)
    {
		if(isCallSentFromRegisterScreen)
		{
			Singleton<cRegisterNameDialog>.Instance.HandleRenameResponse(responseDict);
		}
		else
		{
			Singleton<cRenameDialog>.Instance.HandleRenameResponse(responseDict);
		}
    }

    public void RegisterNameFailed()
    {
    }
}
