/*
 * Widget references for one top-players row, filled by cTopPlayersLeaderboard;
 * eTopPlayersLeaderBoardCell reads playerNameLabel to pick the player to scout.
 */
using UnityEngine;

public class rTopPlayersLeaderboardCell : MonoBehaviour 
{
	public UILabel serialNumberLabel;
	public UILabel playerNameLabel;
	public UILabel allianceNameLabel;
	public UILabel honorpointsLabel;
	public UILabel scoutButtonLabel;
    public UISprite darkOverlay;
	public UISprite playerRowBackground;
	public UISprite leagueBadge;
	public UISprite sigilIcon;
	public UISprite sigilIconHolder;
	public UISprite scoutButton;
}
