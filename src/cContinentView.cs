/*
 * Builds and drives the continent map screen from the Continents prefab. Open instantiates the
 * prefab, pushes it on the view stack with cContinent.Close as the close callback, parents it
 * under the HUD camera and fills it. LoadContinent shows one of three continent objects, toggles
 * the arrows, sets the title, and fills zone names and lock markers from cContinent's current
 * data. cContinent must already hold its current continent and zone list before Open or
 * LoadContinent runs. Close pops the view and destroys the instance.
 */
using UnityEngine;

public class cContinentView : Singleton<cContinentView>
{
	
	/// <summary>
	/// The rContinent component on the instantiated prefab; it is null when no view is open, and
	/// Close uses that as its guard.
	/// </summary>
	private rContinent continentRef = null;
	private GameObject continents = null;
	
	protected cContinentView(){}

	//---------------
	//--INTERFACE (PUBLIC METHODS)--
	//---------------
	
	public void Open()
	{
		continents = Instantiate(Resources.Load("Continents")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(continents, Singleton<cContinent>.Instance.Close, ViewScreen.FullScreen);

		// After reparenting, a zero local position and unit scale place the map at the camera's
		// origin at its prefab size.
		continents.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		continents.transform.localPosition = Vector3.zero;
		continents.transform.localScale = Vector3.one;

		continentRef = continents.GetComponent<rContinent>();
		Init();
	}
	
	public void Close()
	{
		// A second close (the zone map's, after the zone closed this view as it opened) does nothing.
		if(continentRef == null)
		{
			return;
		}
		// The view is popped from the stack before its object is destroyed.
		Singleton<cViewStack>.Instance.PopView(continents);
		continents = null;
		
		Destroy(continentRef.gameObject);
		continentRef = null;
	}
	
	//---------------
	//--CONTROLLER METHODS--
	//---------------
	
	private void Init()
	{		
		LoadContinent();
	}

	private void LoadPreviousNextButtons(int currentContinent)
	{
		// Both arrows are switched on first, so each redraw starts from the same state. Then index
		// 0 hides previous and index 2 hides next; for example, index 1 shows both.
		NGUITools.SetActive(continentRef.previousButton.gameObject, true);
		NGUITools.SetActive(continentRef.nextButton.gameObject, true);

		if(currentContinent == 0)
		{
			NGUITools.SetActive(continentRef.previousButton.gameObject, false);
		}
		else if(currentContinent == 2)
		{
			NGUITools.SetActive(continentRef.nextButton.gameObject, false);
		}
	}

	public void LoadContinent()
	{
		int currentContinent = Singleton<cContinent>.Instance.ContinentIndex;

		// All three continent objects are hidden, then only the one at the current index is shown,
		// so the index must be 0, 1 or 2.
		for (int i = 0; i < 3; i++) 
		{
			NGUITools.SetActive (continentRef.continents [i], false);
		}

		NGUITools.SetActive (continentRef.continents[currentContinent], true);

		LoadPreviousNextButtons(currentContinent);


		// The title comes from cContinent's current continent, passing both its multilingual name
		// and its plain ItemName to cLocale.
		continentRef.titleLabel.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(Singleton<cContinent>.Instance.CurrentContinent.MultiLingualItemName,    Singleton<cContinent>.Instance.CurrentContinent.ItemName  );

		LoadZoneAreasInContinentMap(currentContinent);
	}

	/// <summary>
	/// Writes four zone names into the label lists at this continent's index, so the zone list must
	/// hold at least four zones. Any zone whose UnlockLevel exceeds the player's level gets its
	/// lock sprite and level labels shown and its button disabled. For example, UnlockLevel 10 with
	/// player level 7 locks the zone, while player level 10 leaves it open.
	/// </summary>
	private void LoadZoneAreasInContinentMap(int currentContinent)
	{
		continentRef.zone1NameLabelList [currentContinent].text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(Singleton<cContinent>.Instance.ContinentSpecificZones [0].MultiLingualItemName, Singleton<cContinent>.Instance.ContinentSpecificZones [0].ItemName);

		continentRef.zone2NameLabelList [currentContinent].text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(Singleton<cContinent>.Instance.ContinentSpecificZones [1].MultiLingualItemName, Singleton<cContinent>.Instance.ContinentSpecificZones [1].ItemName);

		continentRef.zone3NameLabelList [currentContinent].text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(Singleton<cContinent>.Instance.ContinentSpecificZones [2].MultiLingualItemName, Singleton<cContinent>.Instance.ContinentSpecificZones [2].ItemName);

		continentRef.zone4NameLabelList [currentContinent].text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(Singleton<cContinent>.Instance.ContinentSpecificZones [3].MultiLingualItemName, Singleton<cContinent>.Instance.ContinentSpecificZones [3].ItemName);

		// If continent is after Continent 1 (i.e. starting from continent 2)... 
		if(currentContinent != 0)
		{
			// Check level to unlock
			if(Singleton<cContinent>.Instance.ContinentSpecificZones[0].UnlockLevel > Singleton<cData>.Instance.PlayerData.Level)
			{
				// Show sprite lock, show level that unlocks this zone, show level val, and disable button
				NGUITools.SetActive(continentRef.zone1LockedSpriteList[currentContinent - 1].gameObject, true);
				// Zone 1 lock lists are indexed by continent minus one, because the first
				// continent's first zone is never checked; continent 1 uses entry 0.
				NGUITools.SetActive(continentRef.zone1UnlockLevelLabelList[currentContinent - 1].gameObject, true);
				NGUITools.SetActive(continentRef.zone1UnlockLevelValueLabelList[currentContinent - 1].gameObject, true);
				
				continentRef.zone1UnlockLevelLabelList[currentContinent - 1].text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL") + ":";
				continentRef.zone1UnlockLevelValueLabelList[currentContinent - 1].text = Singleton<cContinent>.Instance.ContinentSpecificZones[0].UnlockLevel.ToString();
				
				// Only the UIButton component is disabled, not its GameObject.
				continentRef.zone1ButtonList[currentContinent].enabled = false;
			}
		}
		
		// Check level to unlock
		if(Singleton<cContinent>.Instance.ContinentSpecificZones[1].UnlockLevel > Singleton<cData>.Instance.PlayerData.Level)
		{
			// Show sprite lock, show level that unlocks this zone, show level val, and disable button
			NGUITools.SetActive(continentRef.zone2LockedSpriteList[currentContinent].gameObject, true);
			NGUITools.SetActive(continentRef.zone2UnlockLevelLabelList[currentContinent].gameObject, true);
			NGUITools.SetActive(continentRef.zone2UnlockLevelValueLabelList[currentContinent].gameObject, true);
			
			continentRef.zone2UnlockLevelLabelList[currentContinent].text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL") + ":";
			// Writes the required level, for example "10", next to the KEY_LEVEL text followed by
			// a colon.
			continentRef.zone2UnlockLevelValueLabelList[currentContinent].text = Singleton<cContinent>.Instance.ContinentSpecificZones[1].UnlockLevel.ToString();

			continentRef.zone2ButtonList[currentContinent].enabled = false;
		}

		// Check level to unlock
		if(Singleton<cContinent>.Instance.ContinentSpecificZones[2].UnlockLevel > Singleton<cData>.Instance.PlayerData.Level)
		{
			// Show sprite lock, show level that unlocks this zone, show level val, and disable button
			NGUITools.SetActive(continentRef.zone3LockedSpriteList[currentContinent].gameObject, true);
			NGUITools.SetActive(continentRef.zone3UnlockLevelLabelList[currentContinent].gameObject, true);
			NGUITools.SetActive(continentRef.zone3UnlockLevelValueLabelList[currentContinent].gameObject, true);
			
			continentRef.zone3UnlockLevelLabelList[currentContinent].text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL") + ":";
			continentRef.zone3UnlockLevelValueLabelList[currentContinent].text = Singleton<cContinent>.Instance.ContinentSpecificZones[2].UnlockLevel.ToString();
			
			continentRef.zone3ButtonList[currentContinent].enabled = false;
		}

		// Check level to unlock
		if(Singleton<cContinent>.Instance.ContinentSpecificZones[3].UnlockLevel > Singleton<cData>.Instance.PlayerData.Level)
		{
			// Show sprite lock, show level that unlocks this zone, show level val, and disable button
			NGUITools.SetActive(continentRef.zone4LockedSpriteList[currentContinent].gameObject, true);
			NGUITools.SetActive(continentRef.zone4UnlockLevelLabelList[currentContinent].gameObject, true);
			NGUITools.SetActive(continentRef.zone4UnlockLevelValueLabelList[currentContinent].gameObject, true);
			
			continentRef.zone4UnlockLevelLabelList[currentContinent].text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL") + ":";
			continentRef.zone4UnlockLevelValueLabelList[currentContinent].text = Singleton<cContinent>.Instance.ContinentSpecificZones[3].UnlockLevel.ToString();
			
			continentRef.zone4ButtonList[currentContinent].enabled = false;
		}
	}
}
