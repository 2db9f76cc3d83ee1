/*
 * Starts the animated close of the hero detail popup when its close button is tapped.
 */
using UnityEngine;

public class eHeroDetailView : MonoBehaviour
{	
	public void CloseButtonTapped()
	{
		cHeroDetailView.Instance.PackupDetails();
	}
}
