/*
 * Starts a purchase for the clicked market cell when it is unlocked, with no sound and no tutorial
 * checks.
 */
using UnityEngine;

public class eMarketBoostExpandItemClick : MonoBehaviour
{

	rMarketItem itemRef;

	public void Start()
	{
		itemRef = gameObject.GetComponent<rMarketItem>(); 
	}

	public void OnClick()
	{
		if (itemRef.isLocked)
		{
			return;
		}
		
		Singleton<cMarketPurchase>.Instance.BeginPurchase(itemRef.ItemId,itemRef.ItemType);
	}
}
