/*
 * Goal whose message target is kept in the base completionCount through totalMessagesToSend.
 */
using System.Collections.Generic;
using UnityEngine;

public class mGoalGuildMessage : mGoal
{
    /// <summary>
    /// Starts at Any, and the constructor leaves it unchanged.
    /// </summary>
    public AllianceMemberType senderType = AllianceMemberType.Any;
    public mGoalGuildMessage(Dictionary<string, object> dic, int itemId) : base(dic, itemId)
    {
    }

    public int totalMessagesToSend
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
