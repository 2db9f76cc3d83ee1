/*
 * Inspector references for the whole leaderboard screen, grouped by tab: championship join and
 * league view, league stars, top players and top alliances. Controllers such as
 * cTopPlayersLeaderboard receive this component and write to its widgets directly, so each field
 * must be assigned in the scene before a tab is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class rLeaderboard : MonoBehaviour 
{
	public List<UIButton> tabList;
	public List<UILabel> tabLabelList;
	public List<UIWidget> leaderBoardTabsItemsContainer;
	public UIWidget joinChampionshipLeagueContainer;
	public UIWidget leagueLeaderboardContainer;
	public UILabel championshipIntroLabel1;
	public UILabel championshipIntroLabel2;
	public UILabel championshipStartLabel;
	public UILabel championshipStartTimerLabel;
	public UILabel leagueLabel;
	public UILabel yourLeagueLabel;
	public UILabel leagueSubCategoryLabel;
	public UILabel joinScreenPreviousWinnersButtonLabel;
	public UITexture leagueBadgeImage;
	public UISprite leagueBadgeGlow;
	public UITexture leagueBadgeTextHolder;
	public UISprite joinScreenPreviousWinnersButton;
    public UISprite goToRaidsButton;
	/// <summary>
	/// Grid and the separate player cell for the league leaderboard view.
	/// </summary>
	public UIGrid leagueLeaderboardGridView;
	public UILabel championshipTypeLabel;
	public UILabel endsInLabel;
	public UILabel timeRemainingLabel;
	public UILabel championshipEndedLabel;
	public UILabel publishingResultsLabel;
	public UILabel previousWinnersLabel;

	public UILabel firstLabel;
	public UILabel secondLabel;
	public UILabel thirdLabel;
	public UILabel firstValueLabel;
	public UILabel secondValueLabel;
	public UILabel thirdValueLabel;

	public UITexture tournamentLeagueBadgeTextHolder;
	public UITexture tournamentLeagueBadgeImage;
	public UISprite previousWinnersButton;
	public rLeagueLeaderboardCell leagueLeaderboardPlayerCell;

	/// <summary>
	/// Widgets for the league stars tab, including its separate player cell.
	/// </summary>
	public UIGrid leagueStarsLeaderboardGridView;
	public UILabel leagueStarsLabel;
	public UILabel leagueStarsIntroLabel;
	public rLeagueStarsLeaderboardCell leagueStarsPlayerCell;

	/// <summary>
	/// Used by cTopPlayersLeaderboard: the title is localized, the grid is filled with reused or
	/// new cells, and the player cell shows the local player's row.
	/// </summary>
	public UILabel topPlayersTitleLabel;
	public UIGrid topPlayersLeaderboardGridView;
	public rTopPlayersLeaderboardCell topPlayersLeaderboardPlayerCell;

	/// <summary>
	/// Widgets for the top alliances tab, including its scroll panel and separate player cell.
	/// </summary>
	public UILabel topAlliancesTitleLabel;
	public UIGrid topAlliancesLeaderboardGridView;
	public UIPanel topAlliancesLeaderboardScrollPanel;
	public UISprite topAlliancesPaperBackground;
	public UIWidget topAlliancesScrollCollidor;
	public rTopAllianceLeaderboardCell topAlliancesLeaderboardPlayerCell;
}
