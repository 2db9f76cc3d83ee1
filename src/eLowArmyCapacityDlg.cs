/*
 * Button handlers: Ok opens the base market through cLowArmyCapacityDlg, and Close closes the
 * dialog.
 */
using UnityEngine;

public class eLowArmyCapacityDlg : MonoBehaviour {
    public void Ok() {
        Singleton<cLowArmyCapacityDlg>.Instance.OpenBaseMarket();
    }

    public void Close() {
        Singleton<cLowArmyCapacityDlg>.Instance.Close();
    }
}
