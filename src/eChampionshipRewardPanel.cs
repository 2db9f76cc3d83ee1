/*
 * Forwards the claim button tap to the championship reward panel singleton.
 */
using UnityEngine;

public class eChampionshipRewardPanel : MonoBehaviour 
{
	public void ClaimButtonTapped()
	{
		Singleton<cChampionshipRewardPanel>.Instance.ClaimReward();
	}
}
