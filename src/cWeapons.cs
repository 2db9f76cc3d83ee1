/*
 * Opens and closes the weapon market view and reacts to weapon purchases or sales. Open waits one
 * frame before it builds the view and hides the loader. If the VIP market is open,
 * WeaponsPurchasedOrSold refreshes it. Otherwise it updates the army market labels, the stored
 * item count, the weapon card and its cost colors.
 */
using UnityEngine;
using System.Collections;

public class cWeapons : Singleton<cWeapons>
{

	protected cWeapons() {}

	//-----------------------------
	// Public methods
	//-----------------------------
	public void Open()
	{
		StartCoroutine(OpenCoroutine());
	}
	
	private IEnumerator OpenCoroutine()
	{
		yield return null;
		// Create weapon view 
		Singleton<cWeaponsView>.Instance.Open();
		
		Singleton<SNSLoader>.Instance.Hide();
		yield break;
	}
	
	public void WeaponsPurchasedOrSold(int itemId, int count, int maxCount)
	{
		if(Singleton<cVip>.Instance.isOpen)
		{
			Singleton<cVip>.Instance.ReOpenVipMarket();
			Singleton<cVip>.Instance.RefreshLabels();
		}
		else
		{
			Singleton<cArmyMarket>.Instance.RefreshLabels();
			
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Create(itemId, count);
			Singleton<cWeaponsView>.Instance.UpdateItemCount(itemId, count, maxCount);
			
			Singleton<cWeaponsView>.Instance.RefreshItemsCosts(true);
		}
	}
	
	public void Close()
	{
		Singleton<cWeaponsView>.Instance.Close();
	}
}
