/*
 * Holds a public list of event claim rewards; Open, LoadEventReward and Close have empty bodies
 * and have no effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class cEventReward : Singleton<cEventReward> {

	public List<mEventClaimRewardInfo> eventRewardList;

	public void Open()
    {
    }
    public void LoadEventReward(Dictionary<string,object> eventRewardDict)
    {
       
    }

    public void Close()
    {
        
    }
}
