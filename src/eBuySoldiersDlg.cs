/*
 * Forwards the buy soldiers dialog's buy, close and slider change events to cBuySoldiersDlg.
 */
using UnityEngine;

public class eBuySoldiersDlg : MonoBehaviour {
    public void Buy() {
        Singleton<cBuySoldiersDlg>.Instance.BuyItem();
    }

    public void Close() {
        Singleton<cBuySoldiersDlg>.Instance.Close();
    }

    public void SliderValueUpdate() {
        Singleton<cBuySoldiersDlg>.Instance.SliderValueUpdate();
    }
}
