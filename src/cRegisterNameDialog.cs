/*
 * Drives the name-registration step of the tutorial. Open takes the dialog object already held by
 * the tutorial view, and Init localizes it and hooks per-character filtering. RegisterPlayer
 * validates the typed name and hands it to cRenameDialogServer with the register flag set. The
 * server calls back into HandleRenameResponse or one of the Show...Dialog methods, which all use
 * the reference cached by Open, so Open must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class cRegisterNameDialog : Singleton<cRegisterNameDialog>
{
	
	GameObject registerNameDialog;
	
	rRegisterNameDialog registerNameDialogRef;
	
	protected cRegisterNameDialog () {}
	
	#region Public Methods

	public void Open()
	{
		registerNameDialog = Singleton<cTutorialViewNew>.Instance.refTutorial.registerName;
		registerNameDialogRef = registerNameDialog.GetComponent<rRegisterNameDialog>();
		Init();
	}
	
	public void Init()
	{
		registerNameDialogRef.usernameInputField.GetComponent<UIInput>().onValidate = CheckPlayerNameValidation;
		registerNameDialogRef.usernameInputField.GetComponent<UIInput>().defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_NAME");
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", registerNameDialogRef.okBtnLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ALREADY_HAVE_ACCOUNT", registerNameDialogRef.alreadyHaveAccountLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOVER", registerNameDialogRef.recoverBtnLabel);
		registerNameDialogRef.usernameInputField.GetComponent<UIInput>().characterLimit = Singleton<cData>.Instance.GameData.MaximumUsernameLength;
		NGUITools.SetActive(registerNameDialogRef.invalidUsernameLabel.gameObject,false);
	}
	
	/// <summary>
	/// Runs for each typed character: a character found in the special-character set is turned into
	/// '\0' and dropped, and any other character is kept as is.
	/// </summary>
	public char CheckPlayerNameValidation (string text, int charIndex, char addedChar)
	{
		string s = GenericHelper.GetSpecialCharacters();
		if(s.Contains(addedChar.ToString()))
		{
	        return '\0';
		}
		else
		{
	        return addedChar;
		}
	}
	
	public void RegisterPlayer()
	{
		if(ValidateUserName())
		{
			// Encoding to UTF-8 and back leaves valid text unchanged but replaces any unpaired
			// surrogate before the name is sent.
			byte[] encodedBytes = System.Text.UTF8Encoding.UTF8.GetBytes(registerNameDialogRef.usernameInputField.text);
			string convertedUsername = System.Text.UTF8Encoding.UTF8.GetString(encodedBytes, 0, encodedBytes.Length);
			Singleton<SNSLoader>.Instance.Show(false);		
			// Passing true marks the request as coming from this screen, so the server's replies
			// are routed back here.
			Singleton<cRenameDialogServer>.Instance.RegisterName(convertedUsername, 0, true);
		}
	}
	
	private bool ValidateUserName()
	{
		int dummy;
		bool result = true;
		// The checks run in order and only the first failure is shown; an untouched field still
		// holds its default prompt text, which counts as no name entered.
		if(registerNameDialogRef.usernameInputField.text.Equals(registerNameDialogRef.usernameInputField.GetComponent<UIInput>().defaultText))
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_PLAYERNAME_NOT_ENTERED", registerNameDialogRef.invalidUsernameLabel);
			NGUITools.SetActive(registerNameDialogRef.invalidUsernameLabel.gameObject,true);		
			result = false;
		}
		else if (int.TryParse(registerNameDialogRef.usernameInputField.text, out dummy))
		{
			// Reached for names that parse as an int, such as "12345" or "-7"; a digit string too
			// large for int fails the parse and goes on to the length check.
			registerNameDialogRef.invalidUsernameLabel.text = Singleton<cLocale>.Instance.GetString("KEY_INVALID_NAME_ALL_NUMERIC");;
			NGUITools.SetActive(registerNameDialogRef.invalidUsernameLabel.gameObject,true);		
			result = false;
		}
		else if((registerNameDialogRef.usernameInputField.text.Length < Singleton<cData>.Instance.GameData.MinimumUsernameLength || registerNameDialogRef.usernameInputField.text.Length >= Singleton<cData>.Instance.GameData.MaximumUsernameLength + 1))
		{
			// Reached when the length is outside the range: with a minimum of 3 and a maximum of
			// 12, lengths 2 and 13 fail while 3 and 12 pass.
			Dictionary<string,string> fmt = new Dictionary<string, string>();
			fmt.Add("FMT_PLAYERNAME_LOWER_LIMIT", Singleton<cData>.Instance.GameData.MinimumUsernameLength.ToString());
			fmt.Add("FMT_PLAYERNAME_UPPER_LIMIT", Singleton<cData>.Instance.GameData.MaximumUsernameLength.ToString());
			registerNameDialogRef.invalidUsernameLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_PLAYERNAME_CHARACTER_LIMIT", fmt);						
			NGUITools.SetActive(registerNameDialogRef.invalidUsernameLabel.gameObject,true);		
			result = false;			
		}
		return result;
	}
	
	public void HandleRenameResponse(Dictionary<string,object> responseDict)
	{
		// The user record under "i4" is stored first, and then its name and gender are copied to
		// the player data and the HUD.
		Dictionary<string,object> ud = GenericHelper.GetDictionary("i4",responseDict);
		Singleton<cData>.Instance.UpdateUserData(ud, true);
		string newName = GenericHelper.GetString("i31", ud);
		int newGender = GenericHelper.GetInt("i3311", ud);
		Singleton<cData>.Instance.PlayerData.PlayerName = newName;
		Singleton<cData>.Instance.PlayerData.Gender = newGender;
		Singleton<cHUD>.Instance.SetName(newName);
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.RenameUserCompleted();		
		}
		Close();
	}
	
	public void ShowNameAlreadyTakenDialog()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_NAME_ALREADY_TAKEN", registerNameDialogRef.invalidUsernameLabel);
		NGUITools.SetActive(registerNameDialogRef.invalidUsernameLabel.gameObject,true);		
	}
	
	public void ShowInvalidNameDialog()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_INVALID_NAME", registerNameDialogRef.invalidUsernameLabel);
		NGUITools.SetActive(registerNameDialogRef.invalidUsernameLabel.gameObject,true);		
	}
	
	public void RecoverPlayer()
	{
		Singleton<cRecoverAccountDialog>.Instance.Open();		
	}
	
	public  void Close()
	{
			Singleton<cViewStack>.Instance.PopView(registerNameDialog);
			// Pops the view and destroys the object that Open took from the tutorial view.
			Object.Destroy(registerNameDialogRef.gameObject);
	}
	#endregion
}
