/*
 * Builds the armory screen and fills it with item cells. Open loads the "inventory" prefab under
 * the HUD camera, registers it on the view stack and stores its rInventory on cInventory, where
 * every later step reads it. LoadInventory then starts a coroutine that, one frame later, sorts
 * weapons and armour and lays them out left to right in the upper and lower grids, cellWidth apart
 * from x = 0. The storage tab follows the same frame-delayed pattern for stored items. Cells are
 * only appended, so callers clear the grids before a reload, and the loader overlay shown at the
 * start is hidden when a coroutine finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class cInventoryView : Singleton<cInventoryView> {

	/// <summary>
	/// Holds the last cell built by LoadInventoryNextFrame, so the next cell can be cloned from it.
	/// It is reset to null at the end so the next load starts again from the prefab.
	/// </summary>
	private GameObject inventoryCell;
	public GameObject inventory;
	
	/// <summary>
	/// boxX and boxY form the box each item image is fitted into by GetImageScale.
	/// </summary>
	private float boxX = 110;
	private float boxY = 100;
	/// <summary>
	/// Horizontal step between cells in one grid: the third cell sits at x = 2 * 160 = 320.
	/// </summary>
	private float cellWidth = 160;
	
	protected cInventoryView()
	{
	}
	
	#region ====== OPEN ======
	
	/// <summary>
	/// inventoryRefs is set on cInventory before LoadInventory runs, because both the title label
	/// and the coroutine read it from there.
	/// </summary>
	public void Open()
	{
		Singleton<SNSLoader>.Instance.Show(false);
		inventory = (GameObject)GameObject.Instantiate (Resources.Load ("inventory"));
		Singleton<cInventory>.Instance.inventoryRefs = inventory.GetComponent<rInventory> ();
		// The view stack is given cInventory's Close as the callback for closing this view.
		Singleton<cViewStack>.Instance.PushView(inventory, Singleton<cInventory>.Instance.Close, ViewScreen.FullScreenBlurr);
		// After reparenting, the local position and scale are reset so the prefab sits at the
		// camera origin at unit size.
		inventory.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		inventory.transform.localPosition = Vector3.zero;
		inventory.transform.localScale = Vector3.one;		
		
		LoadInventory();
	}
	
	/// <summary>
	/// Open calls this on a freshly created prefab, so nothing needs clearing on that path.
	/// </summary>
	public void LoadInventory()
	{
		Singleton<SNSLoader>.Instance.Show(false);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMORY", Singleton<cInventory>.Instance.inventoryRefs.titleLabel);
		StartCoroutine(LoadInventoryNextFrame());
	}
	
	public IEnumerator LoadInventoryNextFrame()
	{
		// Waiting one frame lets the cells destroyed by ClearGrid disappear before new ones are
		// added to the same grids.
		yield return null;
		// cellWidth is set back to 160 on every run.
		cellWidth = 160;
		// The "no items" panel is shown first and hidden by the first weapon or armour cell, so it
		// stays up only when both lists are empty.
		NGUITools.SetActive(Singleton<cInventory>.Instance.inventoryRefs.noItems, true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_INVENTORY_ITEMS", Singleton<cInventory>.Instance.inventoryRefs.noItemsLbl);
		
		float posXUpperGrid = 0;
		float posXLowerGrid = 0;
		// Counts the cells built so far. It drives the per-frame yield below.
		int i = 0;
		
		//! Add attack sorting
		List<mIsoObjectExt> myList =  new List<mIsoObjectExt>();
		List<mIsoObjectExt> armourList =  new List<mIsoObjectExt>();
		// The dictionary has two levels, and each inner value is cast to mIsoObjectExt. Items that
		// are neither weapons nor armour are left out of both lists.
		foreach(KeyValuePair<string, object> objDict in Singleton<cInventory>.Instance.inventoryObjectsDictionary)
		{
			foreach(KeyValuePair<string, object> obj in (Dictionary<string,object>)objDict.Value)
			{
				if(((mIsoObjectExt)obj.Value).ItemType == (int)kServer.TYPE_WEAPONS)
				{
					myList.Add((mIsoObjectExt)obj.Value);
				}
				else if(((mIsoObjectExt)obj.Value).ItemType == (int)kServer.TYPE_ARMOR)
				{
					armourList.Add((mIsoObjectExt)obj.Value);
				}
			}
		}
		
		// Comparing b with a sorts in descending order: attacks 5, 12, 8 become 12, 8, 5.
		// List.Sort is not stable, so items with equal values may appear in any order.
		myList.Sort((a , b) => b.Attack.CompareTo(a.Attack));//! descending
		armourList.Sort((a , b) => b.Defense.CompareTo(a.Defense));//! descending
		
		// Armour is appended after the weapons, so one loop builds all weapon cells first. The
		// first armour cell is then cloned from the last weapon cell and reparented to the lower
		// grid.
		myList.AddRange(armourList);
		
		foreach(mIsoObjectExt item in myList)
		{
			rInventoryItem itemRef = null;
			// The first eight cells (i = 0 to 7) are built in a single frame. From the ninth on,
			// the loop waits one frame before each cell.
			if(i >= 8)
			{
				yield return null;
			}
			// Weapons go to the upper grid and advance posXUpperGrid.
			if(item.ItemType == (int)kServer.TYPE_WEAPONS)
			{
				NGUITools.SetActive(Singleton<cInventory>.Instance.inventoryRefs.noItems, false);
				// The first cell is loaded from the "inventoryItem" resource. Every later cell is
				// cloned from the previous cell, and GetUIImage sets the copied image scale back to one.
				if(inventoryCell == null)
				{
					inventoryCell = (GameObject)GameObject.Instantiate (Resources.Load ("inventoryItem"));
					itemRef = inventoryCell.GetComponent<rInventoryItem>();
					inventoryCell.transform.parent = Singleton<cInventory>.Instance.inventoryRefs.inventoryUpperGrid.transform;
					inventoryCell.transform.localScale = Vector3.one;
					inventoryCell.transform.localPosition = new Vector3(posXUpperGrid, 0, 0);
				}
				else
				{
					// Cloned cells are renamed "item", while the first cell keeps the name Unity
					// gives an instantiated prefab.
					inventoryCell = (GameObject)GameObject.Instantiate(inventoryCell);
					inventoryCell.name = "item";
					itemRef = inventoryCell.GetComponent<rInventoryItem>();
					inventoryCell.transform.parent = Singleton<cInventory>.Instance.inventoryRefs.inventoryUpperGrid.transform;
					inventoryCell.transform.localScale = Vector3.one;
					inventoryCell.transform.localPosition = new Vector3(posXUpperGrid, 0, 0);
				}
				
				// The x position is advanced after placing, so weapon cells land at 0, 160, 320
				// and so on.
				posXUpperGrid += cellWidth;
				itemRef.itemCount.text = Singleton<cInventory>.Instance.GetInventorytemCount(item.ItemID,item.ItemType,item.InstanceId).ToString();
				itemRef.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
				itemRef.itemId = item.ItemID;
				itemRef.instanceId = item.InstanceId;
				itemRef.itemType = item.ItemType;
				itemRef.attackCount.text = item.Attack.ToString();
				itemRef.defenceCount.text = item.Defense.ToString();
				// A false flag makes eInventoryItem treat a click on this cell as a sell request.
				itemRef.isStored = false;
				itemRef.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRef.image);
				// The image scale is multiplied, not assigned. GetUIImage ends in MakePixelPerfect,
				// which sets the scale back to one, so the factor does not stack on a cloned cell's.
				itemRef.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRef.image.width, itemRef.image.height, true);
			}
			else if(item.ItemType == (int)kServer.TYPE_ARMOR)
			{
				// The armour branch mirrors the weapon branch but uses the lower grid and its own
				// x counter, so armour also starts at x = 0.
				NGUITools.SetActive(Singleton<cInventory>.Instance.inventoryRefs.noItems, false);
				if(inventoryCell == null)
				{
					inventoryCell = (GameObject)GameObject.Instantiate (Resources.Load ("inventoryItem"));
					itemRef = inventoryCell.GetComponent<rInventoryItem>();
					inventoryCell.transform.parent = Singleton<cInventory>.Instance.inventoryRefs.inventoryLowerGrid.transform;
					inventoryCell.transform.localPosition = new Vector3(posXLowerGrid, 0, 0);
					inventoryCell.transform.localScale = Vector3.one;
				}
				else
				{
					inventoryCell = (GameObject)GameObject.Instantiate(inventoryCell);
					inventoryCell.name = "item";
					itemRef = inventoryCell.GetComponent<rInventoryItem>();
					inventoryCell.transform.parent = Singleton<cInventory>.Instance.inventoryRefs.inventoryLowerGrid.transform;
					inventoryCell.transform.localPosition = new Vector3(posXLowerGrid, 0, 0);
					inventoryCell.transform.localScale = Vector3.one;
				}
				
				posXLowerGrid += cellWidth;
				
				itemRef.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
				itemRef.itemCount.text = Singleton<cInventory>.Instance.GetInventorytemCount(item.ItemID,item.ItemType,item.InstanceId).ToString();
				itemRef.itemId = item.ItemID;
				itemRef.instanceId = item.InstanceId;
				itemRef.itemType = item.ItemType;
				itemRef.attackCount.text = item.Attack.ToString();
				itemRef.defenceCount.text = item.Defense.ToString();
				itemRef.isStored = false;
				itemRef.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRef.image);
				itemRef.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRef.image.width, itemRef.image.height, true);
			}
			// The counter grows for both item types, so the throttle counts weapons and armour
			// together.
			i++;
		}
		
		// The chain of clones ends here. Hiding the loader closes the Show from LoadInventory.
		inventoryCell = null;
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	#endregion
	
	#region ====== LOAD ======
	
	/// <summary>
	/// Empties the inventory grids and runs LoadInventory again, as OnInventoryTabClicked does.
	/// </summary>
	public void ReloadInventory()
	{
		ClearGrid(Singleton<cInventory>.Instance.inventoryRefs.inventoryUpperGrid);
		ClearGrid(Singleton<cInventory>.Instance.inventoryRefs.inventoryLowerGrid);
		LoadInventory();
	}
	
	/// <summary>
	/// Clears the current tab and destroys the whole armory prefab through its rInventory's game
	/// object. The HUD is turned back on only outside spy mode.
	/// </summary>
	public void Close()
	{
		Singleton<cInventory>.Instance.currentTab = cInventory.CurrentTab.None;
		GameObject.Destroy(Singleton<cInventory>.Instance.inventoryRefs.gameObject);
		if(!Singleton<cData>.Instance.GameData.IsSpyMode)
		{
			Singleton<cHUD>.Instance.EnableHud();
		}
	}
	#endregion
	
	#region ====== TABS ======
	
	/// <summary>
	/// Shows the weapon and armour grids and hides the storage grids. The inventory grids are
	/// emptied first, so the reload does not add a second set of cells.
	/// </summary>
	public void OnInventoryTabClicked()
	{
		rInventory refs = Singleton<cInventory>.Instance.inventoryRefs;
		NGUITools.SetActive(refs.storageScrollPanel.gameObject, false);
		NGUITools.SetActive(refs.inventoryScrollPanel.gameObject, true);
		ClearGrid(refs.inventoryUpperGrid);
		ClearGrid(refs.inventoryLowerGrid);
		LoadInventory();
	}
	
	/// <summary>
	/// Shows the storage grids and hides the weapon and armour grids, then lists the stored items:
	/// vehicles in the lower grid, everything else in the upper grid. A stored cell restores its
	/// item when clicked (eInventoryItem).
	/// </summary>
	public void OnStorageTabClicked()
	{
		rInventory refs = Singleton<cInventory>.Instance.inventoryRefs;
		NGUITools.SetActive(refs.inventoryScrollPanel.gameObject, false);
		NGUITools.SetActive(refs.storageScrollPanel.gameObject, true);
		ClearGrid(refs.storageUpperGrid);
		ClearGrid(refs.storageLowerGrid);
		// The coroutine hides this loader when it finishes.
		Singleton<SNSLoader>.Instance.Show(false);
		StartCoroutine(LoadStorageNextFrame());
	}
	
	/// <summary>
	/// Builds one cell per stored instance, starting a frame later like LoadInventoryNextFrame. The
	/// "no items" panel stays shown when nothing is stored.
	/// </summary>
	private IEnumerator LoadStorageNextFrame()
	{
		// The one-frame wait gives ClearGrid's destroyed cells time to go before the storage grids
		// are refilled.
		yield return null;
		rInventory refs = Singleton<cInventory>.Instance.inventoryRefs;
		NGUITools.SetActive(refs.noItems, true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_INVENTORY_ITEMS", refs.noItemsLbl);
		
		float posXUpperGrid = 0;
		float posXLowerGrid = 0;
		foreach(KeyValuePair<string, object> objDict in Singleton<cInventory>.Instance.inventoryObjectsDictionary)
		{
			foreach(KeyValuePair<string, object> obj in (Dictionary<string,object>)objDict.Value)
			{
				mIsoObjectExt item = (mIsoObjectExt)obj.Value;
				// Only stored items are listed here, of any type. The order follows the
				// dictionary's enumeration, with no sorting and no per-frame throttling.
				if(!item.IsStored)
				{
					continue;
				}
				NGUITools.SetActive(refs.noItems, false);
				
				// Each storage cell is created from the prefab, not cloned from the previous cell
				// as in LoadInventoryNextFrame.
				GameObject cell = (GameObject)GameObject.Instantiate (Resources.Load ("inventoryItem"));
				cell.name = "item";
				if(item.ItemType == kIso.ITEM_VEHICLE)
				{
					cell.transform.parent = refs.storageLowerGrid.transform;
					cell.transform.localPosition = new Vector3(posXLowerGrid, 0, 0);
					posXLowerGrid += cellWidth;
				}
				else
				{
					cell.transform.parent = refs.storageUpperGrid.transform;
					cell.transform.localPosition = new Vector3(posXUpperGrid, 0, 0);
					posXUpperGrid += cellWidth;
				}
				cell.transform.localScale = Vector3.one;
				
				rInventoryItem itemRef = cell.GetComponent<rInventoryItem>();
				itemRef.itemCount.text = Singleton<cInventory>.Instance.GetInventorytemCount(item.ItemID,item.ItemType,item.InstanceId).ToString();
				itemRef.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
				itemRef.itemId = item.ItemID;
				itemRef.instanceId = item.InstanceId;
				itemRef.itemType = item.ItemType;
				itemRef.attackCount.text = item.Attack.ToString();
				itemRef.defenceCount.text = item.Defense.ToString();
				// A true flag makes eInventoryItem restore the item through cVaultItems instead of
				// selling it.
				itemRef.isStored = true;
				itemRef.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRef.image);
				itemRef.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRef.image.width, itemRef.image.height, true);
			}
		}
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	/// <summary>
	/// Destroys every cell under the grid; Destroy takes effect at the end of the frame.
	/// </summary>
	private void ClearGrid(UIGrid grid)
	{
		// Iterating the children while destroying them works because the objects are removed only
		// at the end of the frame.
		foreach(Transform child in grid.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
	}
	#endregion
}
