/*
 * Keeps a min-heap of (priority, banner type) pairs for the market and shows only the banner at
 * the top. It works like the special icon queue: this list is handed to the shared cPriorityQueue
 * for every operation, and InitializePriorityQueue must run first. Only the item pack and gem sale
 * types show anything.
 */
using UnityEngine;
using System.Collections.Generic;
public class cMarketBannerPriorityQueue : Singleton<cMarketBannerPriorityQueue>{
	List<KeyValuePair<int,string>> marketBannerPriorityHeap;
	string currentlyPeekedTopPriortyBannerType;

	public void InitializePriorityQueue()
	{
		marketBannerPriorityHeap = new List<KeyValuePair<int, string>> ();
	}
	public void Enqueue(int priority,string bannerType)
	{
		cPriorityQueue.Instance.Enqueue (priority, bannerType, marketBannerPriorityHeap);
	}

	public void Dequeue()
	{
		cPriorityQueue.Instance.DequeueValue (marketBannerPriorityHeap);
	}

	public string PeekValue()
	{
		return cPriorityQueue.Instance.PeekValue (marketBannerPriorityHeap);
	}

	public string CurrentlyPeekedTopPriortyBannerType
	{
		set{ currentlyPeekedTopPriortyBannerType=value;}
		get{ return currentlyPeekedTopPriortyBannerType;}
	}

	public void ShowBannerOnPriority()
	{
		string bannerTypeOnTop= PeekValue ();
		// An unchanged top type returns early. Otherwise the old banner is hidden and the new type
		// is recorded, even if its data check below fails.
		if(bannerTypeOnTop.Equals(currentlyPeekedTopPriortyBannerType))
			return;
		
		HideBannerOnPriority ();
		currentlyPeekedTopPriortyBannerType = bannerTypeOnTop;

		if (bannerTypeOnTop == "ICON_TYPE_ITEM_PACK")
		{	
			if (cData.Instance.GameData.CurrentlyEnabledItemPack != null) 
				cLiveOpsHUD.Instance.ShowItemPackBanner (true);
		}
		else if (bannerTypeOnTop == "ICON_TYPE_GEM_SALE")
		{
			if (cData.Instance.GameData.SalesItem != null && cData.Instance.GameData.SalesItem.RemainingTime>0) 
				cLiveOpsHUD.Instance.ShowSalesBanner(true);
		}
	}

	public void RemoveBannerOnPriority(string bannerType)
	{
		// Only the banner currently on show can be removed. Any other type stays queued.
		if (!bannerType.Equals (currentlyPeekedTopPriortyBannerType))
			return;

		Dequeue ();
		ShowBannerOnPriority ();
	}		

	void HideBannerOnPriority()
	{
		// Hiding the item pack banner clears CurrentlyEnabledItemPack in the game data. That
		// changes the checks made by ShowBannerOnPriority, the special icon queue and the Menu
		// button.
		if (currentlyPeekedTopPriortyBannerType == "ICON_TYPE_ITEM_PACK")
		{
			cData.Instance.GameData.CurrentlyEnabledItemPack=null;
		}
		else if (currentlyPeekedTopPriortyBannerType == "ICON_TYPE_GEM_SALE")
		{
			// Hiding the gem sale turns the sale off as well as hiding its banner.
			cData.Instance.GameData.SalesItem.EnableSale = false;
			cLiveOpsHUD.Instance.ShowSalesBanner(false);
		}
	}
}
