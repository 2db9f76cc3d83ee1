/*
 * References on the MultiPurchaseDlg prefab that cMultiPurchaseDialog fetches in Init and fills:
 * slider, name, counts, cost groups, image and labels.
 */
using UnityEngine;

public class rMultiPurchaseDlg : MonoBehaviour {
	
	public UISlider slider;
	public UILabel itemName;
	public GameObject buyBtn;
	public UISprite buyBtnSprite;
	public UILabel itemCount;	
	public UILabel ownedLbl;	
	/// <summary>
	/// Shown for vehicles and weapons, hidden for boosts.
	/// </summary>
	public GameObject attackDefenceGrp;
	public UILabel attackCount;
	public UILabel defenceCount;	
	public GameObject coinsGrp;
	public UILabel coinsCost;
	public GameObject diamondsGrp;
	public UILabel diamondsCost;
	public UILabel itemQuantity;
	public UITexture itemImage;	
	public UILabel attackLbl;
	public UILabel defenceLbl;
	public UILabel gemsLbl;
	public UILabel goldLbl;
	public UILabel quantityLbl;
	public UILabel buyLbl;
}
