using UnityEngine;

/// <summary>
/// Inspector references of the VIP dialog: the three tabs and their labels, the main tab (badges,
/// tier progress and next-tier rewards), the VIP market tab and the powers tab with its tier list.
/// </summary>
public class rVipMarket : MonoBehaviour
{
	public UIButton vipMainTab;
	public UIButton vipMarketTab;
	public UIButton vipDetailTab;
	public UILabel vipMainTabLabel;
	public UILabel vipMarketTabLabel;
	public UILabel vipDetailTabLabel;

	// Main tab
	public GameObject mainView;
	public UILabel nextTierRewardTitle;
	public UILabel maxVipTierText;
	public UILabel tierProgressLbl;
	public UILabel footerDescLbl;
	public UILabel nextTierLbl;
	public UILabel currentTierLbl;
	public UILabel currentTierBadgeNumber;
	public UISprite currentTierBadgeImg;
	public UILabel nextTierBadgeNumber;
	public UISprite nextTierBadgeImg;
	public UISprite fillBar;
	public UILabel progressBarLabel;
	public GameObject maxVipTier;
	public GameObject nextRewardItems;
	public GameObject NextRewardItemRef;
	public GameObject NextRewardGiftBoxRef;
	public rVipItem NextRewardOneTimeGift1Ref;
	public rVipItem NextRewardOneTimeGift2Ref;
	public GameObject secondVerticalNotch;
	public GameObject notchHorizontal;

	// Market tab
	public GameObject marketView;
	public UIGrid marketGrid;
	public UIScrollView marketScroll;
	public UILabel coinsLabel;
	public UILabel diamondsLabel;

	// Powers tab
	public GameObject detailView;
	public UILabel vipTierLbl;
	public UILabel tierRewardLbl;
	public UILabel amountLbl;
	public UIScrollView verticalScroll;
	public UIGrid verticalScrollGrid;
}
