/*
 * Keeps the player's goal lists in goalsModel and passes panel and tab actions on to the
 * cGoalsView singleton. Init must run before goals are loaded, because it replaces goalsModel with
 * empty lists. CreateFilteredActiveGoalsListToDisplay picks the active goals to show and counts
 * the unseen ones, using the seen flags kept in cPlayerPrefs.ActiveGoalsDictionary.
 * CloseGoalsPanel sets every stored flag to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class cGoals : Singleton<cGoals>
{
	public mGoalList goalsModel;
	/// <summary>
	/// Number of shown goals whose seen flag is false or absent;
	/// CreateFilteredActiveGoalsListToDisplay resets it to zero and counts again.
	/// </summary>
	public int countOfNewGoals;
	private Dictionary<string, mGoal> activeGoalsDictionary;

	protected cGoals() 
	{
	}

	public void Init()
	{
		countOfNewGoals = 0;
		goalsModel = new mGoalList();
		goalsModel.activeGoals = new List<mGoal>();
		goalsModel.activeGoalsToDisplay = new List<mGoal>();
		goalsModel.completedGoals = new List<mGoal>();
	}

	/// <summary>
	/// True when itemType equals the numeric value of a declared GoalType member.
	/// </summary>
	public static bool IsGoal(int itemType)
    {
        return Enum.IsDefined(typeof(GoalType),itemType);
    }
	
	public void OpenGoalsPanel()
	{
		Singleton<cGoalsView>.Instance.OpenGoalsPanel();
	}

	public void CloseGoalsPanel()
	{
		Dictionary<string, object> activeGoalsDictionary = Singleton<cPlayerPrefs>.Instance.ActiveGoalsDictionary;
		if(activeGoalsDictionary != null && activeGoalsDictionary.Count > 0)
		{
			// The keys are copied first so that no value is written while the dictionary's own key
			// collection is being enumerated.
			List<string> keys = new List<string>(activeGoalsDictionary.Keys);
			for(int count = 0; count < keys.Count; count++){
				activeGoalsDictionary[keys[count]] = true;
			}
			
			Singleton<cPlayerPrefs>.Instance.ActiveGoalsDictionary = activeGoalsDictionary;
		}
		
		Singleton<cGoalsView>.Instance.CloseGoalsPanel();
	}
	
	public void OpenGoalInfoPanel(mGoal goalModel)
	{
		Singleton<cGoalsView>.Instance.OpenGoalInfoPanel(goalModel);
	}
	
	public void CloseGoalInfoPanel()
	{
		Singleton<cGoalsView>.Instance.CloseGoalInfoPanel();
	}
	
	public void OpenGoalCompletionPanel(mGoal goalModel)
	{
		Singleton<cGoalsView>.Instance.OpenGoalCompletionPanel(goalModel);
	}

	public void CloseGoalCompletionPanel(GameObject goalCompletionPanel)
	{
		Singleton<cGoalsView>.Instance.CloseGoalCompletionPanel(goalCompletionPanel);
	}
	
	public void ActiveGoalsTabClicked()
	{
		Singleton<cGoalsView>.Instance.ActiveGoalsTabClicked();
	}
	
	public void CompletedGoalsTabClicked()
	{
		Singleton<cGoalsView>.Instance.CompletedGoalsTabClicked();
	}

	/// <summary>
	/// Shows one goal per categoryCode. The first goal in activeGoals order whose unlockLevel is at
	/// or below the player's level claims its category. A locked goal claims nothing, so with A
	/// (category 1, unlockLevel 5) listed before B (category 1, unlockLevel 1) and a player at
	/// level 3, B is shown.
	/// </summary>
	public void CreateFilteredActiveGoalsListToDisplay(){
		
		List<mGoal> activeGoals = Singleton<cGoals>.Instance.goalsModel.activeGoals;
		List<GoalCategory> goalCategoryList = new List<GoalCategory>();
        
		Dictionary<string, object> goalsDict = new Dictionary<string, object>();

		//Get goalsDict from Player prefs.
		Dictionary<string, object> displayedGoalDict = Singleton<cPlayerPrefs>.Instance.ActiveGoalsDictionary;
		
		countOfNewGoals = 0;
		Singleton<cGoals>.Instance.goalsModel.activeGoalsToDisplay.Clear();

		foreach (mGoal goal in activeGoals) {
			
			//If the goal category is already been displayed...we don't have to add that to the list of Goal shown.
			//Also, the goal level should be less than equal to the player level else it's not shown.
			if(goal.unlockLevel <= Singleton<cData>.Instance.PlayerData.Level && !goalCategoryList.Contains(goal.categoryCode))
			{
				goalCategoryList.Add(goal.categoryCode);
				Singleton<cGoals>.Instance.goalsModel.activeGoalsToDisplay.Add(goal);
				
				if(displayedGoalDict.ContainsKey(goal.itemId.ToString()))
				{
					bool getBool = GenericHelper.GetBool(goal.itemId.ToString(),displayedGoalDict);
					goalsDict.Add(goal.itemId.ToString(), getBool);
					
					if(!getBool){
						countOfNewGoals ++;
					}
				}
				else
				{
					goalsDict.Add(goal.itemId.ToString(), false);
					countOfNewGoals ++;
				}
			}
		}
		
		// goalsDict holds flags only for the goals shown now, and it replaces the stored
		// dictionary only when at least one shown goal is unseen.
		if(countOfNewGoals>0){
			Singleton<cPlayerPrefs>.Instance.ActiveGoalsDictionary = goalsDict;
		}
	}

    /// <summary>
    /// Only activeGoals is searched, so a goal that has moved to completedGoals does not count.
    /// </summary>
    public bool isGoalAvailable(GoalType type)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; ++count)
        {
            mGoal tempGoal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
            if (tempGoal.type == type)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Sorts the list in place by ascending sortOrder, then by categoryCode when sortOrder ties.
	/// </summary>
	public void SortForCategoryAndOrder(List<mGoal> activeGoals)
	{		
		activeGoals.Sort(delegate(mGoal a, mGoal b)
        {
        	int compare = a.sortOrder.CompareTo(b.sortOrder);
            if (compare == 0)
                compare = a.categoryCode.CompareTo(b.categoryCode);

			return compare;
         });
	}
}
