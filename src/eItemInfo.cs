/*
 * When clicked, passes the item assigned in the inspector to cArmyInfoView so it shows that item's
 * details.
 */
using UnityEngine;

public class eItemInfo : MonoBehaviour {

	public mIsoObjectExt item;

	public void ItemInfoClicked() {
		Singleton<cArmyInfoView>.Instance.ShowItemInfo(item);
	}
}
