/*
 * Forwards the currency dialog's OK and close buttons to cNeedCurrency.
 */
using UnityEngine;

public class eNeedCurrency : MonoBehaviour
{
	public void OK()
	{
		Singleton<cNeedCurrency>.Instance.OK();
	}
	
	public void Close()
	{
		Singleton<cNeedCurrency>.Instance.CloseDlg();
	}
}
