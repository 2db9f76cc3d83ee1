/*
 * Routes taps on the gem, hero and item reward slots of the bought-pack panel to the matching
 * methods of the cItemPackBoughtPanelView singleton, and holds no state itself.
 */
using UnityEngine;
public class eItemPackBoughtPanel : MonoBehaviour 
{
	public void RewardGemTapped()
	{
		Singleton<cItemPackBoughtPanelView>.Instance.ShowRewardGem();
	}
	
	public void RewardHeroTapped()
	{
		Singleton<cItemPackBoughtPanelView>.Instance.CheckForHeroReward();
	}
	
	public void RewardItemTapped()
	{
		Singleton<cItemPackBoughtPanelView>.Instance.CheckForReward();
	}
}
