/*
 * Sends an upgrade request and routes the reply back to cUpgrade. With UniqueId u1, InstanceId 42,
 * count 1, TransactionID 7 and a vault flag of 1, the path is ugi/f/u1/42/1/7/1. A failed request
 * and a 5002 reply both end in UpgradeFailed. Any other reply sets the new upgrade level on the
 * object found through the transaction, then applies the user data and calls UpgradeCompleted.
 */
using System;
using System.Collections.Generic;
public class cUpgradeServer : Singleton < cUpgradeServer > 
{
	
	private const string UPGRADE_URL_STRING				= "ugi/f/";
	
	public cUpgradeServer ()
	{
	}
	
	public void UpgradeItem(mIsoObjectExt item, int upgradeCount, int purchaseFromVault)
    {
        mTransaction tranObject = new mTransaction();
        tranObject = tranObject.Init(item, 1);

        string m_sessionStr = UPGRADE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" +
                              tranObject.IsoObject.InstanceId + "/" +
                              upgradeCount + "/" +
                              tranObject.TransactionID + "/" +
                              purchaseFromVault;
        Singleton<cServer>.Instance.SendGetRequest(m_sessionStr, UpgradeItemComplete, UpgradeItemFailure);
    }
	
	public void UpgradeItemComplete(Dictionary<string,object> responseDict)
	{
		// Return code "5002" shows a lost-coins dialog, ends the upgrade and skips every update
		// below.
		string returnCode = GenericHelper.GetString("i161", responseDict);
		if (returnCode != null && returnCode.Equals("5002"))
		{
            Singleton<cCommonDialog>.Instance.Show("KEY_OOPS", "KEY_LOST_COINS", cCommonDialog.dialogButtonType.Ok, null);
            Singleton<cUpgrade>.Instance.UpgradeFailed();
            
            return;
		}

        int transactionId = GenericHelper.GetInt(kServer.TAG_TRANSACTION_ID, responseDict);
        mTransaction trObject = GenericHelper.GetValue<int, object>(Singleton<cData>.Instance.GameData.TransactionDict, transactionId) as mTransaction;
        mIsoObjectExt upgradedItem = trObject.IsoObject;

        // The level is set before UpgradeCompleted runs, so cIsoUI and the inventory see the new
        // value.
        upgradedItem.CurrentUpgradeLevel = GenericHelper.GetInt(kServer.TAG_NEW_UPGRADE_LEVEL, responseDict);
	    Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict), true);
        Singleton<cUpgrade>.Instance.UpgradeCompleted(upgradedItem);
    }
	
	public void UpgradeItemFailure()
	{
		Singleton<cUpgrade>.Instance.UpgradeFailed();
	}
	
}
