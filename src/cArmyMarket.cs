/*
 * Controls the army market dialog and its four tabs: soldiers, weapons, armours and vehicles.
 * OpenArmyMarket takes the menu's references, pushes the menu on the view stack with BackToMain as
 * its back action and lets cArmyMarketView open it, which starts on the soldiers tab. currentTab
 * is the shared state: opening a tab closes the previous one through CloseTab, records the new
 * tab, restyles the tab buttons and opens that tab's controller. RefreshLabels and CloseTab
 * dispatch on the same value.
 */
using UnityEngine;

public class cArmyMarket : Singleton<cArmyMarket>
{
	public enum CurrentTab
	{
		None,
		soldiers,
		weapons,
		armours,
		vehicles
		
	}
	
	/// <summary>
	/// Tab now shown; None after the dialog closes, which lets the next open reach the soldiers tab
	/// again.
	/// </summary>
	public cArmyMarket.CurrentTab currentTab;
	private	bool isCalledFromJobs = false;
	
	protected cArmyMarket (){}
	public rArmyMarket armyMarketRef;
	
	string selectedTabName = "tabSelected";
	string normalTabName = "tabUnselected";
	
	public void OpenArmyMarket()
	{
		// Must run before the other calls, since the views read armyMarketRef.
		armyMarketRef = Singleton<cMarket>.Instance.marketRef.armyMenu.GetComponent<rArmyMarket>();
		Singleton<cViewStack>.Instance.PushView(Singleton<cMarket>.Instance.marketRef.armyMenu, BackToMain, ViewScreen.FullScreenBlurr);
		Singleton<cArmyMarketView>.Instance.OpenArmyDlg();
		// When the market was opened from outside, the HUD is hidden here and shown again in
		// CloseArmyDlg.
		if(Singleton<cMarket>.Instance.isOpeningFromOutside)
		{
			Singleton<cHUD>.Instance.DisableHud();
		}
	}

	public void CloseArmyDlg()
	{		
		Singleton<cArmyMarketView>.Instance.CloseArmyDlg();

		if(Singleton<cMarket>.Instance.isOpeningFromOutside)
		{
			Singleton<cHUD>.Instance.EnableHud();
		}        
		GenericHelper.FreeMemory();
		
	}

	/// <summary>
	/// Closes the view of the current tab; does nothing for None.
	/// </summary>
	public void CloseTab()
	{
		if(currentTab == cArmyMarket.CurrentTab.soldiers)
		{
			Singleton<cSoldiers>.Instance.Close();
		}
		else if(currentTab == cArmyMarket.CurrentTab.weapons)
		{
			Singleton<cWeapons>.Instance.Close();
		}
		else if(currentTab == cArmyMarket.CurrentTab.armours)
		{
			Singleton<cArmours>.Instance.Close();
		}
		else if(currentTab == cArmyMarket.CurrentTab.vehicles)
		{
			Singleton<cVehicles>.Instance.Close();
		}
	}
	
	public void OpenSoldiersMarket()
	{
		// Reselecting the open tab does nothing, so its list is not rebuilt.
		if(currentTab == cArmyMarket.CurrentTab.soldiers)
		{
			return;
		}
		// Order matters: CloseTab dispatches on the old currentTab, so it must run before
		// currentTab changes.
		CloseTab();
		currentTab = cArmyMarket.CurrentTab.soldiers;
		SelectTab();
		Singleton<cSoldiers>.Instance.Open();		
	}
	public void OpenWeaponsMarket()
	{
		if(currentTab == cArmyMarket.CurrentTab.weapons)
		{
			return;
		}		
		// Outside tutorial mode, a market opened from outside keeps to the soldiers tab; the
		// armours and vehicles openers use the same guard.
		if(!Singleton<cTutorialNew>.Instance.IsTutorialMode() && Singleton<cMarket>.Instance.isOpeningFromOutside)
		{
			return;
		}		
		CloseTab();		
		currentTab = cArmyMarket.CurrentTab.weapons;
		SelectTab();		
		Singleton<cWeapons>.Instance.Open();		
	}	
	public void OpenArmoursMarket()
	{
		if(currentTab == cArmyMarket.CurrentTab.armours)
		{
			return;
		}
		if(!Singleton<cTutorialNew>.Instance.IsTutorialMode() && Singleton<cMarket>.Instance.isOpeningFromOutside)
		{
			return ;
		}
		CloseTab();
		currentTab = cArmyMarket.CurrentTab.armours;	
		SelectTab();		
		Singleton<cArmours>.Instance.Open();
	}	
	public void OpenVehiclesMarket()
	{
		if(currentTab == cArmyMarket.CurrentTab.vehicles)
		{
			return;
		}
		if(!Singleton<cTutorialNew>.Instance.IsTutorialMode() && Singleton<cMarket>.Instance.isOpeningFromOutside)
		{
			return ;
		}
		CloseTab();
		currentTab = cArmyMarket.CurrentTab.vehicles;
		SelectTab();		
		Singleton<cVehicles>.Instance.Open();
	}

	/// <summary>
	/// Header currency and army labels always refresh; only the open tab's list has its cost
	/// colours refreshed.
	/// </summary>
	public void RefreshLabels()
	{
		Singleton<cArmyMarketView>.Instance.RefreshLabels();
		if(currentTab == cArmyMarket.CurrentTab.armours)
		{
			Singleton<cArmoursView>.Instance.RefreshLabels();
			
		}
		else if(currentTab == cArmyMarket.CurrentTab.soldiers)
		{
			Singleton<cSoldiersView>.Instance.RefreshLabels();
			
		}
		else if(currentTab == cArmyMarket.CurrentTab.weapons)
		{
			Singleton<cWeaponsView>.Instance.RefreshLabels();
			
		}
		else if(currentTab == cArmyMarket.CurrentTab.vehicles)
		{
			Singleton<cVehiclesView>.Instance.RefreshLabels();
			
		}
	}
	
	/// <summary>
	/// Back action registered with the view stack: re-enables the hub map camera events and the hub
	/// HUD, then returns to the main market.
	/// </summary>
	public void BackToMain()
	{				
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		Singleton<cHubHUD>.Instance.HideHubHUDAndMap(false);
		
		Singleton<cArmyMarketView>.Instance.BackToMain();
		GenericHelper.FreeMemory();
		
	}
	
	/// <summary>
	/// Hides the menu without returning to the main market.
	/// </summary>
	public void DisableArmyMarket()
	{
		Singleton<cArmyMarketView>.Instance.DisableArmyMarket();
	}
	
	/// <summary>
	/// Gives the current tab button the selected sprite and label colour and the other three the
	/// unselected ones; for None nothing changes.
	/// </summary>
	public void SelectTab()
	{
		if(currentTab == cArmyMarket.CurrentTab.soldiers)
		{
			armyMarketRef.soldiersTab.normalSprite = selectedTabName;
			armyMarketRef.weaponsTab.normalSprite = normalTabName;
			armyMarketRef.armoursTab.normalSprite = normalTabName;
			armyMarketRef.vehiclesTab.normalSprite = normalTabName;
			
			GenericHelper.SetSelectedTabTextColor(armyMarketRef.soldiersTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.weaponsTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.armoursTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.vehiclesTabLabel);
			
		}
		else if(currentTab == cArmyMarket.CurrentTab.weapons)
		{
			armyMarketRef.weaponsTab.normalSprite = selectedTabName;
			armyMarketRef.soldiersTab.normalSprite = normalTabName;
			armyMarketRef.armoursTab.normalSprite = normalTabName;
			armyMarketRef.vehiclesTab.normalSprite = normalTabName;
			
			GenericHelper.SetSelectedTabTextColor(armyMarketRef.weaponsTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.soldiersTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.armoursTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.vehiclesTabLabel);
			
		}
		else if(currentTab == cArmyMarket.CurrentTab.armours)
		{
			armyMarketRef.armoursTab.normalSprite = selectedTabName;
			armyMarketRef.weaponsTab.normalSprite = normalTabName;
			armyMarketRef.soldiersTab.normalSprite = normalTabName;
			armyMarketRef.vehiclesTab.normalSprite = normalTabName;
			
			GenericHelper.SetSelectedTabTextColor(armyMarketRef.armoursTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.weaponsTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.soldiersTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.vehiclesTabLabel);
			
		}
		else if(currentTab == cArmyMarket.CurrentTab.vehicles)
		{
			armyMarketRef.vehiclesTab.normalSprite = selectedTabName;
			armyMarketRef.weaponsTab.normalSprite = normalTabName;
			armyMarketRef.armoursTab.normalSprite = normalTabName;
			armyMarketRef.soldiersTab.normalSprite = normalTabName;
			
			GenericHelper.SetSelectedTabTextColor(armyMarketRef.vehiclesTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.weaponsTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.armoursTabLabel);
			GenericHelper.SetUnselectedTabTextColor(armyMarketRef.soldiersTabLabel);
			
		}
	}
	
	public void RedirectToInventory()
	{
		Singleton<cInventory>.Instance.Open();
	}
}
