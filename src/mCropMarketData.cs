/*
 * Builds the list of entries shown in the crop market. The constructor takes the crop catalog
 * sorted by GenericHelper.SortOnLevelsCoins, skips entries marked invisible and turns each
 * remaining one into an mCropMarketItem. The static GetCropMarketItemData fills one entry from the
 * player's level, the localized captions and the seed count available from cOverFarming, capped by
 * the catalog maximum.
 */
using System.Collections.Generic;

public class mCropMarketData
{
    public List<mCropMarketItem> cropItems;

    public mCropMarketData()
    {
        Dictionary<string, object> cropCatalogItems = Singleton<cData>.Instance.GameData.CropItems;
        List<mIsoObjectExt> sortedCatalogItems = GenericHelper.SortOnLevelsCoins(cropCatalogItems);

        cropItems = new List<mCropMarketItem>();

        // Keeps the sorted order, so the market shows crops in that order.
        foreach (mIsoObjectExt catalogItem in sortedCatalogItems)
        {
            // IsVisible equal to 0 hides a crop from the market; any other value shows it.
            if (catalogItem.IsVisible == 0)
            {
                continue;
            }

            cropItems.Add(GetCropMarketItemData(catalogItem));
        }
    }

    public static mCropMarketItem GetCropMarketItemData(mIsoObjectExt catalogItem)
    {
        // Level is read on every call, so entries built at different times can differ in locked
        // state.
        int currentLevel = Singleton<cData>.Instance.PlayerData.Level;
        mCropMarketItem item = new mCropMarketItem();

        item.cropName = Singleton<cLocale>.Instance.GetLocalizedDynamicString(catalogItem.MultiLingualItemName, catalogItem.ItemName);
        item.catalogItem = catalogItem;

        // An entry is locked only when the unlock level is above the current level, so a crop
        // unlocking at the player's level is available.
        if (catalogItem.UnlockLevel > currentLevel)
        {
            item.isLocked = true;

            Dictionary<string, string> replaceMap = new Dictionary<string, string>();
            replaceMap.Add("FMT_UNLOCK_LEVEL", catalogItem.UnlockLevel.ToString());
            item.requiredLevelCaption = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_UNLOCK_AT_LEVEL", replaceMap);
        }

        item.timeCaption = Singleton<cLocale>.Instance.GetString("KEY_TIME") + ":";
        item.costCaption = Singleton<cLocale>.Instance.GetString("KEY_COST");
        item.saleCaption = Singleton<cLocale>.Instance.GetString("KEY_SALE");
        item.expCaption = Singleton<cLocale>.Instance.GetString("KEY_EXP");

        item.remainingCount = Singleton<cOverFarming>.Instance.GetAvailableCount(catalogItem.ItemID);
        item.timeValue = GenericHelper.GetTimeFormat(catalogItem.MaturityTime);
        // Cost is kept both as text for display and as an int in coins for the plant dialog's
        // arithmetic.
        item.costValue = catalogItem.Coins.ToString();
        item.saleValue = catalogItem.Income.ToString();
        item.expValue = catalogItem.Experience.ToString();
        item.maxCount = catalogItem.MaxCount;
        item.coins = catalogItem.Coins;
        item.maturityTime = catalogItem.MaturityTime;

        // Caps stock at the catalog maximum. For example, 12 available with MaxCount 10 leaves 10.
        if (item.remainingCount > item.maxCount)
        {
            item.remainingCount = item.maxCount;
        }

        // Only zero stock marks the entry maxed out; the check runs after the cap above.
        if (item.remainingCount == 0)
        {
            item.isMaxedOut = true;
        }

        return item;
    }
}
