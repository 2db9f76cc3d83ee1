/*
 * Opens alliance info for the allianceID stored on this row's rTopAllianceLeaderboardCell.
 */
using UnityEngine;

public class eTopAllianceLeaderboardCell : MonoBehaviour 
{

	public void InfoButtonTapped()
	{
		rTopAllianceLeaderboardCell tempCell = gameObject.GetComponent<rTopAllianceLeaderboardCell>();
		Singleton<cLeaderboard>.Instance.OpenAllianceInfo(tempCell.allianceID);
	}
}
