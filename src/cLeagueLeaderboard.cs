/*
 * Shows the league championship leaderboard. Show fills the header from the player's current
 * tournament league and starts the shared countdown if none is running. Unless told a server call
 * is already sent, it also builds the ranking. The ranking drops the local player's server row,
 * trims the other rows to the group size, adds a row built from the local profile, sorts by honor
 * points and writes the result into a reused NGUI grid and a separate pinned player cell. Tick
 * counts the shared remaining time down once per second and switches the panel to its ended state
 * at zero. Show must set leaderboardRef before the other methods run, and Close clears everything
 * so the next Show starts fresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cLeagueLeaderboard : Singleton<cLeagueLeaderboard>
{
    #region Member Variables

    /// <summary>
    /// DisplayTime uses these to split a second count into days, hours, minutes and seconds.
    /// </summary>
    private const int SECONDS_IN_A_DAY = 86400;
    private const int SECONDS_IN_AN_HOUR = 3600;
    private const int SECONDS_IN_A_MINUTE = 60;

    /// <summary>
    /// View references that Show sets and Close nulls. The timer loop checks this field, so closing
    /// the panel also stops the countdown.
    /// </summary>
    private rLeaderboard leaderboardRef = null;
    private List<mLeaderboardPlayerData> playerList = null;
    /// <summary>
    /// The local player's row, built from the profile rather than from the server list, and also
    /// shown in the pinned player cell.
    /// </summary>
    private mLeaderboardPlayerData playerLeagueData = null;
    /// <summary>
    /// Cell prefab, loaded on first use by CachedLeaderboardCellObject.
    /// </summary>
    private Object leaderboardCellObject = null;

    /// <summary>
    /// The local player's 1-based rank after sorting, shown in the pinned cell.
    /// </summary>
    private int playerPosition = 0;

    #endregion
    #region Public Methods
    /// <summary>
    /// When isServerCallSent is true, only the header and timer are set up and the ranking is not
    /// built here. LoadLeagueLeaderBoard is public and can build it later.
    /// </summary>
    public void Show(rLeaderboard leaderboardReference, bool isServerCallSent)
    {
        leaderboardRef = leaderboardReference;
        NGUITools.SetActive(leaderboardRef.leagueLeaderboardContainer.gameObject, true);

        mLeague league = GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, Singleton<cData>.Instance.PlayerData.TournamentLeague);

        leaderboardRef.championshipTypeLabel.text = league.Name + " " + Singleton<cLocale>.Instance.GetString("KEY_CHAMPIONSHIP");
        // League categories count from 1, so category 1 picks colour index 0. The same colour is
        // applied to the ended label.
        leaderboardRef.championshipTypeLabel.color = kLeaderboard.LEAGUE_BADGE_COLORS[System.Convert.ToInt32(league.Category) - 1];
        leaderboardRef.championshipEndedLabel.color = kLeaderboard.LEAGUE_BADGE_COLORS[System.Convert.ToInt32(league.Category) - 1];
        leaderboardRef.firstValueLabel.text = league.RewardWinner1.Gems.ToString();
        leaderboardRef.secondValueLabel.text = league.RewardWinner2.Gems.ToString();
        leaderboardRef.thirdValueLabel.text = league.RewardWinner3.Gems.ToString();

		leaderboardRef.tournamentLeagueBadgeImage.mainTexture = Singleton<cCatalog>.Instance.GetImage(league.ImageDic); 

        // The previous-winners button is only switched on here, and only while tournament time
        // remains. The timer's ended state switches it off again.
        if (Singleton<cData>.Instance.PlayerData.IsInPreviousTournament == "5002" &&
            Singleton<cData>.Instance.GameData.Tournament.isTimeRemaining())
        {
            NGUITools.SetActive(leaderboardRef.previousWinnersButton.gameObject, true);
        }

        LocalizeAllLabels();

        // Each running timer decrements the shared remaining time through Tick. Reusing the stored
        // coroutine keeps reopened panels from counting down twice per second.
        if (Singleton<cLeaderboard>.Instance.TimerCoroutine == null)
        {
            Singleton<cLeaderboard>.Instance.TimerCoroutine = StartTournamentTimer();
            StartCoroutine(Singleton<cLeaderboard>.Instance.TimerCoroutine);
        }

        if (!isServerCallSent)
        {
            LoadLeagueLeaderBoard();
        }
    }
    #endregion

    #region Private Methods
    private void LocalizeAllLabels()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_ENDS_IN", leaderboardRef.endsInLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_PREVIOUS_WINNERS", leaderboardRef.previousWinnersLabel);

            Singleton<cLocale>.Instance.SetLabelString("KEY_1ST", leaderboardRef.firstLabel);
            Singleton<cLocale>.Instance.SetLabelString("KEY_2ND", leaderboardRef.secondLabel);
            Singleton<cLocale>.Instance.SetLabelString("KEY_3RD", leaderboardRef.thirdLabel);
        
        Singleton<cLocale>.Instance.SetLabelString("KEY_CHAMPIONSHIP_ENDED", leaderboardRef.championshipEndedLabel);        
        Singleton<cLocale>.Instance.SetLabelString("KEY_PUBLISHING_RESULTS", leaderboardRef.publishingResultsLabel);
    }

    /// <summary>
    /// Reads the current list from cLeaderboard, so it needs leaderboardRef to be set by Show
    /// first.
    /// </summary>
    public void LoadLeagueLeaderBoard()
    {
        LoadAndSortPlayerList(Singleton<cLeaderboard>.Instance.LeagueLeaderboardList);
        PopulateScrollView();
    }

    /// <summary>
    /// Any server row whose name matches the local player is skipped. The profile-built row added
    /// below then stands in for it, so the player appears exactly once.
    /// </summary>
    private void LoadAndSortPlayerList(List<object> players)
    {
        playerList = new List<mLeaderboardPlayerData>();
        List<mLeaderboardPlayerData> playerListSortedVLeagueStars = new List<mLeaderboardPlayerData>();
        for (int i = 0; i < players.Count; i++)
        {
            Dictionary<string, object> player = players[i] as Dictionary<string, object>;
            mLeaderboardPlayerData leaderboardPlayerData = new mLeaderboardPlayerData(player);
            if (leaderboardPlayerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                continue;
            }
            playerListSortedVLeagueStars.Add(leaderboardPlayerData);
        }

        // Other players are trimmed to GroupMemberCount minus one so the list, with the player
        // added, fills one group. For example, with a count of 30 and 35 other rows, truncateAt is
        // 6: indexes 6 to 34 are kept (29 rows), and the player row makes 30. The leading rows of
        // the list are the ones dropped.
        int groupMemberCount = Singleton<cData>.Instance.GameData.Tournament.GroupMemberCount;
        int truncateAt = 0;
        if (playerListSortedVLeagueStars.Count > (groupMemberCount - 1))
        {
            truncateAt = playerListSortedVLeagueStars.Count - (groupMemberCount - 1);
        }

        for (int i = truncateAt; i < playerListSortedVLeagueStars.Count; i++)
        {
            mLeaderboardPlayerData playerObj = playerListSortedVLeagueStars[i];
            playerList.Add(playerObj);
        }

        // Uses the same keys as the server rows, so the mLeaderboardPlayerData constructor reads
        // it like any other entry.
        Dictionary<string, object> playerLeagueStats = new Dictionary<string, object>();
        playerLeagueStats.Add("i28", Singleton<cData>.Instance.PlayerData.Level);
        playerLeagueStats.Add("i3245", Singleton<cData>.Instance.PlayerData.HonourPts);
        playerLeagueStats.Add("i3464", Singleton<cData>.Instance.PlayerData.LeagueStars);
        playerLeagueStats.Add("i31", Singleton<cData>.Instance.PlayerData.PlayerName);
        playerLeagueStats.Add("i3457", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);
		playerLeagueStats.Add("i3462", Singleton<cData>.Instance.PlayerData.TournamentLeague); 
	    playerLeagueStats.Add("i3463", Singleton<cData>.Instance.PlayerData.TournamentGroup);
        // A null alliance name becomes an empty string before it is stored.
        string allianceName = string.Empty;
        if (Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName != null)
        {
            allianceName = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
        }
        playerLeagueStats.Add("i452", allianceName);
        playerLeagueData = new mLeaderboardPlayerData(playerLeagueStats);

        playerList.Add(playerLeagueData);

        // Ranks are assigned only after sorting, so the player row's position is taken from the
        // sorted order.
        SortPlayerListOnHonorpoints();

        // Stores the 1-based index of the row matching the local name. The loop doesn't stop
        // early, so the last match wins.
        for (int i = 0; i < playerList.Count; i++)
        {
            mLeaderboardPlayerData playerData = playerList[i];
            if (playerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                playerPosition = i + 1;
            }
        }
    }

    /// <summary>
    /// Resets the grid to its top position, then reuses existing child cells in order. New cells
    /// are created only when there are more rows than children.
    /// </summary>
    private void PopulateScrollView()
    {		
            leaderboardRef.leagueLeaderboardGridView.transform.localPosition = new Vector3(0.0f, 126.0f, 0.0f);

        List<Transform> childArray = leaderboardRef.leagueLeaderboardGridView.GetChildList();

        for (int i = 0; i < playerList.Count; i++)
        {
            rLeagueLeaderboardCell cell = null;

            // Reuses existing grid children and creates cells only for extra rows. Children beyond
            // the list are hidden below.
            if (i < childArray.Count && childArray[i] != null)
            {
                cell = childArray[i].gameObject.GetComponent<rLeagueLeaderboardCell>();
                NGUITools.SetActive(childArray[i].gameObject, true);
            }
            else
            {
                // New cells are parented to the grid with a reset local position and scale, so the
                // grid reposition can lay them out.
                GameObject prefab = Instantiate(CachedLeaderboardCellObject()) as GameObject;
                prefab.transform.parent = leaderboardRef.leagueLeaderboardGridView.gameObject.transform;
                prefab.transform.localPosition = Vector3.zero;
                prefab.transform.localScale = Vector3.one;
                cell = prefab.GetComponent<rLeagueLeaderboardCell>();

                // New cells get the alternating dark overlay here. Rows other than the local
                // player's have it set again below.
                if (i % 2 != 0)
                {
                    NGUITools.SetActive(cell.darkOverlay.gameObject, true);
                }
            }

            mLeaderboardPlayerData playerData = playerList[i];
            cell.playerNameLabel.text = playerData.PlayerName;
            // A row counts as having no alliance only when its alliance name equals the localized
            // no-alliance text.
            if (playerData.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
            {
                cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerData.SigilID);
                cell.allianceNameLabel.text = playerData.AllianceName;
                NGUITools.SetActive(cell.sigilIconHolder.gameObject, true);
                NGUITools.SetActive(cell.allianceNameLabel.gameObject, true);
                Vector3 pos = cell.playerNameLabel.transform.localPosition;
                // A reused cell may have had its name moved to y 0 by the other branch. This
                // restores the prefab's Y and keeps the current X and Z.
                Vector3 basePos = (CachedLeaderboardCellObject() as GameObject).GetComponent<rLeagueLeaderboardCell>().playerNameLabel.transform.localPosition;
                cell.playerNameLabel.transform.localPosition = new Vector3(pos.x, basePos.y, pos.z);
            }
            else
            {
                NGUITools.SetActive(cell.sigilIconHolder.gameObject, false);
                NGUITools.SetActive(cell.allianceNameLabel.gameObject, false);
                Vector3 pos = cell.playerNameLabel.transform.localPosition;
                // With the alliance line hidden, the name is moved to y 0.
                cell.playerNameLabel.transform.localPosition = new Vector3(pos.x, 0f, pos.z);
            }
            cell.honorpointsLabel.text = playerData.Honorpoints.ToString();
            cell.serialNumberLabel.text = (i+1).ToString() + ".";

            Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT", cell.scoutButtonLabel);

            // The sigil sprite is set on every row, including rows whose sigil holder was just
            // hidden.
            cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerData.SigilID);

            // The local player's row shows the highlight background and hides the overlay and
            // scout button. Other rows alternate the overlay on odd indexes and show scout, which
            // also undoes any state a reused cell kept.
            if (playerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                NGUITools.SetActive(cell.darkOverlay.gameObject, false);
                NGUITools.SetActive(cell.playerRowBackground.gameObject, true);
                NGUITools.SetActive(cell.scoutButton.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(cell.darkOverlay.gameObject, i % 2 != 0);
                NGUITools.SetActive(cell.playerRowBackground.gameObject, false);
                NGUITools.SetActive(cell.scoutButton.gameObject, true);
            }

            // Flags the grid to lay out its children again after the cells change.
            leaderboardRef.leagueLeaderboardGridView.repositionNow = true;
        }

        // Leftover children from a longer earlier list are hidden rather than destroyed, so a
        // later, longer list can reuse them.
        for (int i = playerList.Count; i < childArray.Count; i++)
        {
            if (childArray[i] != null)
            {
                NGUITools.SetActive(childArray[i].gameObject, false);
            }
        }

        // Every part of the pinned cell is switched on first, because a previous no-alliance pass
        // may have hidden the sigil and alliance label.
        if (playerLeagueData != null)
        {
            rLeagueLeaderboardCell cell = leaderboardRef.leagueLeaderboardPlayerCell.GetComponent<rLeagueLeaderboardCell>();
            NGUITools.SetActive(cell.serialNumberLabel.gameObject, true);
            NGUITools.SetActive(cell.playerNameLabel.gameObject, true);
            NGUITools.SetActive(cell.allianceNameLabel.gameObject, true);
            NGUITools.SetActive(cell.sigilIconHolder.gameObject, true);
            NGUITools.SetActive(cell.honorIcon.gameObject, true);
            cell.playerNameLabel.text = playerLeagueData.PlayerName;
            if (playerLeagueData.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
            {
                cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerLeagueData.SigilID);
                cell.allianceNameLabel.text = playerLeagueData.AllianceName;
            }
            else
            {
                NGUITools.SetActive(cell.sigilIconHolder.gameObject, false);
                NGUITools.SetActive(cell.allianceNameLabel.gameObject, false);
                Vector3 pos = cell.playerNameLabel.transform.localPosition;
                // With no alliance, the name moves to y -2.26 in the pinned cell.
                cell.playerNameLabel.transform.localPosition = new Vector3(pos.x, -2.26f, pos.z);
            }
            cell.honorpointsLabel.text = playerLeagueData.Honorpoints.ToString();
            cell.serialNumberLabel.text = playerPosition.ToString() + ".";
        }
    }

    /// <summary>
    /// Sorts by honor points, highest first. List.Sort is not stable, so the order of rows with
    /// equal points is not fixed.
    /// </summary>
    private void SortPlayerListOnHonorpoints()
    {

        playerList.Sort(delegate(mLeaderboardPlayerData a, mLeaderboardPlayerData b)
        {
            int result = b.Honorpoints.CompareTo(a.Honorpoints);
            return result;
        });
    }

    /// <summary>
    /// Calls Tick once per second while tournament time remains and the panel is open. Close nulls
    /// leaderboardRef, which ends the loop at the next check. The ended state below is applied only
    /// if TimeToNextTournament is at most zero and the panel is still open; it also closes the
    /// previous-winners panel if it is showing.
    /// </summary>
    public IEnumerator StartTournamentTimer()
    {
        while (Singleton<cData>.Instance.GameData.Tournament.isTimeRemaining() && leaderboardRef != null)
        {
            Tick();
            yield return new WaitForSeconds(1);
        }

        if (Singleton<cData>.Instance.GameData.Tournament.TimeToNextTournament <= 0 && leaderboardRef != null)
        {
            NGUITools.SetActive(leaderboardRef.endsInLabel.gameObject, false);
            NGUITools.SetActive(leaderboardRef.timeRemainingLabel.gameObject, false);
            NGUITools.SetActive(leaderboardRef.championshipEndedLabel.gameObject, true);
            NGUITools.SetActive(leaderboardRef.publishingResultsLabel.gameObject, true);
            NGUITools.SetActive(leaderboardRef.previousWinnersButton.gameObject, false);
            if (Singleton<cLeaderboard>.Instance.ArePreviousWinnersShowing)
            {
                Singleton<cChampionshipWinnersPanel>.Instance.Close();
            }

            Singleton<cLeaderboard>.Instance.IsPublishingResults = true;
        }
    }

    /// <summary>
    /// While time remains, it shows the countdown and then decrements the shared
    /// TournamentRemainingTime by one. At zero or below it shows the ended and publishing labels
    /// and sets IsPublishingResults on cLeaderboard.
    /// </summary>
    public void Tick()
    {
        if (Singleton<cData>.Instance.GameData.Tournament.TournamentRemainingTime > 0)
        {
            NGUITools.SetActive(leaderboardRef.endsInLabel.gameObject, true);
            NGUITools.SetActive(leaderboardRef.timeRemainingLabel.gameObject, true);
            NGUITools.SetActive(leaderboardRef.championshipEndedLabel.gameObject, false);
            NGUITools.SetActive(leaderboardRef.publishingResultsLabel.gameObject, false);
            DisplayTime(Singleton<cData>.Instance.GameData.Tournament.TournamentRemainingTime);

            Singleton<cData>.Instance.GameData.Tournament.TournamentRemainingTime--;
        }
        else
        {
            NGUITools.SetActive(leaderboardRef.endsInLabel.gameObject, false);
            NGUITools.SetActive(leaderboardRef.timeRemainingLabel.gameObject, false);
            NGUITools.SetActive(leaderboardRef.championshipEndedLabel.gameObject, true);
            NGUITools.SetActive(leaderboardRef.publishingResultsLabel.gameObject, true);
            NGUITools.SetActive(leaderboardRef.previousWinnersButton.gameObject, false);
            Singleton<cLeaderboard>.Instance.IsPublishingResults = true;
        }
    }

    /// <summary>
    /// Leading units that are zero are left out. For example, 90061 seconds gives d = 1; 90061 %
    /// 86400 = 3661 gives h = 1; 3661 % 3600 = 61 gives m = 1 and s = 1, so the text reads "01d 01h
    /// 01m 01s". A value of 125 gives "02m 05s".
    /// </summary>
    private void DisplayTime(int timeToNextTournament)
    {
        int d = timeToNextTournament / SECONDS_IN_A_DAY;
        int h = (timeToNextTournament % SECONDS_IN_A_DAY) / SECONDS_IN_AN_HOUR;
        int m = (timeToNextTournament % SECONDS_IN_A_DAY % SECONDS_IN_AN_HOUR) / SECONDS_IN_A_MINUTE;
        int s = (timeToNextTournament % SECONDS_IN_A_DAY % SECONDS_IN_AN_HOUR) % SECONDS_IN_A_MINUTE;

        if (d == 0 && h == 0 && m == 0)
        {
            leaderboardRef.timeRemainingLabel.text = string.Format("{0:D2}s", s);
        }
        else if (d == 0 && h == 0)
        {
            leaderboardRef.timeRemainingLabel.text = string.Format("{0:D2}m {1:D2}s", m, s);
        }
        else if (d == 0)
        {
            leaderboardRef.timeRemainingLabel.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", h, m, s);
        }
        else
        {
            leaderboardRef.timeRemainingLabel.text = string.Format("{0:D2}d {1:D2}h {2:D2}m {3:D2}s", d, h, m, s);
        }
    }

    /// <summary>
    /// Loads the prefab from Resources once and returns the cached object after that. It is also
    /// read as a template for the name label position.
    /// </summary>
    public Object CachedLeaderboardCellObject()
    {
        if (leaderboardCellObject == null)
        {
            leaderboardCellObject = Resources.Load("LeagueLeaderboardCell");
        }
        return leaderboardCellObject;
    }

    /// <summary>
    /// Stores the game timer as the last close time, then clears every field. Clearing
    /// leaderboardRef stops the timer loop, and the prefab is loaded again on next use.
    /// </summary>
    public void Close()
    {
        Singleton<cData>.Instance.GameData.Tournament.LastLeaderboardCloseTime = Singleton<cData>.Instance.GameData.GameTimer;

        leaderboardRef = null;
        playerList = null;
        playerLeagueData = null;
        leaderboardCellObject = null;
        playerPosition = 0;
    }
    #endregion    
}
