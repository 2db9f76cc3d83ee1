/*
 * Goal type that adds nothing to mGoal beyond passing the dictionary and id.
 */
using System.Collections.Generic;
using UnityEngine;

public class mGoalEmail : mGoal
{
    public mGoalEmail(Dictionary<string, object> dic, int itemId) : base(dic, itemId)
    {
    }
}
