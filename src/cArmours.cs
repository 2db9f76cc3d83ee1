/*
 * Drives the armour tab: Open waits one frame, then shows cArmoursView and hides the loader; after
 * a trade, the VIP market refreshes if open, otherwise the stored count and armour cards update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cArmours : Singleton<cArmours>
{
	protected cArmours () {}

	public void Open()
	{
		StartCoroutine(OpenCoroutine());
	}


	IEnumerator OpenCoroutine()
	{
		yield return null;
		Singleton<cArmoursView>.Instance.Open();
		Singleton<SNSLoader>.Instance.Hide();
	}

		
	public void ArmoursPurchasedOrSold(int itemId, int count, int maxCount)
	{
		if(Singleton<cVip>.Instance.isOpen)
		{
			 Singleton<cVip>.Instance.ReOpenVipMarket();
			Singleton<cVip>.Instance.RefreshLabels();
		}
		
		else
		{
			Singleton<cArmyMarket>.Instance.RefreshLabels();
			// Stored before UpdateItemCount, which reads this count for its sold-out check.
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Create(itemId, count);
			Singleton<cArmoursView>.Instance.UpdateItemCount(itemId, count, maxCount);
			Singleton<cArmoursView>.Instance.RefreshItemsCosts(true);
		}
	}

	public void Close()
	{
		Singleton<cArmoursView>.Instance.Close();
	}
}
