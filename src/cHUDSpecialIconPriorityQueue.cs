/*
 * Keeps a min-heap of (priority, icon type) pairs for the HUD's special icon slot and shows only
 * the entry with the smallest priority number. The heap list lives here, but every heap operation
 * is done by the shared cPriorityQueue singleton, which is handed this list on each call.
 * InitializePriorityQueue must run before any Enqueue or Peek. ShowIconInSpecialSlotOnPriority
 * compares the top entry with the type last recorded as shown, hides the old icon and shows the
 * new one. RemoveIconInSpecialSlotOnPriority pops the top only when the removed type is the one on
 * show, then re-runs the show step.
 */
using UnityEngine;
using System.Collections.Generic;
public class cHUDSpecialIconPriorityQueue : Singleton<cHUDSpecialIconPriorityQueue>{
	List<KeyValuePair<int,string>> specialIconPriorityHeap;
	string currentlyPeekedTopPriortyIconType;

	public void InitializePriorityQueue()
	{
		specialIconPriorityHeap = new List<KeyValuePair<int, string>> ();
	}
	public void Enqueue(int priority,string bannerType)
	{
		cPriorityQueue.Instance.Enqueue (priority, bannerType, specialIconPriorityHeap);
	}

	public void Dequeue()
	{
		cPriorityQueue.Instance.DequeueValue (specialIconPriorityHeap);
	}

	public string PeekValue()
	{
		return cPriorityQueue.Instance.PeekValue (specialIconPriorityHeap);
	}

	public string CurrentlyPeekedTopPriortyIconType
	{
		set{ currentlyPeekedTopPriortyIconType=value;}
		get{ return currentlyPeekedTopPriortyIconType;}
	}

	public void ShowIconInSpecialSlotOnPriority()
	{
		string iconTypeOnTop= PeekValue ();
		// When the top type is already the one recorded as shown, return early so the icon is not
		// hidden and shown again. When the heap is empty, PeekValue yields string.Empty, which
		// matches none of the branches below, so the old icon is hidden and nothing new appears.
		if(iconTypeOnTop.Equals(currentlyPeekedTopPriortyIconType))
			return;
		
		HideIconInSpecialSlotOnPriority ();
		currentlyPeekedTopPriortyIconType = iconTypeOnTop;

		// The recorded type is updated before these checks, so a type whose data check fails below
		// still counts as shown and occupies the slot with no visible icon.
		if (iconTypeOnTop=="ICON_TYPE_SUMMON")
		{
			cSummon.Instance.ShowSummonIcon ();
		}
		else if (iconTypeOnTop == "ICON_TYPE_FREE_SUMMON")
		{
			cSummon.Instance.ShowFreeSummonIcon ();
		}
		else if (iconTypeOnTop == "ICON_TYPE_ITEM_PACK")
		{	
			if (cData.Instance.GameData.CurrentlyEnabledItemPack != null) 
				cLiveOpsHUD.Instance.ShowItemPackIcon (true, true);
		}
		else if (iconTypeOnTop == "ICON_TYPE_GEM_SALE")
		{
			if (cData.Instance.GameData.SalesItem != null && cData.Instance.GameData.SalesItem.RemainingTime>0) 
				cLiveOpsHUD.Instance.ShowSalesIcon (true, true);
		}
	}

	public void RemoveIconInSpecialSlotOnPriority(string iconType)
	{
		// Removing a type that is not on show does nothing, and that entry stays in the heap.
		if (!iconType.Equals (currentlyPeekedTopPriortyIconType))
			return;

		Dequeue ();
		ShowIconInSpecialSlotOnPriority ();
	}		

	void HideIconInSpecialSlotOnPriority()
	{
		if (currentlyPeekedTopPriortyIconType == "ICON_TYPE_SUMMON")
		{
			cSummon.Instance.HideSummonIcon ();
		}
		else if (currentlyPeekedTopPriortyIconType == "ICON_TYPE_FREE_SUMMON")
		{
			cSummon.Instance.HideFreeSummonIcon ();
		}
		else if (currentlyPeekedTopPriortyIconType == "ICON_TYPE_ITEM_PACK")
		{
			cLiveOpsHUD.Instance.ShowItemPackIcon (false, false);
		}
		else if (currentlyPeekedTopPriortyIconType == "ICON_TYPE_GEM_SALE")
		{	
			// Hiding the gem sale also turns off EnableSale on the sale item, not just its icon.
			cData.Instance.GameData.SalesItem.EnableSale = false;
			cLiveOpsHUD.Instance.ShowSalesIcon (false, true);
		}
	}
}
