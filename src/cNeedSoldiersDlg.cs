/*
 * Shows a dialog saying how many soldiers are needed, and runs a caller-supplied action if the
 * player confirms. Show stores the callback and fills the labels. Ok and Cancel both go through
 * Close, which pops the view, re-enables hub map camera events and destroys the dialog.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Displays "need soldiers dlg"
/// </summary>
public class cNeedSoldiersDlg : Singleton<cNeedSoldiersDlg> 
{
	protected cNeedSoldiersDlg() {}

	public delegate void ConfirmDelegate();
	
	private GameObject dialog;
	private ConfirmDelegate confirmCallback;

	public void Show(int requiredArmy, ConfirmDelegate callback)
	{
		dialog = Instantiate( Resources.Load("needSoldiersDialog") ) as GameObject;
		Singleton<cViewStack>.Instance.PushView( dialog, Close, ViewScreen.Dialog);
		dialog.transform.parent = UICamera.mainCamera.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;
		
		rNeedSoldiersDlg refs = dialog.GetComponent<rNeedSoldiersDlg>();	
		
		confirmCallback = callback;
		Singleton<cLocale>.Instance.SetLabelString("KEY_HIRE_MORE_SOLDIERS", refs.titleLabel );
		Singleton<cLocale>.Instance.SetLabelString("KEY_BUY_SOLDIERS", refs.buttonTextLabel );
			
		Dictionary<string, string> locaDict = new Dictionary<string, string>();
		// The required count fills the FMT_ITEM_COUNT placeholder, so a count of 3 puts "3" into
		// the localized message.
		locaDict.Add("FMT_ITEM_COUNT", requiredArmy.ToString());
		
		refs.textLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_HIRE_MORE_SOLDIERS_MESSAGE", locaDict );
	}
	
	public void Ok()
	{
		Close();
		// The callback runs after Close, so the dialog has already been popped from the view stack
		// when the callback acts.
		confirmCallback();
	}
	
	public void Cancel()
	{
		Close();
	}
	
	private void Close()
	{
		Singleton<cViewStack>.Instance.PopView(dialog);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		Destroy(dialog);
	}
}
