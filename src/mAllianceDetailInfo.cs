/*
 * Builds an alliance's full details from a server reply dictionary. The constructor reads the
 * alliance fields from the "i486" block once, then turns each value of the "i487" block into a
 * member, whatever its key, and sorts the members. After construction only the description, status
 * and sigil can change, through their setters; the other values stay as read.
 */
using System.Collections.Generic;

/// <summary>
/// An alliance with its members, from the guild_info/get_guild reply: the alliance in "i486" and
/// its members in "i487".
/// </summary>
public class mAllianceDetailInfo
{
	private string allianceID;
	private string allianceName;
	private string allianceDesc;
	private string allianceStatus;
	private string leaderName;
	private int sigilId;
	private int allianceHonorPoints;
	private int warPoints;
	private int memberCount;
	private int warchiefCount;
	private List<mAllianceMemberInfo> membersList;

	/// <summary>
	/// Members are listed by rank, warlord first, and within a rank by honour points, highest
	/// first.
	/// </summary>
	public mAllianceDetailInfo(Dictionary<string,object> responseDict)
	{
		// Every alliance field below is read from this one block, not from the top level of the
		// reply.
		Dictionary<string,object> allianceDict = GenericHelper.GetDictionary("i486",responseDict);

		allianceID = GenericHelper.GetString("i451",allianceDict);
		allianceName = GenericHelper.GetString("i452",allianceDict);
		allianceDesc = GenericHelper.GetString("i454",allianceDict);
		allianceStatus = GenericHelper.GetString("i3295",allianceDict);
		leaderName = GenericHelper.GetString("i458",allianceDict);
		sigilId = GenericHelper.GetInt("i3457",allianceDict);
		allianceHonorPoints = GenericHelper.GetInt("i3298",allianceDict);
		warPoints = GenericHelper.GetInt("i455",allianceDict);
		memberCount = GenericHelper.GetInt("i456",allianceDict);
		// memberCount is the count the server sends; it is not taken from membersList, so the two
		// are kept apart.
		warchiefCount = GenericHelper.GetInt("i532",allianceDict);

		membersList = new List<mAllianceMemberInfo>();
		Dictionary<string,object> membersDict = GenericHelper.GetDictionary("i487",responseDict);
		// A reply without a member block leaves an empty list, so MembersList is never null.
		if (membersDict != null)
		{
			foreach (KeyValuePair<string,object> kvp in membersDict)
			{
				// Each member value is cast to a dictionary, and a value of any other type throws
				// InvalidCastException here.
				membersList.Add(new mAllianceMemberInfo((Dictionary<string,object>)kvp.Value));
			}
		}
		membersList.Sort((mAllianceMemberInfo obj1, mAllianceMemberInfo obj2) =>
		{
			// Lower rank numbers come first. For example, ranks 1 and 3 compare as -1, so rank 1
			// sorts ahead.
			if (obj1.Rank != obj2.Rank)
			{
				return obj1.Rank.CompareTo(obj2.Rank);
			}
			// The comparison is negated so higher points come first. For example, 500 against 200
			// gives 1, which becomes -1, so 500 sorts ahead.
			return (-1 * obj1.HonorPoints.CompareTo(obj2.HonorPoints));
		});
	}

	public string AllianceID
	{
		get{ return allianceID; }
	}

	public string AllianceName
	{
		get{ return allianceName; }
	}

	public string AllianceDesc
	{
		get{ return allianceDesc; }
		set{ allianceDesc = value; }
	}

	/// <summary>
	/// "1" open, "2" by request, "3" closed.
	/// </summary>
	public string AllianceStatus
	{
		get{ return allianceStatus; }
		set{ allianceStatus = value; }
	}

	public string LeaderName
	{
		get{ return leaderName; }
	}

	public int SigilId
	{
		get{ return sigilId; }
		set{ sigilId = value; }
	}

	public int AllianceHonorPoints
	{
		get{ return allianceHonorPoints; }
	}

	public int WarPointsInt
	{
		get{ return warPoints; }
	}

	public int MemberCount
	{
		get{ return memberCount; }
	}

	public int WarchiefCount
	{
		get{ return warchiefCount; }
	}

	public List<mAllianceMemberInfo> MembersList
	{
		get{ return membersList; }
	}
}
