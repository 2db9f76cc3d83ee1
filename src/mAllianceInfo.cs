/*
 * Holds one alliance of a list reply. Its fields are read once in the constructor and can only be
 * read after that. The keys are the same ones mAllianceDetailInfo reads from its alliance block.
 */
using System.Collections.Generic;

/// <summary>
/// One alliance of the join/search list ("i490" entries).
/// </summary>
public class mAllianceInfo
{
	private string allianceID;
	private string allianceName;
	private string leaderName;
	private string allianceStatus;
	private int memberCount;
	private int allianceHonorPoints;
	private int sigilId;

	public mAllianceInfo(Dictionary<string,object> allianceDataDictionary)
	{
		// These key names must stay the same as the ones in mAllianceDetailInfo, because both read
		// the same alliance fields.
		allianceID = GenericHelper.GetString("i451",allianceDataDictionary);
		allianceName = GenericHelper.GetString("i452",allianceDataDictionary);
		leaderName = GenericHelper.GetString("i458",allianceDataDictionary);
		allianceStatus = GenericHelper.GetString("i3295",allianceDataDictionary);
		// This is only the reported member count, because a list entry carries no members of its
		// own.
		memberCount = GenericHelper.GetInt("i456",allianceDataDictionary);
		allianceHonorPoints = GenericHelper.GetInt("i3298",allianceDataDictionary);
		sigilId = GenericHelper.GetInt("i3457",allianceDataDictionary);
	}

	public string AllianceID
	{
		get{ return allianceID; }
	}

	public string AllianceName
	{
		get{ return allianceName; }
	}

	public string LeaderName
	{
		get{ return leaderName; }
	}

	/// <summary>
	/// "1" open, "2" by request, "3" closed, as cAllianceUtills.GetStatusAsString reads it.
	/// </summary>
	public string AllianceStatus
	{
		get{ return allianceStatus; }
	}

	public int MemberCount
	{
		get{ return memberCount; }
	}

	public int AllianceHonorPoints
	{
		get{ return allianceHonorPoints; }
	}

	public int SigilId
	{
		get{ return sigilId; }
	}
}
