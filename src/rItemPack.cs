/*
 * Holds the Inspector-assigned NGUI references for the item pack screen. The type and name labels
 * each come in plain, dark-shadow and light-shadow variants, and the timer, price, background and
 * buy button widgets sit beside them, along with a list of rItemPackReward views for the rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class rItemPack : MonoBehaviour {
	#region Public Variables
	public UILabel itemPackTypeLabel;
	public UILabel itemPackTypeLabelWithDarkShadow;
	public UILabel itemPackTypeLabelWithLightShadow;
	public UILabel itemPackLabel;
	public UILabel itemPackLabelWithDarkShadow;
	public UILabel itemPackLabelWithLightShadow;
	public UILabel limitedLabel;
	public UILabel itemPackTimerLabel;
	public UILabel itemPackPriceLabel;
	public UISprite background;
	public UISprite itemPackTimerBackground; 
	public UISprite itemPackBuyButton;
	public UIWidget itemPackScreenContainer;
	public List<rItemPackReward> itemRewardList;
	#endregion
}
