/*
 * Flips the league card described by the rLeagueInfo on this same GameObject.
 */
using UnityEngine;

public class eLeagueInfo : MonoBehaviour 
{
	public void LeagueInfoButtonTapped()
	{
		rLeagueInfo leagueInfo = gameObject.GetComponent<rLeagueInfo>();
		Singleton<cLeaguesInfoPanel>.Instance.FlipCard(leagueInfo);
	}
}
