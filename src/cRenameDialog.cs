/*
 * Runs the in-game rename dialog. Open instantiates the prefab, pushes it with Close as its back
 * action and parents it under the HUD camera, then Init localizes it and hooks character
 * filtering. RenameUser validates the name and sends it through cRenameDialogServer without the
 * register flag, so replies come back to HandleRenameResponse or the Show...Dialog methods here.
 * Close undoes Open and clears both cached fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cRenameDialog : Singleton<cRenameDialog>
{
	GameObject renameDialog;
	
	rRenameDialog renameDialogRef;
	
	protected cRenameDialog () {}
	
	#region Public Methods

	public void Open()
	{
		renameDialog = Instantiate(Resources.Load("RenameDialog")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(renameDialog,Close, ViewScreen.Dialog);
		// Requires the HUD and its camera to exist; the dialog then sits at the camera origin at
		// unit scale.
		renameDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		renameDialog.transform.localPosition = Vector3.zero;
		renameDialog.transform.localScale = Vector3.one;
		renameDialogRef = renameDialog.GetComponent<rRenameDialog>();
		Init();
	}
	
	public void Init()
	{
		renameDialogRef.usernameInputField.GetComponent<UIInput>().onValidate = CheckPlayerNameValidation;
		Singleton<cLocale>.Instance.SetLabelString("KEY_CHANGE_PLAYERNAME",renameDialogRef.titleLabel);
		renameDialogRef.usernameInputField.GetComponent<UIInput>().defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_PLAYERNAME_HERE");
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK",renameDialogRef.okBtnLabel);
		NGUITools.SetActive(renameDialogRef.invalidUsernameLabel.gameObject,false);
		renameDialogRef.usernameInputField.GetComponent<UIInput>().characterLimit = Singleton<cData>.Instance.GameData.MaximumUsernameLength;
	}
	
	/// <summary>
	/// Same filter as the registration dialog: a character in the special-character set is replaced
	/// by '\0' and dropped, and all others pass.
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
	
	/// <summary>
	/// Started with StartCoroutine("RenameUser"), so renaming this method breaks that call; it
	/// waits one frame before reading the field.
	/// </summary>
	public IEnumerator RenameUser()
	{
		yield return null;
		if(ValidateUserName())
		{
			// The UTF-8 round trip leaves valid text as is and replaces unpaired surrogates.
			byte[] encodedBytes = System.Text.UTF8Encoding.UTF8.GetBytes(renameDialogRef.usernameInputField.text);
			string convertedUsername = System.Text.UTF8Encoding.UTF8.GetString(encodedBytes, 0, encodedBytes.Length);
			Singleton<SNSLoader>.Instance.Show(false);				
			Singleton<cRenameDialogServer>.Instance.RegisterName(convertedUsername, 0);
		}
	}
	
	private bool ValidateUserName()
	{
		int dummy;
		bool result = true;
		
		// The first failing check wins: the default prompt text means nothing was typed, an
		// int-parsable name such as "42" is refused, and the length must then lie between the
		// minimum and maximum inclusive.
		if(renameDialogRef.usernameInputField.text.Equals(renameDialogRef.usernameInputField.GetComponent<UIInput>().defaultText))
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_PLAYERNAME_NOT_ENTERED", renameDialogRef.invalidUsernameLabel);
			NGUITools.SetActive(renameDialogRef.invalidUsernameLabel.gameObject,true);		
			result = false;
		}
		else if (int.TryParse(renameDialogRef.usernameInputField.text, out dummy))
		{
			renameDialogRef.invalidUsernameLabel.text = Singleton<cLocale>.Instance.GetString("KEY_INVALID_NAME_ALL_NUMERIC");;
			NGUITools.SetActive(renameDialogRef.invalidUsernameLabel.gameObject,true);		
			result = false;
		}
		else if((renameDialogRef.usernameInputField.text.Length < Singleton<cData>.Instance.GameData.MinimumUsernameLength || 
				 renameDialogRef.usernameInputField.text.Length >= Singleton<cData>.Instance.GameData.MaximumUsernameLength + 1))
		{
			Dictionary<string,string> fmt = new Dictionary<string, string>();
			fmt.Add("FMT_PLAYERNAME_LOWER_LIMIT", Singleton<cData>.Instance.GameData.MinimumUsernameLength.ToString());
			fmt.Add("FMT_PLAYERNAME_UPPER_LIMIT", Singleton<cData>.Instance.GameData.MaximumUsernameLength.ToString());
			renameDialogRef.invalidUsernameLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_PLAYERNAME_CHARACTER_LIMIT", fmt);						
			NGUITools.SetActive(renameDialogRef.invalidUsernameLabel.gameObject,true);		
			result = false;			
		}
		return result;
	}
	
	public void HandleRenameResponse(Dictionary<string,object> responseDict)
	{
		// The free rename is cleared before the response is read, so it is spent even if a later
		// step throws.
		Singleton<cData>.Instance.PlayerData.IsFreeRenameAvailable = false;
		Dictionary<string,object> ud = GenericHelper.GetDictionary("i4",responseDict);
		Singleton<cData>.Instance.UpdateUserData(ud, true);
		string newName = GenericHelper.GetString("i31", ud);
		int newGender = GenericHelper.GetInt("i3311", ud);
		Singleton<cData>.Instance.PlayerData.PlayerName = newName;
		Singleton<cData>.Instance.PlayerData.Gender = newGender;
		// Both settings updates run after PlayerData already holds the new name and gender.
		Singleton<cSettings>.Instance.UpdatePlayerName();
		Singleton<cSettings>.Instance.UpdateRenameButton();
		Singleton<cHUD>.Instance.SetName(newName);
		Close();
	}
	
	public void ShowNameAlreadyTakenDialog()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_NAME_ALREADY_TAKEN", renameDialogRef.invalidUsernameLabel);
		NGUITools.SetActive(renameDialogRef.invalidUsernameLabel.gameObject,true);		
	}
	
	public void ShowInvalidNameDialog()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_INVALID_NAME", renameDialogRef.invalidUsernameLabel);
		NGUITools.SetActive(renameDialogRef.invalidUsernameLabel.gameObject,true);		
	}
	
	/// <summary>
	/// Pops and destroys the dialog, then nulls both fields; a later Open sets them again.
	/// </summary>
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(renameDialog);
		renameDialog = null;
		Object.Destroy(renameDialogRef.gameObject);
		renameDialogRef = null;
	}
	
	
	#endregion
}
