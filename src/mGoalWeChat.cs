/*
 * Goal built through mGoal's parameterless constructor, with its screenshot target stored in
 * completionCount.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class mGoalWeChat : mGoal
{
    public mGoalWeChat()
    {
    }

    public int totalScreenshotsToSend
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
