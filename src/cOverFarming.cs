/*
 * Tracks how many seeds of each crop are available and regenerates that stock over game time.
 * LoadCropStock must run first: it rebuilds the tracker from the crop catalog, with each crop
 * starting at its maximum, then overwrites the count and last farm time from saved user data.
 * UpdateSeedInfo applies fresh values, and GetAvailableCount adds one seed per elapsed
 * regenInterval, up to maxCount.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class cOverFarming : Singleton<cOverFarming>
{
	/// <summary>
	/// Keyed by crop ItemID; a lookup throws for any crop missing from the catalog.
	/// </summary>
	Dictionary<int, SeedInfo> seedInfoTracker;
	
	private class SeedInfo
	{
		public int lastFarmTimeStamp;
		public int regenInterval;
		public int availableCount;
		public int maxCount;
	};
	
	public void LoadCropStock(Dictionary<string, object> loadingDict)		
	{
		LoadFromCatalog();		
		
		// overwrite with user data
		Dictionary<string, object> cropStockDict = GenericHelper.GetDictionary("i3306", loadingDict);
		// Crops absent from the saved data keep their catalog defaults.
		if(cropStockDict != null)
		{
			// crop (itemId)
			foreach (KeyValuePair<string, object> cropKeyPair in cropStockDict) 		
			{
				// seed info
				Dictionary<string, object> seedInfoDict = cropKeyPair.Value as Dictionary<string, object>;
				// The saved key is parsed to an int so it matches the ItemID keys that
				// LoadFromCatalog adds.
				int cropId = GenericHelper.IntValue(cropKeyPair.Key);
				for(int index = 0; index < seedInfoDict.Count; index++)
				{
					Dictionary<string, object> cropStockDictValue = cropKeyPair.Value as Dictionary<string, object>;
					int availableCount = Convert.ToInt32(
						cropStockDictValue["i3299"]);
					
					int lastFarmTimeStamp = Convert.ToInt32(
						cropStockDictValue["i3300"]);
					
					seedInfoTracker[cropId].availableCount = availableCount;
					seedInfoTracker[cropId].lastFarmTimeStamp = lastFarmTimeStamp;
				}
			}
		}
	}
	
	private void LoadFromCatalog()
	{
		seedInfoTracker = new Dictionary<int, SeedInfo>();
		
		Dictionary<string, object> crops = Singleton<cData>.Instance.GameData.CropItems;
		foreach (KeyValuePair<string, object> kvp in crops) 
		{
			mIsoObjectExt currentCrop = kvp.Value as mIsoObjectExt;
			
			SeedInfo info = new SeedInfo();
			info.lastFarmTimeStamp = 0;
			info.regenInterval = currentCrop.RegenInterval;
			info.availableCount = currentCrop.MaxCount;
			info.maxCount = currentCrop.MaxCount;
			
			seedInfoTracker.Add(currentCrop.ItemID, info);
		}		
	}
	
	public void UpdateSeedInfo(int cropId, int availableCount, int lastFarmTimeStamp)
	{
		seedInfoTracker[cropId].availableCount = availableCount;
		seedInfoTracker[cropId].lastFarmTimeStamp = lastFarmTimeStamp;
	}
	
	/// <summary>
	/// Regeneration is computed when read and never stored, and a full stock skips the timer
	/// entirely. Example: with count 2, maxCount 5, regenInterval 100, last timestamp 1000 and
	/// GameTimer 1250, the result is 2 + floor(2.5) = 4; at 1700 the sum 9 is capped to 5.
	/// </summary>
	public int GetAvailableCount(int cropId)
	{
		SeedInfo si = seedInfoTracker[cropId];
		int curAvailable = si.availableCount;
		if(curAvailable < si.maxCount)
		{			
			int curTimeStamp = Singleton<cData>.Instance.GameData.GameTimer; 
			int timeGap = curTimeStamp - si.lastFarmTimeStamp;
			curAvailable += Mathf.FloorToInt((float) timeGap / si.regenInterval); 
			curAvailable = Mathf.Min(curAvailable, si.maxCount);
		}
		return curAvailable;
	}	
}
