/*
 * Forwards the close button tap to the leagues info panel singleton.
 */
using UnityEngine;

public class eLeaguesInfoPanel : MonoBehaviour 
{
	public void CloseButtonTapped()
	{
		Singleton<cLeaguesInfoPanel>.Instance.Close();
	}
}
