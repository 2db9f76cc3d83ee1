/*
 * Tracks which of three VIP sub-views (main, market or reward detail) is shown inside the VIP
 * dialog and switches between them. Each Open method returns if its view is already current;
 * otherwise it closes the current view, records the new tab, restyles the tab buttons and opens
 * the new view. CloseTab closes whichever view is current and sets the tab to None. OpenVipDialog
 * caches the settings for the current and next VIP tier before it opens the dialog view.
 */
using UnityEngine;
using System.Collections.Generic;

public class cVip : Singleton<cVip>
{
    public enum CurrentTab { None, vipMain, vipMarket, vipReward };
    public CurrentTab currentTab;
    /// <summary>
    /// Settings for the player's tier and the tier above it, looked up by the tier number as text,
    /// so tier 2 reads keys "2" and "3".
    /// </summary>
    public Dictionary<string, object> vipCurrentTierDict;
    public Dictionary<string, object> vipNextSettingsDict;
    /// <summary>
    /// Sprite names that SelectTab sets on the tab buttons' normal state.
    /// </summary>
    string selectedTabName = "tabSelected";
    string normalTabName = "tabUnselected";
    public bool isOpen;
    public rVipMarket vipMarketRefs;
    
    protected cVip()
    {

    }

    public void OpenVipDialog()
    {
        this.vipCurrentTierDict = Singleton<cData>.Instance.GameData.VipSettingsDictionary.GetDictionary(Singleton<cData>.Instance.PlayerData.VipTier.ToString());
        this.vipNextSettingsDict = Singleton<cData>.Instance.GameData.VipSettingsDictionary.GetDictionary((Singleton<cData>.Instance.PlayerData.VipTier + 1).ToString());
        Singleton<cVipView>.Instance.Open();
        isOpen = true;
    }

    public void CloseVipDlg()
    {
        // The dialog is popped from the view stack before cVipView closes it, and memory is freed
        // after that.
        Singleton<cViewStack>.Instance.PopView(Singleton<cVipView>.Instance.vipDialog);
        isOpen = false;
        Singleton<cVipView>.Instance.CloseVipDlg();
        GenericHelper.FreeMemory();
    }

    public void CloseTab()
    {
        switch (currentTab)
        {
            case CurrentTab.vipMain:
                Singleton<cVipMain>.Instance.Close();
                break;
            case CurrentTab.vipMarket:
                Singleton<cVipMarket>.Instance.Close();
                break;
            case CurrentTab.vipReward:
                Singleton<cVipDetail>.Instance.Close();
                break;
        }
        currentTab = CurrentTab.None;
    }

    public void OpenVipMainView()
    {
        if (currentTab == CurrentTab.vipMain)
            return;
        CloseTab();
        currentTab = CurrentTab.vipMain;
        SelectTab();
        Singleton<cVipMain>.Instance.Open();
    }

    /// <summary>
    /// Closing first sets the tab to None, so OpenVipMarket rebuilds the market even when it was
    /// already the current tab.
    /// </summary>
    public void ReOpenVipMarket()
    {
        CloseTab();
        this.OpenVipMarket();
    }

    public void OpenVipMarket()
    {
        if (currentTab == CurrentTab.vipMarket)
            return;
        CloseTab();
        currentTab = CurrentTab.vipMarket;
        SelectTab();
        Singleton<cVipMarket>.Instance.Open();
    }

    public void OpenVipDetailView()
    {
        if (currentTab == CurrentTab.vipReward)
            return;
        CloseTab();
        currentTab = CurrentTab.vipReward;
        SelectTab();
        Singleton<cVipDetail>.Instance.Open();
    }

    public void RefreshLabels()
    {
        Singleton<cVipView>.Instance.RefreshLabels();
        // Item costs are refreshed only when the market is the current tab.
        if (currentTab == CurrentTab.vipMarket)
        {
            Singleton<cVipMarketView>.Instance.RefreshItemsCosts();
        }
    }

    /// <summary>
    /// Gives the current tab the selected sprite and text colour and the other two the unselected
    /// ones; with None, nothing changes.
    /// </summary>
    public void SelectTab()
    {
        if (currentTab == CurrentTab.vipMain)
        {
            vipMarketRefs.vipMainTab.normalSprite = selectedTabName;
            vipMarketRefs.vipMarketTab.normalSprite = normalTabName;
            vipMarketRefs.vipDetailTab.normalSprite = normalTabName;
            GenericHelper.SetSelectedTabTextColor(vipMarketRefs.vipMainTabLabel);
            GenericHelper.SetUnselectedTabTextColor(vipMarketRefs.vipMarketTabLabel);
            GenericHelper.SetUnselectedTabTextColor(vipMarketRefs.vipDetailTabLabel);
        }
        else if (currentTab == CurrentTab.vipMarket)
        {
            vipMarketRefs.vipMarketTab.normalSprite = selectedTabName;
            vipMarketRefs.vipMainTab.normalSprite = normalTabName;
            vipMarketRefs.vipDetailTab.normalSprite = normalTabName;
            GenericHelper.SetSelectedTabTextColor(vipMarketRefs.vipMarketTabLabel);
            GenericHelper.SetUnselectedTabTextColor(vipMarketRefs.vipMainTabLabel);
            GenericHelper.SetUnselectedTabTextColor(vipMarketRefs.vipDetailTabLabel);
        }
        else if (currentTab == CurrentTab.vipReward)
        {
            vipMarketRefs.vipDetailTab.normalSprite = selectedTabName;
            vipMarketRefs.vipMarketTab.normalSprite = normalTabName;
            vipMarketRefs.vipMainTab.normalSprite = normalTabName;
            GenericHelper.SetSelectedTabTextColor(vipMarketRefs.vipDetailTabLabel);
            GenericHelper.SetUnselectedTabTextColor(vipMarketRefs.vipMarketTabLabel);
            GenericHelper.SetUnselectedTabTextColor(vipMarketRefs.vipMainTabLabel);
        }
    }
}
