/*
 * Goal whose totalGiftsToSend property reads and writes the base completionCount, while the
 * constructor only passes the dictionary and id to mGoal.
 */
using System.Collections.Generic;
using UnityEngine;

public class mGoalSendGiftsBack : mGoal
{
    public mGoalSendGiftsBack(Dictionary<string, object> dic, int itemId) : base(dic, itemId)
    {
    }

    public int totalGiftsToSend
    {
        get
        {
            return completionCount;
        }
        set
        {
            completionCount = value;
        }
    }
}
