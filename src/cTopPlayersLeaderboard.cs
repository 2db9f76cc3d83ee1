/*
 * Builds the top-players leaderboard view. Show stores the screen's rLeaderboard references,
 * localizes the title and then loads the list. LoadAndSortPlayerList turns the cLeaderboard
 * singleton's raw entries into mLeaderboardPlayerData, drops any entry with the local player's
 * name, adds one built from the local cData record instead, sorts by honour points and records the
 * player's 1-based rank. PopulateScrollView then fills the grid, reusing existing child cells, and
 * writes the separate topPlayersLeaderboardPlayerCell. Show must run before
 * LoadTopPlayersLeaderBoard because both read leaderboardRef; Close clears all state, including
 * the cached cell prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class cTopPlayersLeaderboard : Singleton<cTopPlayersLeaderboard> 
{
	/// <summary>
	/// Set by Show and cleared by Close; every UI write in this class goes through it.
	/// </summary>
	private rLeaderboard leaderboardRef;
	private List<mLeaderboardPlayerData> playerList;
	/// <summary>
	/// Cell prefab loaded lazily from Resources, used both to instantiate rows and to read the name
	/// label's default y position.
	/// </summary>
	private Object leaderboardCellObject;
    /// <summary>
    /// The local player's row, built from cData rather than server data; it also fills the separate
    /// player cell.
    /// </summary>
    private mLeaderboardPlayerData playerLeagueData;
	/// <summary>
	/// 1-based rank of the local player after sorting; 0 until a load runs and again after Close.
	/// </summary>
	private int playerPosition;

	public void Show(rLeaderboard leaderboardReference)
	{
		leaderboardRef = leaderboardReference;
		LocalizeAllLabels();
		LoadTopPlayersLeaderBoard();
	}

	private void LocalizeAllLabels()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_TOP_PLAYERS",leaderboardRef.topPlayersTitleLabel);
	}

    public void LoadTopPlayersLeaderBoard()
	{
		LoadAndSortPlayerList(Singleton<cLeaderboard>.Instance.TopPlayersLeaderboardList);
        PopulateScrollView();
	}

	private void LoadAndSortPlayerList(List<object> players)
	{
		playerList = new List<mLeaderboardPlayerData>();

		for (int i = 0; i < players.Count; i++)
		{
			// The as cast gives null for any entry that is not a string-keyed dictionary.
			Dictionary<string, object> playerDictionary = players[i] as Dictionary<string, object>;
			mLeaderboardPlayerData playerData = new mLeaderboardPlayerData(playerDictionary);
			// The server's copy of the local player is skipped, so the row built from local data
			// below is the only one with that name; names are compared exactly.
			if (playerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
			{
				continue;
			}
			playerList.Add(playerData);
		}

		// The keys match those read by mLeaderboardPlayerData's constructor, so the local player's
		// row is parsed the same way as a server entry.
		Dictionary<string, object> playerLeagueDictionary = new Dictionary<string, object>();
		playerLeagueDictionary.Add("i28",Singleton<cData>.Instance.PlayerData.Level);
		playerLeagueDictionary.Add("i3245",Singleton<cData>.Instance.PlayerData.HonourPts);
		playerLeagueDictionary.Add("i3464",Singleton<cData>.Instance.PlayerData.LeagueStars);
		playerLeagueDictionary.Add("i31",Singleton<cData>.Instance.PlayerData.PlayerName);
		playerLeagueDictionary.Add("i3457",Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);
		playerLeagueDictionary.Add("i3462",Singleton<cData>.Instance.PlayerData.TournamentLeague);
		playerLeagueDictionary.Add("i3461",Singleton<cData>.Instance.PlayerData.CurrentLeague);
		playerLeagueDictionary.Add("i3463",Singleton<cData>.Instance.PlayerData.TournamentGroup);

		// A null alliance name becomes an empty string, which the model's constructor treats as no
		// alliance and replaces with the localized KEY_NO_ALLIANCE text.
		string empireName = string.Empty;
		if (Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName != null)
		{
			empireName = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
		}
		playerLeagueDictionary.Add("i452", empireName);

		playerLeagueData = new mLeaderboardPlayerData(playerLeagueDictionary);
		playerList.Add(playerLeagueData);
		SortPlayerListOnLeagueStars();

		// Scans the whole list, so the last match wins; since the server copy was removed above,
		// only the local row matches. Example: with three players ahead on honour points, the
		// local row sits at index 3 and playerPosition becomes 4.
		for (int j = 0; j < playerList.Count; j++)
		{
			mLeaderboardPlayerData userdata = playerList[j];
			if(userdata.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
			{
				playerPosition = j + 1;
			}
		}	
	}

    private void PopulateScrollView()
    {
		// The grid is moved back to a fixed local position before each fill.
		leaderboardRef.topPlayersLeaderboardGridView.transform.localPosition=new Vector3(0,143,0);
        List<Transform> gridChildList = leaderboardRef.topPlayersLeaderboardGridView.GetChildList();

		// Existing grid children are reused by index and new cells are only created when the list
		// outgrows them. Extra children from a longer earlier list are hidden below.
		for(int i=0;i<playerList.Count;i++)
		{
			rTopPlayersLeaderboardCell cell = null;
			if(i < gridChildList.Count && gridChildList[i] != null )
			{
				cell = (gridChildList[i]).gameObject.GetComponent<rTopPlayersLeaderboardCell>();
				NGUITools.SetActive(gridChildList[i].gameObject,true);
			}
			else
			{
				GameObject cellObject = Object.Instantiate(CachedLeaderboardCellObject()) as GameObject;
				cellObject.transform.parent = leaderboardRef.topPlayersLeaderboardGridView.gameObject.transform;
				cellObject.transform.localPosition = Vector3.zero;
				cellObject.transform.localScale = Vector3.one;
				cell = cellObject.GetComponent<rTopPlayersLeaderboardCell>();
				// Odd rows get the dark overlay to make alternating stripes. Rows other than the
				// user's have it set again below.
				if (i % 2 != 0)
				{
					NGUITools.SetActive(cell.darkOverlay.gameObject,true);
				}
			}

			mLeaderboardPlayerData data = playerList[i];
			cell.playerNameLabel.text = data.PlayerName;
			// A row counts as having an alliance when its name differs from the localized
			// no-alliance text that mLeaderboardPlayerData uses as its default.
			if(data.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
			{
				cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(data.SigilID);
				NGUITools.SetActive(cell.sigilIconHolder.gameObject,true);
				NGUITools.SetActive(cell.allianceNameLabel.gameObject,true);
				Vector3 temp = cell.playerNameLabel.transform.localPosition;
				// A reused cell may have had its name label moved to y 0 by the no-alliance
				// branch, so the y is restored from the prefab instead of kept.
				float nameY = ((GameObject)CachedLeaderboardCellObject()).GetComponent<rTopPlayersLeaderboardCell>().playerNameLabel.transform.localPosition.y;
				cell.playerNameLabel.transform.localPosition = new Vector3(temp.x,nameY,temp.z);
				cell.allianceNameLabel.text = data.AllianceName;
			}
			else
			{
				NGUITools.SetActive(cell.sigilIconHolder.gameObject,false);
				NGUITools.SetActive(cell.allianceNameLabel.gameObject,false);
				Vector3 temp = cell.playerNameLabel.transform.localPosition;
				// Without an alliance line, the name label is moved to y 0.
				cell.playerNameLabel.transform.localPosition = new Vector3(temp.x,0,temp.z);
			}
		
			cell.allianceNameLabel.text = data.AllianceName; 
			cell.honorpointsLabel.text = data.Honorpoints.ToString();
			// Rank text is the 1-based list index; index 0 shows "1.".
			cell.serialNumberLabel.text = (i+1).ToString()+".";

			mLeague league = GenericHelper.GetValue<string,mLeague>(Singleton<cData>.Instance.GameData.LeaguesData,data.CurrentLeague);
			// Category is used as 1-based: category 1 maps to the first entry of LEAGUE_BADGES.
			cell.leagueBadge.spriteName = kLeaderboard.LEAGUE_BADGES[league.Category - 1];
			Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT",cell.scoutButtonLabel);
			// The local player's row gets its own background, no stripe and no scout button.
			if(data.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
			{
				NGUITools.SetActive(cell.darkOverlay.gameObject,false);
				NGUITools.SetActive(cell.playerRowBackground.gameObject,true);
				NGUITools.SetActive(cell.scoutButton.gameObject,false);
			}
			else
			{
				NGUITools.SetActive(cell.darkOverlay.gameObject,i % 2 != 0);
				NGUITools.SetActive(cell.playerRowBackground.gameObject,false);
				NGUITools.SetActive(cell.scoutButton.gameObject,true);
			}
			leaderboardRef.topPlayersLeaderboardGridView.repositionNow = true; 
		}

		// Cells past the end of the new list are hidden rather than destroyed, so a later, longer
		// list can reuse them.
		for(int i=playerList.Count;i<gridChildList.Count;i++)
		{
			if(gridChildList[i] != null)
			{
				NGUITools.SetActive(gridChildList[i].gameObject,false);
			}
		}

        // LoadAndSortPlayerList always sets this, so the player cell is filled on every load; it
        // is null only after Close.
        if (playerLeagueData != null)
        {
            rTopPlayersLeaderboardCell playerLeaderboardCell = leaderboardRef.topPlayersLeaderboardPlayerCell.GetComponent<rTopPlayersLeaderboardCell>();
            playerLeaderboardCell.playerNameLabel.text = playerLeagueData.PlayerName;

            if (playerLeagueData.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
            {
                playerLeaderboardCell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerLeagueData.SigilID);
                playerLeaderboardCell.allianceNameLabel.text = playerLeagueData.AllianceName;
            }
            else
            {
                NGUITools.SetActive(playerLeaderboardCell.sigilIconHolder.gameObject, false);
                NGUITools.SetActive(playerLeaderboardCell.allianceNameLabel.gameObject, false);
                Vector3 temp = playerLeaderboardCell.playerNameLabel.transform.localPosition;
                playerLeaderboardCell.playerNameLabel.transform.localPosition = new Vector3(temp.x, -2.26f, temp.z);
            }

            playerLeaderboardCell.honorpointsLabel.text = playerLeagueData.Honorpoints.ToString();
            // Uses the rank found after sorting, so it matches the local row's serial number in
            // the grid.
            playerLeaderboardCell.serialNumberLabel.text = playerPosition.ToString() + ".";
            mLeague curLeague = GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, playerLeagueData.CurrentLeague);
            playerLeaderboardCell.leagueBadge.spriteName = kLeaderboard.LEAGUE_BADGES[curLeague.Category - 1];
        }
    }

	private void SortPlayerListOnLeagueStars ()
	{
		// Sorts descending by honour points: comparing b to a puts larger values first. List.Sort
		// is not stable, so players with equal points may come out in any order.
		playerList.Sort (delegate(mLeaderboardPlayerData a, mLeaderboardPlayerData b) {
			int stars = b.Honorpoints.CompareTo (a.Honorpoints);
			return stars;
		});
	}

	/// <summary>
	/// Loads the prefab once and keeps it until Close. Resources.Load returns null when no asset
	/// has that name, and then the next call tries again.
	/// </summary>
	public Object CachedLeaderboardCellObject()
	{
		if(leaderboardCellObject == null)
		{
			leaderboardCellObject = Resources.Load("TopPlayersLeaderboardCell");
		}

		return leaderboardCellObject;
	}

	/// <summary>
	/// Drops all references so the next Show starts fresh; grid cells already created stay in the
	/// grid and are reused.
	/// </summary>
	public void Close()
	{
		leaderboardRef = null;
		playerList = null;
		playerLeagueData = null;
		leaderboardCellObject = null;
		playerPosition = 0;
	}
}
