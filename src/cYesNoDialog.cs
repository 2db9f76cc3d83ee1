/*
 * Shows a two-button yes/no dialog from the YesNoDialog resource, one at a time, because calls
 * made while IsOpen is true return at once. Opening turns off the hub map's 2D camera events and
 * Close turns them back on. The dialog is parented to the loading camera, else the HUD camera,
 * else the current UI camera. Yes, No and the back handler passed to cViewStack all end in the
 * private Close. Close pops and destroys the dialog and clears IsOpen.
 */
using UnityEngine;

public class cYesNoDialog : Singleton<cYesNoDialog>
{
	public delegate void CallBackYesDelegate();
	public delegate void CallBackNoDelegate();
	
	CallBackYesDelegate CallBackYes;
	CallBackNoDelegate CallBackNo;
	bool isOpen;
	int panelDepth;
	
	public bool IsOpen { get { return isOpen; } private set { isOpen = value; } }
	public int PanelDepth { get { return panelDepth; } }
	
	GameObject yesNoDialog;
	rYesNoDialog referenceFile;
	
	protected cYesNoDialog()
	{
		
	}
	
	public void Show(string title, string text, string yesButtonText, string noButtonText, CallBackYesDelegate callBackYes, CallBackNoDelegate callBackNo)
	{
		// A request made while a dialog is already open is dropped, not queued.
		if (IsOpen)
			return;

		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
		IsOpen = true;
		
		yesNoDialog = Instantiate(Resources.Load("YesNoDialog")) as GameObject;

		Singleton<cViewStack>.Instance.PushView(yesNoDialog, NoButtonFunctionality, ViewScreen.Dialog);
		
		if (Singleton<cLoadingView>.Instance.refLoading.camera != null)
		{
			yesNoDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
		}
		else if (Singleton<cHUD>.Instance.hudRefs.camera != null)
		{
			yesNoDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.gameObject.transform;			
		}
		else
		{
			yesNoDialog.transform.parent = UICamera.currentCamera.gameObject.transform;			
		}	
		yesNoDialog.transform.localPosition = Vector3.zero;
		yesNoDialog.transform.localScale = Vector3.one;
		
		referenceFile = yesNoDialog.GetComponent<rYesNoDialog>();
		
		// All four strings are treated as cLocale keys here; ShowText instead writes the body text
		// as given.
		Singleton<cLocale>.Instance.SetLabelString(title, referenceFile.title);
		Singleton<cLocale>.Instance.SetLabelString(text, referenceFile.text);
		Singleton<cLocale>.Instance.SetLabelString(yesButtonText, referenceFile.yesButtonText);
		Singleton<cLocale>.Instance.SetLabelString(noButtonText, referenceFile.noButtonText);
		
		CallBackYes = callBackYes;
		CallBackNo = callBackNo;
	}
	
	public void ShowText(string title, string text, string yesButtonText, string noButtonText, CallBackYesDelegate callBackYes, CallBackNoDelegate callBackNo)
	{
		if (IsOpen)
			return;

		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
		IsOpen = true;
		
		yesNoDialog = Instantiate(Resources.Load("YesNoDialog")) as GameObject;

		Singleton<cViewStack>.Instance.PushView(yesNoDialog, NoButtonFunctionality, ViewScreen.Dialog);
		
		if (Singleton<cLoadingView>.Instance.refLoading.camera != null)
		{
			yesNoDialog.transform.parent = Singleton<cLoadingView>.Instance.refLoading.camera.gameObject.transform;
		}
		else if (Singleton<cHUD>.Instance.hudRefs.camera != null)
		{
			yesNoDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.gameObject.transform;			
		}
		else
		{
			yesNoDialog.transform.parent = UICamera.currentCamera.gameObject.transform;			
		}	
		yesNoDialog.transform.localPosition = Vector3.zero;
		yesNoDialog.transform.localScale = Vector3.one;
		
		referenceFile = yesNoDialog.GetComponent<rYesNoDialog>();
		
		Singleton<cLocale>.Instance.SetLabelString(title, referenceFile.title);
		referenceFile.text.text = text;
		Singleton<cLocale>.Instance.SetLabelString(yesButtonText, referenceFile.yesButtonText);
		Singleton<cLocale>.Instance.SetLabelString(noButtonText, referenceFile.noButtonText);
		
		CallBackYes = callBackYes;
		CallBackNo = callBackNo;
		
		// Only ShowText adjusts the depth; Show keeps the prefab's depth and leaves panelDepth
		// unchanged.
		SetPanelDepth(referenceFile);
	}
	
	/// <summary>
	/// Closes before running the yes callback, so IsOpen is already false and the callback can open
	/// another yes/no dialog.
	/// </summary>
	public void YesButtonFunctionality ()
	{
		Close(referenceFile);
		CallBackYes();
	}
	
	/// <summary>
	/// Runs the no callback before closing, so IsOpen is still true during it and a Show call from
	/// inside the callback returns early; a null callback is allowed here.
	/// </summary>
	public void NoButtonFunctionality ()
	{
		if (CallBackNo != null)
		{
			CallBackNo();
		}

		Close(referenceFile);
	}
	
	public void BackButtonPressedOnDevice()
	{
		NoButtonFunctionality();
	}
	
	void Close(rYesNoDialog referenceFile)
	{
		Singleton<cViewStack>.Instance.PopView(yesNoDialog);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		GameObject.Destroy(referenceFile.gameObject);
		IsOpen = false;
	}
	
	/// <summary>
	/// Mirrors cCommonDialog.SetPanelDepth: if a common dialog is open, this panel goes one above
	/// it, e.g. a common depth of 7 gives 8.
	/// </summary>
	void SetPanelDepth (rYesNoDialog referenceFile)
	{
		if (Singleton<cCommonDialog>.Instance.IsOpen)
		{
			referenceFile.dialogPanel.depth = Singleton<cCommonDialog>.Instance.PanelDepth + 1;
		}
		panelDepth = referenceFile.dialogPanel.depth;
	}
}
