/*
 * Tracks the event rewards the server reports as unclaimed, sets apart those whose event is no
 * longer live, and lets the player claim them one at a time. LoadUserRewards fills both lists.
 * OpenEventClaim shows the entry at claimRewardIndex, and ClaimRewardOnServer sends the claim
 * through cEventClaimRewardServer. On success, that server call invokes
 * EventClaimRewardCompleteOnServer, which grants items and heroes and opens a result panel with
 * CheckNextRewardToClaim as its callback. That step drops the claimed entry and then opens the
 * next one or closes. isClaimingReward blocks a second request from being sent while one is
 * outstanding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cEventClaimReward : Singleton<cEventClaimReward>
{

    /// <summary>
    /// Pending rewards, with no duplicate RewardId. The list stays null until the first reward is
    /// parsed.
    /// </summary>
    public List<mEventClaimRewardInfo> userClaimRewardList;
    /// <summary>
    /// Pending rewards whose RewardId matches no live event ID, also without duplicates.
    /// LaunchEvent and Close check its count.
    /// </summary>
    public List<mEventClaimRewardInfo> oldClaimRewardList;
    /// <summary>
    /// Set when a claim request is sent; cleared only in CheckNextRewardToClaim.
    /// </summary>
    public bool isClaimingReward;
    public bool isOpen;

    private int rewardGems;
    /// <summary>
    /// Filled by EventClaimRewardCompleteOnServer and handed to the result panel.
    /// </summary>
    private List<mHero> rewardHeroList;
    private List<mIsoObjectExt> rewardItems;

    /// <summary>
    /// IDs of rewards claimed since startup, with no duplicates.
    /// </summary>
    public List<string> claimedRewardList;

    //necessary to know when user start to open another claim reward panel
    public int claimRewardIndex;

    /// <summary>
    /// cEvent.LoadLiveOpsEvents passes the loading response here, after eventsDataLst has been
    /// filled.
    /// </summary>
    public void LoadUserRewards(Dictionary<string, object> responseDict)
    {
        Dictionary<string, object> liveEventsRewardsDict = GenericHelper.GetDictionary("i3375", responseDict);
        if (liveEventsRewardsDict != null)
        {
            foreach (KeyValuePair<string, object> eventReward in liveEventsRewardsDict)
            {
                mEventClaimRewardInfo claimRewardInfo = new mEventClaimRewardInfo(eventReward);

                if (userClaimRewardList == null)
                {
                    userClaimRewardList = new List<mEventClaimRewardInfo>();
                }

                // Deduplicated by RewardId, so a repeated load does not queue the same reward
                // twice.
                if (!ContainsEvent(userClaimRewardList, claimRewardInfo.RewardId))
                {
                    userClaimRewardList.Add(claimRewardInfo);
                }

                //check if event reward is from an old event
                if (Singleton<cEvent>.Instance.eventsDataLst != null && Singleton<cEvent>.Instance.eventsDataLst.Count > 0)
                {
                    // The reward counts as old until a live event with the same ID is found.
                    bool eventRewardIsOld = true;
                    
                    foreach (mEvent eventInfo in Singleton<cEvent>.Instance.eventsDataLst)
                    {
                        if (eventInfo.EventId == claimRewardInfo.RewardId)
                        {
                            eventRewardIsOld = false;
                            break;
                        }
                    }

                    if (eventRewardIsOld)
                    {
                        if (oldClaimRewardList == null)
                        {
                            oldClaimRewardList = new List<mEventClaimRewardInfo>();
                        }

                        if (!ContainsEvent(oldClaimRewardList, claimRewardInfo.RewardId))
                        {
                            oldClaimRewardList.Add(claimRewardInfo);
                        }
                    }
                }
                else
                {
                    // When there are no live events at all, every reward counts as old.
                    if (oldClaimRewardList == null)
                    {
                        oldClaimRewardList = new List<mEventClaimRewardInfo>();
                    }

                    if (!ContainsEvent(oldClaimRewardList, claimRewardInfo.RewardId))
                    {
                        oldClaimRewardList.Add(claimRewardInfo);
                    }
                }

            }

            // If rewards arrive while the leaderboard is open and the claim panel is not, the
            // claim panel opens at once.
            if (Singleton<cEventLeaderboard>.Instance.isOpen && !isOpen)
            {
                OpenEventClaim();
            }
        }
    }

    public void OpenEventClaim()
    {
        // Does nothing when the list is null or empty. claimRewardIndex must be in range.
        if (userClaimRewardList != null && userClaimRewardList.Count > 0)
        {
            isOpen = true;
            Singleton<cEventClaimRewardView>.Instance.Open(userClaimRewardList[claimRewardIndex]);
        }
    }

    public void CheckNextRewardToClaim()
    {
        //just to show a portion of claim reward reference
        if (oldClaimRewardList != null && oldClaimRewardList.Count > 0)
        {
            // Keeps the old-reward list in step with the pending list, so Close and LaunchEvent
            // see the right count.
            if (oldClaimRewardList.Contains(userClaimRewardList[claimRewardIndex]))
            {
                oldClaimRewardList.Remove(userClaimRewardList[claimRewardIndex]);
            }
        }

        // Later entries shift down into the same index, so OpenEventClaim shows the next reward
        // without changing claimRewardIndex. For example, with index 0, [A, B, C] becomes [B, C]
        // and B is shown.
        userClaimRewardList.RemoveAt(claimRewardIndex);
        isClaimingReward = false;

        if (userClaimRewardList.Count > 0)
        {
            OpenEventClaim();
        }
        else
        {
            Close();
        }
    }

    public void ClaimRewardOnServer()
    {
        // Taps are ignored while a request is outstanding. The flag is reset only after the result
        // panel's callback runs CheckNextRewardToClaim.
        if (!isClaimingReward)
        {
            isClaimingReward = true;
            Singleton<cEventClaimRewardServer>.Instance.EventClaimReward(userClaimRewardList[claimRewardIndex].RewardId);
        }
    }

    public void EventClaimRewardCompleteOnServer(Dictionary<string, object> responseDict)
    {
        if (claimedRewardList == null)
        {
            claimedRewardList = new List<string>();
        }

        // The reward still at claimRewardIndex is the one that was just claimed, because removal
        // happens later in CheckNextRewardToClaim.
        if (!claimedRewardList.Contains(userClaimRewardList[claimRewardIndex].RewardId))
        {
            claimedRewardList.Add(userClaimRewardList[claimRewardIndex].RewardId);    
        }


        Dictionary<string, object> purchasedData = GenericHelper.GetDictionary(JSON_ID.EVENT_REWARD, responseDict);
        int receivedGems = GenericHelper.GetInt(JSON_ID.GEM_VAL, purchasedData);
        int addedSkillPoints = GenericHelper.GetInt(JSON_ID.SKILL_POINTS, purchasedData);

        Dictionary<string, object> givenItems = GenericHelper.GetDictionary(JSON_ID.EVENT_ITEMS, purchasedData);
        if (givenItems != null && givenItems.Count > 0)
        {
            rewardItems = new List<mIsoObjectExt>();
            foreach (KeyValuePair<string, object> givenItem in givenItems)
            {
                Dictionary<string, object> givenItemValue = givenItem.Value as Dictionary<string, object>;
                int givenItemId = GenericHelper.IntValue(GenericHelper.GetValue<string, object>(givenItemValue, ISO_JSON_ID.ITEM_ID));
                // The item's catalog data is looked up by its ID, converted to a string key of
                // LiveCatalogDictionary.
                Dictionary<string, object> catalogData = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, givenItemId.ToString()) as Dictionary<string, object>;

                mIsoObjectExt item = new mIsoObjectExt(catalogData, givenItemId);
                item.InstanceId = givenItem.Key.ToString();
                item.TimeStamp = GenericHelper.IntValue(GenericHelper.GetValue<string, object>(givenItemValue, ISO_JSON_ID.TIMESTAMP));
                item.OwnedCount = GenericHelper.IntValue(GenericHelper.GetValue<string, object>(givenItemValue, ISO_JSON_ID.ITEM_COUNT));
                // Stackable items go straight into the inventory.
                if (GenericHelper.IsStackableobject(item))
                {
                    Singleton<cInventory>.Instance.AddItemToInventory(item);
                    //otherwise will be added after player places item in inventory
                }
                else
                {
                    // Non-stackable items are flagged as stored, registered in the inventory
                    // objects dictionary and the player's iso inventory, and counted by OwnedCount
                    // in ItemCounterDic.
                    item.IsStored = true;
                    Singleton<cInventory>.Instance.AddItemToInventoryObjectsDict(item);
                    Singleton<cIso>.Instance.addToCurrentPlayerInventory(item);
                    Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, item.OwnedCount);
                }
                rewardItems.Add(item);
            }
        }        

        Dictionary<string, object> givenHero = GenericHelper.GetDictionary(JSON_ID.EVENT_HEROES, purchasedData);
        if (givenHero != null && givenHero.Count > 0)
        {
            rewardHeroList = new List<mHero>();
            foreach (KeyValuePair<string, object> givenHeroData in givenHero)
            {
                Dictionary<string, object> heroValue = givenHeroData.Value as Dictionary<string, object>;

                string heroType = GenericHelper.GetString(JSON_ID.HERO_TYPE, heroValue);
                // The hero's base stats are looked up by the hero type string from the response.
                mHeroBase baseData = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, heroType);
                mHero hero = new mHero(heroValue, baseData, givenHeroData.Key);
                rewardHeroList.Add(hero);
                // Dictionary.Add throws if the player already holds a hero under the same key.
                Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(givenHeroData.Key, hero);
            }
        }

        // CheckNextRewardToClaim is passed as the panel's callback, so the queue advances from
        // there rather than here.
        Singleton<cItemPackBoughtPanelView>.Instance.Open(addedSkillPoints, receivedGems, rewardHeroList, rewardItems, CheckNextRewardToClaim);
    }

    /// <summary>
    /// Linear scan by RewardId; the list must not be null, which every caller here checks or
    /// ensures first.
    /// </summary>
    public bool ContainsEvent(List<mEventClaimRewardInfo> list, string eventId)
    {
        foreach (mEventClaimRewardInfo claimRewardInfo in list)
        {
            if (claimRewardInfo.RewardId == eventId)
            {
                return true;
            }
        }
        return false;
    }


    public void Close()
    {
        isOpen = false;
        // The HUD event icon is hidden only when no live event remains.
        if (Singleton<cEvent>.Instance.eventsDataLst == null || Singleton<cEvent>.Instance.eventsDataLst.Count == 0)
        {
            Singleton<cLiveOpsHUD>.Instance.HideEventIcon();
        }

        // isLiveEvent is set once no old-event rewards are left to claim.
        if (oldClaimRewardList == null || oldClaimRewardList.Count == 0)
        {
            Singleton<cLiveOpsHUD>.Instance.isLiveEvent = true;
        }
        Singleton<cEventClaimRewardView>.Instance.Close();
    }
}
