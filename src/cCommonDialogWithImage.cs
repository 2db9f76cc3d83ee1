/*
 * Shows a dialog from the CommonDialogWithImage resource, parented to the current UI camera. It
 * holds a title, text, an image loaded from Resources by name and an optional caption. Close pops
 * and destroys the dialog and re-enables the hub map's 2D camera events. The back press and the
 * close button use Close alone. The main button goes through DialogButtonFunctionality, which
 * closes and then runs the stored callback.
 */
using System;
using UnityEngine;
public class cCommonDialogWithImage : Singleton<cCommonDialogWithImage>
{
	public delegate void CallBackDelegate();
	
	CallBackDelegate CallBack;
	rCommonDialogWithImage commonDialogWithImageRef;
	GameObject commonDialogWithImage;
	
	cCommonDialogWithImage()
	{
		
	}
	
	public void ShowText(string title, string text, string imageName, string imageData, CallBackDelegate callback = null, string buttonText = "")
	{
		commonDialogWithImage = Instantiate(Resources.Load("CommonDialogWithImage")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(commonDialogWithImage, Close, ViewScreen.Dialog);
		commonDialogWithImage.transform.parent = UICamera.currentCamera.gameObject.transform;
		commonDialogWithImage.transform.localPosition = Vector3.zero;
		commonDialogWithImage.transform.localScale = Vector3.one;
		
		commonDialogWithImageRef = commonDialogWithImage.GetComponent<rCommonDialogWithImage>();
		
		CallBack = callback;
		// The close button is activated here only when a callback is given; with no callback it
		// keeps its prefab state.
		if(CallBack != null)
		{
			NGUITools.SetActive(commonDialogWithImageRef.closeButton.gameObject,true);
		}
		
		commonDialogWithImageRef.titleLabel.text = title;
		commonDialogWithImageRef.textLabel.text = text;
		commonDialogWithImageRef.imageTexture.mainTexture = Resources.Load(imageName) as Texture;
		
		// A null imageData hides the caption label rather than clearing its text.
		if(imageData!= null)
		{
			commonDialogWithImageRef.imageDataLabel.text = imageData;
		}
		else
		{
			NGUITools.SetActive(commonDialogWithImageRef.imageDataLabel.gameObject,false);
		}
		
		// An empty buttonText falls back to the KEY_OK string.
		if(buttonText != string.Empty)
		{
			Singleton<cLocale>.Instance.SetLabelString(buttonText, commonDialogWithImageRef.buttonTextLabel);
		}
		else
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_OK", commonDialogWithImageRef.buttonTextLabel);
		}
	}
	
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(commonDialogWithImage);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		commonDialogWithImage = null;
		UnityEngine.Object.Destroy(commonDialogWithImageRef.gameObject);
		commonDialogWithImageRef = null;
	}
	
	public void DialogButtonFunctionality()
	{
		Close();
		
		if (CallBack != null)
		{
			CallBack();
		}
	}
}
