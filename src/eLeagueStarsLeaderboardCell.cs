/*
 * Scouts the player named on this league-stars row's name label through cLeaderboard.
 */
using UnityEngine;

public class eLeagueStarsLeaderboardCell : MonoBehaviour 
{
	public void ScoutButtonTapped()
	{
		rLeagueStarsLeaderboardCell tempCell = gameObject.GetComponent<rLeagueStarsLeaderboardCell>();
		Singleton<cLeaderboard>.Instance.ScoutPlayer(tempCell.playerNameLabel.text);
	}
}
