using System.Collections.Generic;
using UnityEngine;

public class mGoalList
{
	
	public List<mGoal> activeGoals;
	public List<mGoal> activeGoalsToDisplay;
	public List<mGoal> completedGoals;

	/// <summary>
	/// The lists stay null here, so they must be assigned before any move.
	/// </summary>
	public mGoalList()
	{ 
	}
    
	/*
      Moves the provided goal from the active list to the completed list
   */
    public void MoveGoalToCompletedList(mGoal goal)
    {
        if(goal == null)
        {
            return;
        }

        // Remove returns false if the goal is not active, but the goal is still added, and it can
        // be added twice.
        activeGoals.Remove(goal);
        completedGoals.Add(goal);
    }
}
