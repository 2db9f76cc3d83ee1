/*
 * Receives the completion dialog's button events and forwards each one to the cHubCompletionView
 * singleton to advance its reward steps.
 */
using UnityEngine;

public class eHubCompletionView : MonoBehaviour
{
	public void Close ()
	{
		Singleton<cHubCompletionView>.Instance.Close ();
	}

	public void ChestTapped ()
	{
		Singleton<cHubCompletionView>.Instance.OpenChest ();
	}

	public void RewardGemTapped ()
	{
		Singleton<cHubCompletionView>.Instance.ShowRewardedHero ();
	}

	public void RewardHeroTapped ()
	{
		Singleton<cHubCompletionView>.Instance.CheckForReward ();
	}
}
