/*
 * One row in the army info item list: the item's image and its count label.
 */
using UnityEngine;

public class rItemInArmyInfo : MonoBehaviour {

	public UITexture itemImage;
	public UILabel itemCount;

}
