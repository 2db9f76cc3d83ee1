/*
 * Plant dialog handler: planting sends the item together with the plot count that cPlantView wrote
 * into count.
 */
using UnityEngine;

public class ePlantTapped : MonoBehaviour
{
    public int count;
    public mCropMarketItem itemData;

    public void PlantTapped()
    {
        Singleton<cCropMarket>.Instance.PlantSeeds(itemData, count);
    }

    public void PlantCanceled()
    {
        Singleton<cCropMarket>.Instance.PlantCanceled();
    }
}
