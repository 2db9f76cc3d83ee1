/*
 * Buys a hero with gems through a server GET request and, on a success reply, adds each returned
 * hero to the player's data. PurchaseHero shows the loader and sends the request. PurchaseComplete
 * builds mHero objects, raises the item and VIP counters, applies the returned player data,
 * reopens the VIP market and hides the loader.
 */
using System.Collections.Generic;

public class cHeroPurchaseServer : Singleton<cHeroPurchaseServer>
{
	const string PURCHASE_URL_STRING = "dph/f/";

	protected cHeroPurchaseServer()
	{
	}

	public void PurchaseHero(int itemId)
	{
		Singleton<SNSLoader>.Instance.Show();
		int purchaseCurrency = 1; // 1 for gems
		// The path is the prefix, the player's unique id, the item id and currency 1, so id "abc"
		// with item 42 gives "dph/f/abc/42/1".
		string url = PURCHASE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + itemId + "/" + purchaseCurrency;
		Singleton<cServer>.Instance.SendGetRequest(url, PurchaseComplete, PurchaseFailed);

	}

	public void PurchaseComplete(Dictionary<string, object> responseDict)
	{
        // Nothing in the reply is applied unless the status tag is present and equals the success
        // value.
        if (responseDict.GetAsString(kServer.TAG_MESSAGE_STATUS) != null && responseDict.GetAsString(kServer.TAG_MESSAGE_STATUS).Equals(kServer.S_REPLY_SUCCESS))
        {
            Dictionary<string, object> heroDictionary = responseDict.GetDictionary(kServer.TAG_HERO_DICTIONARY);
            if (heroDictionary != null)
            {
                foreach (KeyValuePair<string, object> heroObject in heroDictionary)
                {
                    Dictionary<string, object> heroDict = heroObject.Value as Dictionary<string, object>;

                    string heroBaseId = heroDict.GetAsString(kServer.TAG_HERO_BASE_ID);
                    mHeroBase currentHeroBase = Singleton<cData>.Instance.GameData.HeroBaseItems.GetValue(heroBaseId);
                    // Each entry's key is the new hero's own id; it is passed to mHero and used as
                    // the HeroDictionary key, and Add throws if that key is already there.
                    mHero hero = new mHero(heroDict, currentHeroBase, heroObject.Key);

                    //update item counter dictionary
                    Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(currentHeroBase.HeroID, 1);
                    Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(heroObject.Key, hero);
                    // The VIP count goes up by one for each hero of the id, as cLoading.UpdateHeroData counts them.
                    Singleton<cData>.Instance.PlayerData.VipHeroCountDictionary[currentHeroBase.HeroID] = Singleton<cData>.Instance.PlayerData.VipHeroCountDictionary.GetValue(currentHeroBase.HeroID) + 1;
                }
            }

            Dictionary<string, object> playerData = responseDict.GetDictionary(kServer.TAG_PLAYER_DATA);
            Singleton<cData>.Instance.UpdateUserData(playerData);
            Singleton<cVip>.Instance.ReOpenVipMarket();
            Singleton<SNSLoader>.Instance.Hide();
        }
	}

	public void PurchaseFailed()
	{
	}
}
