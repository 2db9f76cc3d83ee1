/*
 * Owns the leaderboard panel object. Open instantiates it from Resources once, registers it on the
 * view stack with cLeaderboard.Close as its close action and parents it to the HUD camera, and
 * Close pops and destroys it. Tab selection takes the CurrentTab number (1 to 4), shows that tab's
 * container, restyles the tab buttons and hands the panel references to the matching tab script.
 */
using UnityEngine;

public class cLeaderboardView : Singleton<cLeaderboardView>
{
    #region Fields
    private GameObject leagueLeaderboard;
    private rLeaderboard leaderboardRef;

    #endregion Fields


    // ---OPEN/CLOSE METHODS

    public void Open()
    {
        if (leagueLeaderboard == null)
        {
            leagueLeaderboard = Instantiate(Resources.Load("LeaderboardPanel")) as GameObject;

            // The stack is given cLeaderboard.Close, so closing through the stack runs the full
            // close.
            cViewStack.Instance.PushView(leagueLeaderboard, cLeaderboard.Instance.Close, ViewScreen.FullScreenBlurr); 

            // Local position and scale are reset after parenting, so the panel sits centered at
            // unit scale under the HUD camera.
            leagueLeaderboard.transform.parent = cHUD.Instance.hudRefs.camera.transform;
            leagueLeaderboard.transform.localPosition = Vector3.zero;
            leagueLeaderboard.transform.localScale = Vector3.one; 
        }
        // Fetched on every Open, including when the panel already existed.
        leaderboardRef = leagueLeaderboard.GetComponent<rLeaderboard>();

        LocalizeAllLabels();
    }

    public void LocalizeAllLabels()
    {
        // Label indices 0 to 3 follow the CurrentTab order minus one.
        cLocale.Instance.SetLabelString("KEY_CHAMPIONSHIP", leaderboardRef.tabLabelList[0]);
        cLocale.Instance.SetLabelString("KEY_LEAGUE_STARS", leaderboardRef.tabLabelList[1]);
        cLocale.Instance.SetLabelString("KEY_TOP_PLAYERS", leaderboardRef.tabLabelList[2]);
        cLocale.Instance.SetLabelString("KEY_TOP_ALLIANCES", leaderboardRef.tabLabelList[3]);
    }

    public void Close()
    {
        cViewStack.Instance.PopView(leagueLeaderboard);
        leagueLeaderboard = null;

        // leaderboardRef is a component on the same panel object, so this destroys the whole
        // panel; with both fields null, the next Open instantiates a new one.
        GameObject.Destroy(leaderboardRef.gameObject);
        leaderboardRef = null;

        
    }


    public void SelectChampionshipTab(int tabNumber, bool isServerCallSent)
    {
        SelectTab(tabNumber);

        // Both championship containers are hidden first, so only the one chosen below becomes
        // visible.
        NGUITools.SetActive(leaderboardRef.joinChampionshipLeagueContainer.gameObject, false);
        NGUITools.SetActive(leaderboardRef.leagueLeaderboardContainer.gameObject, false);
        
        // The join screen appears only when both league and group equal "5010"; otherwise the
        // league leaderboard is shown.
        if (cData.Instance.PlayerData.TournamentLeague == "5010" && cData.Instance.PlayerData.TournamentGroup == "5010")
        {
            cJoinLeagueChampionship.Instance.Show(leaderboardRef);
        }
        else
        {
            cLeagueLeaderboard.Instance.Show(leaderboardRef, isServerCallSent);
        }
    }

    public void SelectLeagueStarsTab(int tabNumber)
    {
        SelectTab(tabNumber);
        cLeagueStarsLeaderboard.Instance.Show(leaderboardRef);
    }

    public void SelectTopPlayersTab(int tabNumber)
    {
        SelectTab(tabNumber); 
        cTopPlayersLeaderboard.Instance.Show(leaderboardRef);
    }

    public void SelectTopAlliancesTab(int tabNumber)
    {
        SelectTab(tabNumber);
        cTopAllianceLeaderboard.Instance.Show(leaderboardRef); 
    }

    public void SelectTab(int tabNumber)
    {
        // Tab numbers start at 1, so the list index is tabNumber minus one; for TopPlayers (3)
        // this is index 2.
        NGUITools.SetActive(leaderboardRef.leaderBoardTabsItemsContainer[tabNumber - 1].gameObject, true);

        // Every tab is first styled as unselected, then the chosen one is restyled as selected.
        for (int i = 0; i < leaderboardRef.tabList.Count; i++)
        {
            UpdateLeaderboardTab(leaderboardRef.tabList[i], leaderboardRef.tabLabelList[i], false);
        }

        UpdateLeaderboardTab(leaderboardRef.tabList[tabNumber - 1], leaderboardRef.tabLabelList[tabNumber - 1], true);
    }

    public void UpdateLeaderboardTab(UIButton tab, UILabel tabLabel, bool state)
    {
        if(state)
        {
            tab.normalSprite = "tabSelected";
            GenericHelper.SetSelectedTabTextColor(tabLabel);
        }
        else
        {
            tab.normalSprite = "tabUnselected";
            // Unselected tabs also take the hover color as their default color.
            tab.defaultColor = tab.hover;
            GenericHelper.SetUnselectedTabTextColor(tabLabel); 
        }
    }

    public void HidePreviousTabContainer(int tabNumber)
    {
        NGUITools.SetActive(leaderboardRef.leaderBoardTabsItemsContainer[tabNumber - 1].gameObject, false);
    }

}
