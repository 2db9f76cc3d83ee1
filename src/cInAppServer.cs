/*
 * Sends a store receipt to the game server and applies the server's reply to player data.
 * PurchaseItem stores the request context in instance fields: the product for analytics, the
 * item-pack flag and the previous-session flag. It then posts the request. The callbacks
 * PurchaseComplete and PurchaseFailed read those fields, so one request at a time is handled,
 * guarded by dapInProgress. Both callbacks clear the purchasing markers and the pending purchase
 * saved in cPlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class cInAppServer : Singleton<cInAppServer>
{
	protected cInAppServer(){}
	
	private const string 		PURCHASE_URL_STRING				= "dap/f";
	private string 				productIDForAnalytics			= "invalidProductId";	
	
	/// <summary>
	/// Set by PurchaseItem and read in PurchaseComplete to choose the item-pack branch. It holds
	/// the state of the latest request only.
	/// </summary>
	private bool 				isItemPackRequest				= false;
	private bool 				isPreviousSession				= false;
	public bool					dapInProgress					= false;
	
	public void PurchaseItem(string productId,
									   string receipt,
									   string transactionID,
									   bool showWaitView,
									   string sessionType,
									   string salesID = "")
	{
		// A call made while a request is pending, or while a connection error is flagged, returns
		// without sending. Any pending purchase already saved in cPlayerPrefs is left as it is.
		if(Singleton<cErrorHandler>.Instance.connectionError || dapInProgress)
			return;	
		
		// Cleared again by PurchaseComplete or PurchaseFailed.
		dapInProgress = true;
		
		isItemPackRequest			= false;
		isPreviousSession			= false;
		productIDForAnalytics		= productId;
		
		if(showWaitView)
		{
			Singleton<SNSLoader>.Instance.Show();
		}
		
		string inAppProductGroup = string.Empty;

		//For Vip Purchase
		string purchasingInfo = Singleton <cPlayerPrefs>.Instance.PurchasingProductInfo;

		if (purchasingInfo != null && !purchasingInfo.Equals(string.Empty))
		{
			inAppProductGroup = purchasingInfo;
			isItemPackRequest = false;
		}
		
		// For Item Pack
		int itemPackID = Singleton <cPlayerPrefs>.Instance.PurchasingItemPackID;
		
		// This is checked after the product-info string, so a stored item-pack ID wins. With both
		// set, the group sent is the pack ID, so 7 becomes "7", and isItemPackRequest is true.
		if (itemPackID > 0)
		{
			inAppProductGroup = itemPackID.ToString();
			isItemPackRequest = true;
		}
		
		// CheckForPendingPurchases passes "previous" for its resends, while OnPurchased passes
		// "current".
		if(sessionType == "previous")
		{
			isPreviousSession = true;
		}
	
		string serviceURL = PURCHASE_URL_STRING;
		
		Dictionary<string, string> postVars = new Dictionary<string, string>();
		postVars.Add("isSandbox", ((int)0).ToString());
		postVars.Add("productId",	 productId);
		postVars.Add("receipt",	 receipt);
		postVars.Add("tranId",	 transactionID);
		postVars.Add("uid", 		 Singleton <cData>.Instance.GameData.UniqueId);
		postVars.Add("storeId", 	 "GooglePlay");
		postVars.Add("product_purchase_session", sessionType);
		postVars.Add("sale_id", salesID);
		
		postVars.Add("inAppProductGroup", inAppProductGroup);
		
		// The server reply goes to PurchaseComplete on success or to PurchaseFailed on failure.
		Singleton<cServer>.Instance.SendPostRequest(serviceURL, postVars, PurchaseComplete, PurchaseFailed, kServer.REQUEST_TYPE.None, false);
	}


	public void PurchaseComplete(Dictionary<string, object> responseDict)
	{		
		dapInProgress = false;
		Singleton<SNSLoader>.Instance.Hide();
		
		// For Update Gem in Goal
	   	Singleton<cGoalsUpdate>.Instance.Update_GOAL_UI_GENERIC(UIGenericSubType.MagicGems);
		
		// For ItemPack
		if(isItemPackRequest)
		{
			// A value of "5002" under this key sends the pack down the expiry path. Any other
			// value, or no value, updates the inventory instead.
			string itemExpiredResponse = GenericHelper.GetString("i3272", responseDict);
			
			if(itemExpiredResponse != null && itemExpiredResponse.Equals("5002"))
			{
				// Only a current-session purchase stops here. For a resent previous-session
				// purchase, expiry skips the inventory update, but the rest of the reply is still
				// applied.
				if(!isPreviousSession)
				{
					Singleton<cLiveOpsHUD>.Instance.ItemPackExpired();
					Singleton<cInappHelper>.Instance.ResetPurchasingProdInfo();
					Singleton<cInappHelper>.Instance.RemovePendingPurchase();
					return;
				}
			}
			else
			{
				Dictionary<string, object> userInventoryDict = GenericHelper.GetDictionary("i66", responseDict);
				Singleton<cItemPack>.Instance.UpdateInventoryAfterItemPackPurchaseComplete(userInventoryDict, isPreviousSession);
			}
		}
		
		// For Vip Purchase
		int serverVIPTier = GenericHelper.GetInt("i3293", responseDict);

		// When the server's tier differs from the local one, the local tier is updated, the
		// tier-up dialog is flagged and the gifts in the reply are handed to cGifts.
		if(Singleton <cData>.Instance.PlayerData.VipTier != serverVIPTier)
		{	
			Singleton <cData>.Instance.PlayerData.VipTier = serverVIPTier;		
			Singleton <cVipTierUpDialog>.Instance.showTierUpDialog = true;
			
			Dictionary<string, object> rd = GenericHelper.GetDictionary("i542", responseDict);
			Singleton <cGifts>.Instance.ProcessReceivedVipGifts(rd);
		}
		
		// Moved here for Vip Task Handling	
		Singleton <cData>.Instance.PlayerData.TotalSpending	= GenericHelper.GetInt("i3291", responseDict);		
		
		Dictionary<string, object> ud = GenericHelper.GetDictionary("i4", responseDict);
		Singleton<cData>.Instance.UpdateUserData(ud);
		
	
		if(Singleton<cPremiumMarketView>.Instance.isOpen)
		{
			Singleton<cPremiumMarketView>.Instance.PurchaseSuccessDialog();
		}
	
		// Clearing the markers and the saved pending purchase stops CheckForPendingPurchases from
		// sending this receipt again.
		Singleton<cInappHelper>.Instance.ResetPurchasingProdInfo();
		Singleton<cInappHelper>.Instance.RemovePendingPurchase();
		
		Singleton<cAnalytics>.Instance.LogTransaction(productIDForAnalytics);
		Singleton<cAnalytics>.Instance.LogEvent("GEM_PURCHASE_SUCCESS");
	}


	/// <summary>
	/// Clears the in-flight flag and drops the saved pending purchase and the purchasing markers,
	/// so this receipt is not sent again.
	/// </summary>
	public void PurchaseFailed()
	{
		dapInProgress = false;
		
		Singleton<cInappHelper>.Instance.ResetPurchasingProdInfo();
		Singleton<cInappHelper>.Instance.RemovePendingPurchase();
	}
}
