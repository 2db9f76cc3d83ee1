/*
 * Widget references for one league-stars row; eLeagueStarsLeaderboardCell reads playerNameLabel
 * from it to pick the player to scout.
 */
using UnityEngine;

public class rLeagueStarsLeaderboardCell : MonoBehaviour
{
	public UILabel serialNumberLabel;
	public UILabel playerNameLabel;
	public UILabel allianceNameLabel;
	public UILabel leagueStarsLabel;
	public UILabel scoutButtonLabel;
	public UISprite darkOverlay;
	public UISprite playerRowBackground;
	public UISprite leagueBadge;
	public UISprite sigilIcon;
	public UISprite sigilIconHolder;
	public UISprite scoutButton;
}
