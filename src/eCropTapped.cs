/*
 * Tap handler on a crop market entry that asks cCropMarket to buy the seeds described by itemData.
 */
using UnityEngine;

public class eCropTapped : MonoBehaviour
{
    public mCropMarketItem itemData;

    public void SeedTapped()
    {
        Singleton<cCropMarket>.Instance.PurchaseSeeds(itemData);
    }
}
