/*
 * Describes one rank band of event rewards: MinRank and MaxRank bound the band, and UserPrizeList
 * holds its prizes as mEventPrize objects built from fixed keys.
 */
using UnityEngine;
using System.Collections.Generic;

public class mUserRewardInfo {
	int minRank;
	int maxRank;
	List<mEventPrize> userPrizeList;
	
	public mUserRewardInfo (Dictionary<string, object> userRewardDict)
	{
		MinRank = GenericHelper.GetInt("i3366", userRewardDict);
		MaxRank = GenericHelper.GetInt("i3367", userRewardDict);
		
		// The list always gets exactly three entries, one for each fixed prize key, in that key
		// order. The property and the field refer to the same list, so the adds below land in
		// UserPrizeList.
		UserPrizeList = new List<mEventPrize>();
		userPrizeList.Add(new mEventPrize(GenericHelper.GetDictionary("i3370", userRewardDict)));
		userPrizeList.Add(new mEventPrize(GenericHelper.GetDictionary("i3371", userRewardDict)));
		userPrizeList.Add(new mEventPrize(GenericHelper.GetDictionary("i3372", userRewardDict)));
	}

	#region Public Variables
	public int MinRank {
		get {
			return minRank;
		}
		set {
			minRank = value;
		}
	}

	public int MaxRank {
		get {
			return maxRank;
		}
		set {
			maxRank = value;
		}
	}
	
	public List<mEventPrize> UserPrizeList {
		get {
			return userPrizeList;
		}
		set {
			userPrizeList = value;
		}
	}
	#endregion
}
