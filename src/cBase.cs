/*
 * Drives the base market screen. Opening it pushes the base menu onto the view stack, tracks which
 * of four tabs is active, and restyles the tab buttons, while the content itself is handed to the
 * cBaseView singleton. OpenBaseDlg must run first: it fills baseMarketRef, which SelectTab writes
 * to, and it sets currentTab to baseBuildings, so an immediate LoadBaseBuildings returns early. A
 * tab switch closes the current tab in cBaseView, restyles the buttons, then builds the new
 * content one frame later and hides the SNSLoader. BackToMain and CloseBaseDlg both pop the menu
 * view but hand control back to different places.
 */
using UnityEngine;
using System.Collections;

public class cBase : Singleton<cBase> {

    /// <summary>
    /// The Load methods compare against this to ignore repeat clicks, and SelectTab reads it to
    /// choose which button to highlight.
    /// </summary>
    public CurrentTab currentTab;
    /// <summary>
    /// Assigned from the market's base menu in OpenBaseDlg, so SelectTab needs OpenBaseDlg to have
    /// run first.
    /// </summary>
    public rBaseMarket baseMarketRef;
    /// <summary>
    /// Sprite names written to a tab button's normalSprite to mark it as selected or unselected.
    /// </summary>
    private string selectedTabName = "tabSelected";
    private string normalTabName = "tabUnselected";

    protected cBase() {
    }

    public void OpenBaseDlg() {
        baseMarketRef = Singleton<cMarket>.Instance.marketRef.baseMenu.GetComponent<rBaseMarket>();
        // Registers BackToMain with the view stack together with the base menu.
        Singleton<cViewStack>.Instance.PushView(Singleton<cMarket>.Instance.marketRef.baseMenu, BackToMain, ViewScreen.FullScreenBlurr);
        // Starting on baseBuildings means a LoadBaseBuildings call right after opening returns at
        // its guard.
        currentTab = CurrentTab.baseBuildings;

        // if opening from outside then HUD is not enabled yet
        // set it to proper state to prevent interaction with hub map
        if (Singleton<cMarket>.Instance.isOpeningFromOutside) {
            Singleton<cHUD>.Instance.DisableHud();
        }

        OpenBaseMArketCoroutine();
    }

    public void BackToMain() {
        // The menu is popped and deactivated before choosing where to return, so both branches
        // below start with the base menu gone.
        Singleton<cViewStack>.Instance.PopView(Singleton<cMarket>.Instance.marketRef.baseMenu);
        Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);

        CloseTab();
        NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.baseMenu, false);

        // With a quest open, the whole market closes and the method returns early, which skips
        // FreeMemory. Otherwise the main market dialog comes back and memory is freed.
        if (Singleton<cHubMapPanel>.Instance.IsQuestOpen) {
            Singleton<cMarket>.Instance.CloseMarketMainDialog();
            return;
        } else {
            Singleton<cMarket>.Instance.EnableMarketMainDialog();
        }

        GenericHelper.FreeMemory();
    }

    public void CloseBaseDlg() {
        Singleton<cViewStack>.Instance.PopView(Singleton<cMarket>.Instance.marketRef.baseMenu);
        // Here the closing is delegated to cBaseView instead of deactivating the menu directly as
        // BackToMain does.
        Singleton<cBaseView>.Instance.CloseBaseDlg();

        // was opened from outside let it close as whole
        if (Singleton<cMarket>.Instance.isOpeningFromOutside) {
            // Undoes the DisableHud call that OpenBaseDlg makes in the same isOpeningFromOutside
            // case.
            Singleton<cHUD>.Instance.EnableHud();
        }

        GenericHelper.FreeMemory();
    }

    public void CloseTab() {
        Singleton<cBaseView>.Instance.CloseTab();
    }

    public void LoadBaseBuildings() {
        // Clicking the tab that is already active does nothing. When the market was opened from
        // outside, no tab switch happens at all.
        if (this.currentTab == CurrentTab.baseBuildings || Singleton<cMarket>.Instance.isOpeningFromOutside)
            return;

        // The order matters: the old tab closes first, and currentTab is updated before SelectTab
        // because SelectTab reads it. The content load is deferred to a coroutine.
        Singleton<cBaseView>.Instance.CloseTab();
        this.currentTab = CurrentTab.baseBuildings;
        this.SelectTab();
        StartCoroutine(OpenBuildingsCoroutine());
    }

    public void LoadDefenceBuildings() {
        // Same guard and steps as LoadBaseBuildings, for the defence tab.
        if (this.currentTab == CurrentTab.defence || Singleton<cMarket>.Instance.isOpeningFromOutside)
            return;

        Singleton<cBaseView>.Instance.CloseTab();
        this.currentTab = CurrentTab.defence;
        this.SelectTab();
        StartCoroutine(OpenDefenceCoroutine());
    }

    public void LoadDecors() {
        // Same guard and steps as LoadBaseBuildings, for the decor tab.
        if (this.currentTab == CurrentTab.decores || Singleton<cMarket>.Instance.isOpeningFromOutside)
            return;

        Singleton<cBaseView>.Instance.CloseTab();
        this.currentTab = CurrentTab.decores;
        this.SelectTab();
        StartCoroutine(OpenDecoreCoroutine());
    }

    public void LoadFloors() {
        // Same guard and steps as LoadBaseBuildings, for the floors tab.
        if (this.currentTab == CurrentTab.floors || Singleton<cMarket>.Instance.isOpeningFromOutside)
            return;

        Singleton<cBaseView>.Instance.CloseTab();
        this.currentTab = CurrentTab.floors;
        this.SelectTab();
        StartCoroutine(OpenFloorCoroutine());
    }

    /// <summary>
    /// Exactly one of the four buttons gets the selected sprite and label colour, and the other
    /// three get the unselected ones. With currentTab None, no branch matches and nothing changes.
    /// </summary>
    public void SelectTab() {
        if (this.currentTab == CurrentTab.baseBuildings) {
            baseMarketRef.baseBuildingTab.normalSprite = selectedTabName;
            baseMarketRef.baseDefenceTab.normalSprite = normalTabName;
            baseMarketRef.baseDecoreTab.normalSprite = normalTabName;
            baseMarketRef.baseFloorsTab.normalSprite = normalTabName;
            GenericHelper.SetSelectedTabTextColor(baseMarketRef.baseBuildingTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseDefenceTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseDecoreTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseFloorsTabLabel);
        } else if (this.currentTab == CurrentTab.defence) {
            baseMarketRef.baseDefenceTab.normalSprite = selectedTabName;
            baseMarketRef.baseBuildingTab.normalSprite = normalTabName;
            baseMarketRef.baseDecoreTab.normalSprite = normalTabName;
            baseMarketRef.baseFloorsTab.normalSprite = normalTabName;
            GenericHelper.SetSelectedTabTextColor(baseMarketRef.baseDefenceTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseBuildingTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseDecoreTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseFloorsTabLabel);
        } else if (this.currentTab == CurrentTab.decores) {
            baseMarketRef.baseDecoreTab.normalSprite = selectedTabName;
            baseMarketRef.baseDefenceTab.normalSprite = normalTabName;
            baseMarketRef.baseBuildingTab.normalSprite = normalTabName;
            baseMarketRef.baseFloorsTab.normalSprite = normalTabName;
            GenericHelper.SetSelectedTabTextColor(baseMarketRef.baseDecoreTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseDefenceTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseBuildingTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseFloorsTabLabel);
        } else if (this.currentTab == CurrentTab.floors) {
            baseMarketRef.baseFloorsTab.normalSprite = selectedTabName;
            baseMarketRef.baseDefenceTab.normalSprite = normalTabName;
            baseMarketRef.baseDecoreTab.normalSprite = normalTabName;
            baseMarketRef.baseBuildingTab.normalSprite = normalTabName;     
            GenericHelper.SetSelectedTabTextColor(baseMarketRef.baseFloorsTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseBuildingTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseDecoreTabLabel);
            GenericHelper.SetUnselectedTabTextColor(baseMarketRef.baseDefenceTabLabel);
        }
    }

    /// <summary>
    /// Runs synchronously, not as a coroutine: the base view opens and the loader is hidden in the
    /// same call.
    /// </summary>
    private void OpenBaseMArketCoroutine() {
        Singleton<cBaseView>.Instance.OpenBaseDlg();
        Singleton<SNSLoader>.Instance.Hide();
    }

    private IEnumerator OpenBuildingsCoroutine() {
        // Yields one frame so the tab switch returns before the content is built. The loader is
        // hidden only after the content has loaded.
        yield return null;
        Singleton<cBaseView>.Instance.LoadBaseBuildings();
        Singleton<SNSLoader>.Instance.Hide();
    }

    private IEnumerator OpenDefenceCoroutine() {
        yield return null;
        Singleton<cBaseView>.Instance.LoadDefenceBuildings();
        Singleton<SNSLoader>.Instance.Hide();
    }

    private IEnumerator OpenDecoreCoroutine() {
        yield return null;
        Singleton<cBaseView>.Instance.LoadDecors();
        Singleton<SNSLoader>.Instance.Hide();
    }

    private IEnumerator OpenFloorCoroutine() {
        yield return null;
        Singleton<cBaseView>.Instance.LoadFloors();
        Singleton<SNSLoader>.Instance.Hide();
    }

    public void RefreshLabels() {
        Singleton<cBaseView>.Instance.RefreshLabels();
    }

    /// <summary>
    /// None is never assigned in this class, because OpenBaseDlg starts every visit on
    /// baseBuildings.
    /// </summary>
    public enum CurrentTab {
        None,
        baseBuildings,
        defence,
        decores,
        floors
    }
}
