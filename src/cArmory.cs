/// <summary>
/// Builds the armory's item lists from the player's inventory and placed objects, and picks which
/// weapons, armors and vehicles the army uses in attack or in defence, or which are left spare.
/// PopulateAllItemsLists fills the all* lists, SortAllItems orders them by the chosen stat, and
/// GetSelectedItems walks a copy in that order, taking items until their counts reach the army
/// size. The spare view subtracts, per item, the larger of its attack and defence usage from what
/// is owned, then adds stored vehicles. The selected* lists hold the current view's result, and
/// sortType carries the current view between calls.
/// </summary>
public class cArmory : Singleton<cArmory>
{
	/// <summary>
	/// Chooses the view: attack and defence select items by that stat, while spare shows what
	/// neither selection uses.
	/// </summary>
	public enum SortType
	{
		attack,
		defence,
		spare
	}

	/// <summary>
	/// Selected lists are rebuilt by Open, ChangeView, SetSpareItems and ReloadOnSellComplete for
	/// the current sortType.
	/// </summary>
	public System.Collections.Generic.List<mInventoryItem> selectedWeapons = new System.Collections.Generic.List<mInventoryItem>();

	public System.Collections.Generic.List<mInventoryItem> selectedArmors = new System.Collections.Generic.List<mInventoryItem>();

	public System.Collections.Generic.List<mInventoryItem> selectedVehicles = new System.Collections.Generic.List<mInventoryItem>();

	/// <summary>
	/// Every owned weapon, armor and placed vehicle, refilled by PopulateAllItemsLists. Sorting
	/// reorders these lists in place, so their order is whatever the last SortAllItems call left.
	/// </summary>
	public System.Collections.Generic.List<mInventoryItem> allWeapons = new System.Collections.Generic.List<mInventoryItem>();

	public System.Collections.Generic.List<mInventoryItem> allArmors = new System.Collections.Generic.List<mInventoryItem>();

	public System.Collections.Generic.List<mInventoryItem> allVehicles = new System.Collections.Generic.List<mInventoryItem>();

	/// <summary>
	/// Type 20 items found in the inventory dictionary, kept apart from allVehicles, which come
	/// from cIso objects. Only the spare view adds them to a selection.
	/// </summary>
	public System.Collections.Generic.List<mInventoryItem> spareVehicles = new System.Collections.Generic.List<mInventoryItem>();

	/// <summary>
	/// Starts as attack, the enum's first value, until ChangeView sets it.
	/// </summary>
	public cArmory.SortType sortType;

	/// <summary>
	/// Becomes true after the first Open and nothing in this class resets it, so later rebuilds
	/// happen only through ChangeView or a sale.
	/// </summary>
	public bool ListsInitialized;

	protected cArmory()
	{
	}

	public void Open()
	{
		this.PopulateAllItemsLists();
		// Selections are built only on first open and only with an army; without one they are
		// emptied. Later opens reuse the previous selected lists.
		if (Singleton<cData>.Instance.PlayerData.ArmyCount > 0 && !this.ListsInitialized)
		{
			// Sorting comes first because GetSelectedItems takes items in list order, so the
			// highest-stat items fill the army first.
			this.SortAllItems(this.sortType);
			this.selectedWeapons = this.GetSelectedItems(this.CopyList(this.allWeapons), this.sortType);
			this.selectedArmors = this.GetSelectedItems(this.CopyList(this.allArmors), this.sortType);
			this.selectedVehicles = this.GetSelectedItems(this.CopyList(this.allVehicles), this.sortType);
		}
		else if (!this.ListsInitialized)
		{
			this.ClearSelectedItemsLists();
		}
		Singleton<cArmoryView>.Instance.Open();
		Singleton<cArmoryView>.Instance.SetButtonsState(this.sortType);
		Singleton<cArmoryView>.Instance.SetEquipmentTitle(this.sortType);
		Singleton<cArmoryView>.Instance.SetNoItemsLbl();
		this.ListsInitialized = true;
	}

	public void ChangeView(cArmory.SortType type)
	{
		// Choosing the view already shown returns at once, without re-rendering.
		if (type == this.sortType)
		{
			return;
		}
		// Attack and defence rebuild from the stat-sorted lists; spare is computed by
		// SetSpareItems instead.
		if (type == cArmory.SortType.attack || type == cArmory.SortType.defence)
		{
			this.sortType = type;
			this.ClearSelectedItemsLists();
			this.SortAllItems(this.sortType);
			this.selectedWeapons = this.GetSelectedItems(this.CopyList(this.allWeapons), this.sortType);
			this.selectedArmors = this.GetSelectedItems(this.CopyList(this.allArmors), this.sortType);
			this.selectedVehicles = this.GetSelectedItems(this.CopyList(this.allVehicles), this.sortType);
		}
		else
		{
			this.sortType = type;
			this.ClearSelectedItemsLists();
			this.SetSpareItems();
		}
		Singleton<cArmoryView>.Instance.SetUsedItemsCount(type);
		Singleton<cArmoryView>.Instance.SetButtonsState(type);
		Singleton<cArmoryView>.Instance.SetEquipmentTitle(type);
		Singleton<cArmoryView>.Instance.RenderLists();
		Singleton<cArmoryView>.Instance.SetNoItemsLbl();
	}

	/// <summary>
	/// Computes both the attack and the defence selection, then keeps for each item what it owns
	/// beyond the larger of the two uses. It leaves the all* lists sorted by defence.
	/// </summary>
	public void SetSpareItems()
	{
		this.SortAllItems(cArmory.SortType.attack);
		System.Collections.Generic.List<mInventoryItem> usedWeapons = this.GetSelectedItems(this.CopyList(this.allWeapons), cArmory.SortType.attack);
		System.Collections.Generic.List<mInventoryItem> usedArmors = this.GetSelectedItems(this.CopyList(this.allArmors), cArmory.SortType.attack);
		System.Collections.Generic.List<mInventoryItem> usedVehicles = this.GetSelectedItems(this.CopyList(this.allVehicles), cArmory.SortType.attack);
		this.SortAllItems(cArmory.SortType.defence);
		System.Collections.Generic.List<mInventoryItem> usedWeapons2 = this.GetSelectedItems(this.CopyList(this.allWeapons), cArmory.SortType.defence);
		System.Collections.Generic.List<mInventoryItem> usedArmors2 = this.GetSelectedItems(this.CopyList(this.allArmors), cArmory.SortType.defence);
		System.Collections.Generic.List<mInventoryItem> usedVehicles2 = this.GetSelectedItems(this.CopyList(this.allVehicles), cArmory.SortType.defence);
		// The selected lists are cleared only after the two selection passes, which work on copies
		// and don't use them.
		this.ClearSelectedItemsLists();
		this.selectedWeapons = this.GetSpareList(this.CopyList(this.allWeapons), usedWeapons, usedWeapons2);
		this.selectedArmors = this.GetSpareList(this.CopyList(this.allArmors), usedArmors, usedArmors2);
		this.selectedVehicles = this.GetSpareList(this.CopyList(this.allVehicles), usedVehicles, usedVehicles2);
		// Stored vehicles are merged in after the subtraction, so none of them count as used.
		this.AddStoredSpareVehicles();
	}

	/// <summary>
	/// Lowers each item's count by the larger of its counts in the attack and defence lists and
	/// drops items left at zero or below. It edits and returns the list passed in. Example: owned
	/// 10, attack uses 4, defence uses 7, so 10 - 7 = 3 stay spare; owned 5 with defence using 5
	/// removes the item.
	/// </summary>
	private System.Collections.Generic.List<mInventoryItem> GetSpareList(System.Collections.Generic.List<mInventoryItem> allItems, System.Collections.Generic.List<mInventoryItem> attackItems, System.Collections.Generic.List<mInventoryItem> defenceItem)
	{
		int attackCount = 0;
		int defenceCount = 0;
		int usedCount = 0;
		for (int i = 0; i < allItems.Count; i++)
		{
			mInventoryItem item = allItems[i];
			// An item missing from a selection counts as 0 for that selection.
			mInventoryItem found = attackItems.Find((mInventoryItem x) => x.ItemID == item.ItemID);
			if (found != null)
			{
				attackCount = found.OwnedCount;
			}
			found = defenceItem.Find((mInventoryItem x) => x.ItemID == item.ItemID);
			if (found != null)
			{
				defenceCount = found.OwnedCount;
			}
			usedCount = UnityEngine.Mathf.Max(defenceCount, attackCount);
			item.OwnedCount -= usedCount;
			if (item.OwnedCount <= 0)
			{
				allItems.Remove(item);
				// Stepping i back keeps the next item, which Remove shifted into slot i, from
				// being skipped.
				i--;
			}
			else
			{
				allItems[i].OwnedCount = item.OwnedCount;
			}
			// Reset so one item's counts never carry into the next.
			attackCount = 0;
			defenceCount = 0;
			usedCount = 0;
		}
		return allItems;
	}

	/// <summary>
	/// Walks the list in its current order, adding each OwnedCount to a running total while the
	/// total stays under the army count. The item that would reach or pass the army count has its
	/// count cut to what remains, and the walk stops. Items whose stat for the type is 0 or less
	/// still use up army slots but are not added. Example: army 10, counts 4, 5, 3: 4 and 5 are
	/// taken (total 9), then 3 is cut to 1 and the loop ends.
	/// </summary>
	private System.Collections.Generic.List<mInventoryItem> GetSelectedItems(System.Collections.Generic.List<mInventoryItem> allItems, cArmory.SortType type)
	{
		int total = 0;
		System.Collections.Generic.List<mInventoryItem> selected = new System.Collections.Generic.List<mInventoryItem>();
		foreach (mInventoryItem item in allItems)
		{
			// Strict less-than: an item that exactly fills the army goes to the else branch, where
			// remaining equals its full count.
			if (item.OwnedCount + total < Singleton<cData>.Instance.PlayerData.ArmyCount)
			{
				total += item.OwnedCount;
				if (type == cArmory.SortType.attack && item.Attack > 0)
				{
					selected.Add(item);
				}
				else if (type == cArmory.SortType.defence && item.Defense > 0)
				{
					selected.Add(item);
				}
			}
			else
			{
				int remaining = Singleton<cData>.Instance.PlayerData.ArmyCount - total;
				total += remaining;
				mInventoryItem partialItem = item;
				// partialItem is the same object as item, so this changes the count in the
				// caller's list; callers pass copies for that reason.
				partialItem.OwnedCount = remaining;
				// Since total stays below the army count, remaining is at least 1 when ArmyCount
				// is positive; with ArmyCount 0 it is 0 and nothing is added.
				if (partialItem.OwnedCount > 0)
				{
					if (type == cArmory.SortType.attack && item.Attack > 0)
					{
						selected.Add(partialItem);
					}
					else if (type == cArmory.SortType.defence && item.Defense > 0)
					{
						selected.Add(partialItem);
					}
				}
				break;
			}
		}
		return selected;
	}

	/// <summary>
	/// Rebuilds the four source lists. The inventory dictionary holds inner dictionaries of
	/// mIsoObjectExt values, which are split by ItemType into weapons (6), armors (7) and stored
	/// vehicles (20). allVehicles is filled from cIso.objectsArray instead.
	/// </summary>
	private void PopulateAllItemsLists()
	{
		this.allWeapons.Clear();
		this.allArmors.Clear();
		this.allVehicles.Clear();
		this.spareVehicles.Clear();
		using (System.Collections.Generic.Dictionary<string, object>.Enumerator enumerator = Singleton<cInventory>.Instance.inventoryObjectsDictionary.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				using (System.Collections.Generic.Dictionary<string, object>.Enumerator enumerator2 = ((System.Collections.Generic.Dictionary<string, object>)enumerator.Current.Value).GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						mIsoObjectExt isoObject = (mIsoObjectExt)enumerator2.Current.Value;
						// Items of any type other than 6, 7 and 20 are created here and then
						// ignored.
						mInventoryItem inventoryItem = new mInventoryItem(isoObject);
						if (isoObject.ItemType == 6)
						{
							this.allWeapons.Add(inventoryItem);
						}
						else if (isoObject.ItemType == 7)
						{
							this.allArmors.Add(inventoryItem);
						}
						else if (isoObject.ItemType == 20)
						{
							this.spareVehicles.Add(inventoryItem);
						}
					}
				}
			}
		}
		foreach (object current in Singleton<cIso>.Instance.objectsArray)
		{
			mIsoObjectExt item = (mIsoObjectExt)current;
			if (item.ItemType == 20)
			{
				// Objects sharing an ItemID merge into one entry whose OwnedCount is their sum.
				// For example, two objects with counts 1 and 2 give one entry of 3.
				mInventoryItem existing = this.allVehicles.Find((mInventoryItem x) => x.ItemID == item.ItemID);
				if (existing != null)
				{
					existing.OwnedCount += item.OwnedCount;
				}
				else
				{
					mInventoryItem newItem = new mInventoryItem(item);
					this.allVehicles.Add(newItem);
				}
			}
		}
	}

	/// <summary>
	/// Refreshes only allWeapons, for the sale path, leaving the other lists as they are.
	/// </summary>
	private void PopulateWeaponsList()
	{
		this.allWeapons.Clear();
		using (System.Collections.Generic.Dictionary<string, object>.Enumerator enumerator = Singleton<cInventory>.Instance.inventoryObjectsDictionary.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				using (System.Collections.Generic.Dictionary<string, object>.Enumerator enumerator2 = ((System.Collections.Generic.Dictionary<string, object>)enumerator.Current.Value).GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						mIsoObjectExt isoObject = (mIsoObjectExt)enumerator2.Current.Value;
						mInventoryItem inventoryItem = new mInventoryItem(isoObject);
						if (isoObject.ItemType == 6)
						{
							this.allWeapons.Add(inventoryItem);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same pass as PopulateWeaponsList, keeping type 7 items for allArmors.
	/// </summary>
	private void PopulateArmorsList()
	{
		this.allArmors.Clear();
		using (System.Collections.Generic.Dictionary<string, object>.Enumerator enumerator = Singleton<cInventory>.Instance.inventoryObjectsDictionary.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				using (System.Collections.Generic.Dictionary<string, object>.Enumerator enumerator2 = ((System.Collections.Generic.Dictionary<string, object>)enumerator.Current.Value).GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						mIsoObjectExt isoObject = (mIsoObjectExt)enumerator2.Current.Value;
						mInventoryItem inventoryItem = new mInventoryItem(isoObject);
						if (isoObject.ItemType == 7)
						{
							this.allArmors.Add(inventoryItem);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sorts the list in place, highest stat first with the other stat as tie-break, and returns
	/// the same list; spare leaves the order unchanged. Example in attack order, as (attack,
	/// defence): (5,2), (5,8), (7,0) becomes (7,0), (5,8), (5,2).
	/// </summary>
	private System.Collections.Generic.List<mInventoryItem> SortItems(cArmory.SortType type, System.Collections.Generic.List<mInventoryItem> list)
	{
		if (type == cArmory.SortType.attack)
		{
			list.Sort(delegate(mInventoryItem a, mInventoryItem b)
			{
				int result = b.Attack.CompareTo(a.Attack);
				if (result == 0)
				{
					return b.Defense.CompareTo(a.Defense);
				}
				return result;
			});
		}
		else if (type == cArmory.SortType.defence)
		{
			list.Sort(delegate(mInventoryItem a, mInventoryItem b)
			{
				int result = b.Defense.CompareTo(a.Defense);
				if (result == 0)
				{
					return b.Attack.CompareTo(a.Attack);
				}
				return result;
			});
		}
		return list;
	}

	/// <summary>
	/// Empties the selected lists in place, so any other holder of these list objects sees them
	/// empty too.
	/// </summary>
	private void ClearSelectedItemsLists()
	{
		this.selectedWeapons.Clear();
		this.selectedArmors.Clear();
		this.selectedVehicles.Clear();
	}

	/// <summary>
	/// The assignments keep the same list objects, since SortItems sorts and returns its argument.
	/// </summary>
	private void SortAllItems(cArmory.SortType type)
	{
		this.allWeapons = this.SortItems(type, this.allWeapons);
		this.allArmors = this.SortItems(type, this.allArmors);
		this.allVehicles = this.SortItems(type, this.allVehicles);
	}

	/// <summary>
	/// Builds a new list of new mInventoryItem objects made from each source. Count changes and
	/// removals done by GetSelectedItems and GetSpareList then act on the new list and its objects.
	/// </summary>
	private System.Collections.Generic.List<mInventoryItem> CopyList(System.Collections.Generic.List<mInventoryItem> list)
	{
		System.Collections.Generic.List<mInventoryItem> copy = new System.Collections.Generic.List<mInventoryItem>(list.Count);
		foreach (mInventoryItem source in list)
		{
			mInventoryItem item = new mInventoryItem(source);
			copy.Add(item);
		}
		return copy;
	}

	/// <summary>
	/// Merges spareVehicles into selectedVehicles by ItemID: a match gains the stored count, and an
	/// ID with no match is added as a new entry. Example: 2 spare of an ID plus 3 stored gives 5.
	/// </summary>
	private void AddStoredSpareVehicles()
	{
		foreach (mInventoryItem current in this.spareVehicles)
		{
			mInventoryItem item = current;
			mInventoryItem existing = this.selectedVehicles.Find((mInventoryItem x) => x.ItemID == item.ItemID);
			if (existing != null)
			{
				existing.OwnedCount += item.OwnedCount;
			}
			else
			{
				// A new object is added, so later count changes on the selected entry leave the
				// spareVehicles entry as it was.
				mInventoryItem newItem = new mInventoryItem(item);
				this.selectedVehicles.Add(newItem);
			}
		}
	}

	/// <summary>
	/// Opens the multi-sell dialog, and the chosen count comes back through SellConfirmed.
	/// </summary>
	public void SellItem(mIsoObjectExt item)
	{
		Singleton<cMultiSellDlg>.Instance.ShowInventorySellDialog(item, new cMultiSellDlg.SellCallback(this.SellConfirmed));
	}

	public void SellConfirmed(mIsoObjectExt item, int count)
	{
		Singleton<cInventoryServer>.Instance.SellItem(item, count);
	}

	/// <summary>
	/// Applies a sell response: the count read from it becomes the item's count and is recorded in
	/// the player's item counter. At zero or below the item leaves the inventory dictionary. With
	/// reloadInventory set and the inventory open, only the inventory reloads and the armory is not
	/// refreshed.
	/// </summary>
	public void SellComplete(mIsoObjectExt obj, System.Collections.Generic.Dictionary<string, object> responseDict, bool reloadInventory = false)
	{
		obj.OwnedCount = GenericHelper.GetInt("i67", responseDict);
		Singleton<cData>.Instance.PlayerData.ItemCounterDic.Create(obj.ItemID, obj.OwnedCount);
		if (obj.OwnedCount <= 0)
		{
			Singleton<cInventory>.Instance.RemoveItemFromInventoryObjectsDict(obj);
		}
		else
		{
			Singleton<cInventory>.Instance.UpdateInventoryItemCount(obj);
		}
		if (reloadInventory && Singleton<cInventory>.Instance.isOpen)
		{
			Singleton<cInventory>.Instance.ReloadInventory();
			return;
		}
		// Otherwise the armory rebuilds the list of the sold item's kind, then refreshes its
		// labels.
		this.ReloadOnSellComplete(obj);
		Singleton<cArmoryView>.Instance.RefreshLabels();
	}

	/// <summary>
	/// Rebuilds only the list of the sold item's kind. In the spare view it repeats the
	/// SetSpareItems steps for weapons or armors, and any type other than 6 takes the armor path.
	/// In attack or defence view only types 6 and 7 are handled.
	/// </summary>
	private void ReloadOnSellComplete(mIsoObjectExt item)
	{
		if (this.sortType == cArmory.SortType.spare)
		{
			this.PopulateAllItemsLists();
			// Sorting a copy leaves allWeapons and allArmors in the order PopulateAllItemsLists
			// gave them.
			System.Collections.Generic.List<mInventoryItem> list = (item.ItemType != 6) ? this.CopyList(this.allArmors) : this.CopyList(this.allWeapons);
			list = this.SortItems(cArmory.SortType.attack, list);
			System.Collections.Generic.List<mInventoryItem> usedWeapons = this.GetSelectedItems(this.CopyList(list), cArmory.SortType.attack);
			// Re-sorting the same list is fine here because each GetSelectedItems call gets its
			// own copy.
			list = this.SortItems(cArmory.SortType.defence, list);
			System.Collections.Generic.List<mInventoryItem> usedWeapons2 = this.GetSelectedItems(this.CopyList(list), cArmory.SortType.defence);
			if (item.ItemType == 6)
			{
				this.selectedWeapons.Clear();
				this.selectedWeapons = this.GetSpareList(this.CopyList(list), usedWeapons, usedWeapons2);
				Singleton<cArmoryView>.Instance.RenderWespons();
			}
			else
			{
				this.selectedArmors.Clear();
				this.selectedArmors = this.GetSpareList(this.CopyList(list), usedWeapons, usedWeapons2);
				Singleton<cArmoryView>.Instance.RenderArmors();
			}
		}
		else if (item.ItemType == 6)
		{
			this.PopulateWeaponsList();
			// The returned list isn't needed because the sort happens in place.
			this.SortItems(this.sortType, this.allWeapons);
			this.selectedWeapons = this.GetSelectedItems(this.CopyList(this.allWeapons), this.sortType);
			Singleton<cArmoryView>.Instance.RenderWespons();
		}
		else if (item.ItemType == 7)
		{
			this.PopulateArmorsList();
			this.SortItems(this.sortType, this.allArmors);
			this.selectedArmors = this.GetSelectedItems(this.CopyList(this.allArmors), this.sortType);
			Singleton<cArmoryView>.Instance.RenderArmors();
		}
		Singleton<cArmoryView>.Instance.SetNoItemsLbl();
	}

	/// <summary>
	/// Counts items that either selection uses, taking per item the larger of its attack and
	/// defence use, summed over weapons, armors and vehicles. It leaves the all* lists sorted by
	/// defence.
	/// </summary>
	public int GetUsedEquipmentCount()
	{
		this.SortAllItems(cArmory.SortType.attack);
		System.Collections.Generic.List<mInventoryItem> usedWeapons = this.GetSelectedItems(this.CopyList(this.allWeapons), cArmory.SortType.attack);
		System.Collections.Generic.List<mInventoryItem> usedArmors = this.GetSelectedItems(this.CopyList(this.allArmors), cArmory.SortType.attack);
		System.Collections.Generic.List<mInventoryItem> usedVehicles = this.GetSelectedItems(this.CopyList(this.allVehicles), cArmory.SortType.attack);
		this.SortAllItems(cArmory.SortType.defence);
		System.Collections.Generic.List<mInventoryItem> usedWeapons2 = this.GetSelectedItems(this.CopyList(this.allWeapons), cArmory.SortType.defence);
		System.Collections.Generic.List<mInventoryItem> usedArmors2 = this.GetSelectedItems(this.CopyList(this.allArmors), cArmory.SortType.defence);
		System.Collections.Generic.List<mInventoryItem> usedVehicles2 = this.GetSelectedItems(this.CopyList(this.allVehicles), cArmory.SortType.defence);
		int weaponsUsed = this.GetUsedEquipmentCountInList(this.CopyList(this.allWeapons), usedWeapons, usedWeapons2);
		int armorsUsed = this.GetUsedEquipmentCountInList(this.CopyList(this.allArmors), usedArmors, usedArmors2);
		int vehiclesUsed = this.GetUsedEquipmentCountInList(this.CopyList(this.allVehicles), usedVehicles, usedVehicles2);
		return weaponsUsed + armorsUsed + vehiclesUsed;
	}

	/// <summary>
	/// For spare it returns everything owned minus what either selection uses. For example, 30
	/// owned and 9 used give 21. Stored spareVehicles are not in this total. For attack or defence
	/// it sums the counts that selection takes.
	/// </summary>
	public int GetUsedEquipmentCount(cArmory.SortType type)
	{
		if (type == cArmory.SortType.spare)
		{
			int weaponsCount = this.GetItemsCountInList(this.allWeapons);
			int armorsCount = this.GetItemsCountInList(this.allArmors);
			int vehiclesCount = this.GetItemsCountInList(this.allVehicles);
			int usedEquipmentCount = this.GetUsedEquipmentCount();
			return weaponsCount + armorsCount + vehiclesCount - usedEquipmentCount;
		}
		this.SortAllItems(type);
		System.Collections.Generic.List<mInventoryItem> weapons = this.GetSelectedItems(this.CopyList(this.allWeapons), type);
		System.Collections.Generic.List<mInventoryItem> armors = this.GetSelectedItems(this.CopyList(this.allArmors), type);
		System.Collections.Generic.List<mInventoryItem> vehicles = this.GetSelectedItems(this.CopyList(this.allVehicles), type);
		int selectedWeaponsCount = this.GetItemsCountInList(weapons);
		int selectedArmorsCount = this.GetItemsCountInList(armors);
		int selectedVehiclesCount = this.GetItemsCountInList(vehicles);
		return selectedWeaponsCount + selectedArmorsCount + selectedVehiclesCount;
	}

	/// <summary>
	/// Sums OwnedCount over the list, giving 0 for an empty list.
	/// </summary>
	private int GetItemsCountInList(System.Collections.Generic.List<mInventoryItem> list)
	{
		int count = 0;
		foreach (mInventoryItem item in list)
		{
			count += item.OwnedCount;
		}
		return count;
	}

	/// <summary>
	/// Works like GetSpareList but only sums the larger use per item instead of editing counts.
	/// Example: item A is used 4 in attack and 7 in defence, and item B is used 2 in attack only,
	/// so the result is 7 + 2 = 9.
	/// </summary>
	private int GetUsedEquipmentCountInList(System.Collections.Generic.List<mInventoryItem> allItems, System.Collections.Generic.List<mInventoryItem> attackItems, System.Collections.Generic.List<mInventoryItem> defenceItem)
	{
		int attackCount = 0;
		int defenceCount = 0;
		int usedCount = 0;
		for (int i = 0; i < allItems.Count; i++)
		{
			mInventoryItem item = allItems[i];
			mInventoryItem found = attackItems.Find((mInventoryItem x) => x.ItemID == item.ItemID);
			if (found != null)
			{
				attackCount = found.OwnedCount;
			}
			found = defenceItem.Find((mInventoryItem x) => x.ItemID == item.ItemID);
			if (found != null)
			{
				defenceCount = found.OwnedCount;
			}
			usedCount += UnityEngine.Mathf.Max(defenceCount, attackCount);
			// usedCount is not reset here; it accumulates across items.
			attackCount = 0;
			defenceCount = 0;
		}
		return usedCount;
	}
}
