using UnityEngine;

/// <summary>
/// The market's objects on screen: the market prefab under the HUD camera, whose rMainMarket
/// cMarket keeps as marketRef, and its main menu with the section buttons. cMarket destroys the
/// prefab when the market closes, so InstantiateMarket makes a new one on the next Open.
/// </summary>
public class cMarketView : Singleton<cMarketView>
{
	/// <summary>
	/// The main menu as pushed on the view stack; cMarket pops it on close.
	/// </summary>
	public GameObject menu;

	protected cMarketView()
	{
	}

	/// <summary>
	/// Every cMarket.Open calls this, also when a section is opened from the main menu, so an
	/// existing market is kept.
	/// </summary>
	public void InstantiateMarket()
	{
		if (Singleton<cMarket>.Instance.marketRef != null)
			return;

		GameObject market = Object.Instantiate(Resources.Load("MarketPrefab")) as GameObject;
		market.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		market.transform.localPosition = Vector3.zero;
		market.transform.localScale = Vector3.one;
		Singleton<cMarket>.Instance.marketRef = market.GetComponent<rMainMarket>();

		// Only the section that is opened is shown.
		rMainMarket marketRef = Singleton<cMarket>.Instance.marketRef;
		NGUITools.SetActive(marketRef.marketMenu, false);
		NGUITools.SetActive(marketRef.baseMenu, false);
		NGUITools.SetActive(marketRef.expansionMenu, false);
		NGUITools.SetActive(marketRef.armyMenu, false);
		NGUITools.SetActive(marketRef.tutorialBlocker, false);
	}

	public void OpenMainDialog()
	{
		rMainMarket marketRef = Singleton<cMarket>.Instance.marketRef;
		menu = marketRef.marketMenu;
		Singleton<cViewStack>.Instance.PushView(menu, Singleton<cMarket>.Instance.CloseMarketMainDialog, ViewScreen.FullScreenBlurr);
		NGUITools.SetActive(menu, true);

		Singleton<cLocale>.Instance.SetLabelString("KEY_MARKET", marketRef.marketMainDlgTitle);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ALTAR_OF_HEROES", marketRef.marketMainDlgAltarLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY", marketRef.marketMainDlgArmyLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BASE", marketRef.marketMainDlgBaseLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GEMS", marketRef.marketMainDlgDiamondsLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BOOSTS", marketRef.marketMainDlgBoostsLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_VIP", marketRef.marketMainDlgVIPLabel);
	}

	/// <summary>
	/// Hides the main menu while a section is shown over it.
	/// </summary>
	public void DisableMarketMainDialog()
	{
		if (Singleton<cMarket>.Instance.marketRef == null)
			return;

		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.marketMenu, false);
	}

	/// <summary>
	/// Shows the main menu again when a section goes back to it.
	/// </summary>
	public void EnableMarketMainDialog()
	{
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.blocker, true);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.marketMenu, true);
	}

	/// <summary>
	/// The market prefab itself is destroyed by cMarket; here the screen behind it comes back.
	/// </summary>
	public void CloseMarketMainDialog()
	{
		menu = null;
		Singleton<cHUD>.Instance.EnableHud();
	}
}
