/*
 * Holds one row of an event leaderboard, read from a player data dictionary: level, position,
 * score, sigil id, player name and alliance name. Only UserPosition and Score can change after
 * construction; the other properties are read-only.
 */
using UnityEngine;
using System.Collections.Generic;

public class mEventLeaderboard
{
	int level;
	int userPosition;
	int score;
	int sigilID;
	string playerName;
	string allianceName;
	
	public mEventLeaderboard (Dictionary <string,object> playerDataDictionary)
	{
		level = GenericHelper.GetInt("i28", playerDataDictionary);
		userPosition = GenericHelper.GetInt("i3471", playerDataDictionary);
		sigilID = GenericHelper.GetInt("i3457", playerDataDictionary);
		playerName = GenericHelper.GetString("i31", playerDataDictionary);
		// The alliance name starts as the localized no-alliance text. The server value replaces it
		// whenever the lookup result is not string.Empty, so a null result also passes the check
		// and sets the name to null.
		allianceName = Singleton<cLocale>.Instance.GetString(gLocale.KEY_NO_ALLIANCE.ToString());
		Score = GenericHelper.GetInt("i3379", playerDataDictionary);
		
		if(GenericHelper.GetString("i452", playerDataDictionary) != string.Empty)
		{
			allianceName = GenericHelper.GetString("i452", playerDataDictionary);
		}
	}
	
	#region Public Variables
	public int Level
	{
		get{ return level;}
	}
	
	public int UserPosition {
		get {
			return userPosition;
		}
		
		set {
			userPosition = value;
		}
	}
	
	public int SigilID
	{
		get{ return sigilID;}
	}
	
	public string PlayerName 
	{
		get{ return playerName;}
	}
	
	public string AllianceName
	{
		get{ return allianceName;}	
	}
	
	public int Score 
	{
		get{ return score;}	
		set{ score = value;}	
	}
	#endregion
}
