using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sends income collection requests to the game server and routes the answers back to cIncome.
/// </summary>
public class cIncomeServer : Singleton<cIncomeServer> 
{
	private  const string CASH_PROPERTY_URL = "cp/f/";
		
	#region Collection Income from building, armory and cashCrop.
	/// <summary>
	/// Collects the income.
	/// </summary>
	/// <param name='item'>
	/// IsoObject.
	/// </param>
	public void CollectIncome(mIsoObjectExt item)
	{
		// The transaction is registered so the response, which only carries a transaction id, can
		// be matched back to this building.
		mTransaction trans = new mTransaction();
		trans = trans.Init(item, 1);
		// Path segments are user id, building instance id and transaction id, in that order.
		string urlString = CASH_PROPERTY_URL + Singleton<cData>.Instance.GameData.UniqueId + "/" + trans.IsoObject.InstanceId + "/" + trans.TransactionID;
		Singleton<cServer>.Instance.SendGetRequest(urlString, CollectIncomeComplete, CollectIncomeFailed, kServer.REQUEST_TYPE.None, false);
	}
	
	/// <summary>
	/// Raises the collect income complete event. Come from Server.
	/// </summary>
	/// <param name='responseDict'>
	/// Response dict.
	/// </param>
	public void CollectIncomeComplete(Dictionary<string, object> responseDict)
	{
		mTransaction trans = new mTransaction();
		int transId = GenericHelper.GetInt(NWParameters.TXN_ID, responseDict);
		// Looks the building up by the transaction id returned by the server; this relies on the
		// transaction from CollectIncome still being in TransactionDict.
		trans = (mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, transId);
		mIsoObjectExt isoObject = trans.IsoObject;
		Dictionary<string, object> usrDict = GenericHelper.GetDictionary(NWParameters.USER, responseDict);
		// User data is updated before cIncome finishes, so its UI and inventory steps see the new
		// totals.
		Singleton<cData>.Instance.UpdateUserData(usrDict, true);
		int coin = GenericHelper.GetInt(NWParameters.COINS, responseDict);
		Singleton<cIncome>.Instance.CollectIncomeComplete(isoObject, coin);
	}
	
	/// <summary>
	/// Raises the collect income failed event.
	/// </summary>
	public void CollectIncomeFailed()
	{
	}
	#endregion
	
}
