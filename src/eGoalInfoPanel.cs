/*
 * Sends the goal info panel's close button click to the shared cGoals instance.
 */
using UnityEngine;

public class eGoalInfoPanel : MonoBehaviour
{
	#region Public properties and fields
	#endregion

	#region Button Click Event handlers
	public void CloseButtonClicked()
	{
		cGoals.Instance.CloseGoalInfoPanel();
	}
	#endregion
}
