/*
 * Controls the expansion market's boosts dialog inside the market UI. OpenExpansionDlg caches the
 * rExpansionMarket component from cMarket's expansionMenu, pushes that menu on the view stack with
 * Back as its callback, and then has cExpansionsView build the dialog. Most other methods forward
 * to cExpansionsView. That view reads all of its labels and its grid through expansionMarketRef,
 * so OpenExpansionDlg must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class cExpansions : Singleton<cExpansions> {
	#region Declare and Initialize Variables

	protected cExpansions() {
	}

	public enum CurrentTab {
		None,
		boosts
	}

	public CurrentTab currentTab;
	public rExpansionMarket expansionMarketRef;

	#endregion Declare and Initialize Variables

	#region Open and Close Expansion Market Dlg

	public void OpenExpansionDlg() {
		// This must be assigned before the view is opened, because cExpansionsView reaches every
		// label and the grid through this field.
		expansionMarketRef = Singleton<cMarket>.Instance.marketRef.expansionMenu.GetComponent<rExpansionMarket>();
		Singleton<cViewStack>.Instance.PushView(Singleton<cMarket>.Instance.marketRef.expansionMenu, Back, ViewScreen.FullScreenBlurr);
		// Set before the view calls SelectTab, which colours the boosts tab label only when
		// currentTab is boosts.
		currentTab = CurrentTab.boosts;
		OpenSpecialsmarketCoroutine();
	}

	public void DisableExpansionView() {
		Singleton<cExpansionsView>.Instance.DisableExpansionView();
	}

	public void EnableExpansionView() {
		Singleton<cExpansionsView>.Instance.EnableExpansionView();
	}

	#region Public Methods

	public void RefreshLabels() {
		Singleton<cExpansionsView>.Instance.RefreshLabels();
	}

	public void CloseExpansionDlg() {
		Singleton<cExpansionsView>.Instance.CloseExpansionDlg();
	}

	public void CloseTab() {
		Singleton<cExpansionsView>.Instance.CloseTab();
	}

	public void ReloadBoosts() {
		Singleton<cExpansionsView>.Instance.ReloadBoosts();
	}

	public void SelectTab() {
		if(currentTab == CurrentTab.boosts)
			GenericHelper.SetSelectedTabTextColor(expansionMarketRef.boostsTabLabel);
	}

	#endregion Public Methods

	#region Coroutines

	/// <summary>
	/// Shows the dialog through the view, then hides SNSLoader.
	/// </summary>
	void OpenSpecialsmarketCoroutine() {
		Singleton<cExpansionsView>.Instance.OpenExpansionDlg();
		Singleton<SNSLoader>.Instance.Hide();
	}

	/// <summary>
	/// Waits one frame before loading the boost items.
	/// </summary>
	System.Collections.IEnumerator OpenBoostsCoroutine() {
		yield return null;
		Singleton<cExpansionsView>.Instance.LoadBoosts();
	}

	#endregion Coroutines

	/// <summary>
	/// Registered as the view-stack callback in OpenExpansionDlg. It pops the menu, destroys the
	/// grid items and hides the menu. EnableMarketMainDialog then either shows the main dialog
	/// again or closes the whole market if it was entered from outside.
	/// </summary>
	public void Back() {
		Singleton<cViewStack>.Instance.PopView(Singleton<cMarket>.Instance.marketRef.expansionMenu);
		CloseTab();
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.expansionMenu, false);
		Singleton<cMarket>.Instance.EnableMarketMainDialog();
	}

	#endregion Open and Close Expansion Market Dlg
}
