using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller for the zone map: keeps the current zone and its hubs in slot order, opens a hub's
/// quest map and reports hub and zone progress.
/// </summary>
public class cZone : Singleton<cZone>
{
	private mZone currentZone = null;
	private List<mHub> zoneSpecificHubs = null;

	protected cZone(){}

	//---------------
	//--INTERFACE (PUBLIC METHODS)--
	//---------------

	public void Open(mZone zone)
	{
		currentZone = zone;
		// Hubs depend on currentZone, so this must come after it is set.
		LoadZoneSpecificHubs();
		// The continent view is showing only when the zone was tapped on it; a reopened quest map
		// comes straight here.
		if(FindObjectOfType<rContinent>() != null)
		{
			Singleton<cContinent>.Instance.CloseContinentView();
		}

		//Open the hub directly while in TUTORIAL or when the hub map was left open last time
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode() ||
		   Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously)
		{
			OpenHub(Singleton<cPlayerPrefs>.Instance.CurrentHub);
		}
		else
		{
			OpenZoneView();
		}
	}

	public void OpenZoneView()
	{
		Singleton<cZoneView>.Instance.Open();
	}

	/// <summary>
	/// Leaves the quest maps for the iso world.
	/// </summary>
	public void Close()
	{
		Singleton<cZoneView>.Instance.Close();
		ClearZoneDataModels();
		Singleton<cContinent>.Instance.Close();
	}

	/// <summary>
	/// Goes back from the zone map to the continent map; also the zone view's back handler.
	/// </summary>
	public void Back()
	{
		Singleton<cZoneView>.Instance.Close();
		ClearZoneDataModels();
		Singleton<cContinent>.Instance.OpenContinentView();
	}

	/// <summary>
	/// Opens the quest map of the hub in slot hubTapped. A hub whose parent hub is not completed
	/// is locked, and only shows the unlock popup.
	/// </summary>
	public void OpenHub(int hubTapped)
	{
		mHub hub = zoneSpecificHubs[hubTapped];

		if(hub.ParentHub != -1)
		{
			mHub parentHub = zoneSpecificHubs.Find((mHub h) => h.ItemID == hub.ParentHub);
			if(parentHub != null && !parentHub.IsCompleted)
			{
				Singleton<cZoneView>.Instance.ShowNotifyingPopup(hubTapped);
				return;
			}
		}

		//save only if tutorial is over
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode() == false)
		{
			Singleton<cPlayerPrefs>.Instance.CurrentHub = hubTapped;
		}

		Singleton<cZoneView>.Instance.Close();
		Singleton<cHubMapPanel>.Instance.Open(hub);
	}

	public void ClearZoneDataModels()
	{
		currentZone = null;
		zoneSpecificHubs = null;
		GenericHelper.FreeMemory();
	}

	/// <summary>
	/// Quests of the hub that the player has completed at least once.
	/// </summary>
	public int NumberOfQuestsCompleted(int hubID)
	{
		int questsCompletedCount = 0;

		foreach(KeyValuePair<string,mQuest> itemInfo in Singleton<cData>.Instance.GameData.QuestItems)
		{
			mQuest quest = itemInfo.Value;

			if(quest.HubID == hubID && quest.CompletionCount > 0)
			{
				questsCompletedCount++;
			}
		}

		return questsCompletedCount;
	}

	/// <summary>
	/// Marks the zone completed once all its hubs are, and reports the count of completed hubs.
	/// </summary>
	public void CheckCompletion()
	{
		int hubsCompletedCount = 0;

		foreach(mHub hub in zoneSpecificHubs)
		{
			if(hub.IsCompleted)
			{
				hubsCompletedCount++;
			}
		}

		if(hubsCompletedCount == zoneSpecificHubs.Count && !currentZone.IsCompleted)
		{
			currentZone.UpdateIsZoneCompleted(true);
			Singleton<cContinent>.Instance.CheckCompletion();
		}

		// 24 is the item type of a zone, as cContinent passes 22 for a continent.
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_JOB(currentZone.ItemID, hubsCompletedCount, 24);
	}

	private void LoadZoneSpecificHubs()
	{
		zoneSpecificHubs = new List<mHub> ();

		foreach(KeyValuePair<string,mHub> itemInfo in Singleton<cData>.Instance.GameData.HubsItems)
		{
			mHub hub = itemInfo.Value;

			if(hub.ZoneID == currentZone.ItemID)
			{
				zoneSpecificHubs.Add(hub);
			}
		}

		// Catalog order by item id, so slot i of the zone map is the same hub each time.
		zoneSpecificHubs.Sort ((mHub a, mHub b) => {
			return a.ItemID.CompareTo(b.ItemID);
		});
	}

	//---------------
	//--ACCESSORS (PUBLIC PROPERTIES)--
	//---------------

	public mZone CurrentZone
	{
		get {
			return currentZone;
		}
	}

	public List<mHub> ZoneSpecificHubs
	{
		get {
			return zoneSpecificHubs;
		}
	}
}
