/*
 * Passes the claim-reward button click to the shared cEventClaimReward singleton's server claim
 * call.
 */
using UnityEngine;

public class eEventClaimReward : MonoBehaviour {
	public void ClaimRewardClicked()
	{
		Singleton<cEventClaimReward>.Instance.ClaimRewardOnServer();
	}
}
