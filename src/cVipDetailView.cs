/*
 * Builds the scrollable list of VIP tier detail rows when opened and tears it down when closed.
 * Open shows the detail panel taken from the shared cVip refs and localizes its headers. LoadItems
 * then creates fifteen rows, one per tier, stacked downward in the scroll grid. SetTierDetailData
 * fills each row: it reads that tier's settings, turns them into gains over the previous tier and
 * shows at most two of them. Close destroys every row under the grid and clears the cached cell,
 * so the next Open starts again from the prefab.
 */
using UnityEngine;

public class cVipDetailView : Singleton<cVipDetailView>
{
    /// <summary>
    /// Prefix joined with a per-tier value from the VIP settings to form the badge sprite name.
    /// </summary>
    private const string badgeSpriteName = "badge_";
    
    /// <summary>
    /// The most recently created row. Each new row is cloned from it; null means the next row is
    /// loaded from the prefab instead.
    /// </summary>
    private GameObject cell;
    /// <summary>
    /// Slot fields shared across SetTierDetailData calls and reset at the start of each call, so
    /// they only describe the row being filled.
    /// </summary>
    private Reward reward1;
    private Reward reward2;

    /// <summary>
    /// What one reward slot shows. isUpcoming switches on the coming-soon label for that slot.
    /// </summary>
    private class Reward
    {
        public bool isUpcoming;
        public string imageName = string.Empty;
        public string description = string.Empty;
        public string count = "0";
    }

    protected cVipDetailView ()
    {
    }

    public void Open ()
    {
        // Every widget used here comes from cVip's vipMarketRefs, so that object must be set up
        // before Open is called.
        NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.detailView, true);

        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_TIER", Singleton<cVip>.Instance.vipMarketRefs.vipTierLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_VIP_TIER_REWARD", Singleton<cVip>.Instance.vipMarketRefs.tierRewardLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_AMOUNT", Singleton<cVip>.Instance.vipMarketRefs.amountLbl);
        
        LoadItems();
    }
    
    private void LoadItems ()
    {
        // Rows are spaced 80 units apart going down: tier 1 sits at y 0, tier 2 at -80 and tier 15
        // at -1120.
        var y = 0f;
        var yMod = 80f;
        
        // The list always covers tiers 1 to 15; MaxVipTiers is not read here.
        for (var i = 1; i <= 15; i++) {

            rVipDetailItem cellRefs;
            
            // Only the first row is loaded from the vipDetailItem prefab. Its dark background's
            // drag target is set once here, and later clones copy that serialized reference from
            // the row they are cloned from.
            if (this.cell == null)
            {
                cell = Object.Instantiate(Resources.Load("vipDetailItem")) as GameObject;
                cellRefs = cell.GetComponent<rVipDetailItem>();
                
                cellRefs.darkBackground.GetComponent<UIDragScrollView>().scrollView = Singleton<cVip>.Instance.vipMarketRefs.verticalScroll;
            }
            else
            {
                // Later rows are cloned from the previous row, so cell always points at the newest
                // row.
                cell = Object.Instantiate(cell);
                cellRefs = cell.GetComponent<rVipDetailItem>();
            }

            cell.name = "item";
            // Assigning a parent keeps the world transform, so scale and position are reset
            // afterwards in the grid's local space.
            cell.transform.parent = Singleton<cVip>.Instance.vipMarketRefs.verticalScrollGrid.transform;
            cell.transform.localScale = Vector3.one;
            cell.transform.localPosition = new Vector3(0f, y, 0f);
            
            // Both reward slots forward drags to the vertical scroll view, so the list still
            // scrolls when a drag starts over a reward.
            cellRefs.reward1.GetComponent<UIDragScrollView>().scrollView = Singleton<cVip>.Instance.vipMarketRefs.verticalScroll;
            cellRefs.reward2.GetComponent<UIDragScrollView>().scrollView = Singleton<cVip>.Instance.vipMarketRefs.verticalScroll;

            SetTierDetailData(i, cellRefs);

            // Odd tiers (1, 3, 5 …) switch on the dark background to shade alternate rows.
            if (i % 2 != 0)
            {
                NGUITools.SetActive(cellRefs.darkBackground.gameObject, true);
            }
            
            y -= yMod;
        }
    }

    /// <summary>
    /// Destroys every row under the grid, walking from the last child to the first. It then clears
    /// cell so the next LoadItems loads the prefab rather than cloning a destroyed row, and finally
    /// hides the panel.
    /// </summary>
    public void Close ()
    {
        for (var i = Singleton<cVip>.Instance.vipMarketRefs.verticalScrollGrid.transform.childCount - 1; i >= 0; i--) {
            Object.Destroy(Singleton<cVip>.Instance.vipMarketRefs.verticalScrollGrid.transform.GetChild(i).gameObject);
        }
        
        cell = null;
        NGUITools.SetActive(Singleton<cVip>.Instance.vipMarketRefs.detailView, false);
    }
    
    /// <summary>
    /// Fills one row for tierNum with its badge, purchase threshold and up to two reward slots. Six
    /// stats are read from the tier's settings. Above tier 1 each stat becomes its gain over the
    /// previous tier, and only positive results become rewards. They are checked in a fixed order:
    /// stamina, energy, gift, supplies, gold, op.
    /// </summary>
    private void SetTierDetailData (int tierNum, rVipDetailItem cellRefs)
    {
        reward1 = null;
        reward2 = null;
        var reward = new Reward();
        
        var tierData = GenericHelper.GetDictionary(tierNum.ToString(), Singleton<cData>.Instance.GameData.VipSettingsDictionary);
        
        // For example, tier 3 shows "V3".
        cellRefs.badgeNumberLbl.text = "V" + tierNum;
        cellRefs.badgeImage.spriteName = badgeSpriteName + GenericHelper.GetString("i3259", tierData);            
        // MakePixelPerfect resizes the sprite to its native size; the scale set afterwards shrinks
        // it to 70% of that.
        cellRefs.badgeImage.MakePixelPerfect();
        cellRefs.badgeImage.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        
        // The threshold is shown as the currency symbol followed by the raw settings string.
        cellRefs.tierPurchaseAmountLbl.text = Singleton<cData>.Instance.GameData.CurrencySymbol + GenericHelper.GetString("i3249", tierData);
        
        var staminaPerc = GenericHelper.GetInt("i3251", tierData);
        var energyPerc = GenericHelper.GetInt("i3250", tierData);
        var giftIncrease = GenericHelper.GetInt("i3253", tierData);
        var valuableSuppliesIncrease = GenericHelper.GetInt("i3254", tierData);
        var goldIncrease = GenericHelper.GetInt("i3255", tierData);
        var opIncrease = GenericHelper.GetInt("i3252", tierData);

        // Tier 1 keeps its absolute values; higher tiers show only the gain. For example, stamina
        // 10 at tier 3 and 6 at tier 2 gives 4, displayed as "-4s". Equal values give 0 and a drop
        // gives a negative number; either way that stat is skipped below.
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
        
        // The first positive stat always takes reward1. A fresh Reward is created afterwards so
        // the next stat does not write into it.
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

            // Once reward1 is taken, the current Reward goes to reward2 and is not replaced, so
            // each later positive stat writes into that same object. reward2 therefore shows the
            // last positive stat: with stamina, gift and gold all positive, reward1 is stamina and
            // reward2 shows gold.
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
            // Gold is shown as a percentage; for example, 5 becomes "+5%".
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
            // Op is the only reward flagged upcoming, which turns on the coming-soon label for its
            // slot.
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

        // Both slots are hidden first, so a tier with no positive gains shows neither.
        NGUITools.SetActive(cellRefs.reward1, false);
        NGUITools.SetActive(cellRefs.reward2, false);

        if (reward1 != null)
        {
            NGUITools.SetActive(cellRefs.reward1, true);
            
            cellRefs.reward1Image.spriteName = reward1.imageName;
            cellRefs.reward1CountLbl.text = reward1.count;
            cellRefs.reward1TipText.text = reward1.description;
            
            // The coming-soon label is hidden explicitly in the other case because rows are cloned
            // from earlier rows and would otherwise keep their label state.
            if (reward1.isUpcoming)
            {
                Singleton<cLocale>.Instance.SetLabelString("KEY_COMING_SOON", cellRefs.reward1ComingSoonText);
                NGUITools.SetActive(cellRefs.reward1ComingSoonText.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(cellRefs.reward1ComingSoonText.gameObject, false);
            }
        }
        
        if (reward2 != null)
        {
            NGUITools.SetActive(cellRefs.reward2, true);
            
            cellRefs.reward2Image.spriteName = reward2.imageName;
            cellRefs.reward2CountLbl.text = reward2.count;
            cellRefs.reward2TipText.text = reward2.description;
            
            if (reward2.isUpcoming)
            {
                Singleton<cLocale>.Instance.SetLabelString("KEY_COMING_SOON", cellRefs.reward2ComingSoonText);
                NGUITools.SetActive(cellRefs.reward2ComingSoonText.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(cellRefs.reward2ComingSoonText.gameObject, false);
            }
        }
    }
}
