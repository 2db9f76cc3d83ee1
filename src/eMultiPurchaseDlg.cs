/*
 * Forwards the purchase dialog's buy, close and slider events to the cMultiPurchaseDialog
 * singleton.
 */
using UnityEngine;

public class eMultiPurchaseDlg : MonoBehaviour {

	public void Buy () {
		Singleton<cMultiPurchaseDialog>.Instance.BuyItem() ;
    }

	public void Close () {
		Singleton<cMultiPurchaseDialog>.Instance.Close() ;
    }

	public void SliderValueUpdate () {
		Singleton<cMultiPurchaseDialog>.Instance.SliderValueUpdate() ;
    }
}
