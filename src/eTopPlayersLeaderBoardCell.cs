/*
 * Scouts the player named on this top-players row's name label through cLeaderboard.
 */
using UnityEngine;

public class eTopPlayersLeaderBoardCell : MonoBehaviour 
{
	public void ScoutButtonTapped()
	{
		rTopPlayersLeaderboardCell tempCell = gameObject.GetComponent<rTopPlayersLeaderboardCell>();
		Singleton<cLeaderboard>.Instance.ScoutPlayer(tempCell.playerNameLabel.text);
	}
}
