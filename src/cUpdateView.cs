/*
 * Shows and dismisses the app-update dialog. A mandatory upgrade always shows the dialog, and its
 * cancel button quits the app. An optional upgrade is shown at most once per 86400 seconds; the
 * time it was last shown is kept in player prefs. Close fades the panel out and then destroys the
 * dialog object, so it relies on the panel set by ShowUpdateDialog.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class cUpdateView : Singleton<cUpdateView>
{
	
	private rUpdateDialog dialogRefs;
	
	private bool isMendatoryUpgrade;
	public bool askingForUpdate;

	private UIPanel panel;

	protected cUpdateView ()
	{
	}

	public void ShowUpdateDialog (bool isMendatoryUpgrade)
	{
		int optionalUpgradeShownRepeatTime =  86400;
		System.DateTime savedDate;
		// The timestamp is written and parsed as culture-formatted DateTime text. An unreadable
		// value becomes MinValue, so the optional dialog is shown.
		if (!System.DateTime.TryParse(Singleton<cPlayerPrefs>.Instance.OptionalUpdateShownEpochTime, out savedDate)) {
			savedDate = System.DateTime.MinValue;
		}
		if (!isMendatoryUpgrade) {
			// For example, if the dialog was last shown at 10:00, a call at 09:00 the next day is
			// 82800 s later, which is within 86400, so the dialog is skipped.
			if ((System.DateTime.Now - savedDate).TotalSeconds <= optionalUpgradeShownRepeatTime) {
				return;
			}
		}
		if (!isMendatoryUpgrade) {
			// Only optional dialogs record the time, so mandatory ones never delay a later
			// optional one.
			Singleton<cPlayerPrefs>.Instance.OptionalUpdateShownEpochTime = System.DateTime.Now.ToString ();
		}
		GameObject dialog = Instantiate (Resources.Load("UpdateDialog")) as GameObject;
		dialog.transform.parent = UICamera.mainCamera.transform;
		dialog.transform.localScale = Vector3.one;
		dialog.transform.localPosition = Vector3.zero;
		dialogRefs = dialog.GetComponent<rUpdateDialog>();
		this.isMendatoryUpgrade = isMendatoryUpgrade;
		askingForUpdate = true;
		Init ();
		panel = dialog.GetComponent<UIPanel>();
		panel.alpha = 0;
		DG.Tweening.DOTween.To(() => panel.alpha, (val) => panel.alpha = val, 1, 0.25f);
	}
	
	private void Init ()
	{
		Singleton<cLocale>.Instance.SetLabelString ("KEY_UPDATE", dialogRefs.yesBtnLbl);
		Singleton<cLocale>.Instance.SetLocalTexture("KEY_IMG_GAME_NAME", dialogRefs.gameName, true);
		
		if (isMendatoryUpgrade) {
			Singleton<cLocale>.Instance.SetLabelString ("KEY_MANDATORY_UPDATE_AVAILABLE", dialogRefs.textLbl);
			Singleton<cLocale>.Instance.SetLabelString ("KEY_QUIT", dialogRefs.noBtnLbl);
		} else {
			Singleton<cLocale>.Instance.SetLabelString ("KEY_OPTIONAL_UPDATE_AVAILABLE", dialogRefs.textLbl);
			Singleton<cLocale>.Instance.SetLabelString ("KEY_NO", dialogRefs.noBtnLbl);
		}
	}
	
	public void OpenStore ()
	{
		Application.OpenURL (Singleton<cData>.Instance.GameData.UpgradeUrl);
		// For a mandatory upgrade the dialog stays open after the store is opened.
		if (!isMendatoryUpgrade) {
			askingForUpdate = false;
			Close();
		}
	}
	
	public void Cancel ()
	{
		if (isMendatoryUpgrade) {
			Singleton<cAppState>.Instance.Quit ();
			return;
		} else {
			askingForUpdate = false;
		}
		Close();
	}
	
	public void ResetUpdateShown()
	{
		// Stores a long-past time, so the next optional check passes.
		Singleton<cPlayerPrefs>.Instance.OptionalUpdateShownEpochTime = "01/01/1970 00:00:00";
	}

	public void Close ()
	{
		// Fades the panel to 0 over 0.5 s and then calls Destroy on the dialog.
		DG.Tweening.DOTween.To(() => panel.alpha, (val) => panel.alpha = val, 0, 0.5f).OnComplete(Destroy);
	}

	public void Destroy(){
		Destroy (dialogRefs.gameObject);
	}
}
