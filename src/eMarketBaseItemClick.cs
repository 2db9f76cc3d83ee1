/*
 * Click handler for a market item cell: it reads the item id and type from the cell's rMarketItem
 * and starts a purchase through cMarketPurchase.
 */
using UnityEngine;

public class eMarketBaseItemClick : MonoBehaviour
{

	rMarketItem itemRef;

	public void Start()
	{
		itemRef = gameObject.GetComponent<rMarketItem>(); 
	}

	public void OnClick()
	{
		// Locked cells ignore clicks, with no sound.
		if (itemRef.isLocked)
		{
			return;
		}

		Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();

		// In tutorial mode the armour, weapon and mount purchase steps accept only that item type;
		// other steps let any click through.
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode()) {
			if (Singleton<cTutorialNew>.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseArmour && itemRef.ItemType != kServer.TYPE_ARMOR) {
				return;
			} else if (Singleton<cTutorialNew>.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseWeapon && itemRef.ItemType != kServer.TYPE_WEAPONS) {
				return;
			} else if (Singleton<cTutorialNew>.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseMount && itemRef.ItemType != kServer.TYPE_VEHICLE) {
				return;
			}
		}

		Singleton<cMarketPurchase>.Instance.BeginPurchase(itemRef.ItemId,itemRef.ItemType);
	}
}
