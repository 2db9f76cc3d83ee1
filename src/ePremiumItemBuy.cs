/*
 * Buys the premium market item whose slot this component sits on.
 */
using UnityEngine;

public class ePremiumItemBuy : MonoBehaviour {

    public void Buy()
    {
        Singleton<cPremiumMarketView>.Instance.Buy(this.gameObject);
    }
}
