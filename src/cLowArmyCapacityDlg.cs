/*
 * Shows a modal dialog telling the player their army count has reached capacity, with a button
 * that jumps to the base market. Open builds the dialog from a Resources prefab and registers
 * Close with the view stack. OpenBaseMarket and Close both tear it down through the same
 * pop-and-destroy path.
 */
using UnityEngine;

public class cLowArmyCapacityDlg : Singleton<cLowArmyCapacityDlg>
{
	private GameObject dialog;

	protected cLowArmyCapacityDlg() {}

	public void Open()
	{
		dialog = Instantiate(Resources.Load("LowArmyCapacityDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(dialog, Close, ViewScreen.Dialog);
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;
		
		rLowArmyCapacityDlg refs = dialog.GetComponent<rLowArmyCapacityDlg>();
		
		// Shows the count against capacity; for example, ArmyCount 10 and ArmyCapacity 10 give
		// "10/10".
		refs.countLbl.text = Singleton<cData>.Instance.PlayerData.ArmyCount + "/" +  Singleton<cData>.Instance.GameData.ArmyCapacity;
		Singleton<cLocale>.Instance.SetLabelString("KEY_LOW_ARMY_CAP_DESC", refs.descriptionLbl);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_NEED_ARMY_HOUSE", refs.titleLbl);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_BUY_BUILDINGS", refs.okBtnLbl);		
	}

	public void OpenBaseMarket()
	{
		Singleton<cArmyMarket>.Instance.DisableArmyMarket();
		Close();

		Singleton<cMarket>.Instance.Open(cMarket.MarketType.baseMarket);
	}

	public void Close(){
		 Singleton<cViewStack>.Instance.PopView(dialog);
		Destroy(dialog);
	}
}
