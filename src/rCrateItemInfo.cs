/*
 * Holds the item info dialog's labels and image, which cCrateItemInfo fills.
 */
using UnityEngine;

public class rCrateItemInfo : MonoBehaviour {
	public UILabel itemName;
	public UILabel attackCount, attackLbl;
	public UILabel defenceCount, defenceLbl;
	public UILabel ownedCount, ownedLbl;
	public UILabel okLbl;
	public UITexture image;
}
