/*
 * Shows the league stars leaderboard. Show sets the view, localizes its two labels and builds the
 * list at once. It merges cLeaderboard's league stars rows, skipping the local player's server
 * row, with a row built from the local profile. The merged list is sorted by league stars, highest
 * first, with no group-size trim. Each reused or newly created grid cell and the pinned player
 * cell show a league badge chosen from that row's current league category. Close clears the state
 * so the next Show rebuilds from scratch.
 */
using UnityEngine;
using System.Collections.Generic;

public class cLeagueStarsLeaderboard : Singleton<cLeagueStarsLeaderboard>
{
    #region Member Variables
    /// <summary>
    /// View references that Show sets and Close clears.
    /// </summary>
    private rLeaderboard leaderboardRef = null;
    private List<mLeaderboardPlayerData> playerList = null;
    private Object leaderboardCellObject = null;
    private mLeaderboardPlayerData playerLeagueData = null;
    /// <summary>
    /// The local player's 1-based rank after sorting, shown in the pinned cell.
    /// </summary>
    private int playerPosition = 0;

    #endregion
    #region Public Methods
    /// <summary>
    /// Unlike the championship view, there is no timer and no deferred load. The list is always
    /// built during Show.
    /// </summary>
    public void Show(rLeaderboard leaderboardReference)
    {
        leaderboardRef = leaderboardReference;
        LocalizeAllLabels();
        LoadLeagueStarsLeaderBoard();
    }
    #endregion

    #region Private Methods
    private void LocalizeAllLabels()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEAGUE_STARS_TITLE", leaderboardRef.leagueStarsLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEAGUE_STARS_INTRO", leaderboardRef.leagueStarsIntroLabel);
    } 

    public void LoadLeagueStarsLeaderBoard()
    {
        LoadAndSortPlayerList(Singleton<cLeaderboard>.Instance.LeagueStarsLeaderboardList);
        PopulateScrollView();
    }

    /// <summary>
    /// Server rows matching the local name are dropped so the profile-built row is the player's
    /// only entry. All other rows are kept.
    /// </summary>
    private void LoadAndSortPlayerList(List<object> players)
    {
        playerList = new List<mLeaderboardPlayerData>();
        for (int i = 0; i < players.Count; i++)
        {
            Dictionary<string, object> player = players[i] as Dictionary<string, object>;
            mLeaderboardPlayerData leaderboardPlayerData = new mLeaderboardPlayerData(player);
            if (leaderboardPlayerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                continue;
            }
            playerList.Add(leaderboardPlayerData);
        }

        // The CurrentLeague key is needed because the badge lookup in PopulateScrollView reads
        // each row's current league.
        Dictionary<string, object> playerLeagueStats = new Dictionary<string, object>();
        playerLeagueStats.Add("i28", Singleton<cData>.Instance.PlayerData.Level);
        playerLeagueStats.Add("i3245", Singleton<cData>.Instance.PlayerData.HonourPts);
        playerLeagueStats.Add("i3464", Singleton<cData>.Instance.PlayerData.LeagueStars);
        playerLeagueStats.Add("i31", Singleton<cData>.Instance.PlayerData.PlayerName);
		 playerLeagueStats.Add("i3462", Singleton<cData>.Instance.PlayerData.TournamentLeague);
        playerLeagueStats.Add("i3461", Singleton<cData>.Instance.PlayerData.CurrentLeague);
        playerLeagueStats.Add("i3457", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);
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

        SortPlayerListOnLeagueStars();

        // Stores the 1-based index of the local name in the sorted list. The last match wins.
        for (int i = 0; i < playerList.Count; i++)
        {
            mLeaderboardPlayerData playerData = playerList[i];
            if (playerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                playerPosition = i + 1;
            }
        }
    }

    private void PopulateScrollView()
    {
        // Resets the grid to its top position before cells are reused or created.
        leaderboardRef.leagueStarsLeaderboardGridView.transform.localPosition = new Vector3(0.0f, 132.0f, 0.0f);
        List<Transform> childArray = leaderboardRef.leagueStarsLeaderboardGridView.GetChildList();

        for (int i = 0; i < playerList.Count; i++)
        {
            rLeagueStarsLeaderboardCell cell = null;

            if (i < childArray.Count && childArray[i] != null)
            {
                cell = childArray[i].gameObject.GetComponent<rLeagueStarsLeaderboardCell>();
                NGUITools.SetActive(childArray[i].gameObject, true);
            }
            else
            {
                // New cells are parented to the grid with a reset local position and scale.
                GameObject prefab = Instantiate(CachedLeaderboardCellObject()) as GameObject;
                prefab.transform.parent = leaderboardRef.leagueStarsLeaderboardGridView.gameObject.transform;
                prefab.transform.localPosition = Vector3.zero;
                prefab.transform.localScale = Vector3.one;
                cell = prefab.GetComponent<rLeagueStarsLeaderboardCell>();

                // New cells get the alternating overlay here. Rows other than the local player's
                // have it set again below.
                if (i % 2 != 0)
                {
                    NGUITools.SetActive(cell.darkOverlay.gameObject, true);
                }
            }

            mLeaderboardPlayerData playerData = playerList[i];
            cell.playerNameLabel.text = playerData.PlayerName;
            if (playerData.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
            {
                cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerData.SigilID);
                cell.allianceNameLabel.text = playerData.AllianceName;
                NGUITools.SetActive(cell.sigilIconHolder.gameObject, true);
                NGUITools.SetActive(cell.allianceNameLabel.gameObject, true);
                // Restores the full name position from the prefab, since a reused cell may have
                // been moved to y 0 by the other branch.
                cell.playerNameLabel.transform.localPosition = (CachedLeaderboardCellObject() as GameObject).GetComponent<rLeagueStarsLeaderboardCell>().playerNameLabel.transform.localPosition;
            }
            else
            {
                NGUITools.SetActive(cell.sigilIconHolder.gameObject, false);
                NGUITools.SetActive(cell.allianceNameLabel.gameObject, false);
                Vector3 pos = cell.playerNameLabel.transform.localPosition;
                cell.playerNameLabel.transform.localPosition = new Vector3(pos.x, 0f, pos.z);
            }
            cell.leagueStarsLabel.text = playerData.LeagueStars.ToString();
            cell.serialNumberLabel.text = (i + 1).ToString() + ".";

            Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT", cell.scoutButtonLabel);

            // Categories count from 1, so category 2 picks LEAGUE_BADGES[1].
            mLeague league = GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, playerData.CurrentLeague);
            cell.leagueBadge.spriteName = kLeaderboard.LEAGUE_BADGES[league.Category - 1];
            cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerData.SigilID);

            // The local player's row is highlighted and has no overlay or scout button. Other rows
            // alternate the overlay on odd indexes and show scout.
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

            leaderboardRef.leagueStarsLeaderboardGridView.repositionNow = true;
        }

        // Extra children from a longer earlier list are hidden so they can be reused later.
        for (int i = playerList.Count; i < childArray.Count; i++)
        {
            if (childArray[i] != null)
            {
                NGUITools.SetActive(childArray[i].gameObject, false);
            }
        }

        // Fills the pinned player cell from the profile row and the rank found after sorting. A
        // missing alliance hides the sigil and label and moves the name to y -2.26.
        if (playerLeagueData != null)
        {
            rLeagueStarsLeaderboardCell cell = leaderboardRef.leagueStarsPlayerCell.GetComponent<rLeagueStarsLeaderboardCell>();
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
                cell.playerNameLabel.transform.localPosition = new Vector3(pos.x, -2.26f, pos.z);
            }
            cell.leagueStarsLabel.text = playerLeagueData.LeagueStars.ToString();
            cell.serialNumberLabel.text = playerPosition.ToString() + ".";

            mLeague league = GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, playerLeagueData.CurrentLeague);
            cell.leagueBadge.spriteName = kLeaderboard.LEAGUE_BADGES[league.Category - 1];
        }
    }

    /// <summary>
    /// Sorts by league stars, highest first. List.Sort is not stable, so the order of equal values
    /// is not fixed.
    /// </summary>
    private void SortPlayerListOnLeagueStars()
    {

        playerList.Sort(delegate(mLeaderboardPlayerData a, mLeaderboardPlayerData b)
        {
            int result = b.LeagueStars.CompareTo(a.LeagueStars);
            return result;
        });
    }

    /// <summary>
    /// Loads this view's own cell prefab once and caches it until Close.
    /// </summary>
    public Object CachedLeaderboardCellObject()
    {
        if (leaderboardCellObject == null)
        {
            leaderboardCellObject = Resources.Load("LeagueStarsLeaderboardCell");
        }
        return leaderboardCellObject;
    }

    /// <summary>
    /// Clears all state, including the cached prefab, so the next Show reloads everything.
    /// </summary>
    public void Close()
    {
        leaderboardRef = null;
        playerList = null;
        playerLeagueData = null;
        leaderboardCellObject = null;
        playerPosition = 0;
    }
    #endregion    
}
