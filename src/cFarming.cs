/*
 * Tracks the growth phase of every registered farm plot and runs the harvest, clean and revive
 * flows for them. Plots enter through AddFarmPlot and are keyed by InstanceId across three
 * parallel dictionaries: the plot object, its cached phase and a dirty flag. UpdateFarmPlotStates
 * recomputes each phase from the game timer and raises the dirty flag on any change. The Is* and
 * Get*Plots queries read only the cached phase, so they can lag behind the timer. Each action
 * gathers the selected plot plus, optionally, all others in the same phase, starts UI feedback and
 * hands the list to cFarmingServer; the matching *Complete method then runs from the server
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class cFarming : Singleton<cFarming>
{
	/// <summary>
	/// GetGrowthPhase gives InvalidPlot to any plot whose IsStored is set; IsFarmPlotOnMap reports
	/// every other phase as on the map.
	/// </summary>
	private enum GrowthPhase
	{
		InvalidPlot = 0,
		Empty,
		Pirated,
		Seeded,
		PhaseOne,
		PhaseTwo,
		Grown,
		Wilted
	}
	
	/// <summary>
	/// These are fractions of MaturityTime at which Seeded gives way to PhaseOne and PhaseOne to
	/// PhaseTwo; full maturity is 1.0.
	/// </summary>
	private const float MATURITY_PERCENTAGE_1 = 0.2f;
	private const float MATURITY_PERCENTAGE_2 = 0.6f;
	
	/// <summary>
	/// All three plot dictionaries share the InstanceId key, and AddFarmPlot and RemoveFarmPlot
	/// keep them in step.
	/// </summary>
	private Dictionary<string, GrowthPhase> farmPlotStates;
	private Dictionary<string, bool> farmPlotDirtyFlags;
	private Dictionary<string, mIsoObjectExt> farmPlotHolder;
	/// <summary>
	/// Catalog crop definitions keyed by the crop ID as a string; GetGrowthPhase fills this lazily,
	/// so each ID is looked up in CropItems only once.
	/// </summary>
	private Dictionary<string, mIsoObjectExt> cropCatalogCache;
		
	/// <summary>
	/// HarvestExecute sets this while a harvest request is pending. HarvestComplete clears it, as
	/// does HarvestExecute itself when no plot qualified. Harvest ignores calls while it is set.
	/// </summary>
	private bool busyHarvesting = false;
	
	/// <summary>
	/// This must run before any other member, because every dictionary is created here; calling it
	/// again discards all registered plots.
	/// </summary>
	public void Init() 
	{
		farmPlotStates = new Dictionary<string, GrowthPhase>();
		farmPlotDirtyFlags = new Dictionary<string, bool>();
		farmPlotHolder = new Dictionary<string, mIsoObjectExt>();
		cropCatalogCache = new Dictionary<string, mIsoObjectExt>();
	}
	
	public void AddFarmPlot(mIsoObjectExt obj) 
	{
		// A zero crop ID is replaced with the ID that GetGrowthPhase reports as Empty, so a new
		// plot with no crop starts Empty.
		if(obj.CropItemID == 0)
		{
			obj.CropItemID = GenericHelper.IntValue("5010");
		}
		
		// Dictionary.Add throws on a duplicate InstanceId, so a plot can be registered only once
		// until it is removed. The dirty flag starts true so the first check sees the new plot.
		farmPlotHolder.Add(obj.InstanceId, obj);	
		farmPlotStates.Add(obj.InstanceId, GetGrowthPhase(obj));
		farmPlotDirtyFlags.Add(obj.InstanceId, true);
	}
	
	public void RemoveFarmPlot(mIsoObjectExt obj)
	{
		// Dictionary.Remove ignores missing keys, so removing an unregistered plot does nothing.
		farmPlotHolder.Remove(obj.InstanceId);	
		farmPlotStates.Remove(obj.InstanceId);
		farmPlotDirtyFlags.Remove(obj.InstanceId);
	}
	
	/// <summary>
	/// The phase depends on GameTimer, which this class does not watch, so this must be called
	/// repeatedly for the cached phases to advance. It only ever sets flags; ClearFarmPlotDirtyFlag
	/// resets them.
	/// </summary>
	public void UpdateFarmPlotStates()
	{
		foreach (KeyValuePair<string, mIsoObjectExt> kvp in farmPlotHolder) 
		{
			GrowthPhase curPhase = GetGrowthPhase(kvp.Value);
			if(farmPlotStates[kvp.Key] != curPhase)
			{
				farmPlotStates[kvp.Key] = curPhase;
				farmPlotDirtyFlags[kvp.Key] = true;
			}
		}	
	}
	
	/// <summary>
	/// This throws KeyNotFoundException for a plot that was never added, as do the other per-plot
	/// queries below.
	/// </summary>
	public bool IsFarmPlotDirtyFlagSet(mIsoObjectExt farmPlot)
	{
		return farmPlotDirtyFlags[farmPlot.InstanceId];
	}
	
	public void ClearFarmPlotDirtyFlag(mIsoObjectExt farmPlot)
	{
		farmPlotDirtyFlags[farmPlot.InstanceId] = false;
	}
	
	/// <summary>
	/// This reads the cached phase, so a plot stored since the last UpdateFarmPlotStates still
	/// counts as on the map.
	/// </summary>
	public bool IsFarmPlotOnMap(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] != GrowthPhase.InvalidPlot;
	}
	
	public List<mIsoObjectExt> GetGrownFarmPlots()
	{
		return GetFarmPlotsWithPhase(GrowthPhase.Grown);
	}
	
	public List<mIsoObjectExt> GetWiltedFarmPlots()
	{
		return GetFarmPlotsWithPhase(GrowthPhase.Wilted);
	}
	
	public List<mIsoObjectExt> GetEmptyFarmPlots()
	{
		return GetFarmPlotsWithPhase(GrowthPhase.Empty);
	}
	
	/// <summary>
	/// This walks the cached phases rather than recomputing them, and it returns an empty list when
	/// no plot matches.
	/// </summary>
	private List<mIsoObjectExt> GetFarmPlotsWithPhase(GrowthPhase phase)
	{
		List<mIsoObjectExt> retList = new List<mIsoObjectExt>();
		foreach (KeyValuePair<string, GrowthPhase> kvp in farmPlotStates) 
		{
			if(kvp.Value == phase)
			{
				retList.Add(farmPlotHolder[kvp.Key]);
			}
		}	
		return retList;
	}
	
	/// <summary>
	/// Stored plots and empty plots are decided before the crop catalog is touched.
	/// </summary>
	private GrowthPhase GetGrowthPhase(mIsoObjectExt obj)
	{
		if(obj.IsStored)
		{
			return GrowthPhase.InvalidPlot;
		}
		
		if(obj.CropItemID == GenericHelper.IntValue("5010")) 
		{
			return GrowthPhase.Empty; 	
		}
		
		mIsoObjectExt cropObject = null;
		string IDString = obj.CropItemID.ToString();
		// Each crop ID is looked up in the catalog once, and later calls reuse the cached
		// definition.
		if(cropCatalogCache.ContainsKey(IDString))
		{
			cropObject = cropCatalogCache[IDString]; 
		}
		else
		{
			cropObject = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.CropItems, IDString) as mIsoObjectExt;
			cropCatalogCache.Add(IDString, cropObject);			
		}
		
		int maturityTime = cropObject.MaturityTime;
		int wiltTime = cropObject.WiltTime;
		int timePassed = Singleton<cData>.Instance.GameData.GameTimer - obj.CropTimeStamp;
		// Growth is the number of GameTimer ticks since CropTimeStamp divided by MaturityTime.
		// Grown lasts until (MaturityTime + WiltTime) / MaturityTime. Example: with MaturityTime
		// 100 and WiltTime 50, the limit is 1.5. 10 ticks give 0.1 (Seeded), 30 give PhaseOne, 70
		// give PhaseTwo, 120 give 1.2 (Grown) and 160 give 1.6 (Wilted).
		float percentGrown = (float) timePassed / (float) maturityTime;
		float percentTotal = ((float)wiltTime + (float)maturityTime) / maturityTime;
		// A timestamp later than GameTimer would give a negative fraction; clamping it to zero
		// keeps the plot Seeded.
		if (percentGrown < 0.0f)
			percentGrown = 0;
		
		// seed dropped, initial state		
		if (percentGrown < MATURITY_PERCENTAGE_1)
		{
			return GrowthPhase.Seeded;
		}
				
		if (percentGrown < MATURITY_PERCENTAGE_2)
		{
			return GrowthPhase.PhaseOne;
		}

		if (percentGrown < 1.0f)
		{
			return GrowthPhase.PhaseTwo;
		}

		if (percentGrown < percentTotal)
		{
			return GrowthPhase.Grown;
		}
				
		return GrowthPhase.Wilted;
	}

	/// <summary>
	/// The choice dialog opens only when more than one plot is Grown. That count includes the
	/// selected plot, so with one grown plot or none, only the selected plot is sent on.
	/// </summary>
	public void Harvest(mIsoObjectExt selectedFarmPlot)
	{
		if (busyHarvesting)
			return;
		if (Singleton<cFarming>.Instance.GetGrownFarmPlots().Count > 1)
		{
			Singleton<cHarvestView>.Instance.OpenHarvestDialog(selectedFarmPlot);		
		}
		else
		{
			HarvestExecute(selectedFarmPlot, false);			
		}				
	}
	
	public void HarvestExecute(mIsoObjectExt selectedFarmPlot, bool harvestAll)
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxFarming();
		
		// The else branch at the end clears this again when no plot qualified, because no harvest
		// request is sent in that case.
		busyHarvesting = true;
		List<mIsoObjectExt> harvestedFarmPlots = new List<mIsoObjectExt>(); // harvested farmplot
		// The selected plot is included only if its cached phase is Grown. With harvestAll, every
		// other Grown plot is added, and the InstanceId check keeps the selected one from being
		// listed twice.
		if (Singleton<cFarming>.Instance.IsFarmPlotGrown(selectedFarmPlot))
		{
			harvestedFarmPlots.Add(selectedFarmPlot);
			Singleton<cIsoUI>.Instance.HarvestStart(selectedFarmPlot);
		}

		List<mIsoObjectExt> grownFarmPlotList = Singleton<cFarming>.Instance.GetGrownFarmPlots();
		if (harvestAll)
		{
			foreach (mIsoObjectExt farmPlot in grownFarmPlotList) 
			{
				if(farmPlot.InstanceId != selectedFarmPlot.InstanceId)
				{
					harvestedFarmPlots.Add(farmPlot); // harvested farmplot	
					Singleton<cIsoUI>.Instance.HarvestStart(farmPlot);
				}
			}
		}
				
		if (harvestedFarmPlots.Count > 0)
		{
			Singleton<cFarmingServer>.Instance.DoHarvest(harvestedFarmPlots);	
		}
		else
		{
			busyHarvesting = false;
		}
	}
	
	/// <summary>
	/// Called from cFarmingServer.HarvestSuccessCallback. Each harvested plot is credited to the
	/// harvest goal with its crop ID before that ID is reset to the Empty one, so that order
	/// matters. Wilted plots only lose their harvest bar and keep their crop.
	/// </summary>
	public void HarvestComplete(List<mIsoObjectExt> harvestedFarmPlots, List<mIsoObjectExt> wiltedFarmPlots)
	{	
		foreach(mIsoObjectExt farmplot in harvestedFarmPlots)
		{
			Singleton<cGoalsUpdate>.Instance.Update_GOAL_HARVEST(farmplot.CropItemID);
			Singleton<cIsoUI>.Instance.HarvestComplete(farmplot);
			farmplot.CropItemID = GenericHelper.IntValue("5010");
			Singleton<cData>.Instance.UpdatePlayerInventory(farmplot);
		}
		
		foreach(mIsoObjectExt farmplot in wiltedFarmPlots) 
		{
			Singleton<cIsoUI>.Instance.CancelHarvestBar(farmplot);
		}		
		
		// The busy flag is released only after the tick, which ends the harvest that Harvest
		// guards.
		Singleton<cIso>.Instance.Tick(); 
		busyHarvesting = false;
	}
	
	/// <summary>
	/// This uses the same choice rule as Harvest but counts Wilted plots, and it has no busy guard.
	/// </summary>
	public void CleanCrop(mIsoObjectExt isoObject)
	{
		if (Singleton<cFarming>.Instance.GetWiltedFarmPlots().Count > 1)
		{
			Singleton<cCleanCropView>.Instance.OpenCleanCropDialog(isoObject);		
		}
		else
		{
			CleanCropExecute(isoObject, false);			
		}	
	}
	
	public void CleanCropExecute(mIsoObjectExt isoObject, bool cleanAll)
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxFarming();
		List<mIsoObjectExt> cleanedFarmPlotList = new List<mIsoObjectExt>();

		// Plots are gathered as in HarvestExecute: the selected plot only if Wilted, plus other
		// Wilted plots when cleanAll is set. If the list ends up empty, no request is sent.
		if (Singleton<cFarming>.Instance.IsFarmPlotWilted(isoObject))
		{
			cleanedFarmPlotList.Add(isoObject);
			Singleton<cIsoUI>.Instance.CleanStart(isoObject);
		}
		
		List<mIsoObjectExt> wiltedFarmPlotList = Singleton<cFarming>.Instance.GetWiltedFarmPlots();
		if (cleanAll)
		{
			foreach (mIsoObjectExt wiltedFarmPlot in wiltedFarmPlotList) 
			{
				if(wiltedFarmPlot.InstanceId != isoObject.InstanceId)
				{
					cleanedFarmPlotList.Add(wiltedFarmPlot);
					Singleton<cIsoUI>.Instance.CleanStart(wiltedFarmPlot);
				}
			}
		}
		
		if (cleanedFarmPlotList.Count > 0)
		{
			Singleton<cFarmingServer>.Instance.DoCleanCrop(cleanedFarmPlotList);				
		}
	}

	/// <summary>
	/// Each plot's crop is reset to the Empty ID, so the next UpdateFarmPlotStates moves it to
	/// Empty.
	/// </summary>
	public void CleanComplete(List<mIsoObjectExt> cleanedFarmPlotList)
	{
		foreach(mIsoObjectExt farmplot in cleanedFarmPlotList)
		{
			Singleton<cIsoUI>.Instance.CleanComplete(farmplot);
			farmplot.CropItemID = GenericHelper.IntValue("5010");
			Singleton<cData>.Instance.UpdatePlayerInventory(farmplot);
		}
		
		Singleton<cIso>.Instance.Tick();
	}
		
	/// <summary>
	/// The dialog opens only when more than one plot is Wilted, counting the selected one.
	/// </summary>
	public void ReviveCrop(mIsoObjectExt isoObject)
	{
		if (Singleton<cFarming>.Instance.GetWiltedFarmPlots().Count > 1)
		{
			Singleton<cReviveCropView>.Instance.OpenReviveCropDialog(isoObject);				
		}
		else
		{
			ReviveCropExecute(isoObject, false);			
		}		
	}
	
	public void ReviveCropExecute(mIsoObjectExt isoObject, bool reviveAll)
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxReviveFarm();
		List<mIsoObjectExt> reviveFarmPlotList = new List<mIsoObjectExt>();

		if (Singleton<cFarming>.Instance.IsFarmPlotWilted(isoObject))
		{
			reviveFarmPlotList.Add(isoObject);
			Singleton<cIsoUI>.Instance.ReviveStart(isoObject);			
		}
		
		List<mIsoObjectExt> wiltedFarmPlotList = Singleton<cFarming>.Instance.GetWiltedFarmPlots();
		if (reviveAll)
		{
			foreach (mIsoObjectExt wiltedFarmPlot in wiltedFarmPlotList) 
			{
				if(wiltedFarmPlot.InstanceId != isoObject.InstanceId)
				{
					reviveFarmPlotList.Add(wiltedFarmPlot);
					Singleton<cIsoUI>.Instance.ReviveStart(wiltedFarmPlot);
				}
			}
		}
		
		// One regrowth boost is spent per request, however many plots it covers. The owned count
		// is decremented locally and copied into the inventory dictionary before the server call.
		if (reviveFarmPlotList.Count > 0)
		{
			Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount--;
			
			(Singleton<cData>.Instance.GameData.CurrentPlayerInventory[Singleton<cData>.Instance.GameData.ReGrowthBoostObject.InstanceId] as Dictionary<string,object>)["ownedCount"] = 
				Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount;
			
			Singleton<cFarmingServer>.Instance.ReviveCrop(Singleton<cData>.Instance.GameData.ReGrowthBoostObject, reviveFarmPlotList);				
		}
	}
	
	/// <summary>
	/// Called from ReviveCropSuccessCallback. Each plot's new CropTimeStamp is read from the entry
	/// keyed by its InstanceId in reviveItemsDict, which restarts the timing that GetGrowthPhase
	/// measures.
	/// </summary>
	public void ReviveComplete(List<mIsoObjectExt> reviveFarmPlotList, Dictionary<string, object> reviveItemsDict = null)
	{
		foreach(mIsoObjectExt farmplot in reviveFarmPlotList)
		{
			Singleton<cIsoUI>.Instance.ReviveComplete(farmplot);
			farmplot.CropTimeStamp = GenericHelper.GetInt("i667", GenericHelper.GetDictionary(farmplot.InstanceId, reviveItemsDict));
			Singleton<cData>.Instance.UpdatePlayerInventory(farmplot);
		}
		
		Singleton<cIso>.Instance.Tick();		
	}
	
	public void ShowReviveDialog(mIsoObjectExt isoObject)
	{
		Singleton<cReviveView>.Instance.ShowReviveDialog(isoObject);
	}
	
	public bool IsFarmPlotGrown(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] == GrowthPhase.Grown;
	} 
	
	public bool IsFarmPlotEmpty(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] == GrowthPhase.Empty;
	} 
	
	public bool IsFarmPlotSeeded(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] == GrowthPhase.Seeded;
	}
	
	public bool IsFarmPlotPhaseOne(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] == GrowthPhase.PhaseOne;
	} 

	public bool IsFarmPlotPhaseTwo(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] == GrowthPhase.PhaseTwo;
	}
	
	public bool IsFarmPlotWilted(mIsoObjectExt farmPlot)
	{
		return farmPlotStates[farmPlot.InstanceId] == GrowthPhase.Wilted;
	}
	
	/// <summary>
	/// This counts registered plots holding the given crop ID, stored plots included, because it
	/// walks the holder rather than the phases.
	/// </summary>
	public int GetOwnedCrops(int cropId)
	{
		int retVal = 0;
		
		foreach(KeyValuePair<string, mIsoObjectExt> holderItem in farmPlotHolder)
		{
			mIsoObjectExt isoObj = holderItem.Value;
			if(isoObj.CropItemID == cropId)
			{
				retVal++;
			}
		}
		
		return retVal;
	}

}
