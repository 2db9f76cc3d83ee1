/*
 * Holds the gem and star counts of one reward.
 */
using System.Collections.Generic;
using UnityEngine;

public class mLeagueRewardBase
{
	private int gems;
	private int stars;

	/// <summary>
	/// A null dictionary leaves both counts at zero, so callers can pass an absent reward entry.
	/// </summary>
	public mLeagueRewardBase(Dictionary<string, object> leagueRewardDictionary)
	{
		if (leagueRewardDictionary != null)
		{
			gems = GenericHelper.GetInt("i333", leagueRewardDictionary);
			stars = GenericHelper.GetInt("i3468", leagueRewardDictionary);
		}
	}

	public int Gems
	{
		get { return gems; }
	}

	public int Stars
	{
		get { return stars; }
	}
}
