/*
 * Goal that keeps its gift target in the base completionCount through totalGiftsToSend and reads a
 * day count from targetValue.
 */
using System.Collections.Generic;
using UnityEngine;

public class mGoalSendGifts : mGoal
{
  public int totaldaysToSendGifts;
  
  public mGoalSendGifts(Dictionary<string, object> dic, int itemId) : base(dic, itemId)
  {
    totalGiftsToSend = GenericHelper.GetInt("completionCount", dic);
    totaldaysToSendGifts = GenericHelper.GetInt("targetValue", dic);
    // This runs after the read, so any value below 1 becomes 1: 0 or -3 give 1, while 5 stays 5.
    totaldaysToSendGifts = totaldaysToSendGifts < 1 ? 1 : totaldaysToSendGifts; //We need atleast 1 day settings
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
