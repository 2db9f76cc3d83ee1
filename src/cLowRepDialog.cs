/*
 * Shows a dialog from the LowRepDialog resource telling the player their reputation is too low. It
 * shows the minimum raid reputation grade and the player's current grade. showLowRepDialog marks
 * cIso's UI as open, pushes the dialog and parents it to the HUD camera, then fills its labels
 * through Initialize. Close clears the flag, pops the dialog and destroys it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class cLowRepDialog : Singleton<cLowRepDialog> 
{
    protected cLowRepDialog()
	{
		
	}
	
	private rLowRepDialog rLowRepDialog;
	private GameObject menu;
	
	
	/// <summary>
	/// Reads the rLowRepDialog field, so it works only after showLowRepDialog has instantiated the
	/// prefab.
	/// </summary>
	public void Initialize()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_LOW_REP", rLowRepDialog.titleLbl);
		
		Dictionary<string, string> arguments = new Dictionary<string, string> ();
		arguments.Add("FMT_MINIMUM_REPUTAION", Singleton<cData>.Instance.GameData.MinimumRaidRep.GetReputationGradeForPercentage());
		
		rLowRepDialog.descLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_LOW_REP_DESC",arguments);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_LOW_REP_HINT", rLowRepDialog.hintLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CURRENT_REP", rLowRepDialog.currRepTitleLbl);
		
		rLowRepDialog.repAlphabetLbl.text = GenericHelper.GetUserReputationGrade();
	}
	
	public void showLowRepDialog()
	{		
		Singleton<cIso>.Instance.isUIOpen = true;
		menu = Instantiate(Resources.Load("LowRepDialog")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(menu, Close , ViewScreen.Dialog);
		menu.transform.parent =  Singleton<cHUD>.Instance.hudRefs.camera.transform;
		menu.transform.localPosition = new Vector3(0f,0f,0f);
		menu.transform.localScale = Vector3.one;
		
		rLowRepDialog = menu.GetComponent<rLowRepDialog>();
		Initialize();
	}
	
	public void Close()
	{
		Singleton<cIso>.Instance.isUIOpen = false;
		Singleton<cViewStack>.Instance.PopView(menu);
		UnityEngine.Object.Destroy(rLowRepDialog.gameObject);
	}
}
