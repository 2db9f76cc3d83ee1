/*
 * Builds the in-app store catalog from the server's store response, registers each product with
 * the billing layer, and tracks purchases the server has not yet confirmed. LoadInAppData turns
 * the response into mStoreItem lists in GameData and into product definitions, then
 * InitializeInapp hands these to cGlobalInAppManager. Purchase and the price lookups branch on
 * IsGlobalBillingSystem, which returns true, so the Unibill path is taken. A purchase is saved to
 * cPlayerPrefs before its receipt is sent. CheckForPendingPurchases resends it while cPlayerPrefs
 * still allows retries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unibill;

public class cInappHelper : Singleton <cInappHelper>
{
	/// <summary>
	/// The regular item list and the product group table are needed by the loop. The sale block is
	/// read only when it is present.
	/// </summary>
	public void LoadInAppData(Dictionary<string, object> ecResponseDict)
	{
		Dictionary<string, object> regularItemListDict 			= GenericHelper.GetDictionary("i3418", ecResponseDict);
		Dictionary<string, object> inappProductGroupDict		= GenericHelper.GetDictionary("i3417", ecResponseDict);
		Dictionary<string, object> salesInappProductGroupDict 	= null;
		
		// A sale block in the response replaces GameData.SalesItem. When there is none, any
		// earlier SalesItem is kept as it is.
		if(GenericHelper.GetDictionary("i3352", ecResponseDict) != null)
		{
			Singleton<cData>.Instance.GameData.SalesItem = new mSalesItem(GenericHelper.GetDictionary("i3352", ecResponseDict));
		}
		
		// Value will be null if no sales is there
		if(Singleton<cData>.Instance.GameData.SalesItem != null)
		{
			salesInappProductGroupDict = GenericHelper.GetDictionary("i3349", ecResponseDict);
			Singleton<cData>.Instance.GameData.SalesItem.UpdateSalesItemData(salesInappProductGroupDict);
		}
		
		List<ProductDefinition>	productIDDefinition = new List<ProductDefinition>();
		List<mStoreItem> 		storeItemList		= new List<mStoreItem>();
		List<mStoreItem> 		saleStoreItemList	= new List<mStoreItem>();
		
		// Each regular entry gives one mStoreItem and one consumable product definition. While a
		// sale is active it also gives a sale copy and a second definition. For example, three
		// entries with a sale give six definitions before item packs are added.
		foreach(KeyValuePair<string, object> kv in regularItemListDict)
		{			
			Dictionary<string, object> 	imageDic 			= GenericHelper.GetDictionary("i3406", kv.Value as Dictionary<string, object>);
			
			// The image bundle is queued for download when its prefab is not in the catalog and
			// the bundle is not already queued. The ContainsKey check keeps Add from receiving the
			// same bundle name twice.
			if (!Singleton<cCatalog>.Instance.IsImageAvailable (GenericHelper.GetValue<string, object>(imageDic, "prefab_name").ToString()) 
			    && !Singleton<cUpdates>.Instance.updateImagesDict.ContainsKey(GenericHelper.GetValue<string, object>(imageDic, "bundle_name").ToString ())) 
			{
				// Add to update Dict
				Singleton <cUpdates>.Instance.updateImagesDict.Add(GenericHelper.GetValue<string, object>(imageDic, "bundle_name").ToString (), GenericHelper.GetValue<string, object>(imageDic, "prefab_name").ToString());
			}
			
			mStoreItem  storeItem			= new mStoreItem(kv.Value as Dictionary<string, object>);			
			storeItem.ImageDic				= imageDic;
			
			// The item's product group is the key of its entry in the product group table, which
			// gives the store product ID, price, gem count and discount.
			Dictionary<string, object> inappProductDictionary 	= GenericHelper.GetDictionary(storeItem.ProductGroup, inappProductGroupDict);
			
			storeItem.ProductID 				= GenericHelper.GetValue<string, object>(inappProductDictionary, "i3412").ToString();
			storeItem.InAppPrice				= GenericHelper.FloatValue(GenericHelper.GetValue<string, object>(inappProductDictionary, "i3413"));
			storeItem.Diamonds					= GenericHelper.IntValue(GenericHelper.GetValue<string, object>(inappProductDictionary, "i17"));
			storeItem.DiscountedPercentage		= GenericHelper.FloatValue(GenericHelper.GetValue<string, object>(inappProductDictionary, "i3415"));
			storeItem.ItemType					= 13;
			
			storeItemList.Add(storeItem);

			ProductDefinition productIDDefn = new ProductDefinition(storeItem.ProductID, PurchaseType.Consumable);
			productIDDefinition.Add (productIDDefn);
			
			if(Singleton<cData>.Instance.GameData.SalesItem != null)
			{
				mStoreItem  saleStoreItem			= new mStoreItem(kv.Value as Dictionary<string, object>);			
				saleStoreItem.ImageDic				= imageDic;
				
				// The sale copy reads the same fields from the sale product group table, so one
				// entry can have different regular and sale product IDs and prices.
				Dictionary<string, object> salesInappProductDictionary 	= GenericHelper.GetDictionary(saleStoreItem.ProductGroup, salesInappProductGroupDict);
				
				saleStoreItem.ProductID 			= GenericHelper.GetValue<string, object>(salesInappProductDictionary, "i3412").ToString();
				saleStoreItem.InAppPrice			= GenericHelper.FloatValue(GenericHelper.GetValue<string, object>(salesInappProductDictionary, "i3413"));
				saleStoreItem.Diamonds				= GenericHelper.IntValue(GenericHelper.GetValue<string, object>(salesInappProductDictionary, "i17"));
				saleStoreItem.DiscountedPercentage	= GenericHelper.FloatValue(GenericHelper.GetValue<string, object>(salesInappProductDictionary, "i3415"));
				saleStoreItem.ItemType				= 13;
				
				saleStoreItemList.Add(saleStoreItem);
				
				ProductDefinition productIDDefnSale = new ProductDefinition(saleStoreItem.ProductID, PurchaseType.Consumable); // for Sales
				productIDDefinition.Add (productIDDefnSale);
			}
		}
		
		// Both lists are stored under fixed keys, and the sale list is stored even when it is
		// empty.
		Singleton<cData>.Instance.GameData.StoreItemDictionary.Add("REGULAR_INAPP_ITEM_LIST", storeItemList);
		Singleton<cData>.Instance.GameData.StoreItemDictionary.Add("SALES_INAPP_ITEM_LIST", saleStoreItemList);
		
		// Item-pack product definitions, when cItemPackHelper has built any, are registered in the
		// same billing initialization.
		if(Singleton<cItemPackHelper>.Instance.itemPackProductDefinationList != null)
		{
			if(Singleton<cItemPackHelper>.Instance.itemPackProductDefinationList.Count > 0)
			{
				productIDDefinition.AddRange(Singleton<cItemPackHelper>.Instance.itemPackProductDefinationList);
			}
		}
		
		// Billing is initialized once, after all product definitions are collected, because they
		// are passed in a single call.
		InitializeInapp(productIDDefinition);
	}
		
	
	
#region Initializing
	private void InitializeInapp(List<ProductDefinition> prods)
	{
		if(IsGlobalBillingSystem())
		{
			// Pending purchases are checked at FinalizeLoading (cLoading), once the map's HUD that
			// their reply refreshes is there.
			Singleton<cGlobalInAppManager>.Instance.Initialize(prods);
		}
		else
		{
			Singleton<cChineseExampleInAppManager>.Instance.InitializeSDK();
		}
	}
	
	/// <summary>
	/// On the global path this returns the store's localized price string, or "-" when the biller
	/// does not know the product or has no price text for it. On the other path it joins the game's
	/// currency symbol with the pack price.
	/// </summary>
	public string GetLocalisedItemPrice(mItemPack itemPack)
	{
		string inappPrice = "-";
				
		if(IsGlobalBillingSystem())
		{
			PurchasableItem item = Unibiller.GetPurchasableItemById(itemPack.ProductID);
			
			if(item == null)
			{
				return "-";
			}
			
			inappPrice = item.localizedPriceString;
			
			if(inappPrice == null || inappPrice.Equals(string.Empty))
			{
				return "-";
			}
			
		}
		else
		{
			inappPrice = Singleton <cData>.Instance.GameData.CurrencySymbol + itemPack.Price;
		}
		
		return inappPrice;
	}
	
	/// <summary>
	/// Same lookup for a store item. On the non-global path the float price is formatted with
	/// ToString, so 4.99 with the symbol "$" gives "$4.99" under a culture that uses a dot.
	/// </summary>
	public string GetLocalisedItemPrice(mStoreItem storeItem)
	{
		string inappPrice = "-";
				
		if(IsGlobalBillingSystem())
		{
			PurchasableItem item = Unibiller.GetPurchasableItemById(storeItem.ProductID);
			
			if(item == null)
			{
				return "-";
			}
			
			inappPrice = item.localizedPriceString;
			
			if(inappPrice == null || inappPrice.Equals(string.Empty))
			{
				return "-";
			}
		}
		else
		{
			inappPrice = Singleton <cData>.Instance.GameData.CurrencySymbol + storeItem.InAppPrice.ToString();
		}
		
		return inappPrice;
	}
	
	/// <summary>
	/// On the global path the result of the purchase comes back through the Unibill event handlers
	/// in cGlobalInAppManager.
	/// </summary>
	public void Purchase(string productID)
	{
		if(IsGlobalBillingSystem())
		{
			Singleton<cGlobalInAppManager>.Instance.Purchase(productID);
		}
		else
		{
			// chinese store purchase code here
			Singleton<cChineseInappInterface>.Instance.PurchaseStart(productID);
		}
	}
	
	public void ChineseStorePurchaseComplete()
	{
	}
	
	/// <summary>
	/// Returns true, so each caller in this class takes the Unibill branch.
	/// </summary>
	private bool IsGlobalBillingSystem()
	{
		return true;
	}
#endregion
	
#region Pending Purchase
		
	/// <summary>
	/// When a saved purchase exists and cPlayerPrefs allows another retry, the retry count is
	/// raised before the receipt is resent, so a resend that never returns still uses up one
	/// attempt. The resend shows no wait view and is marked as a "previous" session.
	/// </summary>
	public void CheckForPendingPurchases()
	{
		if(Singleton <cPlayerPrefs>.Instance.PendingPurchase != null && Singleton<cPlayerPrefs>.Instance.CanRetryPendingPurchase())
        {           
			Singleton<cPlayerPrefs>.Instance.IcrementPurchaseRetryCountByOne();
	        Singleton <cInAppServer>.Instance.PurchaseItem(Singleton <cPlayerPrefs>.Instance.PendingPurchase.productID,
	                                              Singleton <cPlayerPrefs>.Instance.PendingPurchase.receipt,
	                                              Singleton <cPlayerPrefs>.Instance.PendingPurchase.transactionID,
	                                              false,
	                                              "previous",
	                                              Singleton <cPlayerPrefs>.Instance.PendingPurchase.salesID);
        }
		else
		{
			// Otherwise the saved purchase and its retry count are cleared, so a purchase with no
			// retries left is dropped.
			RemovePendingPurchase();
		}
	}

	/// <summary>
	/// This overwrites any earlier pending purchase, so only one unconfirmed receipt is kept.
	/// SavePrefs is called before OnPurchased sends the receipt to the server.
	/// </summary>
	public void AddPendingPurchase(string producID, string receipt, string transactionID, string salesID = "")
    {
		mPlayerPrefPendingItem item = new mPlayerPrefPendingItem();
        item.productID = producID;
        item.receipt = receipt;
        item.transactionID = transactionID;
		item.salesID = salesID;
        Singleton<cPlayerPrefs>.Instance.PendingPurchase = item;
        Singleton<cPlayerPrefs>.Instance.SavePrefs();
    }

    /// <summary>
    /// The pending purchase is replaced with an item of empty strings, not null, and the retry
    /// count is reset.
    /// </summary>
    public void RemovePendingPurchase() 
    {
		Singleton<cPlayerPrefs>.Instance.ResetPurchaseRetryCount();
        Singleton<cPlayerPrefs>.Instance.PendingPurchase = new mPlayerPrefPendingItem();
        Singleton<cPlayerPrefs>.Instance.SavePrefs();
    }
	
	/// <summary>
	/// Clears the two markers that PurchaseItem reads to fill inAppProductGroup, so a later
	/// purchase is not sent with an old group or item-pack ID.
	/// </summary>
	public void ResetPurchasingProdInfo()
	{
		Singleton <cPlayerPrefs>.Instance.PurchasingProductInfo = string.Empty;
		Singleton <cPlayerPrefs>.Instance.PurchasingItemPackID = 0;
		Singleton <cPlayerPrefs>.Instance.SavePrefs();
	}
#endregion
}
