/// <summary>
/// Display data for one crop market entry, filled by mCropMarketData: captions, formatted values,
/// stock left after capping, and lock and maxed-out flags, plus the catalog item it came from.
/// </summary>
public class mCropMarketItem
{
    public bool isMaxedOut;
    public bool isLocked;
    public string requiredLevelCaption;

    public string cropName;
    public mIsoObjectExt catalogItem;
    public int remainingCount;

    public string timeCaption;
    public string timeValue;

    public string costCaption;
    public string costValue;

    public string saleCaption;
    public string saleValue;

    public string expCaption;
    public string expValue;

    public int maxCount;
    public int coins;
    public int maturityTime;
}
