/*
 * Provides FailButtonClicked and SuccessButtonClicked handlers for UI buttons to call.
 */
using UnityEngine;

public class eButtonClicks : MonoBehaviour {
	
	public void FailButtonClicked()
	{
				
	}
	
	public void SuccessButtonClicked()
	{
		
	}
}
