/*
 * Routes the market UI. Open instantiates the market through cMarketView and records in
 * isOpeningFromOutside whether a sub-market was entered directly. It then hands off to the
 * matching sub-market controller and tracks which one is showing in currentMarket. RefreshLabels
 * and CloseCurrentMarketTab dispatch on currentMarket. CloseMarketMainDialog resets all state and
 * destroys marketRef's GameObject, so marketRef is usable only after the next Open.
 */
using UnityEngine;

public class cMarket : Singleton<cMarket> {
	#region Declare and Initialize Variables
	public enum MarketType {
		none,
		mainDialog,
		baseMarket,
		expansionMarket,
		armyMarket,
		vipMarket,
		premiumMarket
	}
	
	/// <summary>
	/// Once set, this stays true until CloseMarketMainDialog. While true, leaving a sub-market
	/// closes the whole market instead of returning to the main dialog, and the menu view is not
	/// popped.
	/// </summary>
	public bool isOpeningFromOutside;
	public bool isOpen;
	public MarketType currentMarket;
	public rMainMarket marketRef;

	#endregion Declare and Initialize Variables

	protected cMarket() {
	}

	public void DisableMarketMainDialog() {
		Singleton<cMarketView>.Instance.DisableMarketMainDialog();	
	}

	public void Open(MarketType type) {
		Singleton<cMarketView>.Instance.InstantiateMarket();
		isOpen = true;
		// && binds tighter than ||. From none, Open(expansionMarket) gives true and
		// Open(mainDialog) gives false. From mainDialog, Open(expansionMarket) gives false.
		if(currentMarket == MarketType.none && type != MarketType.mainDialog || isOpeningFromOutside)
			isOpeningFromOutside = true;
		else
			isOpeningFromOutside = false;
		
		// Each branch sets currentMarket before delegating, because RefreshLabels and
		// CloseCurrentMarketTab dispatch on it. premiumMarket leaves the main dialog enabled.
		if (type == MarketType.mainDialog) {
			currentMarket = MarketType.mainDialog;
			OpenMenuDialog();
		} else if (type == MarketType.armyMarket) {
			currentMarket = MarketType.armyMarket;
			DisableMarketMainDialog();
			Singleton<cArmyMarket>.Instance.OpenArmyMarket();
		} else if (type == MarketType.baseMarket) {
			currentMarket = MarketType.baseMarket;
			Singleton<cBase>.Instance.OpenBaseDlg();
			DisableMarketMainDialog();
		} else if (type == MarketType.expansionMarket) {
			currentMarket = MarketType.expansionMarket;
			DisableMarketMainDialog();
			Singleton<cExpansions>.Instance.OpenExpansionDlg();
		} else if (type == MarketType.vipMarket) {
			currentMarket = MarketType.vipMarket;
			DisableMarketMainDialog();
			Singleton<cVip>.Instance.OpenVipDialog();
		} else if (type == MarketType.premiumMarket) {
			currentMarket = MarketType.premiumMarket;
			Singleton<cPremiumMarketView>.Instance.Open(true, cPremiumMarketView.Tab.Gems, false);
		}
	}

	/// <summary>
	/// Marks the UI as open, resets PurchaseFromVault to 0, hides the HUD and shows the market
	/// blocker before showing the main dialog.
	/// </summary>
	public void OpenMenuDialog() {
		Singleton<cIso>.Instance.isUIOpen = true;
		Singleton<cData>.Instance.GameData.PurchaseFromVault = 0;		
		Singleton<cHUD>.Instance.DisableHud();
		NGUITools.SetActive(marketRef.blocker, true);
		Singleton<cMarketView>.Instance.OpenMainDialog();
	}
	
	public void CloseMarketMainDialog() {
		if(!isOpeningFromOutside)
			Singleton<cViewStack>.Instance.PopView(Singleton<cMarketView>.Instance.menu);
		// Must run before currentMarket is reset to none below, since it dispatches on
		// currentMarket.
		CloseCurrentMarketTab();
		Singleton<cMarketView>.Instance.CloseMarketMainDialog();
		Singleton<cIso>.Instance.isUIOpen = false;
		isOpeningFromOutside = false;
		isOpen = false;
		currentMarket = MarketType.none;
		GenericHelper.FreeMemory();
		// Destroyed last, because the earlier calls still reach menus through marketRef.
		Destroy(marketRef.gameObject);
	}

	public void ItemPackTapped() {
		Singleton<cItemPack>.Instance.Open(true);
	}

	/// <summary>
	/// A sub-market entered from outside has no main dialog to return to, so the whole market
	/// closes instead.
	/// </summary>
	public void EnableMarketMainDialog( ) {
		if (isOpeningFromOutside) {
			CloseMarketMainDialog();
			return;
		}
		currentMarket = MarketType.mainDialog;
		Singleton<cMarketView>.Instance.EnableMarketMainDialog();
	}

	/// <summary>
	/// mainDialog, premiumMarket and none have no labels to refresh here.
	/// </summary>
	public void RefreshLabels() {
		if(currentMarket == MarketType.armyMarket)
			Singleton<cArmyMarket>.Instance.RefreshLabels();
		else if(currentMarket == MarketType.baseMarket)
			Singleton<cBase>.Instance.RefreshLabels();
		else if(currentMarket == MarketType.expansionMarket)
			Singleton<cExpansions>.Instance.RefreshLabels();
		else if(currentMarket == MarketType.vipMarket)
			Singleton<cVip>.Instance.RefreshLabels();
	}

	public void CloseCurrentMarketTab() {
		if(currentMarket == MarketType.armyMarket)
			Singleton<cArmyMarket>.Instance.CloseTab();
		else if(currentMarket == MarketType.baseMarket)
			Singleton<cBase>.Instance.CloseTab();
		else if(currentMarket == MarketType.expansionMarket)
			Singleton<cExpansions>.Instance.CloseTab();
		else if(currentMarket == MarketType.vipMarket)
			Singleton<cVip>.Instance.CloseTab();
	}
}
