using System.Collections.Generic;

/// <summary>
/// Sends a market purchase to the server and applies the reply: the bought object's instance id,
/// time stamp and owned count, and the player's data. The purchase is then handed back to
/// cMarketPurchase.
/// </summary>
public class cMarketServer : Singleton<cMarketServer>
{
	private const string PURCHASE_URL_STRING = "dp/f/";

	protected cMarketServer()
	{
	}

	/// <summary>
	/// Builds the purchase path as user id, item id, count, transaction id, x, y, flip info, region
	/// id and vault flag (0 or 1). An object placed on the map sends where it stands; anything else
	/// sends -1, -1.
	/// </summary>
	public void DoPurchase(mIsoObjectExt item, int purchaseFromVault, int count)
	{
		mTransaction tranObject = new mTransaction();
		tranObject = tranObject.Init(item, count);

		string m_sessionStr = PURCHASE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" +
							  item.ItemID + "/" +
							  count + "/" +
							  tranObject.TransactionID + "/" +
							  (int)tranObject.Location.x + "/" +
							  (int)tranObject.Location.y + "/" +
							  tranObject.FlipInfo + "/" +
							  tranObject.RegionID + "/" +
							  purchaseFromVault;
		Singleton<cServer>.Instance.SendGetRequest(m_sessionStr, DoPurchaseComplete, DoPurchaseFailed);
	}

	public void DoPurchaseComplete(Dictionary<string, object> responseDict)
	{
		int transactionId = GenericHelper.GetInt(kServer.TAG_TRANSACTION_ID, responseDict);
		mTransaction trObject = GenericHelper.GetValue<int, object>(Singleton<cData>.Instance.GameData.TransactionDict, transactionId) as mTransaction;
		mIsoObjectExt purchasedItem = trObject == null ? null : trObject.IsoObject;

		// Return code "5002" means the server found the money short; nothing was bought.
		string returnCode = GenericHelper.GetString(kServer.GSI_NOT_ENOUGH_DELTA_COINS, responseDict);
		string result = GenericHelper.GetString(kServer.TAG_RETURN_CODE, responseDict);
		if (purchasedItem == null || (returnCode != null && returnCode.Equals("5002"))
			|| (result != null && !result.Equals(kServer.STATUS_SUCCESS)))
		{
			Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict), true);
			Singleton<cMarketPurchase>.Instance.PurchaseFailed(purchasedItem);
			return;
		}

		if (GenericHelper.GetString(kServer.GSI_INSTANCE_ID, responseDict) != null)
		{
			purchasedItem.InstanceId = GenericHelper.GetString(kServer.GSI_INSTANCE_ID, responseDict);
		}
		if (responseDict.ContainsKey(kServer.TAG_TIMESTAMP))
		{
			purchasedItem.TimeStamp = GenericHelper.GetInt(kServer.TAG_TIMESTAMP, responseDict);
		}
		// A stack reports the count now owned; a single object keeps the count bought.
		if (responseDict.ContainsKey(kServer.TAG_NEW_OWNED_COUNT))
		{
			purchasedItem.OwnedCount = GenericHelper.GetInt(kServer.TAG_NEW_OWNED_COUNT, responseDict);
		}

		Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict), true);
		Singleton<cMarketPurchase>.Instance.PurchaseComplete(purchasedItem, trObject.CountNumber);
	}

	public void DoPurchaseFailed()
	{
	}
}
