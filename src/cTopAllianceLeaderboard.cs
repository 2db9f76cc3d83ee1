/*
 * Fills the top alliances leaderboard view from the raw entries held by cLeaderboard. Show stores
 * the view reference, localizes the title and loads the list. Loading turns each entry into an
 * mLeaderboardAllianceData, adds the player's own alliance when it has an ID but is absent, sorts
 * by honor descending and records the player's 1-based rank. PopulateScrollView then reuses or
 * creates grid cells, stripes and highlights the rows, and shows a pinned player cell with a
 * resized scroll area when player data exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class cTopAllianceLeaderboard : Singleton<cTopAllianceLeaderboard> {

			
	private rLeaderboard leaderboardRef;
	private List<mLeaderboardAllianceData> allianceList;
	private UnityEngine.Object leaderboardCellObject;
	/// <summary>
	/// Set when the player's alliance is found among the entries or built for it; a non-null value
	/// makes PopulateScrollView show the pinned player cell.
	/// </summary>
	private mLeaderboardAllianceData playerAllianceLeagueData;
	/// <summary>
	/// The player's 1-based rank, taken after sorting.
	/// </summary>
	private int playerAlliancePosition;
	private bool isPlayerAlliancePresent;

	public void Show(rLeaderboard leaderboardReference) {

		leaderboardRef = leaderboardReference;
		LocalizeAllLabels ();
		LoadTopAlliancesLeaderBoard ();

	}

	private void LocalizeAllLabels()  {

		// Localization
		Singleton<cLocale>.Instance.SetLabelString(
			"KEY_TOP_ALLIANCES", leaderboardRef.topAlliancesTitleLabel);

	}

	public void LoadTopAlliancesLeaderBoard() {

		LoadAndSortAllianceList (Singleton<cLeaderboard>.Instance.TopAlliancesLeaderboardList);
		PopulateScrollView ();

	}

	private void LoadAndSortAllianceList(List<System.Object> alliances) {

		allianceList = new List<mLeaderboardAllianceData> ();

		for(int loop = 0; loop < alliances.Count; loop++) {		
		
			Dictionary<string, System.Object> entry = alliances[loop] as Dictionary<string, System.Object>;
			mLeaderboardAllianceData AllianceData = new mLeaderboardAllianceData (entry);			

			// The player's alliance is matched by name, not ID, here as well as when ranking and
			// highlighting rows.
			if(AllianceData.AllianceName.Equals(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName)){
				isPlayerAlliancePresent = true;
				playerAllianceLeagueData = AllianceData;
			}

			allianceList.Add (AllianceData);		

		}


		// When the player's alliance has an ID but is missing from the entries, an entry is built
		// from the player's own alliance info and appended before sorting, so it still gets a rank
		// among the others.
		if(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId != null && !isPlayerAlliancePresent) {
			
			Dictionary<string,System.Object> currentPlayerData = new Dictionary<string, System.Object>();
			
			currentPlayerData.Add("i451", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId);
			currentPlayerData.Add("i452", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName);
			currentPlayerData.Add("i456", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceMemberCount);
			currentPlayerData.Add("i3298", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceHonorPoints);
			currentPlayerData.Add("i3457", Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);

			playerAllianceLeagueData = new mLeaderboardAllianceData(currentPlayerData);				
			
			allianceList.Add(playerAllianceLeagueData);
			
		}
		
		SortPlayerListOnLeagueStars();		
		
		// Ranks are taken after sorting: honors 500, 800 and 300 sort to 800, 500, 300, so a
		// player alliance with 500 gets position 2.
		for(int loop = 0; loop < allianceList.Count; loop++) {
			
			mLeaderboardAllianceData AllianceInfo = allianceList[loop];			  		
			if(AllianceInfo.AllianceName.Equals(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName)){
				playerAlliancePosition = loop+1;
				
			}
		}

	}

	private void PopulateScrollView()  {

		 

		// The grid is moved back to its starting offset so the list shows from the top.
		leaderboardRef.topAlliancesLeaderboardGridView.transform.localPosition = new Vector3 (0, 143, 0);

		List<Transform> childList = leaderboardRef.topAlliancesLeaderboardGridView.GetChildList ();

		for(int loop = 0; loop < allianceList.Count; loop++) {

			rTopAllianceLeaderboardCell cell = null;

			// Existing grid children are reused by index; only rows beyond them get a new cell
			// from the cached prefab.
			if (loop < childList.Count && childList [loop] != null) {
				cell = childList [loop].gameObject.GetComponent<rTopAllianceLeaderboardCell> ();
				NGUITools.SetActive (childList [loop].gameObject, true);
			} else {

				GameObject cellObject = Instantiate (CachedLeaderboardCellObject()) as GameObject;
				cellObject.transform.parent = leaderboardRef.topAlliancesLeaderboardGridView.gameObject.transform;
				cellObject.transform.localPosition = Vector3.zero;
				cellObject.transform.localScale = Vector3.one;

				cell = cellObject.GetComponent<rTopAllianceLeaderboardCell> ();

				// Odd rows of newly made cells get the dark overlay for striping. The player's row
				// clears it below, and other rows have it reset below as well.
				if (loop % 2 != 0) {
					NGUITools.SetActive (cell.darkOverlay.gameObject, true);
				}
			}

			mLeaderboardAllianceData alliance = allianceList [loop];
			cell.allianceID = alliance.AllianceID;
			cell.allianceNameLabel.text = alliance.AllianceName;
			cell.membersLabel.text = Singleton<cLocale>.Instance.GetString ("KEY_MEMBERS");
			cell.memberCountLabel.text = alliance.MemberCount + "/" + Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMaxMembers;
			cell.honorpointsLabel.text = alliance.AllianceHonorPoints.ToString ();
			cell.serialNumberLabel.text = (loop + 1).ToString () + ".";
			Singleton<cLocale>.Instance.SetLabelString ("KEY_INFO", cell.infoButtonLabel);
			cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName (alliance.SigilID);

			if(alliance.AllianceName.Equals(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName)){

				NGUITools.SetActive(cell.darkOverlay.gameObject, false);
				NGUITools.SetActive(cell.playerRowBackground.gameObject, true);
			} else {

				NGUITools.SetActive(cell.playerRowBackground.gameObject, false);
				NGUITools.SetActive(cell.darkOverlay.gameObject, loop % 2 != 0);
			}

			// Makes the grid lay out its children again.
			leaderboardRef.topAlliancesLeaderboardGridView.repositionNow = true;

		}

		// Leftover children from a longer earlier list are hidden rather than destroyed, so they
		// can be reused.
		for(int loop = allianceList.Count; loop < childList.Count; loop++) {
			if (childList [loop] != null) {
				NGUITools.SetActive (childList [loop].gameObject, false);
			}
		}
		
		if(playerAllianceLeagueData != null) {

			//setup player's own list item
			NGUITools.SetActive(leaderboardRef.topAlliancesLeaderboardPlayerCell.gameObject, true);

			rTopAllianceLeaderboardCell cell = leaderboardRef.topAlliancesLeaderboardPlayerCell.GetComponent<rTopAllianceLeaderboardCell>();

			cell.allianceNameLabel.text = playerAllianceLeagueData.AllianceName;
			cell.honorpointsLabel.text = playerAllianceLeagueData.AllianceHonorPoints.ToString();
			cell.serialNumberLabel.text = (playerAlliancePosition).ToString() + ".";
			cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerAllianceLeagueData.SigilID);

			// With the pinned player cell shown, the background, collider and scroll panel are
			// shortened (334, 306, height 312 at y 6) to leave room for it; without it they take
			// the taller sizes below.
			leaderboardRef.topAlliancesPaperBackground.height = 334;
			leaderboardRef.topAlliancesScrollCollidor.height = 306;
			leaderboardRef.topAlliancesLeaderboardScrollPanel.SetRect(0f, 6f, 828f, 312f);


		} else {


			NGUITools.SetActive(leaderboardRef.topAlliancesLeaderboardPlayerCell.gameObject, false);

			leaderboardRef.topAlliancesPaperBackground.height = 379;

			leaderboardRef.topAlliancesScrollCollidor.height = 369;

			leaderboardRef.topAlliancesLeaderboardScrollPanel.SetRect(0f, -16f, 828f, 356f);
		}

	}

	/// <summary>
	/// Sorts descending by honor because b is compared to a; List.Sort is not stable, so ties may
	/// land in any order.
	/// </summary>
	private void SortPlayerListOnLeagueStars()  {
		
		allianceList.Sort((mLeaderboardAllianceData a, mLeaderboardAllianceData b) => {
			
			int retVal = b.AllianceHonorPoints.CompareTo(a.AllianceHonorPoints);
			
			return retVal;
		});
		
	}

	/// <summary>
	/// The prefab is loaded from Resources once and reused until Close clears it.
	/// </summary>
	public UnityEngine.Object CachedLeaderboardCellObject() {
		
		if(leaderboardCellObject == null)
			
			leaderboardCellObject = Resources.Load("TopAllianceLeaderboardCell");
		
		return leaderboardCellObject;
		
	}

	/// <summary>
	/// Only references and counters are reset; the grid cells stay in the scene.
	/// </summary>
	public void Close() {

		leaderboardRef = null;
		allianceList = null;
		leaderboardCellObject = null;
		playerAllianceLeagueData = null;
		playerAlliancePosition = 0;
		isPlayerAlliancePresent = false;

	}
}
