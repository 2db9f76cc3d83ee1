/*
 * Shows a dialog telling the player they need more gems or more gold. The dialog is built from the
 * needCurrencyDlg prefab under the rDialogs object and filled through the rNeedCurrency singleton.
 * Each Show method stores whether the HUD should be re-enabled on close and writes a type code
 * into rNeedCurrency.dlgType. OK closes the dialog and opens the premium market on the gold or
 * gems tab chosen from that code, passing the HUD flag along. CloseDlg alone only pops and
 * destroys the dialog.
 */
using UnityEngine;

public class cNeedCurrency : Singleton<cNeedCurrency>
{
	/// <summary>
	/// Codes stored in rNeedCurrency.dlgType; OK treats 1 as gold and any other value as gems.
	/// </summary>
	const int DLG_GOLD		= 1;
	const int DLG_DIAMONDS 	= 2;
	
	const string DIAMOND_SPRITE_NAME = "diamonds";
	const string COINS_SPRITE_NAME = "coins";
	
	GameObject dialog;
	private bool shouldEnableHUDOnClose;
	
	protected cNeedCurrency()
	{
	}
	
	public void ShowNeedDiamondsDlg(bool shouldEnableHUDOnClose = false)
	{
		this.shouldEnableHUDOnClose = shouldEnableHUDOnClose;
		dialog = GameObject.Instantiate(Singleton<rDialogs>.Instance.needCurrencyDlg) as GameObject;
		Singleton<cViewStack>.Instance.PushView(dialog, CloseDlg , ViewScreen.Dialog);
		
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localScale = Vector3.one;
		dialog.transform.localPosition = Vector3.zero;
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_GET_MORE_GEMS_NOW", Singleton<rNeedCurrency>.Instance.description);
		// The coin character is hidden for the gems variant and shown for the gold variant.
		NGUITools.SetActive(Singleton<rNeedCurrency>.Instance.characterCoins,false);
		
		Singleton<rNeedCurrency>.Instance.dlgType = DLG_DIAMONDS;
		Singleton<rNeedCurrency>.Instance.title.text = Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GEMS");
	}
	
	public void ShowNeedCoinsDlg(bool shouldEnableHUDOnClose = false)
	{
		this.shouldEnableHUDOnClose = shouldEnableHUDOnClose;
		GameObject dialog = GameObject.Instantiate(Singleton<rDialogs>.Instance.needCurrencyDlg) as GameObject;
		Singleton<cViewStack>.Instance.PushView(dialog, CloseDlg , ViewScreen.Dialog);
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localScale = Vector3.one;
		dialog.transform.localPosition = Vector3.zero;
		
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_GET_MORE_GOLD_NOW", Singleton<rNeedCurrency>.Instance.description);
		Singleton<cLocale>.Instance.SetLabelString("KEY_OK", Singleton<rNeedCurrency>.Instance.buttonOKText);
		
		NGUITools.SetActive(Singleton<rNeedCurrency>.Instance.characterCoins,true);
		
		Singleton<rNeedCurrency>.Instance.dlgType = DLG_GOLD;
		Singleton<rNeedCurrency>.Instance.title.text = Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GOLD");
	}
	
	/// <summary>
	/// Pops and destroys the object behind the rNeedCurrency singleton rather than the dialog
	/// field.
	/// </summary>
	public void CloseDlg()
	{
		Singleton<cViewStack>.Instance.PopView(Singleton<rNeedCurrency>.Instance.gameObject);
		GameObject.Destroy(Singleton<rNeedCurrency>.Instance.gameObject);
	}
	
	public void OK()
	{
		CloseDlg();
		
		if(Singleton<rNeedCurrency>.Instance.dlgType == DLG_GOLD) 
		{	
			Singleton<cPremiumMarketView>.Instance.Open(false, cPremiumMarketView.Tab.Gold, shouldEnableHUDOnClose);
		} 
		else 
		{
			Singleton<cPremiumMarketView>.Instance.Open(false, cPremiumMarketView.Tab.Gems, shouldEnableHUDOnClose);
		}
	}
}
