/*
 * cChineseInappInterface sends a completed purchase on to
 * cInappHelper.ChineseStorePurchaseComplete, and on failure it hides the SNSLoader loading view.
 */
using UnityEngine;

public class cChineseInappInterface : Singleton<cChineseInappInterface> {

	public void InitializeSDK()
	{
	}
	
	public void PurchaseStart(string productId)
	{
	}
	
	public void PurchaseComplete()
	{
		Singleton <cInappHelper>.Instance.ChineseStorePurchaseComplete();
	}
	
	public void PurchaseFailed()
	{
		Singleton<SNSLoader>.Instance.Hide();
	}	
}
