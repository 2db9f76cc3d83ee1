/*
 * Widget references for the gift screen (rGifts), each gift card (rGiftItem) and the opened-gift
 * dialog (rGiftOpened). cGiftsView reads and fills them, and stores each card's and dialog's
 * mGiftSupply in giftData.
 */
using UnityEngine;

public class rGiftItem : Singleton <rGiftItem>
{
		public UILabel giftSupplyLbl; //Supply or gift from: Name
		public UILabel giftFromLbl;
		public UILabel expiryTimeLbl;
		public UISprite giftImage;
    public UISprite vipGiftImage;
    public UISprite supplyImage;
    public mGiftSupply giftData;

		protected rGiftItem () {}
}

public class rGiftOpened : Singleton <rGiftOpened>
{
    public UILabel vipTierUpRewardLbl;
		public UILabel giftSupplyLbl;
		public UILabel giftFromLbl;
		public GameObject sendBackBtn;
		public UILabel sendBackBtnLbl;
		public UILabel giftNameLbl;
		public UILabel giftCountLbl;

		public UITexture giftImage;
		public Transform glowTransform;

		public mGiftSupply giftData;

		protected rGiftOpened () {}
}

public class rGifts : MonoBehaviour
{
		public GameObject giftOpenedView;
		public UILabel bannerLbl;
		public UILabel remainingOpensAllowedLbl;
		public UIScrollView giftScroll;
		public UIGrid giftGrid;

		protected rGifts () {}
}
