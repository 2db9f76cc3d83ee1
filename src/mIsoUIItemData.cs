/*
 * Copies an mIsoObjectExt into plain fields that cIsoUIView uses to place and fill its bars.
 * Screen placement and depth come from the object's sprite, and the stats are copied from the
 * object. Crop income comes from a cached catalog lookup, and the sell value is derived from the
 * cost and game ratios. All the work happens in the constructor; GetCrop and the static cache only
 * serve it.
 */
using System.Collections.Generic;
using UnityEngine;

public class mIsoUIItemData
{
    public CCSprite sprite;
    public int zDepth;
    public Vector3 uiPivot = Vector3.zero;
    public Vector3 uiCenter = Vector3.zero; //InfoDlg
    public string name;
    public int count;
    public int attack;
    public int defense;
    public int reputation;
    public int experience;
    public int coins;
    public int diamonds;
    public int army;
    public int stamina; // building
    public int energy; // building
    public int maturityTime;
    public int startTime; // timeStamp
    public int income;
    public int ownedCount;
    public int itemType;
    public int currentUpgradeLevel;
    public int id;
    public mIsoObjectExt isoObject;
    public int sellValue;
    public mCropMarketItem cropMarketItem;
    /// <summary>
    /// Static, so it is shared by every instance; it is created on first use and entries are never
    /// removed.
    /// </summary>
    private static Dictionary<int, mIsoObjectExt> cropCatalogCache;

    public mIsoUIItemData(mIsoObjectExt isoObject)
    {
        if (cropCatalogCache == null)
        {
            cropCatalogCache = new Dictionary<int, mIsoObjectExt>();
        }

        // Without user data, uiPivot and uiCenter stay at zero and zDepth stays 0.
        if (isoObject.IsoUserData != null)
        {
            IsoObject io = isoObject.IsoUserData as IsoObject;

            // The map z is floored to an int, so widget depths follow the object's map depth.
            this.zDepth = Mathf.FloorToInt(io.locationOnMap.z);

            if (io.sprite != null)
            {
                // Scene positions of the tapped object.
                Vector3 point = gState.world.isoCamera.ScreenCamera.WorldToViewportPoint(io.sprite.transform.position);

                Vector3 desiredPosition = gState.world.uiCamera.GetComponent<Camera>().ViewportToWorldPoint(point);

                Vector3 finalPosition = gState.world.isoUI.transform.InverseTransformPoint(desiredPosition);

                finalPosition.z = 0; // Setting Z axis to 0 because bars are supposed to be 2D.

                // Position the bar according to the prefab.
                float spriteHeightSpacer = io.sprite.contentSize.height / 2 + 10;
                // Raises the pivot by half the sprite height plus 10: a sprite 80 high gives 50.
                finalPosition.y += spriteHeightSpacer;
                this.uiPivot = finalPosition;
                // uiCenter starts at zero, so it becomes (0, -spacer, 0), for example (0, -50, 0)
                // for that sprite.
                this.uiCenter.y -= spriteHeightSpacer;
            }
        }

        this.isoObject = isoObject;
        this.name = Singleton<cLocale>.Instance.GetLocalizedDynamicString(isoObject.MultiLingualItemName, isoObject.ItemName);
        this.count = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(isoObject.ItemID);
        this.attack = isoObject.Attack;
        this.defense = isoObject.Defense;
        this.reputation = isoObject.Reputation;
        this.coins = isoObject.Coins;
        this.diamonds = isoObject.Diamonds;
        this.army = isoObject.ArmyCapacity;
        this.stamina = isoObject.BuildingStamina;
        this.energy = isoObject.BuildingEnergy;
        this.maturityTime = isoObject.MaturityTime;
        this.startTime = isoObject.TimeStamp;
        this.itemType = isoObject.ItemType;
        this.id = isoObject.ItemID;
        this.ownedCount = isoObject.OwnedCount;
        this.currentUpgradeLevel = isoObject.CurrentUpgradeLevel;

        // Income check.
        if (isoObject.CropItemID != GenericHelper.IntValue("5010"))	// Farm plot
        {
            // For any other CropItemID the crop's catalog entry supplies the values; the market
            // item is set even when the plot is not grown.
            mIsoObjectExt cropCatalogData = GetCrop(isoObject.CropItemID);

            // Check if growing. If you are, then you should show the exp and income gained from this crop. 
            // If not growing, then after the user collects, the player level up will be used instead.
            if (Singleton<cFarming>.Instance.IsFarmPlotGrown(isoObject))
            {
                // Income and experience stay 0 unless IsFarmPlotGrown returns true.
                this.income = cropCatalogData.Income;
                this.experience = cropCatalogData.Experience;
            }

            this.cropMarketItem = mCropMarketData.GetCropMarketItemData(cropCatalogData);
        }
        else
        {
            this.income = isoObject.Income;
            this.experience = isoObject.Experience;
        }

        // Sell value recalculation.
        if (this.diamonds > 0)
        {
            // Diamond costs are converted to coins first: 3 diamonds, a ratio of 100 and
            // SellBuyRatio 50 give ceil(3 × 100 × 50 / 100) = 150.
            this.sellValue = Mathf.CeilToInt(this.diamonds * Singleton<cData>.Instance.GameData.DiamondToCoinRatio * Singleton<cData>.Instance.GameData.SellBuyRatio / 100.0f);
        }
        else
        {
            // A coin cost of 25 with SellBuyRatio 50 gives ceil(12.5) = 13; rounding is always up.
            this.sellValue = Mathf.CeilToInt(this.coins * Singleton<cData>.Instance.GameData.SellBuyRatio / 100.0f);
        }
        // Special cases where the sell value is not just basic because of the cost.
        if (isoObject.ItemType == 20)
        {
            // This item type sells per owned copy, so 13 with 3 owned becomes 39.
            this.sellValue = this.sellValue * ownedCount;
        }
        else if (isoObject.ItemType == kServer.TYPE_DEFENSE)
        {
            // Defence value scales with the current upgrade level, so level 0 sells for 0.
            this.sellValue = this.sellValue * currentUpgradeLevel;
        }
    }

    /// <summary>
    /// Returns the cached catalog entry or looks it up by the id as a string. It caches whatever
    /// the lookup yields, including null when the entry is not an mIsoObjectExt.
    /// </summary>
    private mIsoObjectExt GetCrop(int cropId)
    {
        mIsoObjectExt cropCatalogData = null;
        if (cropCatalogCache.ContainsKey(cropId))
        {
            cropCatalogData = cropCatalogCache[cropId];
        }
        else
        {
            cropCatalogData = Singleton<cData>.Instance.GameData.CropItems[cropId.ToString()] as mIsoObjectExt;
            cropCatalogCache.Add(cropId, cropCatalogData);
        }

        return cropCatalogData;
    }
}
