/*
 * Does the visible work of the army market dialog: showing it with localised tab names and player
 * stats, and the three ways of leaving it. Each exit pops the menu from the view stack and sets
 * currentTab to None, so a later OpenArmyDlg can open the soldiers tab again.
 */
using UnityEngine;

public class cArmyMarketView : Singleton<cArmyMarketView>
{
	protected cArmyMarketView () {}
	public GameObject scroll;
	
	void Initialize()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_SOLDIERS", Singleton<cArmyMarket>.Instance.armyMarketRef.soldiersTabLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_WEAPONS", Singleton<cArmyMarket>.Instance.armyMarketRef.weaponsTabLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMOURS", Singleton<cArmyMarket>.Instance.armyMarketRef.armoursTabLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_VEHICLES", Singleton<cArmyMarket>.Instance.armyMarketRef.vehiclesTabLabel);		
	}
	
	public void OpenArmyDlg()
	{
		NGUITools.SetActive(Singleton<cHUD>.Instance.hudRefs.menuBlocker, true);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.armyMenu, true);
		Initialize();
		RefreshLabels();
		// Runs last, after the labels are set; it returns early if currentTab is already soldiers.
		Singleton<cArmyMarket>.Instance.OpenSoldiersMarket();
	}
	
	public void CloseArmyDlg()
	{
		
		CloseTab();
		scroll = null;
		Singleton<cViewStack>.Instance.PopView(Singleton<cMarket>.Instance.marketRef.armyMenu);
		// The menu blocker switched on in OpenArmyDlg is turned off on the next frame.
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
		Singleton<cMarket>.Instance.CloseMarketMainDialog();
		
	}
	
	/// <summary>
	/// Only resets the enum; unlike cArmyMarket.CloseTab it does not close the tab's own view.
	/// </summary>
	public void CloseTab()
	{
		Singleton<cArmyMarket>.Instance.currentTab = cArmyMarket.CurrentTab.None;
	} 
	
	public void RefreshLabels()
	{
		// Header values are copied from player data at call time; nothing updates them
		// automatically.
		Singleton<cArmyMarket>.Instance.armyMarketRef.coinsLabel.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		Singleton<cArmyMarket>.Instance.armyMarketRef.diamondsLabel.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
		Singleton<cArmyMarket>.Instance.armyMarketRef.armyLabel.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();
		Singleton<cArmyMarket>.Instance.armyMarketRef.attackLabel.text = Singleton<cData>.Instance.PlayerData.AttackScore.ToString();  
		Singleton<cArmyMarket>.Instance.armyMarketRef.defenseLabel.text = Singleton<cData>.Instance.PlayerData.DefenseScore.ToString();
	}
	
	public void DisableArmyMarket()
	{
		CloseTab();
		
		Singleton<cViewStack>.Instance.PopView(Singleton<cMarket>.Instance.marketRef.armyMenu);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.armyMenu, false);
	}
	
	public void BackToMain()
	{
		
		Singleton<cViewStack>.Instance.PopView(Singleton<cMarket>.Instance.marketRef.armyMenu);
		// Closes the open tab's view while currentTab still names it, then clears it.
		Singleton<cArmyMarket>.Instance.CloseTab();
		Singleton<cArmyMarket>.Instance.currentTab = cArmyMarket.CurrentTab.None;
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.armyMenu, false);
		Singleton<cMarket>.Instance.EnableMarketMainDialog();		
	}
		
}
