/*
 * Holds one reward card's NGUI widgets: name, attack, defense, amount and count labels, their
 * placeholders, the item image and its glow.
 */
using UnityEngine;
public class rItemPackReward : MonoBehaviour 
{
	/// <summary>
	/// itemID is a plain public int that nothing here ties to the widgets below.
	/// </summary>
	public int itemID;
	public UILabel itemNameLabel;
	public UILabel attackLabel;
	public UILabel defenseLabel;
	public UILabel amountLabel;
	public UILabel itemCountLabel;
	public UISprite itemCard;
	public UISprite attackPlaceholder;
	public UISprite heroCardBorder;
	public UISprite defensePlaceholder;
	public UISprite amountPlaceholder;
	public UITexture itemImage;
	public UITexture rewardGlow;
}
