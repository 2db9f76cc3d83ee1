/*
 * Sends a quest attempt to the server and applies the reply to the local game state. PerformQuest
 * blocks the hub map, builds a GET path from the player's unique id, the quest id and two flag
 * codes, and gives cServer PerformQuestComplete and PerformQuestFailed as callbacks. On the
 * success outcome, PerformQuestComplete adds any new heroes and updates the quest. When the server
 * reports all jobs done, it also marks the hub completed and stores its rewards. It then derives
 * the gold and experience gains and passes everything to cHubMapPanel.UpdateHubMap. The three
 * reward fields keep their values between replies, because they are set only when a hub reward
 * arrives.
 */
using System;
using System.Collections.Generic;
using secureString = cInventory.SecureString;

public class cHubServer : Singleton<cHubServer>
{
    /// <summary>
    /// Path prefix. The finished path is prefix + unique id + "/" + quest id + "/" + tutorial code
    /// + "/" + auto-drink code.
    /// </summary>
    private const string DO_QUEST_URL_STRING = "job/do_job/";
    private int hubCompletionRewardGems;
    private mHero hubCompletionRewardHero;
    private mIsoObjectExt hubCompletionRewardItem;

    protected cHubServer() { }

    public void PerformQuest(string questID)
    {
        // The map stays blocked until eQuestProgressBar.DoAnimation calls BlockHubMap(false) after
        // the result animation starts.
        Singleton<cHubHUD>.Instance.BlockHubMap(true);
        Singleton<cHubHUD>.Instance.IsQuestAttemptCalculationInProgress = false;

        // Each boolean flag is sent as one of two fixed codes: the first code when the flag is
        // true, the second when it is false.
        string isTutorial = Singleton<cTutorialNew>.Instance.IsTutorialMode() ? "5002" : "5003";
        string isPotion = Singleton<cData>.Instance.GameData.IsAutoDrinkEnable ? "5002" : "5003";
        string url = DO_QUEST_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + questID + "/" + isTutorial + "/" + isPotion;

        // The reply is routed to PerformQuestComplete on success and to PerformQuestFailed on
        // failure.
        Singleton<cServer>.Instance.SendGetRequest(url, PerformQuestComplete, PerformQuestFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void PerformQuestComplete(Dictionary<string, object> responseDict)
    {
        // doLerp becomes true once any hero is added from the reply. newHero ends up holding the
        // last hero in iteration order.
        bool doLerp = false;
        mHero newHero = null;

        string outcome = GenericHelper.GetString(cServer.kServer.kOutcome, responseDict);
        // Only this outcome code changes any state. Any other outcome, or a missing one, leaves
        // everything untouched and UpdateHubMap is not called.
        if (outcome != null && outcome.Equals("5005"))
        {
            Dictionary<string, object> champions = GenericHelper.GetDictionary(cInventory.INVENTORY_HEROES, responseDict);
            if (champions != null)
            {
                foreach (KeyValuePair<string, object> pair in champions)
                {
                    Dictionary<string, object> val = pair.Value as Dictionary<string, object>;
                    string heroBaseID = GenericHelper.GetString(mTransaction.kC_ITEM_BASE_ID, val);
                    mHeroBase heroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, heroBaseID);
                    newHero = new mHero(val, heroBase, pair.Key);
                    doLerp = true;
                    // Heroes are keyed by their server instance id. Dictionary.Add throws if that
                    // key is already present.
                    Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(pair.Key, newHero);
                }

                // In tutorial mode the leader id comes from the modification block and is looked
                // up in HeroDictionary, so it can point at a hero added just above.
                if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
                {
                    Dictionary<string, object> modificationData = GenericHelper.GetDictionary(cServer.kServer.kModification, responseDict);
                    string leaderID = GenericHelper.GetString(mTransaction.kC_LEADER, modificationData);

                    Singleton<cData>.Instance.PlayerData.Leader = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leaderID);
                    Singleton<cData>.Instance.PlayerData.Leader.AssignChampion(2);
                }
            }

            Dictionary<string, object> questDataDict = GenericHelper.GetDictionary(cInventory.INVENTORY_QUESTS, responseDict);
            // Only the first key of the quests block is used as the quest that was attempted.
            string key = new List<string>(questDataDict.Keys)[0];
            mQuest updatedQuest = GenericHelper.GetValue<string, mQuest>(Singleton<cData>.Instance.GameData.QuestItems, key);
            Dictionary<string, object> updatedQuestData = GenericHelper.GetValue<string, object>(questDataDict, key) as Dictionary<string, object>;            
            updatedQuest.UpdateQuestData(updatedQuestData);

            string allJobsDone = GenericHelper.GetStringFromDictionary(responseDict, cInventory.IS_ALL_JOBS_DONE);
            bool isHubCompleted = false;
            // The hub is looked up even when it is not completed, because UpdateHubCompletionGoal
            // below needs its ItemID in every success case.
            mHub completedHub = GenericHelper.GetValue<string, mHub>(Singleton<cData>.Instance.GameData.HubsItems, updatedQuest.HubID.ToString());
            if (allJobsDone != null && allJobsDone.Equals(cInventory.kTRUE))  // Hub Done
            {
                isHubCompleted = true;
                completedHub.UpdateIsHubCompleted(isHubCompleted);
                Dictionary<string, object> rewardDict = GenericHelper.GetDictionary(cInventory.INVENTORY_HUB_REWARD, responseDict);

                if (rewardDict != null)
                {
                    string gemReward = GenericHelper.GetStringFromDictionary(rewardDict, cInventory.SecureString.kREAL_MONEY);
                    // This value is kept in the field and passed to UpdateHubMap as the gem
                    // reward.
                    hubCompletionRewardGems = Convert.ToInt32(gemReward);

                    Dictionary<string, object> itemDataObjects = GenericHelper.GetDictionary(cInventory.INVENTORY_CONSUMABLES, rewardDict);
                    Dictionary<string, object> heroDataObjects = GenericHelper.GetDictionary(cInventory.INVENTORY_HEROES, rewardDict);

                    if (itemDataObjects != null && itemDataObjects.Count > 0)
                    {
                        // Only the first consumable in the reward block is turned into an item.
                        string itemKey = new List<string>(itemDataObjects.Keys)[0];
                        Dictionary<string, object> item = GenericHelper.GetValue<string, object>(itemDataObjects, itemKey) as Dictionary<string, object>;

                        int itemBaseID = GenericHelper.IntValue(GenericHelper.GetValue<string, object>(item, "i57"));
                        Dictionary<string, object> itemBase = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, itemBaseID.ToString()) as Dictionary<string, object>;

                        hubCompletionRewardItem = new mIsoObjectExt(itemBase, itemBaseID);
                        hubCompletionRewardItem.InstanceId = itemKey.ToString();
                        hubCompletionRewardItem.TimeStamp = GenericHelper.IntValue(GenericHelper.GetValue<string, object>(item, "i59"));
                        hubCompletionRewardItem.OwnedCount = GenericHelper.IntValue(GenericHelper.GetValue<string, object>(item, "i67"));

                        // Stackable items are added only when ItemType is 6 or 7; other stackables
                        // are not added. Non-stackable items are flagged as stored, registered in
                        // the inventory dictionary and the iso inventory, and their counter is
                        // raised by OwnedCount.
                        if (GenericHelper.IsStackableobject(hubCompletionRewardItem))
                        {
                            if (hubCompletionRewardItem.ItemType == 6 || hubCompletionRewardItem.ItemType == 7)
                            {
                                Singleton<cInventory>.Instance.AddItemToInventory(hubCompletionRewardItem);
                            }
                        }
                        else
                        {
                            hubCompletionRewardItem.IsStored = true;
                            Singleton<cInventory>.Instance.AddItemToInventoryObjectsDict(hubCompletionRewardItem);
                            Singleton<cIso>.Instance.addToCurrentPlayerInventory(hubCompletionRewardItem);
                            Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(hubCompletionRewardItem.ItemID, hubCompletionRewardItem.OwnedCount);
                        }
                    }

                    // Hero rewards
                    if (heroDataObjects != null && heroDataObjects.Count > 0)
                    {
                        // Every reward hero is added. The field keeps only the last one for the
                        // map update.
                        foreach (KeyValuePair<string, object> pair in heroDataObjects)
                        {
                            Dictionary<string, object> val = pair.Value as Dictionary<string, object>;
                            string heroBaseID = GenericHelper.GetString(mTransaction.kC_ITEM_BASE_ID, val);
                            mHeroBase heroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, heroBaseID);
                            hubCompletionRewardHero = new mHero(val, heroBase, pair.Key);
                            Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(pair.Key, hubCompletionRewardHero);
                        }
                    }
                }
            }

            Singleton<cHubMapPanel>.Instance.UpdateHubCompletionGoal(completedHub.ItemID);

            //XP REWARDS + CASH REWARDS
            Dictionary<string, object> gameData = GenericHelper.GetDictionary(cInventory.SecureString.kGAME_DATA, responseDict);
            // The gold bag boost is read from the top level of the reply, not from the game data
            // block.
            string goldBagBoostBonus = GenericHelper.GetStringFromDictionary(responseDict, cInventory.SecureString.kGOLD);
            int goldReward = 0;
            int goldBagBoost = 0;
            int expReward = 0;
            if (gameData != null)
            {
                string goldStr = GenericHelper.GetStringFromDictionary(gameData, cInventory.SecureString.kREAL_CASH);
                string experienceStr = GenericHelper.GetStringFromDictionary(gameData, cInventory.SecureString.kexperience);

                // The server sends new totals, so the reward is new total minus local total minus
                // the boost. For example, a server total of 1500, a local total of 1000 and a
                // boost of 100 give goldReward 400. Local totals are not changed here.
                if (goldStr != null)
                {
                    goldReward = Convert.ToInt32(goldStr);
                    goldReward = goldReward - Singleton<cData>.Instance.PlayerData.Gold;

                    if (goldBagBoostBonus != null)
                    {
                        goldBagBoost = Convert.ToInt32(goldBagBoostBonus);
                        goldReward = goldReward - goldBagBoost;
                    }
                }

                if (experienceStr != null)
                {
                    // Experience uses the same difference: a server total of 2300 with a local
                    // total of 2000 gives expReward 300.
                    expReward = Convert.ToInt32(experienceStr);
                    expReward = expReward - Singleton<cData>.Instance.PlayerData.Experience;
                }
            }

            if (Singleton<cData>.Instance.GameData.IsAutoDrinkEnable)
            {
                // With auto-drink on, the energy boost count is overwritten with the quantity the
                // server returns.
                Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount = Convert.ToInt32(GenericHelper.GetStringFromDictionary(responseDict, cInventory.kQUANTITY));
            }

            Singleton<cHubMapPanel>.Instance.UpdateHubMap(goldBagBoost, goldReward, expReward, doLerp, newHero, gameData, isHubCompleted, hubCompletionRewardGems, hubCompletionRewardHero, hubCompletionRewardItem);
        }
    }

    public void PerformQuestFailed()
    {
    }
}
