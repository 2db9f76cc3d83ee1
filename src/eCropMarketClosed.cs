/*
 * Forwards the crop market's close button to cCropMarket.CloseMarket.
 */
using UnityEngine;

public class eCropMarketClosed : MonoBehaviour
{
    public void CropMarketClosed()
    {
        Singleton<cCropMarket>.Instance.CloseMarket();
    }
}
