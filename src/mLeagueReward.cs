/*
 * Extends the gems-and-stars reward with the tournament id and the finishing position it was
 * earned for; both are public fields set in the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class mLeagueReward : mLeagueRewardBase
{
	public string tournamentId;
	public int position;

	public mLeagueReward(Dictionary<string, object> leagueRewardDictionary, string tournamentId, int position)
		: base(leagueRewardDictionary)
	{
		this.tournamentId = tournamentId;
		this.position = position;
	}
}
