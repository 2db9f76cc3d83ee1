/*
 * Fetches leaderboard data and claims league rewards with GET requests through cServer, showing
 * the loader while a request runs. A successful leaderboard response is split into five lists
 * stored on cLeaderboard, and an optional league reward is opened in a reward panel. When the
 * request came from a poll, the championship tab is also redrawn and the winners panel shown. The
 * poll flag is kept in a field so it is still available when the completion callback runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class cLeaderboardServer : Singleton<cLeaderboardServer>
{
   
   #region Constants
    /// <summary>
    /// Each URL is a prefix plus the player's unique id; claim requests also append "/" and the
    /// reward id.
    /// </summary>
    private const string GET_LEADERBOARDS_URL_STRING = "lb/f/";
    private const string CLAIM_REWARD_URL_STRING = "claim_reward/f/";
    #endregion Constants


    #region Fields

    /// <summary>
    /// Carries the isFromPoll argument through to the completion callback; a new request made
    /// before the old one completes overwrites it.
    /// </summary>
    private bool isCalledFromPoll;
    #endregion Fields


    #region Server calls

    #region Get Leaderboards
    public void GetLeaderboards(bool isFromPoll = false)
    {
        SNSLoader.Instance.Show(false);
        isCalledFromPoll = isFromPoll;
        string getLeaderboardsURLString = GET_LEADERBOARDS_URL_STRING + cData.Instance.GameData.UniqueId;
        cServer.Instance.SendGetRequest(getLeaderboardsURLString, GetLeaderboardsComplete, GetLeaderboardsFailed);
    }

    private void GetLeaderboardsComplete(Dictionary<string, object> responseDict)
    {
        string statusCode = GenericHelper.GetString("i8", responseDict);
        // Only the "5005" status is handled; any other status leaves the stored lists unchanged.
        if (statusCode != null && statusCode.Equals("5005"))
        {
            Dictionary<string, object> leaderboardDict = GenericHelper.GetDictionary("i322", responseDict);

            // All five lists are assigned before the view refresh and the panels below run.
            cLeaderboard.Instance.LeagueLeaderboardList = GenericHelper.GetList("i811", leaderboardDict);
            cLeaderboard.Instance.LeagueStarsLeaderboardList = GenericHelper.GetList("i812", leaderboardDict);
            cLeaderboard.Instance.TopPlayersLeaderboardList = GenericHelper.GetList("i810", leaderboardDict);
            cLeaderboard.Instance.TopAlliancesLeaderboardList = GenericHelper.GetList("i814", leaderboardDict);
            cLeaderboard.Instance.PreviousTournamentWinnersList = GenericHelper.GetList("i813", leaderboardDict);

            Dictionary<string, object> leagueRewardDict = GenericHelper.GetDictionary("i3470", responseDict);
            mLeagueReward leagueReward = null;
            if (leagueRewardDict != null)
            {
                // Only the first key of the reward dictionary is read, and it is passed into
                // mLeagueReward together with that entry's gem count and resources.
                string key = new List<string>(leagueRewardDict.Keys)[0];
                Dictionary<string, object> rewardDict = GenericHelper.GetDictionary(key, leagueRewardDict);
                int rewardInGems = GenericHelper.GetInt("i3471", rewardDict);
                Dictionary<string, object> resourcesDict = GenericHelper.GetDictionary("i3453", rewardDict);
                leagueReward = new mLeagueReward(resourcesDict, key, rewardInGems);
            }


            // A poll-triggered refresh redraws the championship tab before opening the winners
            // panel.
            if (isCalledFromPoll)
            {
                cLeaderboard.Instance.UpdateLeaderboardView();
                cChampionshipWinnersPanel.Instance.Open();
            }

            if (leagueReward != null)
            {
                cChampionshipRewardPanel.Instance.Open(leagueReward);
            }

            // League data is loaded only when neither the league nor the group equals "5010".
            if (cData.Instance.PlayerData.TournamentLeague != "5010" && cData.Instance.PlayerData.TournamentGroup != "5010")
            {
                cLeaderboard.Instance.LoadLeagueLeaderboard();
            }
            SNSLoader.Instance.Hide();     

        }
    }

    private void GetLeaderboardsFailed()
    {

    } 
    #endregion Get Leaderboards

    #region Claim Reward
    public void ClaimReward(string rewardId)
    {
        SNSLoader.Instance.Show(false);
        string leaderboardsURLString = CLAIM_REWARD_URL_STRING + cData.Instance.GameData.UniqueId + "/" + rewardId;
        cServer.Instance.SendGetRequest(leaderboardsURLString, ClaimRewardComplete, ClaimRewardFailed);
    }

    /// <summary>
    /// Hides the loader and the leaderboard glow and merges any returned user data, then shows a
    /// dialog with a localized title and fixed text.
    /// </summary>
    private void ClaimRewardComplete(Dictionary<string, object> responseDict)
    {
        SNSLoader.Instance.Hide();
        cHUD.Instance.ShowGlowOnLeaderboard(false);


        Dictionary<string, object> userDataDict = GenericHelper.GetDictionary("i4", responseDict);
        if (userDataDict != null)
        {
            cData.Instance.UpdateUserData(userDataDict, true);
        }

        string title = cLocale.Instance.GetString("KEY_CONGRATULATIONS");
        string text = "Reward Added";

        cCommonDialog.Instance.ShowText(title, text, cCommonDialog.dialogButtonType.Ok, null);
        


    }

    private void ClaimRewardFailed()
    {
       
    }
    #endregion Claim Reward
    #endregion Server calls
}
