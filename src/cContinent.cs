/*
 * Drives the continent map. Open gathers every continent from game data, sorts them by SortOrder,
 * picks the one at the saved continent index, and keeps only that continent's zones, also sorted
 * by SortOrder. In tutorial mode, or when the hub map was opened before, it goes straight into the
 * saved zone. Otherwise it shows the continent view, which reads ContinentIndex, CurrentContinent
 * and ContinentSpecificZones back from here. The other methods index the lists that Open fills, so
 * Open must run first. Close resets the saved indices to 0, saves prefs and drops the lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class cContinent : Singleton<cContinent>
{
	/// <summary>
	/// Position of the current continent in the sorted continentsDataList, not its ItemID; OpenZone
	/// writes this position to prefs.
	/// </summary>
	private int continentIndex = 0; //default value
	private mContinent currentContinent = null;
	private List<mContinent> continentsDataList = null;
	/// <summary>
	/// Zones whose ContinentID matches the current continent's ItemID, in SortOrder; zone indices
	/// in OpenZone and in the view's labels refer to this order.
	/// </summary>
	private List<mZone> continentSpecificZones = null;
	
	protected cContinent(){}

	//---------------
	//--INTERFACE (PUBLIC METHODS)--
	//---------------

	public void Open()
	{
		Singleton<cAudioUtilities>.Instance.PlayBgmQuest();
		LoadAllContinentsData();
		continentIndex = Singleton<cPlayerPrefs>.Instance.CurrentContinent;
		currentContinent = continentsDataList[continentIndex];
		// Zones are filtered only after currentContinent is set, because the filter compares each
		// zone against its ItemID.
		LoadContinentSpecificZones();

		//Open World/Zone directly while in TUTORIAL
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode() ||
		   Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously)
		{
			OpenZone(Singleton<cPlayerPrefs>.Instance.CurrentZone);
		}
		else
		{
			OpenContinentView();
		}

		Singleton<cHUD>.Instance.DisableHud();
	}

	public void OpenContinentView()
	{
		Singleton<cContinentView>.Instance.Open();
	}

	public void Close()
	{
		// The view is torn down before ClearContinentDataModels nulls the lists it reads.
		CloseContinentView();

		Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
		Singleton<cPlayerPrefs>.Instance.CurrentZone = 0; //set default zone index
		Singleton<cPlayerPrefs>.Instance.CurrentContinent = 0; //set default continent index
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		ClearContinentDataModels();
		Singleton<cHUD>.Instance.EnableHud(); 
	}

	public void ClearContinentDataModels()
	{

		continentIndex = 0; //set default continent index
		currentContinent = null;
		continentsDataList = null;
		continentSpecificZones = null;
		GenericHelper.FreeMemory();
	}

	public void CloseContinentView()
	{
		Singleton<cContinentView>.Instance.Close();
	}

	private void  LoadAllContinentsData()
	{
		continentsDataList = new List<mContinent> ();
		
		foreach(KeyValuePair<string,mContinent> itemInfo in Singleton<cData>.Instance.GameData.ContinentsItems)
		{
			mContinent continent = itemInfo.Value;			
			continentsDataList.Add(continent);
		}
		
		continentsDataList.Sort ((mContinent a, mContinent b) => {
			return a.SortOrder.CompareTo(b.SortOrder);
		});
	}

	private void LoadContinentSpecificZones()
	{
		continentSpecificZones = new List<mZone> ();

		foreach(KeyValuePair<string,mZone> itemInfo in Singleton<cData>.Instance.GameData.ZonesItems)
		{
			mZone zone = itemInfo.Value;

			if(zone.ContinentID == currentContinent.ItemID)
			{
				continentSpecificZones.Add(zone);
			}
		}

		continentSpecificZones.Sort ((mZone a, mZone b) => {
			return a.SortOrder.CompareTo(b.SortOrder);
		});
	}

	public void LoadNextContinent()
	{
		// The view hides the next button at index 2 and the previous button at index 0, which
		// keeps this index within 0 to 2. The zone list is rebuilt before the view redraws from
		// it.
		continentIndex++;
		currentContinent = continentsDataList[continentIndex];
		LoadContinentSpecificZones();
		Singleton<cContinentView>.Instance.LoadContinent();
	}

	public void LoadPreviousContinent()
	{
		continentIndex--;
		currentContinent = continentsDataList[continentIndex];
		LoadContinentSpecificZones();
		Singleton<cContinentView>.Instance.LoadContinent();
	}

	public void OpenZone(int zoneTapped)
	{
		mZone selectedZone = continentSpecificZones[zoneTapped];
		Singleton<cZone>.Instance.Open(selectedZone);	

		//save only if tutorial is over
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode() == false)
		{
			// Close later overwrites both values with 0 before calling SavePrefs.
			Singleton<cPlayerPrefs>.Instance.CurrentContinent = continentIndex;
			Singleton<cPlayerPrefs>.Instance.CurrentZone = zoneTapped;
		}
	}

	public void CheckCompletion()
	{
		int zonesCompletedCount = 0;
		
		foreach(mZone zone in continentSpecificZones)
		{
			if(zone.IsCompleted)
			{
				zonesCompletedCount++;
			}
		}

		// For example, three completed zones out of four sends 3, together with the current
		// continent's ItemID.
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_JOB(currentContinent.ItemID, zonesCompletedCount, 22);
	}

	//---------------
	//--ACCESSORS (PUBLIC PROPERTIES)--
	//---------------
	
	public int ContinentIndex
	{
		get {
			return continentIndex;
		}
	}

	public mContinent CurrentContinent
	{
		get {
			return currentContinent;
		}
	}

	public List<mZone> ContinentSpecificZones
	{
		get {
			return continentSpecificZones;
		}
	}


}
