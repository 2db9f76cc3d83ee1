/*
 * Sends the completion panel's close click to cGoals, passing this panel's own GameObject.
 */
using UnityEngine;

public class eGoalCompletionPanel : MonoBehaviour
{
	#region Public properites and fields
	#endregion

	#region Button event handlers
	public void CloseButtonClicked()
	{
		cGoals.Instance.CloseGoalCompletionPanel(gameObject);
	}
	#endregion
}
