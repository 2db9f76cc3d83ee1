using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Class is resposible for providing services related to planted crops and seeds.
public class cCropServer : Singleton<cCropServer>
{
	public cCropServer ()
	{
	}
		
	/// <summary>
	/// Posts one crop purchase for one plot; the reply is matched back through the transaction id.
	/// </summary>
	public void DoPurchaseCropPlant (mIsoObjectExt isoObject, mIsoObjectExt formplot, int purchaseFromVault)
	{
		mTransaction transactionItem = new mTransaction ();
		// Init is expected to record the transaction so the success callback can find it by id.
		transactionItem = transactionItem.Init (isoObject, 1);      // Create New transaction Object.
		string url = "dbpc103/f/" + Singleton <cData>.Instance.GameData.UniqueId;
		Dictionary <string, string> dict = new Dictionary <string, string> ();

		dict.Add ("item_id", isoObject.ItemID.ToString ());
		dict.Add ("plot_instance_ids", formplot.InstanceId);
		dict.Add ("tran_id", transactionItem.TransactionID.ToString ());
		dict.Add ("uid", Singleton <cData>.Instance.GameData.UniqueId);
		// purchaseFromVault goes as its integer text, e.g. 1 becomes "1".
		dict.Add ("vault_purchase_flag", purchaseFromVault.ToString ());

		Singleton<cServer>.Instance.SendPostRequest (url, dict, CropPlantSuccessCallback, CropPlantFailureCallback, kServer.REQUEST_TYPE.None, false);
	}

	public void DoPurchaseCropPlantInBulk (mIsoObjectExt isoObject, string formPlotInstances, ArrayList formPlotLst, int purchaseFromVault)
	{
			
	}

	public void CropPlantSuccessCallback (Dictionary <string, object> responseDict)
	{
		mTransaction transactionItem = new mTransaction ();
		int transactionid;
		// Get the transaction id from resonse and search that in the tranaction Dic.
		transactionid = GenericHelper.GetInt ("i55", responseDict);

		transactionItem = (mTransaction)Singleton <cData>.Instance.GameData.TransactionDict.GetValue <int, object> (transactionid);

		// Once complete, we will do the Process of Planting.
		Singleton<cCropDialog>.Instance.PlantCrops (transactionItem.IsoObject);
	}

	public void CropPlantFailureCallback ()
	{

	}

	public void CropPlantInBulkSuccessCallback (Dictionary <string, object> responseDict)
	{

	}

	public void CropPlantInBulkFailureCallback ()
	{

	}
}
