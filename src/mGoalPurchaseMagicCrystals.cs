/*
 * Goal that reads subType from the dictionary's targetValue entry and exposes the base
 * completionCount as totalPurchasesToMake, so both names share one stored value.
 */
using System.Collections.Generic;
using UnityEngine;

public class mGoalPurchaseMagicCrystals : mGoal
{
    public int subType;

    public mGoalPurchaseMagicCrystals(Dictionary<string, object> dic, int itemId) : base(dic, itemId)
    {
        subType = GenericHelper.GetInt("targetValue", dic);
    }

    public int totalPurchasesToMake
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
