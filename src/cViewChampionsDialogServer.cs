/*
 * Fetches an opponent's champions for cViewChampionsDialog by posting the player name and this
 * device's unique id. On a reply whose "i8" value is "5005", it turns each entry under "i2007"
 * into an mHero using the matching base hero from game data and opens the dialog with the result.
 * Nothing is sent in test mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cViewChampionsDialogServer : Singleton<cViewChampionsDialogServer> {
    private const string GET_CHAMPIONS_URL_STRING = "opponent/opponent_champions/";

    protected cViewChampionsDialogServer() {
    }

    public void GetOpponentChampions(string targerUser){
        if(cData.Instance.GameData.IsTestMode) return;
        string url = GET_CHAMPIONS_URL_STRING;
        
        Dictionary<string, string> sendDict = new Dictionary<string, string> ();
        sendDict.Add("player_name", targerUser);
        sendDict.Add("uid", cData.Instance.GameData.UniqueId);

        cServer.Instance.SendPostRequest(url, sendDict, GetOpponentChampionsComplete, GetOpponentChampionsFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void GetOpponentChampionsComplete(Dictionary<string, object> responseDict){
        // The loader is hidden for any reply, but the dialog opens only when i8 matches.
        SNSLoader.Instance.Hide ();
        string i8 = GenericHelper.GetString ("i8", responseDict);
        if (i8 != null && i8.Equals ("5005")) {
            Dictionary<string, object> heroesDict = (GenericHelper.GetValue (responseDict, "i2007")) as Dictionary<string, object>;
            Dictionary<string, mHero> opponentChampionDictionary = new Dictionary<string, mHero> ();
            if (heroesDict != null) {
                foreach (KeyValuePair<string, object> entry in heroesDict) {
                    Dictionary<string, object> championsDictionary = entry.Value as Dictionary<string, object>;
                    string baseHeroId = GenericHelper.GetValue (championsDictionary, "i57").ToString ();
                    mHeroBase championBase = GenericHelper.GetValue (cData.Instance.GameData.HeroBaseItems, baseHeroId);
                    // An entry whose "i57" base id has no base hero is skipped, so fewer cards may
                    // be filled.
                    if (championBase != null) {
                        mHero temp = new mHero (championsDictionary, championBase, null);
                        opponentChampionDictionary.Add (entry.Key, temp);
                    }
                }
            }
            cViewChampionsDialog.Instance.OpenChampionsDialog (opponentChampionDictionary);
        }
        
    }

    public void GetOpponentChampionsFailed(){}
}
