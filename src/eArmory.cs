/*
 * Armory tab button handlers that pass a sort type to cArmory.ChangeView or open the army market.
 */
using UnityEngine;

public class eArmory : MonoBehaviour 
{
	public void SortByAttack()
	{
		Singleton<cArmory>.Instance.ChangeView(cArmory.SortType.attack);
	}

	public void SortByDefence()
	{
		Singleton<cArmory>.Instance.ChangeView(cArmory.SortType.defence);
	}

	public void SortBySpare()
	{
		Singleton<cArmory>.Instance.ChangeView(cArmory.SortType.spare);
	}

	public void OpenMarkret()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.armyMarket);
	}
}
