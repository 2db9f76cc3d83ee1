/*
 * Relays the goals panel's close button and its active and completed tab clicks to the matching
 * methods on the shared cGoals instance.
 */
using UnityEngine;

public class eGoalsPanel : MonoBehaviour
{
	#region Public properites and fields
	
	#endregion

	#region Button click event handlers
	public void CloseButtonClicked()
	{
		cGoals.Instance.CloseGoalsPanel();
	}

	public void ActiveGoalsTabClicked()
	{
		cGoals.Instance.ActiveGoalsTabClicked();
	}

	public void CompletedGoalsTabClicked()
	{ 
		cGoals.Instance.CompletedGoalsTabClicked();
	}
    #endregion
}
