using UnityEngine;

/// <summary>
/// Inspector references of one tier row on the VIP powers tab: badge, price and two perk slots.
/// </summary>
public class rVipDetailItem : MonoBehaviour
{
	public UISprite darkBackground;
	public UILabel badgeNumberLbl;
	public UISprite badgeImage;
	public UILabel tierPurchaseAmountLbl;

	public GameObject reward1;
	public UISprite reward1Image;
	public UILabel reward1CountLbl;
	public UILabel reward1TipText;
	public UILabel reward1ComingSoonText;

	public GameObject reward2;
	public UISprite reward2Image;
	public UILabel reward2CountLbl;
	public UILabel reward2TipText;
	public UILabel reward2ComingSoonText;
}
