/*
 * Shows the under-maintenance dialog over the UI: it hides the chat panel if one exists, places a
 * localized prefab under the UI camera and fades it in. Quit exits the app through cAppState.
 */
using UnityEngine;

public class cMaintenanceDialogView : Singleton<cMaintenanceDialogView>
{
	private rMaintenanceDialog dialogRefs;
	
	protected cMaintenanceDialogView ()
	{
	}
	
	public void ShowMaintenanceDialog()
	{
		if (Object.FindObjectOfType<rChat>() != null)
		{
			Singleton<cChat>.Instance.HideChatPanel();
		}
		GameObject dialog = Instantiate(Resources.Load("MaintenanceDialog")) as GameObject;
		// The scale and position are reset after parenting so the dialog sits centred at its
		// prefab size under the camera.
		dialog.transform.parent = UICamera.mainCamera.transform;
		dialog.transform.localScale = Vector3.one;
		dialog.transform.localPosition = Vector3.zero;
		dialogRefs = dialog.GetComponent<rMaintenanceDialog>();
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", dialogRefs.okBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_UNDER_MAINTENANCE", dialogRefs.textLbl);
		Singleton<cLocale>.Instance.SetLocalTexture("KEY_IMG_GAME_NAME", dialogRefs.gameName, true);
		UIPanel panel = dialog.GetComponent<UIPanel>();
		
		// The panel starts invisible and DOTween raises its alpha to 1 over 0.5 s.
		panel.alpha = 0;
		DG.Tweening.DOTween.To(() => panel.alpha, (val) => panel.alpha = val, 1, 0.5f);	
	}

	public void Quit()
	{
		Singleton<cAppState>.Instance.Quit();
	}
}
