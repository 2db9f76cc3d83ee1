using UnityEngine;

/// <summary>
/// Inspector references of one reward slot on the VIP main tab: an item or gift box image, or a
/// perk sprite with its amount, and the name below it.
/// </summary>
public class rVipItem : MonoBehaviour
{
	public UITexture itemImage;
	public UISprite rewardImage;
	public UILabel rewardCount;
	public UILabel itemName;
}
