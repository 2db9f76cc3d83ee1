/*
 * Sends the sell request for an inventory item and handles the reply. The GET path is built from
 * the player's unique id, instance id, transaction id, count and stack info of a new mTransaction,
 * with SellComplete and SellFailed as callbacks. The reply's TXN_ID looks up that transaction in
 * TransactionDict to recover the object. User data is updated, and on a success status sell blocks
 * go to cIso and all other types to cArmory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class cInventoryServer : Singleton<cInventoryServer>
{
	private const string SELL_URL_STRING = "ds/f/";

	protected cInventoryServer()
	{
	}

	#region Selling Item
	public void SellItem(mIsoObjectExt item, int count)
	{
		if(item.ItemType!=kIso.TYPE_SOECIAL_PURCHASE)
			SNSLoader.Instance.Show(false);

		mTransaction trans = new mTransaction();
		trans=trans.Init(item, count);

		string urlString = SELL_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + trans.IsoObject.InstanceId + "/" + trans.TransactionID + "/" + trans.CountNumber +"/"+ trans.StackInfo;
		Singleton<cServer>.Instance.SendGetRequest(urlString, SellComplete, SellFailed, kServer.REQUEST_TYPE.None, false);
	}

	public void SellComplete(Dictionary<string, object> responseDict)
	{
		cAudioUtilities.Instance.PlaySfxCoins();
		
		mTransaction trans=new mTransaction();
		int transId=GenericHelper.GetInt(NWParameters.TXN_ID, responseDict);
		trans=(mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, transId);

		mIsoObjectExt isoObject = trans.IsoObject;

		Dictionary<string, object> usrDict = GenericHelper.GetDictionary(NWParameters.USER, responseDict);
		Singleton<cData>.Instance.UpdateUserData(usrDict, true);

		//Success
		string status=GenericHelper.GetString(NWParameters.STATUS, responseDict);		
		if(status!=null && status.Equals(kServer.STATUS_SUCCESS))
		{
			if(isoObject.ItemType == kIso.TYPE_SELL_BLOCK)
			{
				// The sold quantity is the old count minus the server's count. With 5 held and the
				// server reporting 3, cIso is told 2 were sold.
				int itemCount = isoObject.OwnedCount;
				isoObject.OwnedCount = GenericHelper.GetInt(NWParameters.OBJ_OWN_COUNT, responseDict);
				Singleton<cIso>.Instance.SellingCompleteOnServer(isoObject, itemCount - isoObject.OwnedCount);
				
			}
			else
			{
				Singleton<cArmory>.Instance.SellComplete(isoObject, responseDict, true);
			}
		}
		SNSLoader.Instance.Hide();
	}
	
	public void SellFailed()
	{
	}
	#endregion
}
