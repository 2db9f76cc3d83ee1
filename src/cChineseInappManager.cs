/*
 * cChineseInappManager forwards purchase completion and failure to the cChineseInappInterface
 * singleton, which passes completion to cInappHelper and hides the loader on failure.
 */
using UnityEngine;

public class cChineseInappManager : Singleton<cChineseInappManager> {

	public void InitializeSDK()
	{
	}
	
	
	public void PurchaseStart(string productID)
	{
	}
	
	
	public void PurchaseComplete()
	{
		Singleton <cChineseInappInterface>.Instance.PurchaseComplete();
	}
	
	public void PurchaseFailed()
	{
		Singleton<cChineseInappInterface>.Instance.PurchaseFailed();
	}

}
