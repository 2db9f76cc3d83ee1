/*
 * Fetches the raid list. getRaidList shows a loader and sends a GET request. The success callback
 * hides the loader and passes the "i71" list to cRaids.LoadFreshRaidList.
 */
using UnityEngine;

using System;
using System.Collections.Generic;


public class cRaidsServer : Singleton<cRaidsServer> {

    private const string URL_STRING = "gr/f";

    /// <summary>
    /// Hero ids at or below this one name no hero; 0 is below every catalog id.
    /// </summary>
    public int tutorialHeroId = 0;

    protected cRaidsServer() { }

    public void getRaidList() {
        Singleton<SNSLoader>.Instance.Show(false);
		
		String typeOfRaid = "5003";
		
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode()) {
			typeOfRaid = "5002";
		}
		
		// The path becomes gr/f/<UniqueId>/<CatalogVersion>/<type>, where type is "5002" in
		// tutorial mode and "5003" otherwise.
		var url = URL_STRING +
			"/" + Singleton<cData>.Instance.GameData.UniqueId +
            "/" + Singleton<cData>.Instance.GameData.CatalogVersion +
            "/" + typeOfRaid;
        Singleton<cServer>.Instance.SendGetRequest(url, getRaidListComplete, getRaidListFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void getRaidListComplete(Dictionary<string, object> responseDict) {
        Singleton<SNSLoader>.Instance.Hide();
        // If the raids screen closed while the request was pending, cRaids discards this list.
        List<object> raidsList = GenericHelper.GetList("i71", responseDict);
        Singleton<cRaids>.Instance.LoadFreshRaidList(raidsList);
    }

    public void getRaidListFailed() { }
}
