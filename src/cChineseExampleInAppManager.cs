using UnityEngine;

public class cChineseExampleInAppManager : Singleton<cChineseExampleInAppManager> {

	public void InitializeSDK()
	{
	}
	
	
	public void PurchaseStart(string productID)
	{
	}
	
	
	public void PurchaseComplete()
	{
		// cChineseExampleInAppManager forwards purchase completion and failure to
		// cChineseInappInterface, which passes completion on to cInappHelper and hides the loader
		// on failure.
		Singleton<cChineseInappInterface>.Instance.PurchaseComplete();
	}
	
	public void PurchaseFailed()
	{
		Singleton<cChineseInappInterface>.Instance.PurchaseFailed();
	}

}
