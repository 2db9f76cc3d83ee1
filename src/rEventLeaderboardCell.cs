/*
 * Holds the Inspector-assigned NGUI widgets for one leaderboard row: rank, name, alliance, sigil,
 * level, score and honor icon, plus a rewards object with its texture array.
 */
using UnityEngine;

public class rEventLeaderboardCell : MonoBehaviour 
{
	public UILabel serialNumberLabel;
	public UILabel playerNameLabel;
	public UILabel allianceNameLabel;
	public UISprite darkOverlay;
	public UISprite playerRowBackground;
	public UISprite sigilIcon;
	public UISprite sigilIconHolder;
	public UILabel userlevel;
	public UILabel scoreLbl;
	public UITexture scoreImage;
	public UISprite honorIcon;
	public GameObject userRewards;
	public UITexture[] userRewardTexture;
}
