/*
 * Passes the goal held by the sibling rGoalCell to cGoals when the info button is clicked.
 */
using UnityEngine;

public class eGoalCell : MonoBehaviour
{
	#region Public properites and fields
	#endregion

	#region Button click events
	public void InfoButtonClicked()
	{
		mGoal goalModel = GetComponent<rGoalCell>().goalModel;
        
		cGoals.Instance.OpenGoalInfoPanel(goalModel);
	}
	#endregion
}
