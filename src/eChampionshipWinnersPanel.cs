/*
 * Forwards the close button tap to the championship winners panel singleton.
 */
using UnityEngine;

public class eChampionshipWinnersPanel : MonoBehaviour 
{
	public void CloseButtonTapped()
	{
		Singleton<cChampionshipWinnersPanel>.Instance.Close();
	}
}
