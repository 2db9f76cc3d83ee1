/*
 * Start caches the sibling rEquipmentItem's item as an mIsoObjectExt. OnClick opens crate info
 * when ItemType is 20 and sells the item otherwise.
 */
using UnityEngine;

public class eEquipmentItem : MonoBehaviour 
{
	mIsoObjectExt item;
	
	public void Start()
	{
		item = gameObject.GetComponent<rEquipmentItem>().item.ToMisoObjectExt();
	}
	
	public void OnClick()
	{
		if( item.ItemType == 20 )
		{
			Singleton<cCrateItemInfo>.Instance.Open(item);
		}
		else
		{
			Singleton<cArmory>.Instance.SellItem(item);
		}
	}
}
