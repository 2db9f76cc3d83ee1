/*
 * Holds one league definition: its category and division, its honour point range, its per-win
 * bonus coins, localized name and description data, an image dictionary, and the gem and star
 * rewards for the top three places. Everything except Name is fixed at construction.
 * cTopPlayersLeaderboard uses Category as a 1-based index into the badge sprite table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Model class for League data.
/// </summary> 
public class mLeague
{	
	private int category;
	private int division;	
	private int minHonor;
	private int maxHonor;
    private int bonusCoins;
    private string name;
	private Dictionary<string,object> nameDictionary;
	private Dictionary<string,object> descriptionDictionary;
	private Dictionary<string,object> imageDic;
	private mLeagueRewardBase rewardWinner1;
    private mLeagueRewardBase rewardWinner2;
    private mLeagueRewardBase rewardWinner3;

    public mLeague(Dictionary<string,object> leagueDictionary)
    {
        category = GenericHelper.GetInt("i3454", leagueDictionary);		
		division = GenericHelper.GetInt("i3455", leagueDictionary);		
		minHonor = GenericHelper.GetInt("i3427", leagueDictionary);		
		maxHonor = GenericHelper.GetInt("i3428", leagueDictionary);		
		// Bonus coins sit inside a nested dictionary rather than at the top level.
		Dictionary<string, object> perWinDic = GenericHelper.GetDictionary("i3449",leagueDictionary);
		bonusCoins = GenericHelper.GetInt("i208", perWinDic);		
		nameDictionary = GenericHelper.GetDictionary("i3434",leagueDictionary);
		// The name is resolved once, using the user's language at construction time; a later
		// language change does not update it unless Name is set.
		name = GenericHelper.GetString(Singleton<cLocale>.Instance.userLanguage, nameDictionary);
		descriptionDictionary = GenericHelper.GetDictionary("i3435",leagueDictionary);                
        imageDic = GenericHelper.GetDictionary("i3456", leagueDictionary); 

		// The place rewards are keyed by the strings "1", "2" and "3"; a place whose lookup yields
		// null gets a reward of zero gems and zero stars.
		Dictionary<string, object> rewardPositionDictionary = GenericHelper.GetDictionary("i3453", leagueDictionary);
		rewardWinner1 = new mLeagueRewardBase(GenericHelper.GetDictionary("1", rewardPositionDictionary));
		rewardWinner2 = new mLeagueRewardBase(GenericHelper.GetDictionary("2", rewardPositionDictionary));
        rewardWinner3 = new mLeagueRewardBase(GenericHelper.GetDictionary("3", rewardPositionDictionary));
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public int Category
	{
		get { return category; }
	}

	public int Division
	{
		get { return division; }
	}

	public int MinHonor
	{
		get { return minHonor; }
	}

	public int MaxHonor
	{
		get { return maxHonor; }
	}

	public int BonusCoins
	{
		get { return bonusCoins; }
	}

	public Dictionary<string,object> DescriptionDictionary
	{
		get { return descriptionDictionary; }
	}

	public mLeagueRewardBase RewardWinner1
	{
		get { return rewardWinner1; }
	}

	public mLeagueRewardBase RewardWinner2
	{
		get { return rewardWinner2; }
	}

	public mLeagueRewardBase RewardWinner3
	{
		get { return rewardWinner3; }
	}

    public Dictionary<string, object> ImageDic
    {
        get { return imageDic; }
    }
}
