/*
 * Holds per-cell data and labels, which cInventoryView fills and eInventoryItem reads when the
 * cell is clicked.
 */
using UnityEngine;

public class rInventoryItem : MonoBehaviour {
	
	public int itemId;
	public string instanceId;
	public int itemType;
	public int count;
	public bool isStored;
	public UILabel itemName;
	public UILabel itemCount;
	public UILabel attackCount;
	public UILabel defenceCount;
	public UITexture image;

	
	
}
