/*
 * Widget references for one league leaderboard row; eLeagueLeaderboardCell reads playerNameLabel
 * from it to pick the player to scout.
 */
using UnityEngine;

public class rLeagueLeaderboardCell : MonoBehaviour
{
	public UILabel serialNumberLabel;
	public UILabel playerNameLabel;
	public UILabel allianceNameLabel;
	public UILabel honorpointsLabel;
	public UILabel scoutButtonLabel;
	public UISprite darkOverlay;
	public UISprite playerRowBackground;
	public UISprite sigilIcon;
	public UISprite sigilIconHolder;
	public UISprite scoutButton;
	public UISprite honorIcon;
}
