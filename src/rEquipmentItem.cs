/*
 * Widget references for one equipment entry; eEquipmentItem.Start reads item from here.
 */
using UnityEngine;

public class rEquipmentItem : MonoBehaviour
{
	public UILabel attack;
	public UILabel defence;
	public UILabel count;
	public UITexture image;
	public UIDragScrollView dragScroll;
	
	public mInventoryItem item;
}
