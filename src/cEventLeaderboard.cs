/*
 * Holds the leaderboard data for live-ops events and drives the leaderboard view. Open marks the
 * board open, asks the server for data and opens the view. The server's success handler stores
 * responseDict and userQualifiedEventDict here and then calls LoadEvent. LoadEvent shows prizes
 * for an announced event, or otherwise builds the player list sorted by score. ChangeEvent
 * switches the event index and reloads. Close resets the open flags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class cEventLeaderboard : Singleton<cEventLeaderboard>
{
	public List<mEventLeaderboard> playerList;
	public mEventLeaderboard  userEventData;
	public int playerPosition;
	public Dictionary<string,object> eventsLeaderboardDict;
	/// <summary>
	/// Per-event entry lists keyed by event id, set by the server success handler.
	/// </summary>
	public Dictionary<string,object> responseDict;
	/// <summary>
	/// Keyed by event id; holds the user's score and position for events where the user qualified.
	/// </summary>
	public Dictionary<string,object> userQualifiedEventDict;
	public bool isOpen;
	/// <summary>
	/// The qualified tag is set only on the first LoadEvent after opening; Close sets this back to
	/// true.
	/// </summary>
	public bool isFirstTimeLoadEvent = true;

	public void Open()
	{
		isOpen = true;
		Singleton<cEventLeaderboardServer>.Instance.GetEventLeaderboard();
		Singleton<cEventLeaderboardView>.Instance.Open();
	}

	public void LoadEvent ()
	{
		
		mEvent tempEvent = Singleton<cEvent>.Instance.GetCurrentEvent();
		// An announced event has no results yet, so its prizes are shown instead of a leaderboard.
		if(tempEvent.EventState == kLiveOps.EventState.Announced)
		{
			LoadEventPrizes();
		}
		else
		{
			LoadEventLeaderboard ();
		}
		Singleton<cEventClaimReward>.Instance.OpenEventClaim();
		
		if(isFirstTimeLoadEvent)
		{
			isFirstTimeLoadEvent = false;
			Singleton<cEventLeaderboardView>.Instance.SetUserQualifiedTag();
		}
		
	}
	public void ChangeEvent (int eventNo)
	{
		// The index is set before the calls that follow, which read the current event.
		Singleton<cEvent>.Instance.eventIndex = eventNo;
		Singleton<cLiveOpsHUD>.Instance.UpdateEventTimer();
		LoadEvent ();
		Singleton<cEventLeaderboardView>.Instance.SetEventLst(false);
		Singleton<cEventLeaderboardView>.Instance.LoadEventDetail ();
	}
	public void LoadEventLeaderboard ()
	{
		List<System.Object> objectList =  GenericHelper.GetList(Singleton<cEvent>.Instance.GetCurrentEvent().EventId,responseDict);
		playerList   = new List<mEventLeaderboard>();

		// Cleared so user data from a previously loaded event does not remain when the user has
		// not qualified for this one.
		userEventData =null;
		bool isUserExists = false;
		
		if(objectList!=null && objectList.Count >0)
		{
			
			for(int index =0; index <objectList.Count; index ++)
			{
				Dictionary<string,object> mTempLitDict= objectList[index] as Dictionary<string,object>;
				mEventLeaderboard mEventVO = new mEventLeaderboard( mTempLitDict);
				
				// The user's own server entry is skipped and only noted; it is replaced by the
				// entry built below. If the user is listed but not found in
				// userQualifiedEventDict, the user ends up absent from the list.
				if(mEventVO.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName))
				{
					isUserExists = true;
				}
				else
				{
				playerList.Add (mEventVO);
				}
			}
			if(Singleton<cEventLeaderboard>.Instance.userQualifiedEventDict!=null&&userQualifiedEventDict.ContainsKey(Singleton<cEvent>.Instance.GetCurrentEvent().EventId))
			{
				Dictionary<string,object> playerDataDict = new Dictionary<string, object>();
				
				// Builds the user's entry from local player data, using the same keys the server
				// entries use; score and position come from the qualified dictionary.
				playerDataDict.Add("i28",Singleton<cData>.Instance.PlayerData.Level);
				playerDataDict.Add("i3245",Singleton<cData>.Instance.PlayerData.HonourPts);
				playerDataDict.Add("i31",Singleton<cData>.Instance.PlayerData.PlayerName);
				playerDataDict.Add("i3457",Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);
				// A null alliance name is stored as an empty string.
				string allianceName = string.Empty;
				if(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName!=null)
				{
					allianceName = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
				}
				playerDataDict.Add("i452" ,allianceName);
				userEventData = new mEventLeaderboard (playerDataDict);
				Dictionary<string,object> tempDict = GenericHelper.GetDictionary(Singleton<cEvent>.Instance.GetCurrentEvent().EventId,userQualifiedEventDict);
				userEventData.Score = GenericHelper.GetInt("i3379",tempDict);
				userEventData.UserPosition= GenericHelper.GetInt("i3376",tempDict);
				playerPosition = userEventData.UserPosition;
				
				if(isUserExists)
				{
				playerList.Add (userEventData);
				}
			}
			SortPlayerListOnPoints();
			Singleton<cEventLeaderboardView>.Instance.PopulateScrollView();
			
		}
		else
		{
			// A missing or empty list for the event falls back to showing prizes.
			LoadEventPrizes();
		}
		
	}

	private void SortPlayerListOnPoints()
	{
		// Sorts by score, highest first; scores 50, 120 and 80 become 120, 80 and 50. The sort is
		// not stable, so entries with equal scores may change order.
		playerList.Sort(delegate(mEventLeaderboard a, mEventLeaderboard b) {
			int compareValue = b.Score.CompareTo(a.Score);
			return compareValue;
		});
	}

	public void LoadEventPrizes()
	{
		Singleton<cEventLeaderboardView>.Instance.LoadEventPrizes();
	}

	public void SetEventTime (string formattedTime)
	{
		Singleton<cEventLeaderboardView>.Instance.SetEventTime (formattedTime);
	}

	public void OpenEventFacebookPage ()
	{
		Application.OpenURL (Singleton<cEvent>.Instance.GetCurrentEvent ().FbURL);
	}

	public void Close ()
	{
		isOpen = false;
		// Reset so that the next Open sets the qualified tag again.
		isFirstTimeLoadEvent = true;
		Singleton<cEventLeaderboardView>.Instance.Close ();
		Singleton<cLiveOpsHUD>.Instance.StartChangeEventIconCoroutine(true);
	}
}
