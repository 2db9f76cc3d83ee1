/*
 * Holds a singleton whose Show, RetryConnection and Close methods have empty bodies.
 */
using UnityEngine;

public class cPurchaseFromVaultDlg : Singleton<cPurchaseFromVaultDlg> {

	protected cPurchaseFromVaultDlg()
	{
		
	}
	
	public void Show()
	{
	}
	
	public void RetryConnection()
	{
	}
	
	public void Close()
	{
	}
}
