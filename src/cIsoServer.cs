/*
 * Sends sell, store, restore, edit and inventory requests for map objects to the game server and
 * applies the replies. Most request paths join a fixed prefix, the player's UniqueId and object
 * fields with slashes. Their completion handlers read a transaction id back from the response,
 * find the mTransaction in GameData.TransactionDict, and take the affected object from it. Each
 * handler then updates fields on that object, passes the result to cIso and pushes the response
 * data into cData through UpdateUserData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cIsoServer : Singleton < cIsoServer >
{	
	private const string EDIT_URL_STRING				= "eib/f/";
    private const string SELL_URL_STRING				= "ds/f/";
	private const string STORE_URL_STRING				= "si/f/";
	private const string RESTORE_URL_STRING				= "ui/f/";
    /// <summary>
    /// Unlike the other prefixes, this one has no trailing slash and no path fields, because the
    /// inventory request carries its values as POST fields.
    /// </summary>
    private const string GET_INVENTORY_URL_STRING       = "gi/f";
	protected cIsoServer ()
	{
	}
	
	public void SellObject(mTransaction tranObject)
	{
		// With UniqueId u1, InstanceId 42, TransactionID 7, CountNumber 2 and StackInfo S, the
		// path becomes ds/f/u1/42/7/2/S.
		string m_sessionStr = SELL_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" +
							  tranObject.IsoObject.InstanceId + "/" +
                              tranObject.TransactionID + "/" +
                              tranObject.CountNumber +"/" +
                              tranObject.StackInfo;
		Singleton<cServer>.Instance.SendGetRequest(m_sessionStr, SellObjectComplete, SellObejctFailed);
	}
	
	public void SellObjectComplete(Dictionary<string, object> responseDict)
	{
        string returnCode = GenericHelper.GetString(kServer.TAG_RETURN_CODE, responseDict);
        // A DB error code stops the handler before the owned count, cIso or the user data are
        // touched.
        if (returnCode != null && returnCode.Equals(kServer.RETURN_CODE_STRING_DB_ERROR))
        {
            return;
        }
        int transactionID = GenericHelper.GetInt(kServer.TAG_TRANSACTION_ID, responseDict);
        // The transaction sent with the request is found again by the id echoed in the response.
        // Its IsoObject and CountNumber drive the rest of the handler.
        mTransaction transaction = GenericHelper.GetValue<int, object>(Singleton<cData>.Instance.GameData.TransactionDict, transactionID) as mTransaction;
        mIsoObjectExt sellObject = transaction.IsoObject;
        // The owned count arrives as a string and is converted with IntValue.
        sellObject.OwnedCount = GenericHelper.IntValue(GenericHelper.GetString(kServer.TAG_OWNED_COUNT, responseDict));

        Dictionary<string, object> responseData = GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict);

        Singleton<cIso>.Instance.SellingCompleteOnServer(sellObject, transaction.CountNumber);
        Singleton<cData>.Instance.UpdateUserData(responseData, true);
	}
	
	public void SellObejctFailed()
	{
		
	}

    public void GetUserInventory(string userName)
    {
        string url = GET_INVENTORY_URL_STRING;
        Dictionary<string, string> post = new Dictionary<string, string>();
        // The player name and the caller's UniqueId go in the POST body, and only a success
        // callback is given.
        post.Add("player_name", userName);
        post.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
        Singleton<cServer>.Instance.SendPostRequest(url, post, GetUserInventorySuccessful, null);
    }

    private void GetUserInventorySuccessful(Dictionary<string, object> responseDict)
    {
        // Both the whole response and its i62 sub-dictionary are handed to cIso.
        Dictionary<string, object> responseData = GenericHelper.GetDictionary("i62", responseDict);
        Singleton<cIso>.Instance.GetUserInventoryCompleteOnServer(responseDict, responseData);
    }
	
	public void DoEditObject( string JsonString )
	{		
		// The path always ends in a literal 0 after the UniqueId, as in eib/f/u1/0, while the
		// edits themselves travel as the JSON body.
		string m_sessionStr = EDIT_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" +
							 0; 
		Singleton<cServer>.Instance.SendJsonRequest (m_sessionStr, JsonString, EditComplete, EditFailed );
	}
	
	public void EditComplete(Dictionary<string,object> responseDict)
	{
		string returnCode = GenericHelper.GetString(kServer.TAG_RETURN_CODE, responseDict);
		// Both dictionaries are read before the DB-error check, and vehicle stacking is applied
		// only when both are present.
		Dictionary<string, object> unstackedVehicleData = GenericHelper.GetDictionary(kServer.TAG_UNSTACKED_VEHICLE_DATA, responseDict);
		Dictionary<string, object> stackDictionary = GenericHelper.GetDictionary(kServer.TAG_STACK_DATA, responseDict);
		if (returnCode != null && returnCode.Equals(kServer.RETURN_CODE_STRING_DB_ERROR))
		{
			return;
		}
		if (unstackedVehicleData != null && stackDictionary != null)
		{
            Singleton<cIso>.Instance.VehicleStackingCompleteOnServer(unstackedVehicleData, stackDictionary);
        }
        
	}
	
	public void EditFailed()
	{
		Singleton<cCommonDialog>.Instance.Show(
			"Editing Failed!", "To Design or not to Design, is the question",
	        	   cCommonDialog.dialogButtonType.Ok, null);				
	}
	
	
	public void StoreObject(mIsoObjectExt item)
	{
		mTransaction tranObject = new mTransaction();
		// Init's return value replaces tranObject, with a count of 1.
		tranObject = tranObject.Init(item, 1);
		
		// The path carries only UniqueId, InstanceId and TransactionID, as in si/f/u1/42/7.
		string m_sessionStr = STORE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" +
							  tranObject.IsoObject.InstanceId + "/" +
                              tranObject.TransactionID; 
		Singleton<cServer>.Instance.SendGetRequest (m_sessionStr, StoreObjectComplete, StoreObjectFailed );
	}
	
	public void StoreObjectComplete(Dictionary<string,object> responseDict)
	{
		mTransaction trObject = new mTransaction(); 
		int transactionId = GenericHelper.GetInt(kServer.TAG_TRANSACTION_ID, responseDict);
		// The freshly made mTransaction is discarded and replaced by the one looked up by the
		// echoed id.
		trObject = GenericHelper.GetValue<int, object> (Singleton<cData>.Instance.GameData.TransactionDict, transactionId) as mTransaction;
		mIsoObjectExt sObject = trObject.IsoObject;
		string returnCode = GenericHelper.GetString(kServer.TAG_RETURN_CODE, responseDict);

		// Only the transaction-complete code updates goals, cIso and user data.
		if (returnCode != null && returnCode.Equals(kServer.RETURN_CODE_STRING_TRANSACTION_COMPLETE))
		{
			Dictionary<string, object > responseData = GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict);

            Singleton<cGoalsUpdate>.Instance.Update_GOAL_UI_GENERIC(UIGenericSubType.StoreItem);

            Singleton<cIso>.Instance.storingObjectCompleteOnServer(sObject);
			// Response data is applied only when the response carries it.
			if (responseData != null)
			{
				Singleton<cData>.Instance.UpdateUserData (responseData, true);
			}
		}
		else
		{	

		}

        // The loader is hidden whatever the return code was.
        Singleton<SNSLoader>.Instance.Hide();
	}
	
	public void StoreObjectFailed()
	{
		
	}
	
	public void RestoreItem(mIsoObjectExt item)
	{
		mTransaction trObject = new mTransaction();
		trObject = trObject.Init (item, 1);
        string stackingVehicleInstanceId;
        // A missing stacking vehicle id is sent as the fixed value 5010, so the path keeps all
        // eight of its fields.
        if (item.StackingVehicleInstanceId == null)
        {
           stackingVehicleInstanceId = "5010";
        }
        else
        {
            stackingVehicleInstanceId = item.StackingVehicleInstanceId;
        }
	    // The fields run in this order: UniqueId, InstanceId, location x, location y, flip,
	    // transaction, region and stacking vehicle.
	    string m_sessionStr = RESTORE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" +
	                          trObject.IsoObject.InstanceId + "/" +
	                          trObject.Location.x + "/" +
	                          trObject.Location.y + "/" +
	                          trObject.FlipInfo + "/" +
                              trObject.TransactionID + "/" +
                              trObject.IsoObject.RegionID + "/" +
                              stackingVehicleInstanceId; 
		Singleton<cServer>.Instance.SendGetRequest (m_sessionStr, RestoreComplete, RestoreFailed );
	}
	
	public void RestoreComplete(Dictionary<string,object> responseDict)
	{
		mTransaction trObject = new mTransaction(); 
        int transactionId = GenericHelper.GetInt(kServer.TAG_TRANSACTION_ID, responseDict);
		trObject = GenericHelper.GetValue<int, object> (Singleton<cData>.Instance.GameData.TransactionDict, transactionId) as mTransaction;
		mIsoObjectExt rObject = trObject.IsoObject;
		Dictionary<string, object> responseData = GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict);
		
		// Unlike the store handler, this one applies user data before any return code is checked.
		Singleton<cData>.Instance.UpdateUserData (responseData, true);

        // A restored object is no longer tied to a stacking vehicle.
        rObject.StackingVehicleInstanceId = null;

        // When the response carries i58, that value replaces the object's InstanceId. Later code
        // and cIso therefore see the new id, although the transaction lookup above used the old
        // one.
        if(GenericHelper.GetString("i58", responseDict) != null)
        {
                rObject.InstanceId = GenericHelper.GetString("i58", responseDict);
        }
                
        
        if (responseDict.ContainsKey(kServer.TAG_NEW_OWNED_COUNT))
        {
            //Set the number of owned items to match whats in the response dict
            rObject.OwnedCount = GenericHelper.GetInt(kServer.TAG_NEW_OWNED_COUNT, responseDict);
        }
        if (rObject.ItemType == (ushort)kServer.TYPE_CROPS)
        {
            // Resetting TimeStamp restarts the maturity count that GameTimer minus TimeStamp
            // measures for crops.
            rObject.TimeStamp = GenericHelper.GetInt(kServer.TAG_TIMESTAMP, responseDict);
        }
        string returnCode = GenericHelper.GetString(kServer.TAG_RETURN_CODE, responseDict);
        // Only code 5005 hands the object and the unstacked unique id to cIso, but the HUD labels
        // are refreshed in every case.
        if (returnCode != null && returnCode.Equals("5005"))
        {
            Singleton<cIso>.Instance.RestoreObjectCompleteOnServer(rObject, GenericHelper.GetString(kServer.TAG_UNSTACKED_UNIQUE_ID, responseDict));
        }

        Singleton<cHUD>.Instance.RefreshHudLabels();
	}
	
	public void RestoreFailed()
	{
		
	}
	
}
