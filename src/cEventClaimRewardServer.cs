/*
 * Sends the claim request for one reward and relays success to cEventClaimReward. On success it
 * hides the loader, applies the reward, and then refreshes user data from the response's "i4"
 * block if that block is present.
 */
using System.Collections.Generic;

public class cEventClaimRewardServer : Singleton<cEventClaimRewardServer>
{
    private const string EVENT_CLAIM_REWARD = "claim_reward/f2/";

    public void EventClaimReward(string rewardId)
    {
        Singleton<SNSLoader>.Instance.Show(false);
        // The path is the prefix, the game's UniqueId, a slash, and the reward ID; UniqueId "abc"
        // and reward "r1" give "claim_reward/f2/abc/r1".
        string url = EVENT_CLAIM_REWARD + Singleton<cData>.Instance.GameData.UniqueId + "/" + rewardId;
        Singleton<cServer>.Instance.SendGetRequest(url, EventClaimRewardComplete, EventClaimRewardFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void EventClaimRewardComplete(Dictionary<string, object> responseDict)
    {
        Singleton<SNSLoader>.Instance.Hide();
        // The reward is applied before the user data is refreshed.
        Singleton<cEventClaimReward>.Instance.EventClaimRewardCompleteOnServer(responseDict);
        Dictionary<string, object> userData = GenericHelper.GetDictionary("i4", responseDict);
        if (userData != null)
        {
            Singleton<cData>.Instance.UpdateUserData(userData, true);
        }
    }

    public void EventClaimRewardFailed()
    {
    }
}
