/*
 * Describes one reward the player can claim. The entry key becomes RewardId, and the value
 * dictionary gives the player's rank, a localized event-name dictionary and two image names. The
 * constructor asks cWebTextureUpdates to search the cache for both images, and after that the
 * properties give plain get/set access.
 */
using UnityEngine;
using System.Collections.Generic;

public class mEventClaimRewardInfo : MonoBehaviour {
	string rewardId;
	
	Dictionary<string,object> eventName;
	
	string eventTitleImage;
	string hudImage;
	
	int playerRank;
	
	public mEventClaimRewardInfo(KeyValuePair <string,object> eventRewardDict)
	{
		// The as-cast yields null when the entry value is not a Dictionary<string,object>, and
		// that null is what each lookup below receives.
		Dictionary<string,object> rewards = eventRewardDict.Value as Dictionary<string,object>;
		RewardId = eventRewardDict.Key;
		PlayerRank = GenericHelper.GetInt("i3376", rewards);
		eventName = GenericHelper.GetDictionary("i3434", rewards);
		EventTitleImage = GenericHelper.GetString("i3357", rewards);
		HudImage = GenericHelper.GetString("i3356", rewards);
		
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(EventTitleImage);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(HudImage);
	}

	#region Public Variables
	public string RewardId {
		get {
			return rewardId;
		}
		set {
			rewardId = value;
		}
	}
	
	public Dictionary <string,object> EventName {
		get {
			return eventName;
		}
		
		set {
			eventName = value;
		}
	}

	public int PlayerRank {
		get {
			return playerRank;
		}
		
		set {
			playerRank = value;
		}
	}
	
	public string EventTitleImage {
		get {
			return eventTitleImage;
		}
		
		set {
			eventTitleImage = value;
		}
	}
	
	public string HudImage {
		get {
			return hudImage;
		}
		
		set {
			hudImage = value;
		}
	}
	#endregion
}
