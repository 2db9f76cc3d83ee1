/*
 * Sends a hero purchase to the server and rebuilds the player's hero list from the reply. Nothing
 * is sent in test mode. On completion the loader is hidden and a success dialog is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class cHeroBuyerDialogServer : Singleton<cHeroBuyerDialogServer> 
{
    private const string BUY_HERO_URL_STRING = "altar_of_heroes/hero_buyer/";

    protected cHeroBuyerDialogServer() {
		
	}

    public void BuyHero(int itemID) {
        if (Singleton<cData>.Instance.GameData.IsTestMode) {
            return;
        }
        
        // For unique id "u1" and hero 7 this gives "altar_of_heroes/hero_buyer/u1/7".
        string url = BUY_HERO_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + itemID;

        Singleton<cServer>.Instance.SendGetRequest(url, BuyHeroComplete, BuyHeroFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void BuyHeroComplete(Dictionary<string, object> responseDict) {
        Singleton<SNSLoader>.Instance.Hide();
        // The dictionary is cleared before the code is checked, and refilled only when the reply
        // carries code "5005".
        Singleton<cData>.Instance.PlayerData.HeroDictionary.Clear();
        
        string errorCode = GenericHelper.GetString("i8", responseDict);
        if (errorCode != null && errorCode.Equals("5005")) {
            Dictionary<string, object> response = GenericHelper.GetDictionary("i2008", responseDict);
            if (response != null) {
                // Each entry's key becomes the hero's key in HeroDictionary; its field i57 names
                // the base hero.
                foreach (KeyValuePair<string, object> entry in response) {
                    Dictionary<string, object> unmanagedHeroDict = entry.Value as Dictionary<string, object>;

                    string baseHeroID = GenericHelper.GetString("i57", unmanagedHeroDict);
                    mHeroBase baseHero = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, baseHeroID);
                    mHero hero = new mHero(unmanagedHeroDict, baseHero, entry.Key);
                    Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(entry.Key, hero);
                }
            }
        }
        // The success dialog is shown whatever the code.
        Singleton<cCommonDialog>.Instance.ShowText("Success", "Hero Bought!!", cCommonDialog.dialogButtonType.Ok, null);
    }

    public void BuyHeroFailed() {

    }
}
