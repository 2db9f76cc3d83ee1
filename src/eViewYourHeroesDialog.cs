// UI Script
using UnityEngine;

public class eViewYourHeroesDialog : MonoBehaviour 
{
	/// <summary>
	/// Close button handler; closing pops the dialog from the view stack and destroys it.
	/// </summary>
	public void CloseButtonTapped()
	{
		Singleton<cViewYourHeroesDialog>.Instance.Close ();
	}
}
