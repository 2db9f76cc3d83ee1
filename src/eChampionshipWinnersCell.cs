/*
 * Scouts the player whose name appears on this cell's name label, through the leaderboard
 * singleton.
 */
using UnityEngine;

public class eChampionshipWinnersCell : MonoBehaviour 
{
	public void ScoutButtonTapped()
	{
		rChampionshipWinnersCell tempCell = gameObject.GetComponent<rChampionshipWinnersCell>();
		Singleton<cLeaderboard>.Instance.ScoutPlayer(tempCell.playerNameLabel.text);
	}
}
