/*
 * Shows a confirmation dialog for selling a placed object, instantiated from
 * rDialogs.sellObjectDlg behind an activated blocker. The dialog is filled through the
 * rSellObjectDlg singleton with the item's image, name and sale price. Close and OkClicked each
 * hide the blocker, pop the dialog and destroy it. eSellObjectDlg tells cIso to carry out the sale
 * after OkClicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSellObjectDlg : Singleton<cSellObjectDlg>
{
	protected cSellObjectDlg()
	{
		
	}

	public void Show(mIsoObjectExt isoObject, string title, string text, bool retry = false)
	{
		// The blocker is switched on first and switched off again in both closing paths.
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker,true);
		
		GameObject dialog = GameObject.Instantiate (Singleton<rDialogs>.Instance.sellObjectDlg) as GameObject;
		Singleton<cViewStack>.Instance.PushView(dialog, Close , ViewScreen.Dialog);
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localScale = Vector3.one;
		dialog.transform.localPosition = Vector3.zero;

		Singleton<rSellObjectDlg>.Instance.title.text = title;
		Singleton<rSellObjectDlg>.Instance.description.text = text;
		
		Singleton<rSellObjectDlg>.Instance.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoObject, Singleton<rSellObjectDlg>.Instance.itemImage);
		Singleton<rSellObjectDlg>.Instance.itemImage.MakePixelPerfect();

		// The sale price is the item's coins scaled by SellBuyRatio as a percentage, e.g. 200
		// coins at a ratio of 50 give 200*50/100 = 100.
		Dictionary<string, string > arguments = new Dictionary<string, string> ();
		arguments.Add("FMT_NAME", isoObject.ItemName);
		arguments.Add("FMT_GOLD", (isoObject.Coins * Singleton<cData>.Instance.GameData.SellBuyRatio / 100f).ToString());
		Singleton<rSellObjectDlg>.Instance.description.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_SELL_ITEM_DESC",arguments);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK",Singleton<rSellObjectDlg>.Instance.okBtnText);
	}
	
	/// <summary>
	/// Both close paths pop the view pushed in Show before destroying it.
	/// </summary>
	public void Close()
	{
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker,false);	
		Singleton<cViewStack>.Instance.PopView(Singleton<rSellObjectDlg>.Instance.gameObject);
		GameObject.Destroy(Singleton<rSellObjectDlg>.Instance.gameObject);
	}
	
	public void OkClicked()
	{
		NGUITools.SetActive(Singleton<rDialogs>.Instance.dlgBlocker,false);	
		Singleton<cViewStack>.Instance.PopView(Singleton<rSellObjectDlg>.Instance.gameObject);
		GameObject.Destroy(Singleton<rSellObjectDlg>.Instance.gameObject);
    }
}
