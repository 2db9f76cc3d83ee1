/*
 * Sends the laundering GET request for an item. On success it applies the returned user data,
 * shows the purchase-success dialog and plays the coin sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class cPremiumMarketServer : Singleton<cPremiumMarketServer> {
	
	/// <summary>
	/// Path prefix; the unique id and item id are appended after it, separated by slashes.
	/// </summary>
	const string URL_STRING = "lc/f";

    public void DoLaundering(string itemID) {
		Singleton<SNSLoader>.Instance.Show(false);
        string urlArgs = URL_STRING + "/" + Singleton<cData>.Instance.GameData.UniqueId + "/" + itemID;
        Singleton<cServer>.Instance.SendGetRequest(urlArgs, LaunderingComplete, LaunderingFailed);
    }

	public void LaunderingComplete(Dictionary<string, object> responseDict) {
		Singleton<SNSLoader>.Instance.Hide();
		Dictionary<string,object> responseData = GenericHelper.GetDictionary("i4", responseDict);
		// The success dialog and sound follow even when the response has no "i4" entry.
		if (responseData != null) {
			Singleton<cData>.Instance.UpdateUserData(responseData);
		}
		Singleton<cPremiumMarketView>.Instance.PurchaseSuccessDialog();
		Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
    }

	public void LaunderingFailed() {
		
	}
}
