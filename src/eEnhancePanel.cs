/*
 * Forwards taps on the hero slot, feeder slot and enhance button to the cEnhancePanel singleton.
 */
using UnityEngine;

public class eEnhancePanel : MonoBehaviour
{
	public void HeroToBeEnhancedTapped()
	{
		cEnhancePanel.Instance.SelectHeroToBeEnhanced();
	}

	public void FeederTapped()
	{
		cEnhancePanel.Instance.SelectFeedersForEnhancement();
	}

	public void EnhanceButtonTapped()
	{
		cEnhancePanel.Instance.BeginEnhancement();
	}
}
