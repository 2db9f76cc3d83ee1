/*
 * Turns the league table from game data into mLeague objects stored under the same keys. Any
 * league logo the catalog lacks is queued in cUpdates.updateImagesDict, keyed by its bundle name.
 */
using System.Collections.Generic;
using UnityEngine;

public class cLeagueHelper : Singleton<cLeagueHelper>
{
    #region Public functions
    public void ParseData()
    {
        Dictionary<string, object> leaguesDict = cData.Instance.GameData.LeagueTable;
        if (leaguesDict == null)
        {
            return;
        }

        foreach (KeyValuePair<string, object> kvPair in leaguesDict)
        {
            Dictionary<string, object> leagueDict = kvPair.Value as Dictionary<string, object>;

            Dictionary<string, object> leagueLogoDict = GenericHelper.GetDictionary(cData.tagELeagueLogo, leagueDict);
            // The ContainsKey check stops two leagues with the same logo bundle from adding the
            // key twice, which Dictionary.Add would reject with an exception.
            if (!cCatalog.Instance.IsImageAvailable(GenericHelper.GetValue<string, object>(leagueLogoDict, cData.tagPrefabName).ToString()) && !cUpdates.Instance.updateImagesDict.ContainsKey(GenericHelper.GetValue<string, object>(leagueLogoDict, cData.tagBundleName).ToString()))
            {
                cUpdates.Instance.updateImagesDict.Add(GenericHelper.GetValue<string, object>(leagueLogoDict, cData.tagBundleName).ToString(), GenericHelper.GetValue<string, object>(leagueLogoDict, cData.tagPrefabName).ToString());
            }

            mLeague league = new mLeague(leagueDict);
            // The indexer replaces an existing league with the same key, so calling this again
            // refreshes entries rather than duplicating them.
            cData.Instance.GameData.LeaguesData[kvPair.Key] = league;
        }
    } 
    #endregion Public functions
}
