/*
 * Registers the player's recovery email with the server and shows the dialog that matches the
 * reply. registerEmail shows the loader and sends a GET request, passing EmailRegistrationComplete
 * and EmailRegistrationFailed as its callbacks. The success callback hides the loader and checks
 * several response keys in a fixed order, and the first one holding "5002" picks the error dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSetRecoveryEmailDialogServer : Singleton<cSetRecoveryEmailDialogServer> {

    const string REGISTER_EMAIL_URL_STRING 							= "register_email/f/"; // GET Call

    protected cSetRecoveryEmailDialogServer() {
    }
	
	// sends GET request to register the User's recovery email.
	public void registerEmail(string emailID, string overrideExistingEmail){
        Singleton<SNSLoader>.Instance.Show(false);
		// Builds path segments in a fixed order, for example
		// "register_email/f/<UniqueId>/<emailID>/<overrideExistingEmail>/<userLanguage>".
		string urlSuffix = REGISTER_EMAIL_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + emailID + "/" + overrideExistingEmail + "/" + Singleton<cLocale>.Instance.userLanguage;
		Singleton<cServer>.Instance.SendGetRequest(urlSuffix, EmailRegistrationComplete, EmailRegistrationFailed, kServer.REQUEST_TYPE.None, false);
	}
	
	//called on server call success
	public void EmailRegistrationComplete(Dictionary<string,object> responseDict){
		var emailStatus			= GenericHelper.GetString("i692", responseDict);	// invalid emailid
		var generalStatus 		= GenericHelper.GetString("i693", responseDict);	// server error
		var overrideFlagStatus 	= GenericHelper.GetString("i3314", responseDict); 	// existing email id
		var existingEmail		= GenericHelper.GetString("i3319", responseDict);  // for email already exists
		
        Singleton<SNSLoader>.Instance.Hide();
        // Order matters: the already-registered check runs first, so it wins even if other keys
        // also hold "5002".
        if ( null != existingEmail && existingEmail.Equals("5002") ) {
            Singleton<cSetRecoveryEmailDialog>.Instance.ShowThisEmailAlreadyRegisteredDialog();
        }
        else if ( null != emailStatus && emailStatus.Equals("5002") ) {
            Singleton<cSetRecoveryEmailDialog>.Instance.ShowInvalidEmailDialog();			
        }
        else if ( null != generalStatus && generalStatus.Equals("5002") ) {
			Singleton<cSetRecoveryEmailDialog>.Instance.ShowInternalServerErrorDialog();
		}
		else if ( null != overrideFlagStatus && overrideFlagStatus.Equals("5002") ) {
			Singleton<cSetRecoveryEmailDialog>.Instance.ShowAnotherEmailRegisteredDialog();
		}
		else { // success response
			Singleton<cSetRecoveryEmailDialog>.Instance.ShowEmailSuccessfullyRegisteredDialog();
		}
	}
	
	/// <summary>
	/// Used as the request's failure callback.
	/// </summary>
	public void EmailRegistrationFailed() {
		Singleton<cSetRecoveryEmailDialog>.Instance.ShowUnableToRegisterEmailDialog();
	}
}
