/*
 * Rebuilds the isometric world, and saves state on quit or pause. CreateAndDestroyIsoWorld shows
 * the loader and tears down denizens, the world and both HUDs. It then recreates the world and
 * enables either the spy HUD or the normal HUD. SaveStateOnQuit resets the saved hub, zone and
 * continent, merges pending object edits into one dictionary for player prefs, and writes the
 * prefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class cGame : Singleton<cGame> 
{
    protected cGame()
    {
    }

    public void CreateAndDestroyIsoWorld() {
        Singleton<SNSLoader>.Instance.Show(false);
        Singleton<cDenizenMap>.Instance.DestroyDenizens();
        
        Singleton<cIso>.Instance.DestroyIsoWorld();
        
        Singleton<cHUD>.Instance.DisableHud();
		Singleton<cSpyHUD>.Instance.Close();
        Singleton<cIso>.Instance.CreateIsoWorld();

        if (Singleton<cData>.Instance.GameData.IsSpyMode) {
            gState.world.isoCamera.GetComponent<Camera>().enabled = true;
            Singleton<cSpyHUD>.Instance.Open(Singleton<cIso>.Instance.spyState);
        } else if (Singleton<cDominion>.Instance.isOpen || Singleton<cChat>.Instance.chatPanelState == SNS.ChatPanelState.Close) {
            Singleton<cHUD>.Instance.EnableHud();
        }
    }
    
	////////////////////////////////////////////////////
	// Save state for quit
	////////////////////////////////////////////////////
	public void SaveStateOnQuit ()
	{

		// Setting current hub and current zone to 0 in-order to make data consistent
		Singleton<cPlayerPrefs>.Instance.CurrentHub = 0;
		Singleton<cPlayerPrefs>.Instance.CurrentZone = 0;
        Singleton<cPlayerPrefs>.Instance.CurrentContinent = 0;
        Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously = false;
		
		// Edits still queued in cIso are merged over those already held in game data, so both sets
		// are saved.
		Dictionary<string, object> save = EditedObjectsToDictionary((Singleton<cIso>.Instance.updateObjectsDictionary));
        // When there is nothing to save, the previous BatchEditObjects pref is left as it is.
        if (save != null)
            Singleton<cPlayerPrefs>.Instance.BatchEditObjects = save;
		
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
	}


    /// <summary>
    /// Returns null when game data is missing or no edits exist. When game data already holds
    /// edits, that dictionary is updated and returned; otherwise a new one is made. Each queued
    /// object adds one entry keyed by instance id, holding its map x, y and z, flip state and
    /// region. A later entry replaces one with the same id. With no stored edits and two queued
    /// objects, a new two-entry dictionary is returned.
    /// </summary>
    public Dictionary<string, object> EditedObjectsToDictionary(Dictionary<string, object> dict) {
        Dictionary<string, object> editedObjects = null;
        if (Singleton<cData>.Instance.GameData == null)
        {
            return null;
        }
        if (Singleton<cData>.Instance.GameData.IsoEditedObjects != null && Singleton<cData>.Instance.GameData.IsoEditedObjects.Count > 0) {
            editedObjects = Singleton<cData>.Instance.GameData.IsoEditedObjects;
        }
        if(dict != null && dict.Count > 0) {
            if (editedObjects == null) editedObjects = new Dictionary<string, object>();
            foreach (mIsoObjectExt val in dict.Values) {
                Dictionary<string, object> itemDict = new Dictionary<string, object>();
                itemDict.Add("x", (val.IsoUserData as IsoObject).locationOnMap.x);
                itemDict.Add("y", (val.IsoUserData as IsoObject).locationOnMap.y);
                itemDict.Add("z", (val.IsoUserData as IsoObject).locationOnMap.z);
                itemDict.Add("flipped", (val.IsoUserData as IsoObject).flipped);
                itemDict.Add("regionId", val.RegionID);
                if (editedObjects.ContainsKey(val.InstanceId)) {
                    editedObjects[val.InstanceId] = itemDict;
                } else {
                    editedObjects.Add(val.InstanceId, itemDict);
                }
            }
        }
        return editedObjects;
    }

    public void ClearIsoEditedObjects() {
        // The saved pref and the in-memory edits are both cleared, so the next save does not
        // restore old edits.
        Singleton<cPlayerPrefs>.Instance.DeletePrefKey("BATCH_EDIT_OBJECTS");
        Singleton<cData>.Instance.GameData.IsoEditedObjects.Clear();
    }
}
