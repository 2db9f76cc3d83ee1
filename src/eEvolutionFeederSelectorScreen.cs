// UI Script
using UnityEngine;

public class eEvolutionFeederSelectorScreen : MonoBehaviour 
{
	/// <summary>
	/// Close button handler; it only asks the evolution feeder screen to close.
	/// </summary>
	public void CloseButtonTapped()
	{
		Singleton<cEvolutionFeederSelectorScreen>.Instance.Close ();
	}
}
