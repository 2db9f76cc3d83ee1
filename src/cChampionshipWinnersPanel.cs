/*
 * Builds the previous-championship winners dialog from the leaderboard's previous-tournament list.
 * Open instantiates the panel under the HUD camera, registers Close with the view stack and runs
 * Init. Init localizes the title, splits the raw list into winnersList and the local player's own
 * entry, then fills the grid. PopulateWinners creates one grid cell per winner from a prefab that
 * is loaded once and cached. It also fills a separate fixed cell for the player and labels the
 * league from the first winner. Close clears the leaderboard's showing flag, pops the view and
 * destroys the panel.
 */
using System.Collections.Generic;

using UnityEngine;

public	class	cChampionshipWinnersPanel	:	Singleton<cChampionshipWinnersPanel> 
{
	private List<mLeaderboardPlayerData>	winnersList						=	null;		//	contains top 3 players
	private mLeaderboardPlayerData			playerChampionshipData			=	null;

	private	GameObject						championshipWinnersPanel		=	null;
	private	rChampionshipWinnersPanel		championshipWinnersPanelRef		=	null;
    /// <summary>
    /// Loaded on first use by CachedLeaderboardCellObject and kept across openings, so later panels
    /// skip Resources.Load.
    /// </summary>
    private Object                           previousWinnerCellObject        =   null;        //  cached prefab
    /// <summary>
    /// One-based index of the player's entry in the raw list. It is shown in the fixed player cell.
    /// </summary>
    private int                             playerPosition                  =   0;

    #region 	openning it up and loading it all

	//	open
	public void Open()
	{
		this.championshipWinnersPanel		= Instantiate(Resources.Load("ChampionshipWinnersPanel")) as GameObject;
		
		Singleton<cViewStack>.Instance.PushView(this.championshipWinnersPanel, Singleton<cChampionshipWinnersPanel>.Instance.Close, ViewScreen.Dialog);

		// Setting the parent keeps the world transform, so position and scale are reset to sit
		// centred on the HUD camera at unit scale.
		this.championshipWinnersPanel.transform.parent			= Singleton<cHUD>.Instance.hudRefs.camera.transform;
		this.championshipWinnersPanel.transform.localPosition	= Vector3.zero;
		this.championshipWinnersPanel.transform.localScale		= Vector3.one;

		this.championshipWinnersPanelRef						= this.championshipWinnersPanel.GetComponent<rChampionshipWinnersPanel>();

		this.Init();
	}

	private void Init()
	{
        Singleton<cLocale>.Instance.SetLabelString("KEY_PREVIOUS_WINNERS",championshipWinnersPanelRef.previousWinnersTitleLabel);

		//	get the top 3 users
		this.LoadAndSortWinnersList( Singleton<cLeaderboard>.Instance.PreviousTournamentWinnersList );

        //  populate winners
        this.PopulateWinners();
	}

    private void PopulateWinners()
	{
        // Set once, before any cell is added. Each pass then flags the grid to lay out its
        // children again through repositionNow.
        championshipWinnersPanelRef		.gridView.transform.localPosition = new Vector3(0f, 91f, 0f);			//	override the border size
		for(int userPos = 0; userPos < winnersList.Count; userPos++ )
		{
			//	create an object from the cell prefab and manually populate it
            var obj             = Instantiate(this.CachedLeaderboardCellObject()) as GameObject;
			// Each cell gets the same reparent and reset as the panel, so it starts at the grid
			// origin before the grid repositions it.
			obj					.transform.parent			= championshipWinnersPanelRef.gridView.gameObject.transform;
			obj					.transform.localPosition	= Vector3.zero;
			obj					.transform.localScale		= Vector3.one;
			
            var cell            = obj.GetComponent<rChampionshipWinnersCell>();
			
            // Index 1, the second row, gets the overlay; indexes 0 and 2 do not.
            if ((userPos % 2) != 0)                                                         //  darken odd rows
			{
                NGUITools.SetActive(cell.darkOverlay.gameObject, true);
			}

            var  playerData     = winnersList[userPos];

			cell.playerNameLabel.text		= playerData.PlayerName;
            // If a winner's alliance name equals the localized no-alliance text, the sigil and
            // alliance label are hidden. The name label then moves to y = 0, keeping its x and z,
            // to fill the freed vertical space.
            if (playerData.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
            {
                cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(playerData.SigilID);
                cell.allianceNameLabel.text = playerData.AllianceName;
            }
            else
            {
                NGUITools.SetActive(cell.sigilIconHolder.gameObject, false);
				NGUITools.SetActive(cell.allianceNameLabel.gameObject, false);

				Vector3	pos			= cell.playerNameLabel.transform.localPosition;
				cell.playerNameLabel.transform.localPosition = new Vector3(pos.x, 0f, pos.z);
            }
            cell.honorpointsLabel.text      = playerData.Honorpoints.ToString();
            cell.prizeLabel.text            = playerData.LeagueRewardBase.Gems.ToString();
            // Winner rows use the server's UserPosition, so 2 shows "2.".
            cell.serialNumberLabel.text     = playerData.UserPosition.ToString()+".";

            Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT", cell.scoutButtonLabel);

            // The local player's row, matched by name, drops any odd-row overlay, shows the
            // highlight background and hides the scout button.
            if (playerData.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
            {
                NGUITools.SetActive(cell.darkOverlay.gameObject, false);
                NGUITools.SetActive(cell.playerRowBackground.gameObject, true);
                NGUITools.SetActive(cell.scoutButton.gameObject, false);
            }
			
            championshipWinnersPanelRef.gridView.repositionNow = true;
		}

        //  now the player's own array cell
        if (playerChampionshipData != null)
        {
            // Unlike winner rows, the fixed cell shows playerPosition, which is the raw-list index
            // plus one rather than UserPosition.
            var cell = championshipWinnersPanelRef.playerCell.GetComponent<rChampionshipWinnersCell>();

            cell.playerNameLabel.text = playerChampionshipData.PlayerName;
            cell.allianceNameLabel.text = playerChampionshipData.AllianceName;
            cell.honorpointsLabel.text = playerChampionshipData.Honorpoints.ToString();
            cell.prizeLabel.text = playerChampionshipData.LeagueRewardBase.Gems.ToString();
            cell.serialNumberLabel.text = this.playerPosition.ToString() + ".";
        }
        else
        {
            // The fixed cell is hidden when the player is among the top three or absent from the
            // list, since playerChampionshipData stays null in both cases.
            NGUITools.SetActive(championshipWinnersPanelRef.playerCell.gameObject, false);
        }
		
		// The league name and icon come from the first winner's TournamentLeague, looked up in the
		// game's leagues data.
		var	player	= winnersList[ 0 ];
		var	league	= GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData, player.TournamentLeague);

		championshipWinnersPanelRef.leagueTypeLabel.text	= league.Name + " " + Singleton<cLocale>.Instance.GetString("KEY_CHAMPIONSHIP");
		championshipWinnersPanelRef.leagueIcon.mainTexture	= Singleton<cCatalog>.Instance.GetImage(league.ImageDic);
	}

	/// <summary>
	/// Only positions 1 to 3 are kept, in the input order and not sorted. The player's position is
	/// the index in the list plus one, not their UserPosition. playerChampionshipData and the
	/// player's position are reset on each load.
	/// </summary>
	private void LoadAndSortWinnersList(List<object> players)
	{
        this.winnersList = new List<mLeaderboardPlayerData>();
        this.playerChampionshipData  = null;
        this.playerPosition          = 0;
        for(int i=0;i<players.Count;i++)
        {
			// Each raw entry is cast to a string-keyed dictionary and wrapped in
			// mLeaderboardPlayerData.
			Dictionary<string, object> tmp = players[i] as Dictionary<string, object>;
			mLeaderboardPlayerData data = new mLeaderboardPlayerData (tmp);

            if (data.UserPosition == 1 || data.UserPosition == 2 || data.UserPosition == 3)
            {
                winnersList.Add(data);
            }
            else if (data.PlayerName == Singleton<cData>.Instance.PlayerData.PlayerName)
            {
                // Only reached for a name match outside positions 1 to 3. A later matching entry
                // would overwrite an earlier one.
                this.playerChampionshipData  = data;
                this.playerPosition          = i+1;
            }
        }
	}

    public Object CachedLeaderboardCellObject()
    {
        // The null check makes Resources.Load run only until the first call succeeds.
        if (this.previousWinnerCellObject == null)
        {
            this.previousWinnerCellObject = Resources.Load("ChampionshipWinnersCell");
        }
        return (this.previousWinnerCellObject);
    }
    #endregion

    #region 	closing it up

    // close it
    public void Close()
    {
        Singleton<cLeaderboard>.Instance.ArePreviousWinnersShowing = false;
        Singleton<cViewStack>.Instance.PopView(this.championshipWinnersPanel);

		championshipWinnersPanel	= null;
		// Destroyed through the component reference because championshipWinnersPanel was set to
		// null just before.
		GameObject.Destroy( this.championshipWinnersPanelRef.gameObject );
		this.championshipWinnersPanelRef	= null;
	}

	#endregion
}
