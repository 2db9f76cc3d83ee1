/*
 * Sends farming actions to the game server and routes the replies back into cFarming and
 * cCropMarket. Each request method wraps the plots in an mTransaction, joins their InstanceIds
 * with commas, and posts them with the transaction ID and the player's UniqueId to a path that
 * ends in that UniqueId. Each success callback reads the transaction ID back from the response and
 * looks the transaction up in GameData.TransactionDict to recover its plot list before passing the
 * outcome on.
 */
using System.Collections.Generic;

public class cFarmingServer : Singleton<cFarmingServer>
{
	/// <summary>
	/// These are path prefixes; each request appends the player's UniqueId to one of them.
	/// </summary>
	private const string URL_PLANT_SEEDS = "dbpc103/f/";
	private const string URL_CLEAN_CROP = "cnc103/f/";
	private const string URL_HARVEST = "dbsc103/f/";
	private const string URL_REVIVE_CROP_OLD = "um103/f/";
	private const string URL_REVIVE_CROP = "revive_crop/f/";

	/// <summary>
	/// Unlike the other requests, this transaction is built from the seed object rather than a
	/// plot. It also sends the seed's ItemID and the vault flag as 1 or 0.
	/// </summary>
	public void DoPlantSeeds(mIsoObjectExt isoObject, List<mIsoObjectExt> targetFarmPlots, bool purchaseFromVault)
	{
		mTransaction transaction = new mTransaction();
		transaction = transaction.Init(isoObject, 1);
		transaction.FarmPlots = targetFarmPlots;
		
		string farmPlotInstanceIds = string.Empty;
		// IDs are joined with commas and no trailing comma: plots "a", "b", "c" give "a,b,c", and
		// a single plot gives its ID alone.
		for (int i = 0; i < targetFarmPlots.Count; i ++)
		{
			farmPlotInstanceIds += targetFarmPlots[i].InstanceId;
			if (i != targetFarmPlots.Count - 1)
			{
				farmPlotInstanceIds += ",";			
			}
		}
		
		int vaultPurchaseInt = purchaseFromVault ? 1 : 0;
		
		string url = URL_PLANT_SEEDS + Singleton<cData>.Instance.GameData.UniqueId;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("item_id", isoObject.ItemID.ToString());
		parameters.Add("plot_instance_ids", farmPlotInstanceIds);
		parameters.Add("tran_id", transaction.TransactionID.ToString());
		parameters.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		parameters.Add("vault_purchase_flag", vaultPurchaseInt.ToString());

		Singleton<cServer>.Instance.SendPostRequest
		(
			url,
			parameters,
			PlantSeedsSuccessCallback,
			PlantSeedsFailureCallback,
			kServer.REQUEST_TYPE.None,
			false
		); 
		
	}
	
	/// <summary>
	/// The transaction created in DoPlantSeeds supplies the seed object and plots, which the
	/// response does not repeat.
	/// </summary>
	public void PlantSeedsSuccessCallback(Dictionary<string, object> responseDict)
	{
		mTransaction transaction = new mTransaction();
		int TransID = GenericHelper.GetInt("i55", responseDict);
		transaction = (mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, TransID);
		string errorCode = GenericHelper.GetString("i161", responseDict);
		
		// The "5002" code sends the plots to the cancel path instead of completion; a missing code
		// is handled as success.
		if (errorCode != null && errorCode.Equals("5002"))
		{
			Singleton<cCropMarket>.Instance.PlantingCanceledFromServerSide(transaction.FarmPlots);
		}
		else
		{
			//Seed just planted
			Singleton<cCropMarket>.Instance.PlantSeedsCompleted(
				transaction.IsoObject, 
				transaction.FarmPlots, 
				GenericHelper.GetInt("i667", responseDict),
				GenericHelper.GetInt("i3300", responseDict),
				GenericHelper.GetInt("i3299", responseDict)
			);
			
			// User data is updated only on the success branch, with false as the second argument,
			// whereas HarvestSuccessCallback passes true.
			Dictionary<string, object> userDataDict = GenericHelper.GetDictionary("i66", responseDict);
			Singleton<cData>.Instance.UpdateUserData(userDataDict, false);
		}
	}
	
	public void PlantSeedsFailureCallback()
	{
		
	}

	/// <summary>
	/// At least one plot is required, because the transaction is initialised from the first one;
	/// cFarming only calls this with a non-empty list.
	/// </summary>
	public void DoHarvest(List<mIsoObjectExt> targetFarmPlots)
	{
		mTransaction transaction = new mTransaction();
		transaction = transaction.Init(targetFarmPlots[0], 1);
		transaction.FarmPlots = targetFarmPlots;
		
		string farmPlotInstanceIds = string.Empty;
		for (int i = 0; i < targetFarmPlots.Count; i ++)
		{
			farmPlotInstanceIds += targetFarmPlots[i].InstanceId;
			if (i != targetFarmPlots.Count - 1)
			{
				farmPlotInstanceIds += ",";			
			}
		}
		
		string url = URL_HARVEST + Singleton<cData>.Instance.GameData.UniqueId;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("plot_instance_ids", farmPlotInstanceIds);
		parameters.Add("tran_id", transaction.TransactionID.ToString());
		parameters.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);

		Singleton<cServer>.Instance.SendPostRequest
		(
			url,
			parameters,
			HarvestSuccessCallback,
			HarvestFailureCallback,
			kServer.REQUEST_TYPE.None,
			false
		); 
		
	}
	
	public void HarvestSuccessCallback(Dictionary<string, object> responseDict)
	{
		mTransaction transaction = new mTransaction();
		int TransID = GenericHelper.GetInt("i55", responseDict);
		transaction = (mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, TransID);
		
		Dictionary<string, object> userDataDict = GenericHelper.GetDictionary("i66", responseDict);
		// User data is applied first, before the plot split and HarvestComplete.
		Singleton<cData>.Instance.UpdateUserData(userDataDict, true);
		
		// Check wilted plots
		List<object> wiltedArr = GenericHelper.GetList("i703", responseDict);
		List<mIsoObjectExt> transactionFarmPlots = transaction.FarmPlots;
		List<mIsoObjectExt> actualHarvestedFarmPlots = new List<mIsoObjectExt>();
		List<mIsoObjectExt> actualWiltedFarmPlots = new List<mIsoObjectExt>();
		// Plots whose InstanceId appears in the "i703" list count as wilted and the rest as
		// harvested. If that list is absent or empty, every plot counts as harvested and the
		// wilted list stays empty. Example: plots a, b, c with [b] give harvested a, c and wilted
		// b.
		if (wiltedArr != null && wiltedArr.Count > 0)
		{
			foreach(mIsoObjectExt curPlot in transactionFarmPlots)
			{
				bool hasWilted = false;
				foreach(object wiltedArrInstanceID in wiltedArr)
				{
					// Entries are compared by their ToString text, so entries of any type can
					// match the string InstanceId.
					if(curPlot.InstanceId == wiltedArrInstanceID.ToString())
					{
						hasWilted = true;
					}
				}
				
				if(hasWilted)
				{
					actualWiltedFarmPlots.Add(curPlot);
				}
				else
				{
					actualHarvestedFarmPlots.Add(curPlot);
				}
			}
		}
		else
		{
			// The transaction's own list is handed on as it is, not copied.
			actualHarvestedFarmPlots = transaction.FarmPlots;
		}
		
		Singleton<cFarming>.Instance.HarvestComplete(actualHarvestedFarmPlots, actualWiltedFarmPlots);
	}
	
	public void HarvestFailureCallback()
	{
		
	}
	
	
	/// <summary>
	/// As in DoHarvest, the first plot seeds the transaction, so the list must not be empty.
	/// </summary>
	public void DoCleanCrop(List<mIsoObjectExt> targetFarmPlots)
	{
		mTransaction transaction = new mTransaction();
		transaction = transaction.Init(targetFarmPlots[0], 1);
		transaction.FarmPlots = targetFarmPlots;
		
		string farmPlotInstanceIds = string.Empty;
		for (int i = 0; i < targetFarmPlots.Count; i ++)
		{
			farmPlotInstanceIds += targetFarmPlots[i].InstanceId;
			if (i != targetFarmPlots.Count - 1)
			{
				farmPlotInstanceIds += ",";			
			}
		}
		
		string url = URL_CLEAN_CROP + Singleton<cData>.Instance.GameData.UniqueId;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("plot_instance_ids", farmPlotInstanceIds);
		parameters.Add("tran_id", transaction.TransactionID.ToString());
		parameters.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		

		Singleton<cServer>.Instance.SendPostRequest
		(
			url,
			parameters,
			CleanCropSuccessCallback,
			CleanCropFailureCallback,
			kServer.REQUEST_TYPE.None,
			false
		); 
		
	}
	
	public void CleanCropSuccessCallback(Dictionary<string, object> responseDict)
	{
		mTransaction transaction = new mTransaction();
		int TransID = GenericHelper.GetInt("i55", responseDict);
		transaction = (mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, TransID);
		// There is no plot split here; every plot in the transaction goes to CleanComplete.
		Singleton<cFarming>.Instance.CleanComplete(transaction.FarmPlots);
	}
	
	public void CleanCropFailureCallback()
	{
		
	}	
		
	/// <summary>
	/// This also sends the regrowth boost's InstanceId as boost_instance_id;
	/// cFarming.ReviveCropExecute has already decremented its owned count locally.
	/// </summary>
	public void ReviveCrop(mIsoObjectExt regrowth, List<mIsoObjectExt> targetFarmPlots)
	{
		mTransaction transaction = new mTransaction();
		transaction = transaction.Init(targetFarmPlots[0], 1);
		transaction.FarmPlots = targetFarmPlots;
		
		string farmPlotInstanceIds = string.Empty;
		for (int i = 0; i < targetFarmPlots.Count; i ++)
		{
			farmPlotInstanceIds += targetFarmPlots[i].InstanceId;
			if (i != targetFarmPlots.Count - 1)
			{
				farmPlotInstanceIds += ",";			
			}
		}
		
		string url = URL_REVIVE_CROP + Singleton<cData>.Instance.GameData.UniqueId;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("uid", Singleton<cData>.Instance.GameData.UniqueId);
		parameters.Add("boost_instance_id", regrowth.InstanceId);
		parameters.Add("plot_instance_ids", farmPlotInstanceIds);
		parameters.Add("tran_id", transaction.TransactionID.ToString());
		
		Singleton<cServer>.Instance.SendPostRequest
		(
			url,
			parameters,
			ReviveCropSuccessCallback,
			ReviveCropFailureCallback,
			kServer.REQUEST_TYPE.None,
			false
		); 		
	}
	
	public void ReviveCropSuccessCallback(Dictionary<string, object> responseDict)
	{
		mTransaction transaction = new mTransaction();
		int TransID = GenericHelper.GetInt("i55", responseDict);
		transaction = (mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, TransID);
		// The dictionary under "i3181" is passed on so that ReviveComplete can read each plot's
		// new timestamp by InstanceId.
		Dictionary<string, object> reviveItemsDict = GenericHelper.GetDictionary("i3181", responseDict);
		
		Singleton<cFarming>.Instance.ReviveComplete(transaction.FarmPlots, reviveItemsDict);
	}
	
	public void ReviveCropFailureCallback()
	{
		
	}
		
}
