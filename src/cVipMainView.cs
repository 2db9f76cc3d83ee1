/*
 * Fills the main VIP panel with the current and next tier badges, a progress bar toward the next
 * tier, and what the next tier grants. Open shows the panel, localizes its labels and then runs
 * SetBadges, SetProgress and LoadNextLevelReward in that order. The last of these ends by calling
 * SetOneTimeGiftData for the next tier. All widgets, plus the current and next tier settings
 * dictionaries, are read from the cVip singleton, which must have them ready before Open. Close
 * only hides the panel and leaves the widgets as they were last set.
 */
using UnityEngine;

public class cVipMainView : Singleton<cVipMainView>
{
    /// <summary>
    /// Prefix joined with a per-tier settings value to form badge sprite names.
    /// </summary>
    private const string badgeSpriteName = "badge_";
    
    /// <summary>
    /// Width and height of the box (140 by 170) that an object item's image is scaled to fit.
    /// </summary>
    private float boxX = 140f;
    private float boxY = 170f;
    
    /// <summary>
    /// Slot fields filled by SetOneTimeGiftData and reset at its start.
    /// </summary>
    private Reward reward1;
    private Reward reward2;

    /// <summary>
    /// What one one-time gift slot shows. isUpcoming is set but not displayed by this class.
    /// </summary>
    private class Reward
    {
        public bool isUpcoming;
        public string imageName = string.Empty;
        public string description = string.Empty;
        public string count = "0";
    }

    protected cVipMainView ()
    {
    }

    public void Open ()
    {
        NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.mainView, true);

        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP", Singleton<cVip>.Instance.vipMarketRefs.vipMainTabLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_MARKET", Singleton<cVip>.Instance.vipMarketRefs.vipMarketTabLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_POWERS", Singleton<cVip>.Instance.vipMarketRefs.vipDetailTabLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_NEXT_REWARD_TITLE", Singleton<cVip>.Instance.vipMarketRefs.nextTierRewardTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_VIP_TIER", Singleton<cVip>.Instance.vipMarketRefs.maxVipTierText);
        Singleton<cLocale>.Instance.SetLabelString("KEY_TIER_PROGRESS", Singleton<cVip>.Instance.vipMarketRefs.tierProgressLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_FOOTER_DESC", Singleton<cVip>.Instance.vipMarketRefs.footerDescLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_NEXT_TIER", Singleton<cVip>.Instance.vipMarketRefs.nextTierLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_CURRENT_TIER", Singleton<cVip>.Instance.vipMarketRefs.currentTierLbl);

        // The order matters only in that LoadNextLevelReward runs last and hands off to
        // SetOneTimeGiftData, which can move the item and gift box slots it has just filled.
        SetBadges();
        SetProgress();
        LoadNextLevelReward();
    }
    
    private void SetBadges ()
    {
        // At tier 0 there is no current badge, so its whole badge group is hidden. Otherwise the
        // badge reads "V" plus the tier, for example "V2", with a sprite named from the current
        // tier's settings.
        if (Singleton<cData>.Instance.PlayerData.VipTier > 0)
        {
            Singleton<cVip>.Instance.vipMarketRefs.currentTierBadgeNumber.text = "V" + Singleton<cData>.Instance.PlayerData.VipTier;
            Singleton<cVip>.Instance.vipMarketRefs.currentTierBadgeImg.spriteName = badgeSpriteName + GenericHelper.GetString("i3259", Singleton<cVip>.Instance.vipCurrentTierDict);
            Singleton<cVip>.Instance.vipMarketRefs.currentTierBadgeImg.MakePixelPerfect();
        }
        else
        {
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.currentTierBadgeNumber.transform.parent.gameObject, false);
        }
        
        // Below the top tier the next badge shows the following tier, for example "V3" at tier 2.
        // At MaxVipTiers or above its group is hidden.
        if (Singleton<cData>.Instance.PlayerData.VipTier < Singleton<cData>.Instance.GameData.MaxVipTiers)
        {
            Singleton<cVip>.Instance.vipMarketRefs.nextTierBadgeNumber.text = "V" + (Singleton<cData>.Instance.PlayerData.VipTier + 1);
            Singleton<cVip>.Instance.vipMarketRefs.nextTierBadgeImg.spriteName = badgeSpriteName + GenericHelper.GetString("i3259", Singleton<cVip>.Instance.vipNextSettingsDict);
            Singleton<cVip>.Instance.vipMarketRefs.nextTierBadgeImg.MakePixelPerfect();
        }
        else
        {
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.nextTierBadgeImg.transform.parent.gameObject, false);
        }
    }
    
    /// <summary>
    /// The bar shows how much of the gap between the current and next tier thresholds has already
    /// been spent. At or above MaxVipTiers it is simply shown full.
    /// </summary>
    private void SetProgress ()
    {
        if (Singleton<cData>.Instance.PlayerData.VipTier < Singleton<cData>.Instance.GameData.MaxVipTiers)
        {
            var currentPurchaseAmount = 0;
            var nextPurchaseAmount = GenericHelper.GetInt("i3249", Singleton<cVip>.Instance.vipNextSettingsDict);
        
            // Without a current tier dictionary the base stays 0, so the fraction becomes
            // TotalSpending over the full next threshold.
            if (Singleton<cVip>.Instance.vipCurrentTierDict != null)
            {
                currentPurchaseAmount = GenericHelper.GetInt("i3249", Singleton<cVip>.Instance.vipCurrentTierDict);
                nextPurchaseAmount = nextPurchaseAmount - currentPurchaseAmount;
            }
        
            // Example: thresholds 100 and 300 with TotalSpending 200 give a gap of 200, so perc =
            // (200 - 100) / 200 = 0.5. The cast to float keeps the fraction from being cut to an
            // integer.
            var perc = (float)(Singleton<cData>.Instance.PlayerData.TotalSpending - currentPurchaseAmount) / nextPurchaseAmount;
            Singleton<cVip>.Instance.vipMarketRefs.fillBar.fillAmount = perc;
            // The percentage is truncated, so 0.999 shows as "99/100".
            Singleton<cVip>.Instance.vipMarketRefs.progressBarLabel.text = (int)(perc * 100) + "/" + 100;
        }
        else
        {
            Singleton<cVip>.Instance.vipMarketRefs.fillBar.fillAmount = 1;
            Singleton<cVip>.Instance.vipMarketRefs.progressBarLabel.text = "100/100";
        }
    }
    
    /// <summary>
    /// At the top tier the reward area is swapped for the max-tier notice. Otherwise the item slot
    /// gets a VipItems entry unlocked at the next tier and the gift box slot gets a texture keyed
    /// by the next tier's settings. The one-time gift slots are then filled.
    /// </summary>
    private void LoadNextLevelReward ()
    {
        var x = 0f;
        var xMod = 180f;
        
        if (Singleton<cData>.Instance.PlayerData.VipTier >= Singleton<cData>.Instance.GameData.MaxVipTiers)
        {
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.maxVipTier, true);
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.nextRewardItems, false);
        }
        else
        {
            foreach (var kvp in Singleton<cData>.Instance.GameData.VipItems)
            {
                string desc;
                int unlockLevel;
                
                // This compares the exact runtime type; every value that is not exactly
                // mIsoObjectExt is cast to mHeroBase.
                if (kvp.Value.GetType() == typeof(mIsoObjectExt))
                {
                    var isoObj = (mIsoObjectExt) kvp.Value;
                    desc = Singleton<cLocale>.Instance.GetLocalizedDynamicString(isoObj.MultiLingualItemName, isoObj.ItemName);
                    unlockLevel = isoObj.UnlockLevel;
                }
                else
                {
                    var hero = (mHeroBase) kvp.Value;
                    desc = Singleton<cLocale>.Instance.GetLocalizedDynamicString(hero.LocalizedHeroNameDictionary, hero.HeroName);
                    unlockLevel = hero.UnlockLevel;
                }
                
                // Only entries unlocking at exactly the next tier are used. All of them write into
                // the same NextRewardItemRef, so with several matches the last one enumerated is
                // what stays shown.
                if (unlockLevel == Singleton<cData>.Instance.PlayerData.VipTier + 1)
                {
                    var item = Singleton<cVip>.Instance.vipMarketRefs.NextRewardItemRef.GetComponent<rVipItem>();
                
                    item.itemName.text = desc;
                    x += xMod;
                    
                    if (kvp.Value.GetType() == typeof(mIsoObjectExt))
                    {
                        var isoObj = (mIsoObjectExt) kvp.Value;
                        item.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoObj, item.itemImage);
                        // Object images are rescaled by the factor GetImageScale returns for the
                        // 140 by 170 box; hero images are not rescaled.
                        item.itemImage.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, item.itemImage.width, item.itemImage.height, false);
                    }
                    else
                    {
                        var hero = (mHeroBase) kvp.Value;
                        item.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetHeroImage(hero.HeroImageStage1, hero.IsDownloadedImage);
                    }
                }
            }
        
            // The same settings value that picks the next badge sprite also picks the gift box
            // texture, loaded as "gift_boxes_" plus that value and drawn at a fixed 100 by 90.
            var giftBox = GenericHelper.GetString("i3259", Singleton<cVip>.Instance.vipNextSettingsDict);
            var giftItem = Singleton<cVip>.Instance.vipMarketRefs.NextRewardGiftBoxRef.GetComponent<rVipItem>();
            var giftRes = Resources.Load("gift_boxes_" + giftBox) as Texture;
        
            giftItem.itemImage.mainTexture = giftRes;
            giftItem.itemImage.height = 90;
            giftItem.itemImage.width = 100;
            
            Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_GIFT", giftItem.itemName);
            
            // Passing the next tier makes the one-time gifts the gains the next tier adds over the
            // current one.
            SetOneTimeGiftData(Singleton<cData>.Instance.PlayerData.VipTier + 1);
        }
    }

    public void Close ()
    {
        NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.mainView, false);
    }
    
    /// <summary>
    /// Computes the same per-stat gains as the tier detail rows for tierNum and shows up to two of
    /// them in the one-time gift slots on the main panel.
    /// </summary>
    private void SetOneTimeGiftData (int tierNum)
    {
        // A player at tier 0 or below gets no one-time gift here. The first slot and the second
        // vertical notch are hidden, the item group and item and gift box slots move to fixed
        // positions, and nothing else runs.
        if (Singleton<cData>.Instance.PlayerData.VipTier <= 0)
        {
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref.gameObject, false);
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.secondVerticalNotch, false);
            Singleton<cVip>.Instance.vipMarketRefs.nextRewardItems.transform.localPosition = new Vector3(70f, 0f, 0f);
            Singleton<cVip>.Instance.vipMarketRefs.NextRewardItemRef.transform.localPosition = new Vector3(-190f, -112f, 0f);
            Singleton<cVip>.Instance.vipMarketRefs.NextRewardGiftBoxRef.transform.localPosition = new Vector3(50f, -112f, 0f);

            return;
        }
        
        reward1 = null;
        reward2 = null;
        var reward = new Reward();
        
        var tierData = GenericHelper.GetDictionary(tierNum.ToString(), Singleton<cData>.Instance.GameData.VipSettingsDictionary);
        var staminaPerc = GenericHelper.GetInt("i3251", tierData);
        var energyPerc = GenericHelper.GetInt("i3250", tierData);
        var giftIncrease = GenericHelper.GetInt("i3253", tierData);
        var valuableSuppliesIncrease = GenericHelper.GetInt("i3254", tierData);
        var goldIncrease = GenericHelper.GetInt("i3255", tierData);
        var opIncrease = GenericHelper.GetInt("i3252", tierData);

        // Callers pass VipTier + 1, and VipTier is above 0 once the return above is passed, so on
        // that path tierNum is at least 2 and this branch always runs.
        if (tierNum > 1)
        {
            var prevTierNum = tierNum - 1;
            var prevTierData = GenericHelper.GetDictionary(prevTierNum.ToString(), Singleton<cData>.Instance.GameData.VipSettingsDictionary);
            var prevStaminaPerc = GenericHelper.GetInt("i3251", prevTierData);
            var prevEnergyPerc = GenericHelper.GetInt("i3250", prevTierData);
            var prevGiftInc = GenericHelper.GetInt("i3253", prevTierData);
            var prevSuppliesInc = GenericHelper.GetInt("i3254", prevTierData);
            var prevGoldInc = GenericHelper.GetInt("i3255", prevTierData);
            var prevOpInc = GenericHelper.GetInt("i3252", prevTierData);

            staminaPerc = (staminaPerc != prevStaminaPerc) ? (staminaPerc - prevStaminaPerc) : 0;
            energyPerc = (energyPerc != prevEnergyPerc) ? (energyPerc - prevEnergyPerc) : 0;
            giftIncrease = (giftIncrease != prevGiftInc) ? (giftIncrease - prevGiftInc) : 0;
            valuableSuppliesIncrease = (valuableSuppliesIncrease != prevSuppliesInc) ? (valuableSuppliesIncrease - prevSuppliesInc) : 0;
            goldIncrease = (goldIncrease != prevGoldInc) ? (goldIncrease - prevGoldInc) : 0;
            opIncrease = (opIncrease != prevOpInc) ? (opIncrease - prevOpInc) : 0;
        }
        
        
        // The slots fill as in the detail rows: the first positive stat goes to reward1. Later
        // positive stats share one object in reward2, so the last of them is what reward2 shows.
        if (staminaPerc > 0)
        {
            reward.count = "-" + staminaPerc + "s";
            reward.imageName = "Stamina-regen";
            reward.description = Singleton<cLocale>.Instance.GetString ("KEY_VIP_DETAIL_STAMINA");
            reward.isUpcoming = false;
            reward1 = reward;
            reward = new Reward();
        }
        
        if (energyPerc > 0)
        {
            reward.count = "-" + energyPerc + "s";
            reward.imageName = "Energy-Regen";
            reward.description = Singleton<cLocale>.Instance.GetString ("KEY_VIP_DETAIL_ENERGY");
            reward.isUpcoming = false;

            if (reward1 != null)
            {
                reward2 = reward;
            }
            else
            {
                reward1 = reward;
                reward = new Reward();
            }
        }
        
        if (giftIncrease > 0)
        {
            reward.count = "+" + giftIncrease;
            reward.imageName = "gift-limit";
            reward.description = Singleton<cLocale>.Instance.GetString ("KEY_VIP_DETAIL_GIFT");
            reward.isUpcoming = false;

            if (reward1 != null)
            {
                reward2 = reward;
            }
            else
            {
                reward1 = reward;
                reward = new Reward();
            }
        }
        
        if (valuableSuppliesIncrease > 0)
        {
            reward.count = "+" + valuableSuppliesIncrease;
            reward.imageName = "Supply-limit";
            reward.description = Singleton<cLocale>.Instance.GetString ("KEY_VIP_DETAIL_SUPPLIES");
            reward.isUpcoming = false;

            if (reward1 != null)
            {
                reward2 = reward;
            }
            else
            {
                reward1 = reward;
                reward = new Reward();
            }
        }
        
        if (goldIncrease > 0)
        {
            reward.count = "+" + goldIncrease + "%";
            reward.imageName = "Daily-bonus";
            reward.description = Singleton<cLocale>.Instance.GetString ("KEY_VIP_DETAIL_DAILY_BONUS");
            reward.isUpcoming = false;

            if (reward1 != null)
            {
                reward2 = reward;
            }
            else
            {
                reward1 = reward;
                reward = new Reward();
            }
        }
        
        if (opIncrease > 0)
        {
            reward.count = "+" + opIncrease;
            reward.imageName = "OPS-reduction";
            reward.description = Singleton<cLocale>.Instance.GetString ("KEY_VIP_DETAIL_OPS");
            reward.isUpcoming = true;

            if (reward1 != null)
            {
                reward2 = reward;
            }
            else
            {
                reward1 = reward;
                reward = new Reward();
            }
        }

        // Both slots are hidden first, so with no positive gains neither is shown.
        NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref.gameObject, false);
        NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift2Ref.gameObject, false);
        
        if (reward1 != null)
        {
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref.gameObject, true);
            rVipItem rewardRef = Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref;

            rewardRef.rewardImage.spriteName = reward1.imageName;
            rewardRef.rewardCount.text = reward1.count;
            rewardRef.itemName.text = reward1.description;
        }
        
        // With two rewards, the first slot shrinks to 0.8 and moves aside, both names drop to y
        // -60, and the horizontal notch and second slot are switched on before the second slot is
        // filled.
        if (reward2 != null)
        {
            Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref.transform.localPosition = new Vector3(153f, -52f, 0f);
            Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift1Ref.itemName.transform.localPosition = new Vector3(0f, -60f, 0f);
            Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift2Ref.itemName.transform.localPosition = new Vector3(0f, -60f, 0f);
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.notchHorizontal, true);
            NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift2Ref.gameObject, true);
            rVipItem rewardRef = Singleton<cVip>.Instance.vipMarketRefs.NextRewardOneTimeGift2Ref;
            
            rewardRef.rewardImage.spriteName = reward2.imageName;
            rewardRef.rewardCount.text = reward2.count;
            rewardRef.itemName.text = reward2.description;
        }
    }
}
