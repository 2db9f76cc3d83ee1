/*
 * Sends the tier and daily summon requests as GET calls built from the player's unique id. Each
 * reply is turned into a hero and updated user data, then handed to cSummon or cAltarMainPanel.
 * Both reply handlers parse the hero the same way and differ only in which remaining-time key they
 * read and which class they notify.
 */
using System.Collections.Generic;

public class cSummonPanelServer : Singleton<cSummonPanelServer>
{
    const string SUMMON_URL_STRING = "hero_summon/summon_tier/";
    const string SUMMON_DAILY_URL_STRING = "hero_summon/summon_daily/";

    protected cSummonPanelServer() { } // makes sure no instances can be created in Unity GUI


    public void SummonHero(int tier)
    {
        // Example: unique id U1 and tier 3 give hero_summon/summon_tier/U1/3.
        string url = SUMMON_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + tier.ToString();
        Singleton<cServer>.Instance.SendGetRequest(url, SummonHeroComplete, SummonHeroFailed,
            kServer.REQUEST_TYPE.None, false);
    }

    public void SummonHeroComplete(Dictionary<string, object> responseDict)
    {
        // Hides the loader first, then parses the hero, the user data and the tier, in that order.
        Singleton<SNSLoader>.Instance.Hide();

        mHero hero = null;
        Dictionary<string, object> heroUserDict = GenericHelper.GetDictionary("i3160", responseDict);

        if (heroUserDict != null)
        {
            // Only the first key of the hero dictionary is read; its value holds the base id under
            // i57, which is looked up in HeroBaseItems to build the mHero.
            string heroId = (new List<string>(heroUserDict.Keys))[0];
            Dictionary<string, object> tempHeroUserDict = GenericHelper.GetDictionary(heroId, heroUserDict);
            int base_id = GenericHelper.GetInt("i57", tempHeroUserDict);
            mHeroBase heroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, base_id.ToString());
            hero = new mHero(tempHeroUserDict, heroBase, heroId);
            // The new hero is added to the player's heroes before cSummon is told; with no hero
            // entry, hero stays null and is passed on as null.
            Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(heroId, hero);
        }

        Dictionary<string, object> userDataDict = GenericHelper.GetDictionary("i4", responseDict);
        if (userDataDict != null)
        {
            Singleton<cData>.Instance.UpdateUserData(userDataDict, false);
        }

        // The tier and time read here become cSummon's new state and are written back into the
        // cached response.
        int tier = GenericHelper.GetInt("i3442", responseDict);
        int remainingTime = GenericHelper.GetInt("i3443", responseDict);

        Singleton<cSummon>.Instance.SummonCompleteOnServer(hero, tier, remainingTime);
    }


    public void SummonHeroFailed()
    {
    }

    public void SummonDaily()
    {
        string url = SUMMON_DAILY_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId;
        // Failures go to the same handler as tier summons.
        Singleton<cServer>.Instance.SendGetRequest(url, SummonDailyComplete, SummonHeroFailed,
            kServer.REQUEST_TYPE.None, false);
    }

    public void SummonDailyComplete(Dictionary<string, object> responseDict)
    {
        Singleton<SNSLoader>.Instance.Hide();

        mHero hero = null;
        Dictionary<string, object> heroUserDict = GenericHelper.GetDictionary("i3160", responseDict);

        if (heroUserDict != null)
        {
            string heroId = (new List<string>(heroUserDict.Keys))[0];
            Dictionary<string, object> tempHeroUserDict = GenericHelper.GetDictionary(heroId, heroUserDict);
            int base_id = GenericHelper.GetInt("i57", tempHeroUserDict);
            mHeroBase heroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, base_id.ToString());
            hero = new mHero(tempHeroUserDict, heroBase, heroId);
            Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(heroId, hero);
        }

        Dictionary<string, object> userDataDict = GenericHelper.GetDictionary("i4", responseDict);
        if (userDataDict != null)
        {
            Singleton<cData>.Instance.UpdateUserData(userDataDict, false);
        }

        // Only the remaining time is read, from i3440 rather than i3443, and passed to
        // cAltarMainPanel.
        int remainingTime = GenericHelper.GetInt("i3440", responseDict);

        Singleton<cAltarMainPanel>.Instance.FreeSummonCompleteOnServer(hero, remainingTime);
    }
}
