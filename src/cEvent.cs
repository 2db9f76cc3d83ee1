/*
 * Builds a list of live events from the loading response and marks each one as announced, started
 * or ended against the synced game clock. It then decides whether the HUD entry opens the event
 * leaderboard or the reward-claim panel. LoadLiveOpsEvents must run before LaunchEvent, because
 * LaunchEvent uses the event list and the old-reward list that the claim-reward loader fills at
 * the end of that same call.
 */
using System.Collections.Generic;
using UnityEngine;

public class cEvent : Singleton<cEvent>
{

    /// <summary>
    /// Parsed events, one per entry of the response dictionary; LoadLiveOpsEvents appends to the
    /// list without clearing it.
    /// </summary>
    public List<mEvent> eventsDataLst = new List<mEvent>();
    public int eventIndex;
    public Dictionary<string, Texture> eventImagesCache;

    public void LoadLiveOpsEvents()
    {
        Dictionary<string, object> liveEventsDict = GenericHelper.GetDictionary("i3355", Singleton<cLoading>.Instance.ecResponseDict);
        if (liveEventsDict != null)
        {
            foreach (KeyValuePair<string, object> eventData in liveEventsDict)
            {
                eventsDataLst.Add(new mEvent(eventData, 60));
            }
        }

        // Rewards are loaded after the event list is filled, because LoadUserRewards compares each
        // reward ID with eventsDataLst to find rewards from events that are no longer live.
        Singleton<cEventClaimReward>.Instance.LoadUserRewards(Singleton<cLoading>.Instance.ecResponseDict);
    }

    public void LaunchEvent()
    {
        if (eventsDataLst.Count > 0)
        {
            // States are refreshed first, so the HUD shows the event against the current clock.
            UpdateEventState();
            Singleton<cLiveOpsHUD>.Instance.ShowEventOnHud(true);
        }
        else if (Singleton<cEventClaimReward>.Instance.oldClaimRewardList != null && Singleton<cEventClaimReward>.Instance.oldClaimRewardList.Count > 0)
        {
            Singleton<cLiveOpsHUD>.Instance.ShowEventOnHud(false);
        }
    }

    public void LoadEvent()
    {
        Singleton<cLiveOpsHUD>.Instance.StopChangeEventIconCoroutine();
        if (eventsDataLst != null && eventsDataLst.Count > 0)
        {
            Singleton<cEventLeaderboard>.Instance.Open();
        }
        else
        {
            Singleton<cEventClaimReward>.Instance.OpenEventClaim();
        }
    }

    public void UpdateEventState()
    {
        foreach (mEvent eventData in eventsDataLst)
        {
            // Elapsed time is GameTimer minus GameServerTimeAtSync. With GameTimer 1400 and sync
            // 1000, elapsed is 400: an EndTime of 500 gives 100 > 0, so the event has not ended; a
            // StartTime of 300 gives -100 <= 0, so it is Started.
            if (eventData.EndTime - (Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync) <= 0)
            {
                eventData.EventState = kLiveOps.EventState.Ended;
            }
            else if (eventData.StartTime - (Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync) <= 0)
            {
                eventData.EventState = kLiveOps.EventState.Started;
            }
            else
            {
                eventData.EventState = kLiveOps.EventState.Announced;
            }
        }
    }

    public mEvent GetCurrentEvent()
    {
        if (eventsDataLst != null)
        {
            // eventIndex must be a valid index into the list; it is not checked here.
            return eventsDataLst[eventIndex];
        }
        return null;
    }
}
