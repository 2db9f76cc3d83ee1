/*
 * Shows a one-button message dialog from the CommonDialog resource. It keeps one set of shared
 * fields, so only one dialog is tracked at a time. Show treats the title and text as cLocale keys.
 * ShowText writes them as given. Both methods push the dialog on cViewStack with BackButtonPressed
 * as its handler. They parent it to the loading camera if there is one, else the HUD camera, then
 * label the button by type and record the panel depth. eCommonDialog taps and back presses both
 * end in DialogButtonFunctionality, which closes or retries and then runs the stored callback.
 */
using UnityEngine;

public class cCommonDialog : Singleton<cCommonDialog>
{
	public delegate void CallBackDelegate();
	
	CallBackDelegate CallBack;
	public enum dialogButtonType
	{
		None,
		Ok,
		Retry
	}
	
	/// <summary>
	/// Set by Show or ShowText and read later by DialogButtonFunctionality to choose between
	/// closing and retrying.
	/// </summary>
	dialogButtonType buttonType;
	bool isOpen;
	/// <summary>
	/// Depth recorded by SetPanelDepth; cYesNoDialog reads it through PanelDepth to place itself
	/// above this dialog.
	/// </summary>
	int panelDepth;
	
	rCommonDlg refFile;
	GameObject commonDialog;

	public void Show (string title, string text, dialogButtonType type, CallBackDelegate callback = null)
	{
		isOpen = true;
		
		commonDialog = Instantiate(Resources.Load("CommonDialog")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(commonDialog, BackButtonPressed, ViewScreen.Dialog);
		
		if (Singleton<cLoadingView>.Instance.refLoading.camera != null)
		{
			commonDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
		}
		else
		{
			commonDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.gameObject.transform;
		}
		commonDialog.transform.localPosition = Vector3.zero;
		commonDialog.transform.localScale = Vector3.one;

		refFile = commonDialog.GetComponent<rCommonDlg>();
		
		Singleton<cLocale>.Instance.SetLabelString(title, refFile.title);
		Singleton<cLocale>.Instance.SetLabelString(text, refFile.text);
		
		buttonType = type;
		CallBack = callback;
		
		// None leaves the prefab's button label unchanged.
		if (buttonType == dialogButtonType.Ok)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_OK", refFile.buttonText);
		}
		else if (buttonType == dialogButtonType.Retry)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_RETRY", refFile.buttonText);
		}
		
		SetPanelDepth(refFile);
	}
	
	public void ShowText(string title, string text, dialogButtonType type, CallBackDelegate callBack = null)
	{
		isOpen = true;
		
		if (text == null)
		{
			text = " ";
		}
		
		commonDialog = Instantiate(Resources.Load("CommonDialog")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(commonDialog, BackButtonPressed, ViewScreen.Dialog);
				
		if (Singleton<cLoadingView>.Instance.refLoading.camera != null)
		{
			commonDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
		}
		else
		{
			commonDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.gameObject.transform;
		}
		commonDialog.transform.localPosition = Vector3.zero;
		commonDialog.transform.localScale = Vector3.one;

		refFile = commonDialog.GetComponent<rCommonDlg>();
		
		// Title and text are written as given here, not looked up through cLocale as in Show.
		refFile.title.text = title;
		refFile.text.text = text;
		
		buttonType = type;
		CallBack = callBack;
		
		if (buttonType == dialogButtonType.Ok)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_OK", refFile.buttonText);
		}
		else if (buttonType == dialogButtonType.Retry)
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_RETRY", refFile.buttonText);
		}
		
		SetPanelDepth(refFile);
	}
	
	/// <summary>
	/// Ok pops and destroys the dialog and clears isOpen; Retry pops it and asks cLoading to retry
	/// the connection. In both cases refFile is cleared and the callback runs last, after the
	/// dialog has left the view stack.
	/// </summary>
	public void DialogButtonFunctionality(rCommonDlg referenceFile)
	{
		if (buttonType == dialogButtonType.Ok)
		{
			Singleton<cViewStack>.Instance.PopView(referenceFile.gameObject);
			Destroy(referenceFile.gameObject);
			isOpen = false;
		}
		else if (buttonType == dialogButtonType.Retry)
		{
			Singleton<cViewStack>.Instance.PopView(referenceFile.gameObject);
			Singleton<cLoading>.Instance.RetryConnection();
		}
		
		refFile = null;
		
		if (CallBack != null)
		{
			CallBack();
		}
	}
	
	public void BackButtonPressed()
	{
		DialogButtonFunctionality(refFile);
	}
	
	/// <summary>
	/// If a yes/no dialog is open, this panel is placed one above it, e.g. a yes/no depth of 5
	/// gives 6; otherwise the prefab depth is kept. Either way the resulting depth is stored for
	/// cYesNoDialog.
	/// </summary>
	public void SetPanelDepth (rCommonDlg referenceFile)
	{
		if (Singleton<cYesNoDialog>.Instance.IsOpen)
		{
			referenceFile.dialogPanel.depth = Singleton<cYesNoDialog>.Instance.PanelDepth + 1;
		}
		panelDepth = referenceFile.dialogPanel.depth;
	}
	
	public bool IsOpen
	{
		get
		{
			return isOpen;
		}
	}
	public int PanelDepth
	{
		get
		{
			return panelDepth;
		}
	}
}
