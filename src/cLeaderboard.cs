/*
 * Coordinates the four-tab leaderboard screen. Open hides the HUD, switches the music, builds the
 * panel through cLeaderboardView, reopens the remembered tab and can request fresh data from
 * cLeaderboardServer, which writes the result lists back through the properties here. Each tab
 * opener hides the previously shown container and hands the chosen tab to the view, and currentTab
 * guards against drawing the same tab twice. CloseWithoutRemovingData remembers the tab and keeps
 * the lists, while Close resets every flag, nulls the league and ranking lists and restores the
 * map music. A single timer coroutine reference is shared with the championship tab scripts and is
 * stopped on every close and refresh path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class handles LEAGUES LEADERBOARD, LEAGUE STARS LEADERBOARD, TOP ALLIANCES LEADERBOARD and TOP PLAYERS LEADERBOARD.
/// </summary>

public class cLeaderboard : Singleton<cLeaderboard>
{
    #region Fields

  
    /// <summary>
    /// Remembered from Open and passed only to the championship tab, so its view knows whether a
    /// server request was sent for this opening.
    /// </summary>
    private bool shouldSendServerCall = false;
    private bool isOpen = false;
    /// <summary>
    /// Filled by cLeaderboardServer from the response through the properties below; Close sets the
    /// four league and ranking lists back to null.
    /// </summary>
    private List<object> leagueLeaderboardList;
    private List<object> leagueStarsLeaderboardList;
    private List<object> topPlayersLeaderboardList;
    private List<object> topAlliancesLeaderboardList;
    private List<object> previousTournamentWinnersList;

    /// <summary>
    /// Shared timer set from outside through TimerCoroutine. Every stop site calls StopCoroutine on
    /// this object and on both championship tab singletons, because Unity only stops a coroutine on
    /// the behaviour it was started on.
    /// </summary>
    private IEnumerator timerCoroutine;
    /// <summary>
    /// True while the winners panel is open or a poll refresh is pending; GetLeaderboardAfterPoll
    /// uses it to drop repeat polls.
    /// </summary>
    private bool arePreviousWinnersShowing = false;
    private bool isPublishingResults = false;

    /// <summary>
    /// None is 0, so the other values run from 1 to 4 and double as the tab numbers the view
    /// subtracts one from to index its lists.
    /// </summary>
    public enum CurrentTab
    {
        None,
        Championship,
        LeagueStars,
        TopPlayers,
        TopAlliances
    }

    private CurrentTab currentTab;
    /// <summary>
    /// Tab to reopen on the next Open, in the same 1 to 4 numbering as CurrentTab; it starts at 1
    /// (Championship) and Close sets it back to 1.
    /// </summary>
    private int tabNumber = 1; 

    #endregion Fields

    // ---OPEN/CLOSE/SET METHODS

    public void Open(bool shouldSendServerCall = true, bool areShowingResults = false)
    {
        cHUD.Instance.DisableHud();
        cAudioUtilities.Instance.PlayBgmLeaderboard();

     

        // The flags are reset before the view opens, so the tab selection below sees this
        // opening's server-call setting.
        this.shouldSendServerCall = shouldSendServerCall;
        isOpen = true;
        arePreviousWinnersShowing = false;
        isPublishingResults = false;


        cLeaderboardView.Instance.Open();
        // Reopens the tab saved by CloseWithoutRemovingData, or Championship after a full Close.
        OpenDesiredTab();

        // The data comes back through the completion callback in cLeaderboardServer, not as a
        // return value.
        if (shouldSendServerCall)
        {
            cLeaderboardServer.Instance.GetLeaderboards(false);
        }

        if (areShowingResults)
        {
            ShowPreviousWinners();
        }

    }

    /// <summary>
    /// Used after fresh data arrives from a poll: it stops any running timer and redraws the tab
    /// only when Championship is the active tab.
    /// </summary>
    public void UpdateLeaderboardView()
    {
        isPublishingResults = false;
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
            cLeagueLeaderboard.Instance.StopCoroutine(timerCoroutine);
            cJoinLeagueChampionship.Instance.StopCoroutine(timerCoroutine);
            timerCoroutine = null;
        }
        if (currentTab == CurrentTab.Championship)
        {
            // Dropping to None first lets OpenChampionshipTab get past its same-tab guard, and it
            // also skips hiding a container that is about to be shown again.
            currentTab = CurrentTab.None;
            OpenChampionshipTab();
        }
       
    }

    public void OpenDesiredTab()
    {
        // A saved 0 (no tab was active at close) or any out-of-range value falls back to
        // Championship. For example, if LeagueStars was open at close, 2 was saved and case 2
        // reopens it.
        switch (tabNumber)
        {
            case 1: OpenChampionshipTab();
                break;

            case 2: OpenLeagueStarsTab();
                break;

            case 3: OpenTopPlayersTab();
                break;

            case 4: OpenTopAlliancesTab();
                break;

            default: OpenChampionshipTab();
                break;
        }
    }
    #region OpenTabs
    public void OpenChampionshipTab()
    {
        // Returns early when this tab is already active, so repeated clicks do not rerun the view
        // setup; otherwise it hides the old tab's container unless no tab was shown.
        if (currentTab == CurrentTab.Championship)
        {
            return;
        }
        else if (currentTab != CurrentTab.None)
        {
            cLeaderboardView.Instance.HidePreviousTabContainer((int)currentTab);
        }

        currentTab = CurrentTab.Championship;
        // Only this tab passes shouldSendServerCall on to the view.
        cLeaderboardView.Instance.SelectChampionshipTab((int)currentTab, shouldSendServerCall);


    }

    public void OpenLeagueStarsTab()
    {
        // Uses the same guard-and-hide steps as the championship opener.
        if (currentTab == CurrentTab.LeagueStars)
        {
            return;
        }
        else if (currentTab != CurrentTab.None)
        {
            cLeaderboardView.Instance.HidePreviousTabContainer((int)currentTab);
        }

        currentTab = CurrentTab.LeagueStars;
        cLeaderboardView.Instance.SelectLeagueStarsTab((int)currentTab);

    }


    public void OpenTopPlayersTab()
    {
        if (currentTab == CurrentTab.TopPlayers)
        {
            return;
        }
        else if (currentTab != CurrentTab.None)
        {
            cLeaderboardView.Instance.HidePreviousTabContainer((int)currentTab);
        }

        currentTab = CurrentTab.TopPlayers;
        cLeaderboardView.Instance.SelectTopPlayersTab((int)currentTab);
    }

    public void OpenTopAlliancesTab()
    {
        if (currentTab == CurrentTab.TopAlliances)
        {
            return;
        }
        else if (currentTab != CurrentTab.None)
        {
            cLeaderboardView.Instance.HidePreviousTabContainer((int)currentTab);
        }

        currentTab = CurrentTab.TopAlliances;
        cLeaderboardView.Instance.SelectTopAlliancesTab((int)currentTab);
    }
#endregion OpenTabs
    /// <summary>
    /// This close is called when no new data is pushed to the local leaderboard lists and we still want to save the data, for example the button that opens the help panel. We are saving the number of the tab that was open so that when the leaderboard is open again it will open that tab.
    /// </summary>
    public void CloseWithoutRemovingData()
    {
        // Saved before currentTab is cleared; if no tab was active this stores 0, which
        // OpenDesiredTab treats as Championship.
        tabNumber = (int)currentTab;
        currentTab = CurrentTab.None;
 
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
            cLeagueLeaderboard.Instance.StopCoroutine(timerCoroutine);
            cJoinLeagueChampionship.Instance.StopCoroutine(timerCoroutine);
            timerCoroutine = null;
        }

        // The panel closes, but the flag stays true, so GetLeaderboardAfterPoll keeps ignoring
        // polls until the next Open clears it.
        if (arePreviousWinnersShowing)
        {
            cChampionshipWinnersPanel.Instance.Close();
            cLeaderboard.Instance.ArePreviousWinnersShowing = true;
        }

        // This closes the tab scripts but leaves the result lists in place for the next opening.
        ClearAllTabsData();

        cHUD.Instance.EnableHud();
        cLeaderboardView.Instance.Close();
    }

    /// <summary>
    /// Final close function that destroys all scripts that were active during the Leaderboard and clears all data.
    /// </summary>
    public void Close()
    {  
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
            cLeagueLeaderboard.Instance.StopCoroutine(timerCoroutine);
            cJoinLeagueChampionship.Instance.StopCoroutine(timerCoroutine);
            timerCoroutine = null;
        }

        // Every flag and the saved tab go back to their starting values, so the next Open starts
        // on Championship with no winners state.
        isOpen = false;
        arePreviousWinnersShowing = false;
        isPublishingResults = false;
        currentTab = CurrentTab.None;

        tabNumber = 1;

        leagueLeaderboardList = null;
        leagueStarsLeaderboardList = null;
        topPlayersLeaderboardList = null;
        topAlliancesLeaderboardList = null;

        ClearAllTabsData();

        cLeaderboardView.Instance.Close(); 
        cHUD.Instance.EnableHud();
        cAudioUtilities.Instance.PlayBgmIsomap();

   
    }

    /// <summary>
    /// Close all scripts that manage different tabs in the leaderboard.
    /// </summary>
    public void ClearAllTabsData()
    {
        // Both championship scripts are closed, because the view shows either one depending on the
        // player's league and group.
        cJoinLeagueChampionship.Instance.Close();
        cLeagueLeaderboard.Instance.Close();
        cLeagueStarsLeaderboard.Instance.Close();
        cTopPlayersLeaderboard.Instance.Close();
        cTopAllianceLeaderboard.Instance.Close();
    }


    #region outside calls

    public void GetLeaderboardAfterPoll()
    {

        // A poll that arrives while winners are shown, or while an earlier poll refresh is
        // pending, is dropped.
        if (arePreviousWinnersShowing)
        {
            return;
        }
        // Set before the request so that each poll leads to one completion that redraws the tab
        // and opens the winners panel.
        arePreviousWinnersShowing = true;
        cLeaderboardServer.Instance.GetLeaderboards(true);
    }

    public void LoadLeagueLeaderboard()
    {
        cLeagueLeaderboard.Instance.LoadLeagueLeaderBoard();
    }

    public void ShowLeaguesInfo()
    {
        cLeaguesInfoPanel.Instance.Open();
    }

    public void ShowPreviousWinners()
    {
        arePreviousWinnersShowing = true;
        cChampionshipWinnersPanel.Instance.Open();
    }

    public void ScoutPlayer(string playerName)
    {
        cIso.Instance.GetUserInventory(playerName);
    }

    public void OpenAllianceInfo(string allianceID)
    {
        cAllianceManager.Instance.OpenAllianceInfo(allianceID, cAllianceInfoUpdated.PreviousView.Leaderboard);
    }

    public void UpdateTopAllianceLeaderboard()
    {
        cTopAllianceLeaderboard.Instance.LoadTopAlliancesLeaderBoard();
    }

    public void GoToRaids()
    {
        // The full close runs first, so the HUD is re-enabled and the view popped before raids
        // open.
        Close();
        cHUD.Instance.RaidsClicked();
    }
    #endregion outside calls

    #region Properties
    public List<object> LeagueLeaderboardList
    {
        get { return leagueLeaderboardList; }
        set { leagueLeaderboardList = value; }
    }

    public List<object> LeagueStarsLeaderboardList
    {
        get { return leagueStarsLeaderboardList; }
        set { leagueStarsLeaderboardList = value; }
    }

    public List<object> TopPlayersLeaderboardList
    {
        get { return topPlayersLeaderboardList; }
        set { topPlayersLeaderboardList = value; }
    }

    public List<object> TopAlliancesLeaderboardList
    {
        get { return topAlliancesLeaderboardList; }
        set { topAlliancesLeaderboardList = value; }
    }

    public List<object> PreviousTournamentWinnersList
    {
        get { return previousTournamentWinnersList; }
        set { previousTournamentWinnersList = value; }
    }

    public bool IsOpen
    {
        get { return isOpen; }
    }


    public bool ArePreviousWinnersShowing
    {
        get { return arePreviousWinnersShowing; }
        set { arePreviousWinnersShowing = value; }
    }

    public bool IsPublishingResults
    {
        get { return isPublishingResults; }
        set { isPublishingResults = value; }
    }

    /// <summary>
    /// The setter lets code outside this class register the timer that the stop sites here end.
    /// </summary>
    public IEnumerator TimerCoroutine
    {
        get { return timerCoroutine; }
        set { timerCoroutine = value; }
    }
    #endregion Properties
}
