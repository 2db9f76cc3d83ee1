/*
 * Runs the start-up handshake with the game server and prepares the live catalog. A successful
 * RegisterDevice stores the returned ids in GameData and player prefs and then calls
 * EstablishConnection. A successful EstablishConnection either opens the mandatory update dialog
 * or passes the response to cLoading, refreshes the catalog plist and moves loading to the
 * DownloadSplash phase. ManualEntryInLiveCatalog rewrites image entries of one item type in the
 * stored catalog. MustUpgrade opens the upgrade URL and quits.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class cLoadingServer : Singleton<cLoadingServer>
{
	private string deviceType = "5001";
	
	public void RegisterDevice ()
	{
		string queryString = "rd/f/"+deviceType;
		Singleton<cServer>.Instance.SendGetRequest (queryString, RegisterDeviceSuccessCallback, RegisterDeviceFailureCallback, kServer.REQUEST_TYPE.RD, false);
	}
	
	public void RegisterDeviceSuccessCallback (Dictionary<string, object> dictionary)
	{
		// Dictionary indexing throws if i29 or i3308 is absent, so such a response stops before
		// the prefs are saved or the connection is started.
		Singleton<cData>.Instance.GameData.UniqueId = dictionary ["i29"].ToString ();
		Singleton<cData>.Instance.GameData.DeviceId = dictionary ["i3308"].ToString ();
		Singleton<cPlayerPrefs>.Instance.DeviceID = Singleton<cData>.Instance.GameData.DeviceId;
		Singleton<cPlayerPrefs>.Instance.UniqueID = Singleton<cData>.Instance.GameData.UniqueId;
		Singleton<cPlayerPrefs>.Instance.IsExistingPlayer = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs ();
		EstablishConnection ();
	}
	
	public void RegisterDeviceFailureCallback ()
	{
		
	}

	public void EstablishConnection ()
	{
		// 0.ToString() plus an empty string gives the token "0", which is embedded in the query
		// below.
		Singleton<cData>.Instance.GameData.DeviceToken = (0).ToString () + (string.Empty);
		// The request is a slash-separated path, for example
		// ec/f/<UniqueId>/5001/<CatalogVersion>/<APP_VERSION>/5002/<DeviceId>/0/0/0/<language>/GooglePlay.
		string queryString = "ec/f/" + Singleton<cData>.Instance.GameData.UniqueId + "/" + deviceType + "/" + Singleton<cData>.Instance.GameData.CatalogVersion + "/" + config.APP_VERSION + "/5002/" + Singleton<cData>.Instance.GameData.DeviceId + "/0/0/" + Singleton<cData>.Instance.GameData.DeviceToken + "/" + Singleton<cLocale>.Instance.userLanguage + "/GooglePlay";
		Singleton<cServer>.Instance.SendGetRequest (queryString, EstablishConnectionSuccessCallback, EstablishConnectionFailureCallback, kServer.REQUEST_TYPE.EC, false);
	}

	public void EstablishConnectionSuccessCallback (Dictionary<string, object> ecResponseDict)
	{
		string forceUpdate = GenericHelper.GetString ("i36", ecResponseDict);
		Singleton<cData>.Instance.GameData.UpgradeUrl = GenericHelper.GetString ("i53", ecResponseDict);
		// Only the exact string "5002" in i36 opens the mandatory dialog, and nothing else here
		// runs in that case. A null or any other value takes the normal loading path.
		if (forceUpdate != null && forceUpdate.Equals ("5002")) {
			Singleton<cUpdateView>.Instance.ShowUpdateDialog(true);
		} else {
			Singleton<cData>.Instance.GameData.SessionId = ecResponseDict ["i3312"].ToString ();
			Singleton<cLoading>.Instance.ecResponseDict=ecResponseDict;
			Singleton<cLoading>.Instance.LoadGameSettings (ecResponseDict);
			Singleton<cLoading>.Instance.LoadPlayerData (GenericHelper.GetDictionary("i4", ecResponseDict));
			Dictionary<string, object> playerInventoryDict = GenericHelper.GetDictionary ("i62", ecResponseDict);
			Singleton<cLoading>.Instance.LoadPlayerInventory (playerInventoryDict);
			// A stored catalog version below 425, or exactly 425 with IsCatalogUpdated set, clears
			// Unity's cache and the stored plist. Version 424 cleans up, while 425 with the flag
			// false and 426 do not.
			if (Singleton<cPlayerPrefs>.Instance.CatalogVersion < 425 || (Singleton<cPlayerPrefs>.Instance.CatalogVersion == 425 && Singleton<cPlayerPrefs>.Instance.IsCatalogUpdated)) {
				Caching.CleanCache();
				Singleton<cLoadingCatalog>.Instance.DeletePreviousLivePlist();
				Singleton<cPlayerPrefs>.Instance.IsCatalogUpdated = false;
			}
			// Transfer copies only when the plist is missing, so it must follow the deletion
			// above. Init comes after it so it reads the copy just made.
			Singleton<cLoadingCatalog>.Instance.TransferLiveCatalogToPersistentPath();
			Singleton<cLoadingCatalog>.Instance.InitLiveCatalogDictionary();
			Singleton<cLoading>.Instance.ExecuteLoadingPhase (kLoading.LOADING_PHASE.DownloadSplash);
		}
	}
	
	public void EstablishConnectionFailureCallback ()
	{
		
	}
	
	public void ManualEntryInLiveCatalog ()
	{
		mGameData data = new mGameData();
		data = Singleton<cData>.Instance.GameData;
		string nFileName = System.IO.Path.Combine (Singleton<cData>.Instance.GameData.DocumentsDirectory, kServer.LIVE_CATALOG_NAME);
		data.LiveCatalogDictionary = (Dictionary<string, object>)PlistCS.Plist.readPlist (nFileName);
		Dictionary<string, object> newDict = (Dictionary<string, object>)PlistCS.Plist.readPlist (nFileName);
		// The loop walks the keys of a second, separate read of the file while replacing entries
		// in LiveCatalogDictionary, so changing that dictionary does not disturb the enumeration.
		foreach (string key in newDict.Keys) {
			Dictionary<string, object> insideDict = GenericHelper.GetDictionary (key, newDict);
			// Entries whose itemType is "15" get their three image fields replaced with bundle
			// references. For key 101 the bundle is test101 and the prefabs are worldImage_101,
			// worldImage3_101 and worldImage2_101.
			if (GenericHelper.GetValue<string, object> (insideDict, "itemType").ToString () == "15") {
				insideDict.Remove ("image");
				insideDict.Remove ("cropFullGrownImage");
				insideDict.Remove ("cropHalfGrownImage");
				Dictionary<string, object> bundleDict = new Dictionary<string, object> ();
				bundleDict.Add ("bundle_name", "test" + key);
				bundleDict.Add ("prefab_name", "worldImage_" + key);
				insideDict.Add ("image", bundleDict);
				Dictionary<string, object> bundleDict1 = new Dictionary<string, object> ();
				bundleDict1.Add ("bundle_name", "test" + key);
				bundleDict1.Add ("prefab_name", "worldImage3_" + key);
				insideDict.Add ("cropFullGrownImage", bundleDict1);
				Dictionary<string, object> bundleDict2 = new Dictionary<string, object> ();
				bundleDict2.Add ("bundle_name", "test" + key);
				bundleDict2.Add ("prefab_name", "worldImage2_" + key);
				insideDict.Add ("cropHalfGrownImage", bundleDict2);
				data.LiveCatalogDictionary.Remove (key);
				data.LiveCatalogDictionary.Add (key, insideDict);
			}
		}
		Singleton<cData>.Instance.SaveLiveCatalog ();
	}
	
	public void MustUpgrade ()
	{
		Application.OpenURL(Singleton<cData>.Instance.GameData.UpgradeUrl);
		Singleton<cAppState>.Instance.Quit();
	}
}
