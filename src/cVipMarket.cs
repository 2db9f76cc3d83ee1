/// <summary>
/// Passes Open and Close straight through to the cVipMarketView singleton.
/// </summary>
public class cVipMarket : Singleton<cVipMarket>
{
    protected cVipMarket ()
    {
    }

    public void Open ()
    {
        Singleton<cVipMarketView>.Instance.Open();
    }

    public void Close ()
    {
        Singleton<cVipMarketView>.Instance.Close();
    }
}
