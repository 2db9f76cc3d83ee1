/*
 * Shows a dialog for buying soldiers with gold. ShowArmyPurchaseDialog loads the prefab, pushes it
 * on the view stack, stores the callback and sets up the slider so each step is one soldier, up to
 * the free army capacity. SliderValueUpdate turns the slider into selectedCount and its cost, and
 * BuyItem closes the dialog and passes that count to the callback.
 */
using UnityEngine;
using System;

public class cBuySoldiersDlg : Singleton<cBuySoldiersDlg>
{
	protected cBuySoldiersDlg () {}
	public PurchaseCallback purchaseCallback;
	rBuySoldiersDlg refs;
	GameObject dialog;
	int selectedCount = 1;
	
	void Init()
	{
		refs = dialog.GetComponent<rBuySoldiersDlg>();
		Singleton<cLocale>.Instance.SetLabelString("KEY_GOLD", refs.goldLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_QUANTITY", refs.quantityLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BUY", refs.buyLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SOLDIER", refs.title);
		// A colon is appended after localisation, so these lines must follow SetLabelString.
		refs.goldLbl.text = refs.goldLbl.text + ":";
		refs.quantityLbl.text = refs.quantityLbl.text + ":";
	}
	
	public void ShowArmyPurchaseDialog(PurchaseCallback callback)
	{
		dialog = UnityEngine.Object.Instantiate(Resources.Load("BuySoldiersDlg")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(dialog, Close, ViewScreen.Dialog);
		purchaseCallback = callback;
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;
		Init();
		refs.coinsCost.text = Singleton<cData>.Instance.GameData.SoldierPrice.ToString();
		refs.slider.value = 0f;
		// Example: capacity 20 with 15 soldiers gives 5 steps.
		refs.slider.numberOfSteps = Singleton<cData>.Instance.GameData.ArmyCapacity - Singleton<cData>.Instance.PlayerData.ArmyCount;
		refs.itemCount.text = Singleton<cData>.Instance.PlayerData.ArmyCount +"/"+ Singleton<cData>.Instance.GameData.ArmyCapacity;
		// With only one step the slider is disabled and dimmed and the count is fixed at 1.
		if(refs.slider.numberOfSteps == 1)
		{
			selectedCount = 1;
			refs.slider.enabled = false;
			refs.slider.alpha = .3f;           
		}
		if(Singleton<cData>.Instance.PlayerData.Gold < (selectedCount * Singleton<cData>.Instance.GameData.SoldierPrice) &&
			Singleton<cData>.Instance.PlayerData.BankCoins < (selectedCount * Singleton<cData>.Instance.GameData.SoldierPrice)
		){
			GenericHelper.SetLessCurrencyTextColor(refs.coinsCost);
		}
		else
		{
			refs.coinsCost.color = new Color(61f/255f, 31f/255f, 6f/255f);
		}

	}
	
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(dialog);
		UnityEngine.Object.Destroy(refs.gameObject);
	}
	
	public void BuyItem()
	{
		// The callback runs after the dialog is destroyed, then is cleared.
		Close();
		purchaseCallback(selectedCount);
		purchaseCallback = null;
	}
	
	public void SliderValueUpdate()
	{
		// Example with 5 steps: value 0 gives 1, value 0.25 gives 2, value 1 gives 6, reduced to
		// 5, so the range is 1 to the step count.
		selectedCount = (int)((refs.slider.value * refs.slider.numberOfSteps)+1);
		if(refs.slider.value == 1f)
		{
			selectedCount -= 1;
		}	
		refs.itemQuantity.text = selectedCount.ToString(); 
		
		refs.coinsCost.text = (selectedCount * Singleton<cData>.Instance.GameData.SoldierPrice).ToString();
		
		
		if(Singleton<cData>.Instance.PlayerData.Gold < (selectedCount * Singleton<cData>.Instance.GameData.SoldierPrice))
		{
			GenericHelper.SetLessCurrencyTextColor(refs.coinsCost);
		}
		else
		{
			refs.coinsCost.color = new Color(61f/255f, 31f/255f, 6f/255f);
		}
		
	}
	
	
	public delegate void PurchaseCallback(int count);
	
}
