using System.Collections.Generic;

/// <summary>
/// One member of an alliance ("i487" entries of the alliance info).
/// </summary>
public class mAllianceMemberInfo
{
	private string playerName;
	private int level;
	private int honorPoints;
	private int rank;
	private string rankTitle;
	private string rankBadgeSpriteName;

	/// <summary>
	/// The title and badge follow from the rank and the honour points, as for the own player.
	/// </summary>
	public mAllianceMemberInfo(Dictionary<string,object> memberDataDictionary)
	{
		playerName = GenericHelper.GetString("i31",memberDataDictionary);
		level = GenericHelper.GetInt("i28",memberDataDictionary);
		honorPoints = GenericHelper.GetInt("i3245",memberDataDictionary);
		rank = GenericHelper.GetInt("i484",memberDataDictionary);

		Singleton<cAllianceUtills>.Instance.SetTitleAndRank(rank, honorPoints, out rankTitle, out rankBadgeSpriteName);
	}

	public string PlayerName
	{
		get{ return playerName; }
	}

	public int Level
	{
		get{ return level; }
	}

	public int HonorPoints
	{
		get{ return honorPoints; }
	}

	/// <summary>
	/// 1 warlord, 2 warchief, 3 member.
	/// </summary>
	public int Rank
	{
		get{ return rank; }
	}

	public string RankTitle
	{
		get{ return rankTitle; }
	}

	public string RankBadgeSpriteName
	{
		get{ return rankBadgeSpriteName; }
	}
}
