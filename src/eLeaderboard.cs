/*
 * Each method forwards one leaderboard tab or button tap to the matching method on the
 * cLeaderboard singleton. The component keeps no state of its own, so all screen logic lives in
 * cLeaderboard.
 */
using UnityEngine;

public class eLeaderboard : MonoBehaviour 
{
	public void CloseButtonTapped()
	{
		Singleton<cLeaderboard>.Instance.Close();
	}

	public void ChampionshipTabTapped()
	{
		Singleton<cLeaderboard>.Instance.OpenChampionshipTab();
	}
	
	public void LeagueStarsTabTapped()
	{
		Singleton<cLeaderboard>.Instance.OpenLeagueStarsTab();
	}

	public void TopPlayersTabTapped()
	{
		Singleton<cLeaderboard>.Instance.OpenTopPlayersTab();
	}

	public void TopAlliancesTabTapped()
	{
		Singleton<cLeaderboard>.Instance.OpenTopAlliancesTab();
	}
	
	public void LeaguesInfoButtonTapped()
	{
		Singleton<cLeaderboard>.Instance.ShowLeaguesInfo();
	}

	public void PreviousWinnersButtonTapped()
	{
		Singleton<cLeaderboard>.Instance.ShowPreviousWinners();
	}

    public void GoToRaidsButtonTapped()
    {
        Singleton<cLeaderboard>.Instance.GoToRaids();
    }
}
