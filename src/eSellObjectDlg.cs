/*
 * Forwards the sell dialog's buttons; OK closes the dialog and then tells cIso to complete the
 * sale.
 */
using UnityEngine;

public class eSellObjectDlg : MonoBehaviour
{	
	public void OkClicked()
	{
		Singleton<cSellObjectDlg>.Instance.OkClicked();
		Singleton<cIso>.Instance.SellObjectConfirmed();
	}
	
	public void Close()
	{
		Singleton<cSellObjectDlg>.Instance.Close();
	}
}
