/*
 * Keeps the player's inventory as a two-level dictionary and mirrors each change into cIso's
 * current player inventory and the player's ItemCounterDic. The outer key is the item id string;
 * each value is a dictionary from instance id string to mIsoObjectExt. InitIventoryObjectsArray
 * must run before any add, lookup or count, since those methods dereference the dictionary with no
 * null check. ClearIventoryObjectsArray sets it back to null. Selling runs from SellItemClicked
 * through the cMultiSellDlg dialog to SellItem, which hands the request to cInventoryServer. Open
 * and Close set the shared cIso.isUIOpen flag and this class's isOpen and tab state around opening
 * and closing cInventoryView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cInventory : Singleton<cInventory>
{
	#region Inventory Parameters
	/// <summary>
	/// Tab state starts at None, the enum's default, until Open sets it to inventory; the tab
	/// handlers below compare against it so that a click on the tab already shown does nothing.
	/// </summary>
	public enum CurrentTab
	{
		None,
		inventory,
		storage
	}
	public CurrentTab currentTab;
	/// <summary>
	/// Set to true by Open and back to false by Close.
	/// </summary>
	public bool isOpen = false;
	public rInventory inventoryRefs;
	#endregion

	#region Reply Keys
	// Keys of the quest reply and its hub reward block, as kServer names them: new heroes
	// (GSI_RECEIVED_HEROES), the quest block (GSI_USER_JOBS), hub complete (GSI_HUB_COMPLETE), the
	// hub reward (GSI_HUB_COMPLETE_REWARDS), items (GSI_INVENTORY_DATA) and the potions left
	// (GSI_ITEM_COUNT).
	public const string INVENTORY_HEROES = "i3160";
	public const string INVENTORY_QUESTS = "i3139";
	public const string IS_ALL_JOBS_DONE = "i3150";
	public const string INVENTORY_HUB_REWARD = "i3430";
	public const string INVENTORY_CONSUMABLES = "i62";
	public const string kQUANTITY = "i67";
	public const string kTRUE = "5002";

	/// <summary>
	/// Keys of the player's currencies and totals: gems, the user block, the chest gold of a quest,
	/// coins and experience.
	/// </summary>
	public static class SecureString
	{
		public const string kREAL_MONEY = "i17";
		public const string kGAME_DATA = "i4";
		public const string kGOLD = "i3328";
		public const string kREAL_CASH = "i22";
		public const string kexperience = "i34";
	}
	#endregion

	protected cInventory()
	{
	}
	
	#region InventoryObjectsDictionary
	/// <summary>
	/// Outer key is ItemID.ToString(). Each value is a Dictionary&lt;string, object&gt; keyed by
	/// InstanceId.ToString() that holds the mIsoObjectExt itself. The property is null until
	/// InitIventoryObjectsArray runs and again after ClearIventoryObjectsArray.
	/// </summary>
	public Dictionary<string,object>inventoryObjectsDictionary{get;set;}
	#endregion
	
	public void InitIventoryObjectsArray()
	{
		// Replaces any existing dictionary, so every entry held before is dropped.
		inventoryObjectsDictionary = new Dictionary<string, object>();
	}
	
	public void ClearIventoryObjectsArray()
	{
		if(inventoryObjectsDictionary != null)
		{
			// After this the property is null, so InitIventoryObjectsArray has to run again before
			// any other dictionary method here is used.
			inventoryObjectsDictionary.Clear();
			inventoryObjectsDictionary = null;
		}
	}
	
	#region Public Functions
	
	/// <summary>
	/// Open this instance.
	/// 1. Init The view. 
	/// 2. Load Assets whatever required.
	/// </summary>
	public void Open()
	{
		// The shared UI flag and HUD are switched off before the view opens, and the tab is always
		// reset to inventory however the window was left.
		Singleton<cIso>.Instance.isUIOpen = true;
		Singleton<cHUD>.Instance.DisableHud();
		currentTab = CurrentTab.inventory;
		isOpen = true;
		Singleton<cInventoryView>.Instance.Open();
	}

	public void ReloadInventory()
	{
		Singleton<cInventoryView>.Instance.ReloadInventory();
	}

	public void SellItemClicked(int itemId, int itemType, string instanceId)
	{
		// Both branches do the same lookup; the result is null when the item or instance is not in
		// the dictionary, and it is passed to the dialog as it is.
		mIsoObjectExt isoObject = null;

		if(itemType == kIso.ITEM_VEHICLE)
		{
			isoObject = GetItemFromInventoryObjectsDict(itemId, instanceId);
		}
		else
		{
			isoObject = GetItemFromInventoryObjectsDict(itemId, instanceId);
		}

		// SellItem is passed as the dialog's callback, so the server request only starts once the
		// player picks a count there.
		Singleton<cMultiSellDlg>.Instance.ShowInventorySellDialog(isoObject, SellItem);
	}
	public void SellItem(mIsoObjectExt item, int itemCount)
	{
		Singleton<cInventoryServer>.Instance.SellItem(item, itemCount);
	}

	/// <summary>
	/// Close this instance.
	/// </summary>
	public void Close()
	{
		// The view is popped from cViewStack before the flags are cleared and the view closed;
		// GenericHelper.FreeMemory runs last, after the view is gone.
		Singleton<cViewStack>.Instance.PopView(Singleton<cInventoryView>.Instance.inventory);
		Singleton<cIso>.Instance.isUIOpen = false;
		isOpen = false;
		Singleton<cInventoryView>.Instance.Close();
		GenericHelper.FreeMemory();
	}

	/// <summary>
	/// Adds the item to inventory.
	/// This item will be inst. on Isometric plane when user clicks on that item.
	/// </summary>
	/// <param name='item'>
	/// Item. IsoObject
	/// </param>
	public void AddItemToInventory(mIsoObjectExt item)
	{
		// A null item is ignored, and then neither the dictionary nor the counters change.
		if(item == null)
			return;

		if(GenericHelper.IsStackableobject(item))
		{
			// For a stackable item already held under the same item and instance id, only
			// OwnedCount is overwritten; no second entry is made.
			mIsoObjectExt inventoryItem = GetItemFromInventoryObjectsDict(item.ItemID, item.InstanceId);
			if (inventoryItem != null)
			{
				inventoryItem.OwnedCount = item.OwnedCount;	
			}
			else
			{
				AddItemToInventoryObjectsDict(item);
			}
		}
		else
		{
			// Non-stackable items always go through Dictionary.Add, so an instance id that is
			// already held makes that call throw.
			AddItemToInventoryObjectsDict(item);
		}
		
		Singleton<cIso>.Instance.addToCurrentPlayerInventory(item);

		// Stackable items record their OwnedCount through Create; special purchases are
		// incremented by OwnedCount; everything else is incremented by one per call. For example,
		// two separate instances of one building bring its counter up by 2.
		if(GenericHelper.IsStackableobject(item))
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Create(item.ItemID, item.OwnedCount);
		else if(item.ItemType == kIso.TYPE_SOECIAL_PURCHASE)
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, item.OwnedCount);
		else
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, 1);
	}

	public void SellComplete(mIsoObjectExt obj, Dictionary<string,object>responseDict, bool reloadInventory = false)
	{
		
		// The server's owned count replaces the local one, and the item counter is recreated from
		// it, so the local view follows the server after a sell.
		obj.OwnedCount = GenericHelper.GetInt(NWParameters.OBJ_OWN_COUNT, responseDict);
		Singleton<cData>.Instance.PlayerData.ItemCounterDic.Create(obj.ItemID, obj.OwnedCount);
		
		// At zero or below the instance is dropped from both this dictionary and
		// CurrentPlayerInventory; otherwise only its count is updated.
		if(obj.OwnedCount <= 0)
			RemoveItemFromInventoryObjectsDict(obj);
		else
			UpdateInventoryItemCount(obj);

		Dictionary<string, object> usrDict = GenericHelper.GetDictionary(NWParameters.USER, responseDict);
		Singleton<cData>.Instance.UpdateUserData(usrDict, true);

		// Reloading the view is optional because the caller may refresh the UI another way.
		if (reloadInventory) {
			cInventory.Instance.ReloadInventory ();
		}
	}
	#endregion
	
	#region Public Inventory Functions
	public void AddItemToInventoryObjectsDict(mIsoObjectExt item)
	{
		// The first instance of an item id creates its inner dictionary; later instances are added
		// to it.
		if(inventoryObjectsDictionary.ContainsKey(item.ItemID.ToString()))
		{
			Dictionary<string, object> holder = GenericHelper.GetDictionary(item.ItemID.ToString(), inventoryObjectsDictionary);
			holder.Add(item.InstanceId.ToString(), item);
		}
		else
		{
			Dictionary<string, object> instanceIDs= new Dictionary<string, object> ();
			instanceIDs.Add(item.InstanceId.ToString(), item);
			inventoryObjectsDictionary.Add(item.ItemID.ToString(), instanceIDs);   
		}	
	}
	
	public void RemoveItemFromInventoryObjectsDict(mIsoObjectExt item)
	{
		if(inventoryObjectsDictionary.ContainsKey(item.ItemID.ToString()))
		{
			Dictionary<string, object> holder = GenericHelper.GetDictionary(item.ItemID.ToString(), inventoryObjectsDictionary);
		
			if(holder.ContainsKey(item.InstanceId.ToString()))
			{
				holder.Remove(item.InstanceId.ToString());
			}
			// An item id whose last instance is gone is removed from the outer dictionary, so the
			// ContainsKey checks here then treat it as absent.
			if(holder.Count == 0)
			{
				inventoryObjectsDictionary.Remove(item.ItemID.ToString());
			}
		}
		// CurrentPlayerInventory is keyed by instance id and is cleaned up even when the item was
		// not in this dictionary.
		if(Singleton<cData>.Instance.GameData.CurrentPlayerInventory.ContainsKey(item.InstanceId))
		{
			Singleton<cData>.Instance.GameData.CurrentPlayerInventory.Remove(item.InstanceId);
		}
	}
	
	public mIsoObjectExt GetItemFromInventoryObjectsDict(int itemId, string instanceId)
	{
		// Returns null when either the item id or the instance id is missing.
		if(inventoryObjectsDictionary.ContainsKey(itemId.ToString()))
		{
			Dictionary<string, object> holder = GenericHelper.GetDictionary(itemId.ToString(), inventoryObjectsDictionary);
			if (holder != null && holder.ContainsKey (instanceId)) {
				return ((mIsoObjectExt)(GenericHelper.GetObject(instanceId, holder)));
			} else {
				return null;
			}
		}
		else
		{
			return null;
		}
	}

	public mIsoObjectExt GetNonIsoItemFromInventoryObjectsDict(int itemId, string instanceId)
	{
		if(inventoryObjectsDictionary.ContainsKey(itemId.ToString()))
		{
			Dictionary<string, object> holder = GenericHelper.GetDictionary(itemId.ToString(), inventoryObjectsDictionary);
			// When instanceId is null or not held, this falls back to any instance of the item
			// rather than returning null.
			if (holder != null && instanceId != null && holder.ContainsKey (instanceId)) {
				return ((mIsoObjectExt)(GenericHelper.GetObject(instanceId, holder)));
			} else {
				if (holder.Count > 0) {
					 // Dictionary enumeration order is not guaranteed, so the fallback instance is
					 // not tied to insertion order. With holder {"a", "b"} and instanceId "c",
					 // either one may come back.
					 Dictionary< string, object>.Enumerator enumerator = holder.GetEnumerator();
					    enumerator.MoveNext();
					return (mIsoObjectExt)enumerator.Current.Value;
				} else {
					return null;
				}
			}
		}
		else
		{
			return null;
		}
	}

    /// <summary>
    /// Checks whether item is in inventory.
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="instanceId"></param>
    /// <returns></returns>
    public bool ContainsObject(int itemId, string instanceId)
    {
        if (inventoryObjectsDictionary.ContainsKey(itemId.ToString()))
        {
            Dictionary<string, object> holder = GenericHelper.GetDictionary(itemId.ToString(), inventoryObjectsDictionary);
            if (holder != null)
            {
                return holder.ContainsKey(instanceId);
            }
        }
        
        return false;
    }
    
    
    
    //Get object stored in the base, other than the one passed 
    public mIsoObjectExt GetStoredObject(int itemId,string instanceId ){
		// Returns the first instance of the same item id that has a different instance id and
		// IsStored set, or null if there is none.
		if(inventoryObjectsDictionary.ContainsKey(itemId.ToString()))
		{
			Dictionary<string, object> holder = GenericHelper.GetDictionary(itemId.ToString(), inventoryObjectsDictionary);
			if (holder != null) {
				foreach(KeyValuePair<string, object> obj in holder) {
					mIsoObjectExt iObj=(mIsoObjectExt)obj.Value;
				if(!iObj.InstanceId.Equals(instanceId) && iObj.IsStored){
						
						return iObj;
					}//if	
				}//foreach
			} 
		}//if
		return null;	
	}//function
	
	/// <summary>
	/// For sell blocks, weapons, armours, vehicles and army items it returns the owned count of the matching
	/// instance, or of the first one when no instance id is given. For other types it returns how
	/// many instances are held. Item ids not in the dictionary fall back to the player's item
	/// counter.
	/// </summary>
	public int GetInventorytemCount(int itemId, int itemType, string instanceId = null)
	{
		if(inventoryObjectsDictionary.ContainsKey(itemId.ToString()))
		{
			if(itemType == kIso.TYPE_SELL_BLOCK || 
				itemType == kServer.TYPE_WEAPONS || itemType == kServer.TYPE_ARMOR ||
				itemType == kIso.ITEM_VEHICLE ||
					itemType == kIso.ITEM_ARMY)
			{
				Dictionary<string, object> holder = GenericHelper.GetDictionary(itemId.ToString(), inventoryObjectsDictionary);
				// With a null instanceId the first enumerated instance's count is returned at
				// once. Otherwise the loop looks for an exact instance match.
				foreach(KeyValuePair<string, object> obj in holder)
				{
					mIsoObjectExt iObj = (mIsoObjectExt)obj.Value;
					if(instanceId != null)
					{
						if(iObj.InstanceId.Equals(instanceId))
							return iObj.OwnedCount;
					}
					else
					{
						return iObj.OwnedCount;
					}
				}
				
				// Reached when no instance matched or the holder was empty; the player's item
				// counter is used instead.
				return Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(itemId);
			}
			else
			{
				// For other types each instance counts as one. Three separate instances of a
				// building return 3, whatever their OwnedCount values are.
				return GenericHelper.GetDictionary(itemId.ToString(), inventoryObjectsDictionary).Count;
			}
		}
		else
		{
			return Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(itemId);
		}
	}

	public void UpdateInventoryItemCount(mIsoObjectExt item)
	{
		if(inventoryObjectsDictionary.ContainsKey(item.ItemID.ToString()))
		{
			Dictionary<string, object> holder = GenericHelper.GetDictionary(item.ItemID.ToString(), inventoryObjectsDictionary);
			if(holder != null && holder.Count > 0)
			{
				foreach(KeyValuePair<string, object> obj in holder)
				{
					mIsoObjectExt iObj = (mIsoObjectExt)obj.Value;
					// Only the matching instance gets the new count, but any instance already at
					// zero or below is removed while the loop walks the holder.
					if(iObj.InstanceId.Equals(item.InstanceId))
						iObj.OwnedCount = item.OwnedCount;
	
					if(iObj.OwnedCount <= 0)
					{
						holder.Remove(iObj.InstanceId);
						// The break is needed because removing from a Dictionary during foreach
						// invalidates the enumerator, so at most one instance is removed per call.
						// Unlike RemoveItemFromInventoryObjectsDict, an item id left empty keeps
						// its key.
						break;
					}
				}
			}
			
		}
		// Runs even when the item id was not in the dictionary.
		Singleton<cIso>.Instance.addToCurrentPlayerInventory(item);
	}

	public bool IsStoredVehicle(string itemId)
	{
		// Checks only the outer item-id key, so any held instance of that id counts. The id is
		// taken as a string, already in the key's form.
		return Singleton<cInventory>.Instance.inventoryObjectsDictionary.ContainsKey(itemId);
	}
	#endregion
	
	#region Inventory Tab Clicked
	#region Inventory clicked.
	public void OnInventoryTabClicked()
	{
		// A click on the tab already shown does not reach the view again.
		if(currentTab != CurrentTab.inventory)
		{
			currentTab = CurrentTab.inventory;
			Singleton<cInventoryView>.Instance.OnInventoryTabClicked();
		}
	}
	#endregion
	
	#region Storage call backs
	public void OnStorageTabClicked()
	{
		// Same guard as the inventory tab: the view is told only when the tab really changes.
		if(currentTab != CurrentTab.storage)
		{
			currentTab = CurrentTab.storage;
			Singleton<cInventoryView>.Instance.OnStorageTabClicked();
		}
	}
	#endregion
	#endregion	
}
