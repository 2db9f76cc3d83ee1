/*
 * Forwards the premium market screen's close and tab button events to the cPremiumMarketView
 * singleton.
 */
using UnityEngine;

public class ePremiumMarket : MonoBehaviour {

    public void Close()
    {
        Singleton<cPremiumMarketView>.Instance.Close();
    }

    public void GemsTabClicked()
    {
        Singleton<cPremiumMarketView>.Instance.GemsTabClicked();
    }

    public void GoldTabClicked()
    {
        Singleton<cPremiumMarketView>.Instance.GoldTabClicked();
    }
}
