/*
 * Runs the premium market screen, which has a gems tab of six in-app store products and a gold tab
 * of six items bought with gems. Open builds the prefab, hides either the market dialog or the
 * HUD, and shows the requested tab. The tab handlers fill the six item slots from game data. Buy
 * starts either a gem-for-gold exchange or a store purchase and remembers the item so that
 * PurchaseSuccessDialog can name it. The isOpen and selectedTab fields stop repeated opens and tab
 * clicks from rebuilding the screen.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class cPremiumMarketView : Singleton<cPremiumMarketView>
{
    public bool isOpen;

    //Sales
    public bool shouldCheckForSaleEnd;
    public bool isSaleEndDialogShown;

    private rPremiumMarket rPremiumMarket;
    private GameObject premiumMarketPrefab;
    /// <summary>
    /// Chooses what Close restores: the market main dialog when true, otherwise the HUD, but only
    /// if shouldEnableHUDOnClose is set.
    /// </summary>
    private bool isPremiumOpenedThroughMarket;

    private bool shouldEnableHUDOnClose = false;

    public enum Tab { None, Gems, Gold }

    /// <summary>
    /// The item of the last purchase started from this screen; Open clears both fields and
    /// PurchaseSuccessDialog reads them.
    /// </summary>
    public mIsoObjectExt purchasingLaunderingItem;
    public mStoreItem purchasingStoreItem;

    /// <summary>
    /// Starts as None and Close resets it to None, so the same-tab checks do not skip the first tab
    /// click after each Open.
    /// </summary>
    private Tab selectedTab;

    public void Open(bool isOpenedThroughMarket = false, Tab type = Tab.Gems, bool shouldEnableHUDOnClose = false)
    {
        // A second Open while the screen is up builds nothing and ignores every argument; it only
        // moves the view from the gold tab to the gems tab.
        if (isOpen)
        {
            SwitchToGemsTabs();
            return;
        }
        this.shouldEnableHUDOnClose = shouldEnableHUDOnClose;
        isOpen = true;
        isSaleEndDialogShown = false;
        shouldCheckForSaleEnd = false;

        purchasingLaunderingItem = null;
        purchasingStoreItem = null;

        isPremiumOpenedThroughMarket = isOpenedThroughMarket;
        if (isPremiumOpenedThroughMarket)
        {
            Singleton<cMarket>.Instance.DisableMarketMainDialog();
        }
        else
        {
            Singleton<cHUD>.Instance.DisableHud();
        }

        premiumMarketPrefab = Object.Instantiate(Resources.Load("PremiumMarketPrefab")) as GameObject;
        Singleton<cViewStack>.Instance.PushView(premiumMarketPrefab, Close, ViewScreen.FullScreenBlurr);
        // The screen is parented to the HUD camera and reset to zero position and unit scale.
        premiumMarketPrefab.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        premiumMarketPrefab.transform.localPosition = Vector3.zero;
        premiumMarketPrefab.transform.localScale = Vector3.one;

        rPremiumMarket = premiumMarketPrefab.GetComponent<rPremiumMarket>();
        UpdateUserData();
        // Any type other than Gems, including None, opens the gold tab.
        if (type == Tab.Gems)
        {
            GemsTabClicked();
        }
        else
        {
            GoldTabClicked();
        }
    }
    private void SwitchToGemsTabs()
    {
        if (selectedTab == Tab.Gold)
        {
            GemsTabClicked();
        }
    }

    /// <summary>
    /// Fills one gold slot with the localized name, the gem cost as the price and the coin amount
    /// formatted into KEY_AMOUNT_GOLD, and keeps the item on the slot for Buy.
    /// </summary>
    public void InitGoldItem(GameObject item, mIsoObjectExt launderingItem)
    {
        rPremiumItem Ritem = item.GetComponent<rPremiumItem>();
        string i8EN = Singleton<cLocale>.Instance.GetLocalizedDynamicString(launderingItem.MultiLingualItemName, launderingItem.ItemName);
        Ritem.itemName.text = i8EN;
        Ritem.itemLocalisedPrice.text = launderingItem.Diamonds.ToString();
        Ritem.launderingItem = launderingItem;
        Dictionary<string, string> keyValues = new Dictionary<string, string>();
        keyValues.Add("FMT_AMOUNT", launderingItem.Coins.ToString());
        Ritem.itemValue.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_AMOUNT_GOLD", keyValues);
        Ritem.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(launderingItem, Ritem.itemImage);
        Ritem.itemImage.MakePixelPerfect();
    }

    /// <summary>
    /// Fills one gems slot from a store item. With showSale the tag shows the discount percentage;
    /// otherwise the tag is hidden, so a slot reused after a sale loses its old tag.
    /// </summary>
    public void InitGemItem(GameObject item, mStoreItem storeItem, bool showSale = false)
    {
        rPremiumItem Ritem = item.GetComponent<rPremiumItem>();
        Ritem.itemName.text = storeItem.Name;
        Ritem.itemLocalisedPrice.text = Singleton<cInappHelper>.Instance.GetLocalisedItemPrice(storeItem);
        Ritem.storeItem = storeItem;
        Dictionary<string, string> keyValues = new Dictionary<string, string>();
        keyValues.Add("FMT_AMOUNT", storeItem.Diamonds.ToString());
        Ritem.itemValue.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_AMOUNT_GEMS", keyValues);
        Ritem.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetImage(storeItem.ImageDic);
        Ritem.itemImage.MakePixelPerfect();
        if(showSale)
        {
            Ritem.saleTag.SetActive(true);
            Ritem.saleDiscountPercentageValue.text = storeItem.DiscountedPercentage.ToString();
            Ritem.saleDiscountPercentageSign.text = "%";
            Ritem.saleDiscountOffLabel.text = Singleton<cLocale>.Instance.GetString("KEY_PERCENTAGE_OFF");
        }
        else
        {
            Ritem.saleTag.SetActive(false);        
        }
    }
    public void Localise()
    {
    }
    public void UpdateUserData()
    {
        rPremiumMarket.userGemsLbl.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
        rPremiumMarket.userGoldLbl.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
    }

    public void GemsTabClicked()
    {
        if (selectedTab == Tab.Gems)
            return;

		Singleton<cAnalytics>.Instance.LogEvent("GEM_MARKET_OPEN");
        selectedTab = Tab.Gems;
        rPremiumMarket.GoldMarket.SetActive(false);
        rPremiumMarket.GemsMarket.SetActive(true);
        // Sale prices are shown only while a sale item exists and its remaining time is above
        // zero.
        if (Singleton<cData>.Instance.GameData.SalesItem != null && Singleton<cData>.Instance.GameData.SalesItem.RemainingTime > 0)
        {
            var saleItemsList = (Singleton<cData>.Instance.GameData.StoreItemDictionary.GetValue("SALES_INAPP_ITEM_LIST") as List<mStoreItem>);
            var regularItemsList = (Singleton<cData>.Instance.GameData.StoreItemDictionary.GetValue("REGULAR_INAPP_ITEM_LIST") as List<mStoreItem>);
            // In this branch the first slot keeps regular product 0 and slots two to six take sale
            // products 1 to 5, so the sale list needs at least six entries.
            InitGemItem(rPremiumMarket.gemsItem1, regularItemsList[0]);
            InitGemItem(rPremiumMarket.gemsItem2, saleItemsList[1], showSale: true);
            InitGemItem(rPremiumMarket.gemsItem3, saleItemsList[2], showSale: true);
            InitGemItem(rPremiumMarket.gemsItem4, saleItemsList[3], showSale: true);
            InitGemItem(rPremiumMarket.gemsItem5, saleItemsList[4], showSale: true);
            InitGemItem(rPremiumMarket.gemsItem6, saleItemsList[5], showSale: true);

            NGUITools.SetActive(rPremiumMarket.salesTitleLabel.gameObject, true);
            NGUITools.SetActive(rPremiumMarket.salesTimerLabel.gameObject, true);
            rPremiumMarket.salesTitleLabel.text = Singleton<cLocale>.Instance.GetLocalizedStringFromDictionary(Singleton<cData>.Instance.GameData.SalesItem.LocalizedSaleNameDictionary);
            rPremiumMarket.gemCharacter.mainTexture = Resources.Load("D_Character") as Texture;
            this.shouldCheckForSaleEnd = true;
        }
        else
        {
            UpdateGemMarketItemsWithRegularProducts();
            NGUITools.SetActive(rPremiumMarket.salesTitleLabel.gameObject, false);
            NGUITools.SetActive(rPremiumMarket.salesTimerLabel.gameObject, false);
            rPremiumMarket.gemCharacter.mainTexture = Resources.Load("D_Character") as Texture;
            shouldCheckForSaleEnd = false;
        }
        GenericHelper.SelectTab(rPremiumMarket.gemsTab, rPremiumMarket.gemsTabLbl);
        GenericHelper.UnSelectTab(rPremiumMarket.goldTab, rPremiumMarket.goldTabLbl);
    }

    /// <summary>
    /// Shows the sale's remaining time. At 10 or less the label turns red and pulses, scaling to
    /// 1.07 over 0.25 seconds and back to 1 over another 0.25.
    /// </summary>
    public void UpdateTimer()
    {
        rPremiumMarket.salesTimerLabel.text = GenericHelper.GetFormatedTime(Singleton<cData>.Instance.GameData.SalesItem.RemainingTime);
        if (Singleton<cData>.Instance.GameData.SalesItem.RemainingTime <= 10)
        {
            rPremiumMarket.salesTimerLabel.color = Color.red;
            Sequence s = DOTween.Sequence();
            s.Append(rPremiumMarket.salesTimerLabel.transform.DOScale(new Vector3(1.070f, 1.070f, 1.070f), 0.25f).SetEase(Ease.OutSine)).Append(rPremiumMarket.salesTimerLabel.transform.DOScale(new Vector3(1.000f, 1.000f, 1.000f), 0.25f).SetEase(Ease.OutSine));
            s.Play();
        }
    }

    /// <summary>
    /// Hides the sale title and timer, stops the sale-end check and refills all six gem slots with
    /// regular products, whose InitGemItem calls also hide every sale tag.
    /// </summary>
    public void RemoveSalesItems()
    {
        NGUITools.SetActive(rPremiumMarket.salesTitleLabel.gameObject, false);
        NGUITools.SetActive(rPremiumMarket.salesTimerLabel.gameObject, false);
        rPremiumMarket.gemCharacter.mainTexture = Resources.Load("D_Character") as Texture;
        shouldCheckForSaleEnd = false;
        UpdateGemMarketItemsWithRegularProducts();
    }

    /// <summary>
    /// The regular list must hold at least six products, indices 0 to 5.
    /// </summary>
    private void UpdateGemMarketItemsWithRegularProducts()
    {
        var regularItemsList = (Singleton<cData>.Instance.GameData.StoreItemDictionary.GetValue("REGULAR_INAPP_ITEM_LIST") as List<mStoreItem>);
        InitGemItem(rPremiumMarket.gemsItem1, regularItemsList[0]);
        InitGemItem(rPremiumMarket.gemsItem2, regularItemsList[1]);
        InitGemItem(rPremiumMarket.gemsItem3, regularItemsList[2]);
        InitGemItem(rPremiumMarket.gemsItem4, regularItemsList[3]);
        InitGemItem(rPremiumMarket.gemsItem5, regularItemsList[4]);
        InitGemItem(rPremiumMarket.gemsItem6, regularItemsList[5]);
    }

    public void GoldTabClicked()
    {
        if (selectedTab == Tab.Gold)
            return;
        selectedTab = Tab.Gold;
        shouldCheckForSaleEnd = false;
        rPremiumMarket.GoldMarket.SetActive(true);
        rPremiumMarket.GemsMarket.SetActive(false);
        // The gold slots map one to one onto LaunderingItems 0 to 5.
        InitGoldItem(rPremiumMarket.goldItem1, Singleton<cData>.Instance.GameData.LaunderingItems[0]);
        InitGoldItem(rPremiumMarket.goldItem2, Singleton<cData>.Instance.GameData.LaunderingItems[1]);
        InitGoldItem(rPremiumMarket.goldItem3, Singleton<cData>.Instance.GameData.LaunderingItems[2]);
        InitGoldItem(rPremiumMarket.goldItem4, Singleton<cData>.Instance.GameData.LaunderingItems[3]);
        InitGoldItem(rPremiumMarket.goldItem5, Singleton<cData>.Instance.GameData.LaunderingItems[4]);
        InitGoldItem(rPremiumMarket.goldItem6, Singleton<cData>.Instance.GameData.LaunderingItems[5]);
        GenericHelper.SelectTab(rPremiumMarket.goldTab, rPremiumMarket.goldTabLbl);
        GenericHelper.UnSelectTab(rPremiumMarket.gemsTab, rPremiumMarket.gemsTabLbl);
    }

    /// <summary>
    /// Buys the item whose rPremiumItem sits on the clicked object, and chooses the path by the
    /// selected tab, not by which item field on the slot is set.
    /// </summary>
    public void Buy(GameObject item)
    {
        Singleton<cInappHelper>.Instance.ResetPurchasingProdInfo();
        rPremiumItem Ritem = item.GetComponent<rPremiumItem>();
        if (selectedTab == Tab.Gold)
        {
            // A gold exchange starts only when the player's gems cover the gem cost; an equal
            // amount is enough, so 50 gems buy a 50-gem item.
            if (Singleton<cData>.Instance.PlayerData.Gems >= Ritem.launderingItem.Diamonds)
            {
                purchasingLaunderingItem = Ritem.launderingItem;
                Singleton<cPremiumMarketServer>.Instance.DoLaundering(Ritem.launderingItem.ItemID.ToString());
            }
            else
            {
                Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
            }
        }
        else
        {
            shouldCheckForSaleEnd = false;
            Singleton<cAnalytics>.Instance.LogEvent("GEM_PURCHASE_ATTEMPT");
			// In debug mode, a pending purchase is recorded and the call goes straight to
			// cInAppServer with empty values, so the store is never asked.
			if (Singleton<cDevFunctionalityPanel>.Instance.debugMode)
			{
				Singleton<cInappHelper>.Instance.AddPendingPurchase("e.PurchasedItem.Id", "e.Receipt", "e.TransactionId", "e.SalesID");
				Singleton<cInAppServer>.Instance.PurchaseItem(string.Empty, string.Empty, string.Empty, true, string.Empty, string.Empty);
			}
			else
			{
				// While prep mode is on, only an explanatory dialog is shown and no purchase
				// starts.
				if(Singleton<cData>.Instance.GameData.IsPrepModeON)
				{
					string titleString = Singleton<cLocale>.Instance.GetString("KEY_OOPS");
					string messageString = Singleton<cLocale>.Instance.GetString("KEY_PREP_MODE_DESC");
					Singleton<cCommonDialog>.Instance.ShowText(titleString, messageString, cCommonDialog.dialogButtonType.Ok, null);
				}
				else
				{
					Singleton<SNSLoader>.Instance.Show();
					purchasingStoreItem = Ritem.storeItem;
					// The product group is stored and saved before the store purchase is started.
					Singleton<cPlayerPrefs>.Instance.PurchasingProductInfo = Ritem.storeItem.ProductGroup;
					Singleton<cPlayerPrefs>.Instance.SavePrefs();
					Singleton<cInappHelper>.Instance.Purchase(Ritem.storeItem.ProductID);
				}
			}
        }
    }
    /// <summary>
    /// Builds the message from the store item if one is set, else from the gold item, else keeps
    /// the fixed text; closing the dialog runs the VIP tier-up check.
    /// </summary>
    public void PurchaseSuccessDialog()
    {
        string strMessage = "Successfuly Purchased";
        if (purchasingStoreItem != null)
        {
            Dictionary<string, string> keyValues = new Dictionary<string, string>();
            keyValues.Add("FMT_PURCHASED_ITEM", purchasingStoreItem.Diamonds.ToString());
            strMessage = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_PURCHASED_GEMS", keyValues);
        }
        else if (purchasingLaunderingItem != null)
        {
            Dictionary<string, string> keyValues = new Dictionary<string, string>();
            keyValues.Add("FMT_PURCHASED_ITEM", purchasingLaunderingItem.Coins.ToString());
            strMessage = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_PURCHASED_GOLD", keyValues);
        }
        string strTitle = Singleton<cLocale>.Instance.GetString("KEY_PURCHASE_COMPLETED");
        Singleton<cCommonDialog>.Instance.ShowText(strTitle, strMessage, cCommonDialog.dialogButtonType.Ok, CheckAndShowTierUpDialog);
    }

    public void CheckAndShowTierUpDialog()
    {
        Singleton<cVipTierUpDialog>.Instance.CheckAndShowTierUpDialog();
    }

    public void PurchaseFailDialog()
    {
        string strTitle = Singleton<cLocale>.Instance.GetString("KEY_SORRY");
        string strMessage = "";
        Singleton<cCommonDialog>.Instance.ShowText(strTitle, strMessage, cCommonDialog.dialogButtonType.Ok, null);
    }

    /// <summary>
    /// Pops and destroys the screen and clears isOpen and the tab, so the next Open builds a new
    /// screen and its tab click is not skipped.
    /// </summary>
    public void Close()
    {
        Singleton<cViewStack>.Instance.PopView(premiumMarketPrefab);
        isOpen = false;
        selectedTab = Tab.None;

        if (isPremiumOpenedThroughMarket)
        {
            Singleton<cMarket>.Instance.EnableMarketMainDialog();
        }
        else if (shouldEnableHUDOnClose)
        {
            Singleton<cHUD>.Instance.EnableHud();
        }
        
        Object.Destroy(rPremiumMarket.gameObject);
        rPremiumMarket = null;
        GenericHelper.FreeMemory();
    }
}
