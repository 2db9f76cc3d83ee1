/*
 * Holds one live event parsed from a server key/value entry. The key becomes the event id, and the
 * value dictionary supplies the times, the localized title and description dictionaries, the
 * colors and the image names. The constructor also builds the top-prize list of mEventPrize and
 * the rank-band reward list of mUserRewardInfo from a nested rewards dictionary. It then asks
 * cWebTextureUpdates to search for each image and load it from cache. After construction the
 * properties are plain get/set pairs that callers may overwrite, and EventState keeps its default
 * until something assigns it.
 */
using UnityEngine;
using static kLiveOps;
using System.Collections.Generic;

public class mEvent 
{
	string eventId;
	int startTime;
	int endTime;
	
	Dictionary<string,object> title;
	Dictionary<string,object> description;
	string eventCardColor;
	string eventTitleBgColor;
	string fbURL;
	string hudImage;
	string titleImage;
	string eventBannerImage;
	string headingStyleImage;
	string scoreImage;
	
	List<mEventPrize> eventTopPrizesList;
	
	List<mUserRewardInfo> userRewardList;
	
	EventState eventState;

	public mEvent (KeyValuePair<string,object> entry, int test)
	{
		// entry.Value is cast with as, so a value that is not a Dictionary<string,object> leaves
		// this null for every lookup below.
		Dictionary<string,object> liveEventDictionary = entry.Value as Dictionary <string,object>;
		
		EventId = entry.Key;
		StartTime = GenericHelper.GetInt("i5011", liveEventDictionary);
		EndTime = GenericHelper.GetInt("i5012", liveEventDictionary);
		title = GenericHelper.GetDictionary("i3434", liveEventDictionary);
		Description = GenericHelper.GetDictionary("i3435", liveEventDictionary);
		FbURL = GenericHelper.GetString("i3362", liveEventDictionary);
		EventCardColor = GenericHelper.GetString ("i3374", liveEventDictionary);
		EventTitleBgColor = GenericHelper.GetString ("i3374", liveEventDictionary);
		HudImage = GenericHelper.GetString("i3356", liveEventDictionary);
		TitleImage = GenericHelper.GetString("i3357", liveEventDictionary);
		EventBannerImage = GenericHelper.GetString("i3358", liveEventDictionary);
		ScoreImage = GenericHelper.GetString("i3360", liveEventDictionary);
		HeadingStyleImage = GenericHelper.GetString("i3359", liveEventDictionary);
		
		// The top prizes and the per-rank rewards are both read from this nested dictionary, not
		// from the event dictionary itself.
		Dictionary<string,object> userEventLeaderboardRewardsDictionary = GenericHelper.GetDictionary("i3369", liveEventDictionary);
		
		List<object> topPrizesList = GenericHelper.GetList("i3368", userEventLeaderboardRewardsDictionary);
		
		EventTopPrizesList = new List<mEventPrize>();
		
		// The foreach casts each list element to Dictionary<string,object>, so an element of
		// another non-null type throws InvalidCastException. The prizes keep the list's order.
		foreach(Dictionary <string,object> prize in topPrizesList)
		{
			EventTopPrizesList.Add(new mEventPrize(prize));
		}
		
		Dictionary<string,object> userReward = GenericHelper.GetDictionary("i3375", userEventLeaderboardRewardsDictionary);
		UserRewardList = new List<mUserRewardInfo>();
		// Only the values of this dictionary are used and its keys are dropped. The order follows
		// dictionary enumeration, so rank bands are not sorted here. A value that is not a
		// dictionary reaches mUserRewardInfo as null.
		foreach(KeyValuePair<string,object> pair in userReward)
		{
			UserRewardList.Add(new mUserRewardInfo(pair.Value as Dictionary <string,object>));
		}
		
		// The five image lookups start once per event at parse time, before any view reads the
		// image names.
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(this.HudImage);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(this.TitleImage);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(this.ScoreImage);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(this.EventBannerImage);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(this.HeadingStyleImage);
	}

	#region Public Variables
	public string EventId {
		get {
			return eventId;
		}
		set {
			eventId = value;
		}
	}
	
	public int StartTime {
		get {
			return startTime;
		}
		set {
			startTime = value;
		}
	}
	
	public int EndTime {
		get {
			return endTime;
		}
		set {
			endTime = value;
		}
	}

	public Dictionary<string,object> Title {
		get {
			return title;
		}
		set {
			title = value;
		}
	}

	public Dictionary<string,object> Description {
		get {
			return description;
		}
		set {
			description = value;
		}
	}
	
	public string EventCardColor {
		get {
			return eventCardColor;
		}
		set {
			eventCardColor = value;
		}
	}
	
	public string EventTitleBgColor {
		get {
			return eventTitleBgColor;
		}
		set {
			eventTitleBgColor = value;
		}
	}
	
	public string FbURL {
		get {
			return fbURL;
		}
		set {
			fbURL = value;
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
	
	public string TitleImage {
		get {
			return titleImage;
		}
		set {
			titleImage = value;
		}
	}
	
	public string HeadingStyleImage {
		get {
			return headingStyleImage;
		}
		set {
			headingStyleImage = value;
		}
	}
	
	public string EventBannerImage {
		get {
			return eventBannerImage;
		}
		set {
			eventBannerImage = value;
		}
	}
	
	public string ScoreImage {
		get {
			return scoreImage;
		}
		set {
			scoreImage = value;
		}
	}
	
	public List<mEventPrize> EventTopPrizesList {
		get {
			return eventTopPrizesList;
		}
		set {
			eventTopPrizesList = value;
		}
	}
	
	public List<mUserRewardInfo> UserRewardList {
		get {
			return userRewardList;
		}
		set {
			userRewardList = value;
		}
	}
	
	public EventState EventState {
		get {
			return eventState;
		}
		set {
			eventState = value;
		}
	}
	
	#endregion
}
