/*
 * Button handlers for the army market UI. Each one forwards a click to a cArmyMarket method, or to
 * cSoldiers for the soldier purchase, and the class holds no state of its own.
 */
using UnityEngine;

public class eArmyMarketClick : MonoBehaviour {

    public void CloseArmyDlg() {
        Singleton<cArmyMarket>.Instance.CloseArmyDlg();
    }

    public void Back() {
        Singleton<cArmyMarket>.Instance.BackToMain();
    }

    public void SoldiersTabClicked() {
        Singleton<cArmyMarket>.Instance.OpenSoldiersMarket();
    }

    public void WeaponsTabClicked() {
        Singleton<cArmyMarket>.Instance.OpenWeaponsMarket();
    }

    public void ArmoursTabClicked() {
        Singleton<cArmyMarket>.Instance.OpenArmoursMarket();
    }

    public void VehiclesTabClicked() {
        Singleton<cArmyMarket>.Instance.OpenVehiclesMarket();
    }

    /// <summary>
    /// The purchase goes to cSoldiers rather than to cArmyMarket.
    /// </summary>
    public void PurchaseSoldiers() {
        Singleton<cSoldiers>.Instance.PurchaseSoldiers();
    }

    public void OpenInventory() {
        Singleton<cArmyMarket>.Instance.RedirectToInventory();
    }
}
