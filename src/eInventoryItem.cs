/*
 * Handles clicks on an inventory cell. Start caches the cell's rInventoryItem, and OnClick does
 * nothing in spy mode. Otherwise a stored item is restored through cVaultItems, and any other item
 * is passed to cInventory's sell flow.
 */
using UnityEngine;

public class eInventoryItem : MonoBehaviour {
	private rInventoryItem itemRefs;

	// Use this for initialization
	public void Start () {
		itemRefs = this.gameObject.GetComponent<rInventoryItem>();
	}
	public void OnClick()
	{
		if (Singleton<cData>.Instance.GameData.IsSpyMode) {
			return;
		}

		if(itemRefs.isStored)
		{
			Singleton<cVaultItems>.Instance.RestoreItem(itemRefs.itemId,itemRefs.instanceId);
		}
		else
		{
			Singleton<cInventory>.Instance.SellItemClicked(itemRefs.itemId, itemRefs.itemType ,itemRefs.instanceId);
		}
	}
}
