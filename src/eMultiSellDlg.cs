/*
 * Forwards the sell dialog's sell, close and slider events to the cMultiSellDlg singleton.
 */
using UnityEngine;

public class eMultiSellDlg : MonoBehaviour {

	public void Sell () {
        Singleton<cMultiSellDlg>.Instance.SellItem() ;
    }

	public void Close () {
        Singleton<cMultiSellDlg>.Instance.Close() ;
    }

    public void SliderValueUpdate () {
        Singleton<cMultiSellDlg>.Instance.SliderValueUpdate() ;
   }
}
