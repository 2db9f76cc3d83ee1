/*
 * Scouts the player named on this league row's name label through cLeaderboard.
 */
using UnityEngine;

public class eLeagueLeaderboardCell : MonoBehaviour 
{
	public void ScoutButtonTapped()
	{
		rLeagueLeaderboardCell tempCell = gameObject.GetComponent<rLeagueLeaderboardCell>();
		Singleton<cLeaderboard>.Instance.ScoutPlayer(tempCell.playerNameLabel.text);
	}
}
