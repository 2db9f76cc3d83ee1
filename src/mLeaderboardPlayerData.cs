/*
 * Holds one player's leaderboard row, parsed once from a keyed dictionary. The same constructor
 * handles server entries and the local player's row that cTopPlayersLeaderboard builds from cData.
 * The alliance name always holds some text: either the dictionary's value or the localized
 * no-alliance string, and that string is what callers compare against to decide whether to show
 * alliance details. Honour points and league stars can be changed after construction; the other
 * values cannot.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Model class for player data.
/// </summary> 
public class mLeaderboardPlayerData
{
	private int level;
	private int honorpoints;
	private int leagueStars;
	private int userPosition;
	private int sigilID;
	private string playerName;
	private string allianceName;
	private string tournamentLeague;
	private string currentLeague;
	private string tournamentGroup;
	private mLeagueRewardBase leagueRewardBase;

	public mLeaderboardPlayerData(Dictionary<string, object> playerDataDictionary)
	{		
		level = GenericHelper.GetInt("i28", playerDataDictionary);
		honorpoints = GenericHelper.GetInt("i3245", playerDataDictionary);
		userPosition = GenericHelper.GetInt("i3471",playerDataDictionary);
		// A reward object is always created; when the lookup yields null, mLeagueRewardBase leaves
		// gems and stars at zero.
		leagueRewardBase = new mLeagueRewardBase(GenericHelper.GetDictionary("i3453", playerDataDictionary));
		leagueStars = GenericHelper.GetInt("i3464", playerDataDictionary);
		sigilID = GenericHelper.GetInt("i3457", playerDataDictionary);
		playerName = GenericHelper.GetString("i31", playerDataDictionary);
		// Defaults to the localized no-alliance text, which is replaced below only when the
		// dictionary gives a non-empty alliance name.
		allianceName = Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE");
		currentLeague = GenericHelper.GetString("i3461", playerDataDictionary);
		tournamentLeague = GenericHelper.GetString("i3462", playerDataDictionary);
		tournamentGroup = GenericHelper.GetString("i3463", playerDataDictionary);

		// An empty string, for example from the local player's row when the alliance name is null,
		// keeps the no-alliance default.
		if (GenericHelper.GetString("i452", playerDataDictionary) != string.Empty)
		{
			allianceName = GenericHelper.GetString("i452", playerDataDictionary);
		}
	}

	public int Level
	{
		get{ return level;}
	}

	public int Honorpoints
	{
		get { return honorpoints; }
		set { honorpoints = value; }
	}

	public int LeagueStars
	{
		get { return leagueStars; }
		set { leagueStars = value; }
	}
	public int UserPosition
	{
		get { return userPosition; }
	}

	public int SigilID
	{
		get{ return sigilID; }
	}

	public string PlayerName
	{
		get{ return playerName; }
	}
	
	public string AllianceName
	{
		get{ return allianceName; }
	}

	public string TournamentLeague
	{
		get { return tournamentLeague; }
	}

	public string CurrentLeague
	{
		get { return currentLeague; }
	}

	public string TournamentGroup
	{
		get { return tournamentGroup; }
	}

	public mLeagueRewardBase LeagueRewardBase
	{
		get { return leagueRewardBase; }
	}
}
