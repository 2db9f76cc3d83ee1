/*
 * Wraps the Unibill biller. Initialize subscribes handlers to its events and then initializes it
 * with the product list, and Purchase starts a store purchase. A completed purchase is saved as
 * pending and sent to cInAppServer for checking, tagged with the active sale ID when a sale
 * exists. Cancelled, deferred or failed purchases only hide the loading view.
 */
using UnityEngine;
using System.Collections.Generic;
using Unibill;

public class cGlobalInAppManager : Singleton<cGlobalInAppManager> 
{
	public void Initialize(List<ProductDefinition> prods)
	{
		// Handlers are attached before Unibiller.Initialise so that events raised during
		// initialization are received.
		Unibiller.onBillerReady                  += this.OnBillerReady;
        Unibiller.onTransactionsRestored         += this.OnTransactionsRestored;
        Unibiller.onPurchaseCancelled            += this.OnCancelled;
        Unibiller.onPurchaseFailed        			+= this.OnFailed;
        Unibiller.onPurchaseCompleteEvent        += this.OnPurchased;
        Unibiller.onPurchaseDeferred             += this.OnDeferred;
 
		Unibiller.Initialise(prods);
	}
	
	
	public void Purchase(string productID)
	{
		Unibiller.initiatePurchase(productID);
	}
	
	private void OnBillerReady(UnibillState state){}
	
	private void OnTransactionsRestored(bool success){}
	
	private void OnPurchased(PurchaseEvent e)
	{
		// The pending record is saved before the server call, so the receipt can still be resent
		// later if PurchaseItem drops the request before sending it.
		if(Singleton<cData>.Instance.GameData.SalesItem != null)
		{
			Singleton<cInappHelper>.Instance.AddPendingPurchase(e.PurchasedItem.Id, e.Receipt, e.TransactionId, Singleton<cData>.Instance.GameData.SalesItem.SalesID);
			Singleton<cInAppServer>.Instance.PurchaseItem(e.PurchasedItem.Id, e.Receipt, e.TransactionId, true, "current", Singleton<cData>.Instance.GameData.SalesItem.SalesID);
		}
		else
		{
			Singleton<cInappHelper>.Instance.AddPendingPurchase(e.PurchasedItem.Id, e.Receipt, e.TransactionId);
			Singleton<cInAppServer>.Instance.PurchaseItem(e.PurchasedItem.Id, e.Receipt, e.TransactionId, true, "current");
		}
	}
	
	private void OnCancelled(PurchasableItem item)
	{
		Singleton<SNSLoader>.Instance.Hide();
	}

	private void OnDeferred(PurchasableItem item)
	{
		Singleton<SNSLoader>.Instance.Hide();
	}

	private void OnFailed(PurchasableItem item)
	{
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	public void Close()
	{
	}
}
