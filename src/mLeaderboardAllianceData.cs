/*
 * Holds one alliance row of the leaderboard, parsed once from a keyed dictionary. After
 * construction, only the honour point total can be changed; the other values are read-only.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Model class for alliance leaderboard data.
/// </summary>
public class mLeaderboardAllianceData  
{
	private string allianceID;
	private string allianceName;
	private int memberCount;	
	private int allianceHonorPoints;
	private int sigilID;

	/// <summary>
	/// Reads each field from its own key through GenericHelper, so a row's values are fixed by the
	/// dictionary passed in.
	/// </summary>
	public mLeaderboardAllianceData(Dictionary<string,object> allianceDataDictionary)
	{
		allianceID = GenericHelper.GetString("i451",allianceDataDictionary);
		allianceName = GenericHelper.GetString("i452",allianceDataDictionary);
		memberCount = GenericHelper.GetInt("i456",allianceDataDictionary);
		allianceHonorPoints = GenericHelper.GetInt("i3298",allianceDataDictionary);
		sigilID = GenericHelper.GetInt("i3457",allianceDataDictionary);
	}

	public string AllianceID
	{
		get{return allianceID; }
	}

	public string AllianceName
	{
		get{return allianceName; }
	}

	public int MemberCount
	{
		get{return memberCount; }
	}

	public int AllianceHonorPoints
	{
		get{ return allianceHonorPoints; } 
		set{ allianceHonorPoints = value; }
	}
	
	public int SigilID
	{
		get { return sigilID; }
	}

}
