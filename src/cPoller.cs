/*
 * Runs one server poll cycle. PollServer skips the request while a purchase, an earlier poll or
 * spy mode is active, and otherwise raises WaitingForPollResponse and asks cPollerServer to send
 * it. cPollerServer reports back through PollComplete or PollFailed, and both clear that flag so
 * the next PollServer call can go ahead. PollComplete hands sections of the response dictionary to
 * the gifts, inbox, user-data, tournament, leaderboard, reward and HUD singletons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using fastJSON;

public class cPoller : Singleton<cPoller>
{
    protected cPoller() { }
    public void PollServer()
    {
        if (Singleton<cData>.Instance.GameData.AppPurchaseInProgress || Singleton<cData>.Instance.GameData.WaitingForPollResponse || Singleton<cData>.Instance.GameData.IsSpyMode)
            return;

        // The flag is raised before the request goes out, so any call arriving while the response
        // is pending returns at the guard above.
        Singleton<cData>.Instance.GameData.WaitingForPollResponse = true;
        Singleton<cPollerServer>.Instance.Poll();
    }

    public void PollComplete(Dictionary<string, object> returnDict)
    {
        // Cleared before any handling, so a later poll is not blocked by what the rest of this
        // method does.
        Singleton<cData>.Instance.GameData.WaitingForPollResponse = false;
		
		string getNewVersion = GenericHelper.GetString("i3431", returnDict);
		if (getNewVersion != null && getNewVersion.Equals("5002"))
		{
			Singleton<cData>.Instance.GameData.IsPrepModeON = true;
		}

        // PollServer does not start a poll in spy mode; this check applies to spy mode being on
        // when the response is handled, and skips all supply and gift processing then.
        if (!Singleton<cData>.Instance.GameData.IsSpyMode)
        {
            Dictionary<string, object> suppliesDict = GenericHelper.GetObject("i542", returnDict) as Dictionary<string, object>;
            if (suppliesDict != null && suppliesDict.Count > 0)
            {
                Singleton<cGifts>.Instance.ProcessReceivedSupplies(suppliesDict);
            }
            //store received gifts
            Dictionary<string, object> receivedGiftsDict = GenericHelper.GetObject("i3325", returnDict) as Dictionary<string, object>;
            if (receivedGiftsDict != null && receivedGiftsDict.Count > 0)
            {
                Singleton<cGifts>.Instance.ProcessReceivedGifts(receivedGiftsDict);
            }
            Dictionary<string, object> receivedVipGiftsDict = GenericHelper.GetObject("i3324", returnDict) as Dictionary<string, object>;
            if (receivedVipGiftsDict != null && receivedVipGiftsDict.Count > 0)
            {
                Singleton<cGifts>.Instance.ProcessReceivedVipGifts(receivedVipGiftsDict);
            }
            Dictionary<string, object> receivedComeBackGiftsDict = GenericHelper.GetObject("i3476", returnDict) as Dictionary<string, object>;
            if (receivedComeBackGiftsDict != null && receivedComeBackGiftsDict.Count > 0)
            {
                Singleton<cGifts>.Instance.ProcessReceivedComeBackGifts(receivedComeBackGiftsDict);
            }
            // Expiry is checked on every handled response outside spy mode, even when no supplies
            // or gifts arrived.
            Singleton<cGifts>.Instance.CheckGiftSupplyExpiry();                        
        }        
        //new messages
        Dictionary<string, object> newMessages = GenericHelper.GetObject("i441", returnDict) as Dictionary<string, object>;
        if (newMessages != null && newMessages.Count > 0)
        {
            Singleton<cInbox>.Instance.AddNewMessages(newMessages);            
        }
        //news
        List<object> newsNotifyList = GenericHelper.GetObject("i147", returnDict) as List<object>;
        if (newsNotifyList != null && newsNotifyList.Count > 0)
        {
            Singleton<cInbox>.Instance.AddNews(newsNotifyList);            
        }

        //update user data
        Singleton<cData>.Instance.UpdateUserData(returnDict, true);
        // The glow follows only whether GetDictionary returned non-null; the dictionary's contents
        // are not inspected.
        Dictionary<string, object> ranksDict = GenericHelper.GetDictionary("i3470", returnDict);
        bool showGlow = false;
        if (ranksDict != null)
            showGlow = true;
        Singleton<cHUD>.Instance.ShowGlowOnLeaderboard(showGlow);

        //update tournament item amounts
        Singleton<cData>.Instance.GameData.Tournament.UpdateTournamentItems(GenericHelper.GetDictionary("i3469", returnDict));

        // The leaderboard is refreshed only while it is open and publishing results, and only for
        // the one group and league value tested below.
        if (Singleton<cLeaderboard>.Instance.IsOpen && Singleton<cLeaderboard>.Instance.IsPublishingResults)
        {
            if (Singleton<cData>.Instance.PlayerData.TournamentGroup == "5010"
                && Singleton<cData>.Instance.PlayerData.TournamentLeague == "5010")
            {
               Singleton<cLeaderboard>.Instance.GetLeaderboardAfterPoll();//there are no chances of a tournie result being shown
            }
        }

        Singleton<cEventClaimReward>.Instance.LoadUserRewards(returnDict);
        // Each countdown is stored one second above the server's value, for example 59 becomes 60.
        Singleton<cData>.Instance.GameData.NextEnergySec = GenericHelper.GetInt("i260", returnDict) + 1;
        Singleton<cData>.Instance.GameData.NextStaminaSec = GenericHelper.GetInt("i259", returnDict) + 1;
        Singleton<cData>.Instance.GameData.NextHealthSec = GenericHelper.GetInt("i258", returnDict) + 1;
        // Called last, after all game data above has been updated from the response.
        Singleton<cHUD>.Instance.PolarUpdates();
    }


    public void PollFailed()
    {
        Singleton<cData>.Instance.GameData.WaitingForPollResponse = false;
    }
}
