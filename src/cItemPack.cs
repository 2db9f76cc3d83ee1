/*
 * Runs the item-pack offer: it opens and closes the pack view, starts the in-app purchase and
 * applies the rewards that come back. BuyItemPack records the pack ID in player prefs and then
 * starts the purchase. UpdateInventoryAfterItemPackPurchaseComplete turns the returned inventory
 * into gems, items and heroes, adds them to inventory and player data, and keeps them in fields.
 * When the rewards come from an earlier session, the reward panel waits for
 * ShowPreviouslyBoughtItemPackRewards. The panel's close callback removes the pack from the
 * live-ops HUD and then checks for a VIP tier-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cItemPack : Singleton<cItemPack> 
{
	bool isOpen;
	/// <summary>
	/// Set by Open; it decides whether Open hides the HUD and whether Close turns the HUD back on
	/// or marks the pack as removed from the market.
	/// </summary>
	bool isOpenedThroughMarket;
	bool isBoughtInPreviousSession;
    /// <summary>
    /// The reward fields are filled by the purchase-complete handler and read again when previously
    /// bought rewards are shown. The two lists are only replaced when their section is non-empty,
    /// so otherwise they keep earlier contents or stay null.
    /// </summary>
    int rewardGems;
	List<mHero> rewardHeroList;
	List<mIsoObjectExt> rewardItems;

	/// <summary>
	/// With the default of false, the HUD is disabled while the view is open.
	/// </summary>
	public void Open(bool openedThroughMarket=false)
	{
		isOpen = true;
		isOpenedThroughMarket = openedThroughMarket;
		
		if (!isOpenedThroughMarket)
		{
			Singleton<cHUD>.Instance.DisableHud();
		}


		Singleton<cItemPackView>.Instance.Open();
	}

	public void ShowItemPackExpiredDialog()
	{
		string title = Singleton<cLocale>.Instance.GetString("KEY_SORRY");
		string message = Singleton<cLocale>.Instance.GetString("KEY_ITEM_PACK_TIME_EXPIRED");
		
		Singleton<cCommonDialog>.Instance.ShowText(title, message, cCommonDialog.dialogButtonType.None, null);
	}

	public void UpdateTimer()
	{		
		Singleton<cItemPackView>.Instance.UpdateTimer();
	}

	public void OpenHeroInfo()
	{
		// Builds a hero from the enabled pack's RewardedHero with no detail data or key, only so
		// the detail view can show it.
		mHero hero = new mHero(null, Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RewardedHero , null);

		Singleton<cHeroDetailView>.Instance.Open(hero, Vector3.zero, Vector3.zero);
	}

	public void BuyItemPack()
	{
        Singleton<cInappHelper>.Instance.ResetPurchasingProdInfo();

		// The pack ID is written and saved before Purchase is called, so it is on record while the
		// purchase is still pending.
		Singleton<cPlayerPrefs>.Instance.PurchasingItemPackID = Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.ItemID;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		
		Singleton<cInappHelper>.Instance.Purchase(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.ProductID);
	}

	public void UpdateInventoryAfterItemPackPurchaseComplete(Dictionary<string, object> inventoryDictionary, bool isPreviousSession)
	{
		// A null or empty inventory returns early, leaving every field, including the
		// previous-session flag, unchanged.
		if (inventoryDictionary == null || inventoryDictionary.Count < 1) {
			return;
		}

        isBoughtInPreviousSession = isPreviousSession;

        rewardGems = GenericHelper.GetInt(eInventoryMessage.GEMS, inventoryDictionary);

		Dictionary<string, object> objectDict = GenericHelper.GetDictionary(eBalanceMappings.itemBalance, inventoryDictionary);
		
        if (objectDict !=null && objectDict.Count>0) {
			rewardItems = new List<mIsoObjectExt>();
			
			foreach (KeyValuePair<string, object> rewardObject in objectDict) {
				var itemDict = rewardObject.Value as Dictionary<string, object>;
				// The entry's ID is looked up in LiveCatalogDictionary by its string form to get
				// the catalog details for the new object.
				int itemId = GenericHelper.IntValue(GenericHelper.GetValue(itemDict, eProperties.ID));
				var m_itemDetailsItem = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, itemId.ToString())as Dictionary<string, object>;
                var obj = new mIsoObjectExt(m_itemDetailsItem, itemId);
				
				// The inventory dictionary key becomes the object's instance ID.
				obj.InstanceId = rewardObject.Key.ToString();
				obj.TimeStamp = GenericHelper.IntValue(GenericHelper.GetValue(itemDict, eProperties.TIMESTAMP));
				obj.OwnedCount = GenericHelper.IntValue(GenericHelper.GetValue(itemDict, eUsePowerMessage.OWNED));
	            // Weapons and armor are added as they are. For type 12, BoostCode 2, 3 and 4 copy
	            // count, instance ID and timestamp onto the matching shared boost object in
	            // GameData, and that shared object is what goes into the inventory. Other
	            // stackable types are neither added nor listed as rewards.
	            if (GenericHelper.IsStackableobject(obj)) {
					if (obj.ItemType == (int)kServer.TYPE_WEAPONS || obj.ItemType == (int)kServer.TYPE_ARMOR) {
						rewardItems.Add(obj);	
						Singleton<cInventory>.Instance.AddItemToInventory(obj);
					}
					else if (obj.ItemType == 12) {
						if (obj.BoostCode == 2) {
							Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount = obj.OwnedCount;
                            Singleton<cData>.Instance.GameData.ReGrowthBoostObject.InstanceId = obj.InstanceId;
                            Singleton<cData>.Instance.GameData.ReGrowthBoostObject.TimeStamp = obj.TimeStamp;
							
							rewardItems.Add(obj);
							Singleton<cInventory>.Instance.AddItemToInventory(Singleton<cData>.Instance.GameData.ReGrowthBoostObject);
						}
						else if (obj.BoostCode == 3) {
							Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount = obj.OwnedCount;
							Singleton<cData>.Instance.GameData.BoostEnergyObject.InstanceId = obj.InstanceId;
							Singleton<cData>.Instance.GameData.BoostEnergyObject.TimeStamp = obj.TimeStamp;
							
							rewardItems.Add(obj);
							Singleton<cInventory>.Instance.AddItemToInventory(Singleton<cData>.Instance.GameData.BoostEnergyObject);
						}

                        if (obj.BoostCode == 4)
                        {
                            Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount = obj.OwnedCount;
                            Singleton<cData>.Instance.GameData.BoostStaminaObject.InstanceId = obj.InstanceId;
                            Singleton<cData>.Instance.GameData.BoostStaminaObject.TimeStamp = obj.TimeStamp;

                            rewardItems.Add(obj);
                            Singleton<cInventory>.Instance.AddItemToInventory(Singleton<cData>.Instance.GameData.BoostStaminaObject);
                        }
					}
				} else {
					// Non-stackable items are always stored and added to both inventories. Only
					// type 20 also raises the item counter by OwnedCount and shows up in the
					// reward list.
					obj.IsStored = true;
					Singleton<cInventory>.Instance.AddItemToInventoryObjectsDict(obj);
					Singleton<cIso>.Instance.addToCurrentPlayerInventory(obj);
					if (obj.ItemType == 20) {
						Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(obj.ItemID,obj.OwnedCount);
						rewardItems.Add(obj);	
					}
				}
			}
		}

		Dictionary<string, object> heroDict = GenericHelper.GetDictionary(eBalanceMappings.characterBalance, inventoryDictionary);
		
        if (heroDict != null && heroDict.Count > 0) {
			rewardHeroList = new List<mHero>();

			foreach (KeyValuePair<string, object> rewardHero in heroDict) {
				Dictionary<string, object> heroDetailDict = rewardHero.Value as Dictionary<string, object>;
				string baseID = GenericHelper.GetString(eProperties.BASE_ID, heroDetailDict);
				mHeroBase baseItem = GenericHelper.GetValue(Singleton<cData>.Instance.GameData.HeroBaseItems, baseID);
				
				mHero obj = new mHero(heroDetailDict, baseItem, rewardHero.Key);
				rewardHeroList.Add(obj);
				
				// Dictionary.Add throws if this hero key is already present.
				Singleton<cData>.Instance.PlayerData.HeroDictionary.Add(rewardHero.Key, obj);
			}
		}
		
        // In the current session the panel opens at once; for a previous session the rewards wait
        // for ShowPreviouslyBoughtItemPackRewards.
        if (!isPreviousSession)
        {
		    Singleton<cItemPackBoughtPanelView>.Instance.Open(0, rewardGems, rewardHeroList, rewardItems
		        , Singleton<cItemPack>.Instance.CloseAndCheckForVIPTierUp);
		}
	}

	public void ShowPreviouslyBoughtItemPackRewards()
	{
		// This depends on the flag from the last purchase applied with a non-empty inventory.
		if (isBoughtInPreviousSession)
		{
			Singleton<cItemPackBoughtPanelView>.Instance.Open(0, rewardGems, rewardHeroList, rewardItems
			                                            , Singleton<cItemPack>.Instance.CloseAndCheckForVIPTierUp);
        }
	}

	public void CloseAndCheckForVIPTierUp()
	{
		// The pack is removed from the live-ops HUD before the tier-up check runs.
		Singleton<cLiveOpsHUD>.Instance.RemoveItemPack();

		Singleton<cVipTierUpDialog>.Instance.CheckAndShowTierUpDialog();
	}

	public void Close()
	{
		isOpen = false;
		
		// The market path leaves the HUD alone and instead saves a prefs flag marking the pack as
		// removed from the market.
		if (!isOpenedThroughMarket)
		{
			Singleton<cHUD>.Instance.EnableHud();
		}
		else
		{
			Singleton<cPlayerPrefs>.Instance.IsItemPackRemovedFromMarket = true;
			Singleton<cPlayerPrefs>.Instance.SavePrefs();
		}

		Singleton<cItemPackView>.Instance.Close();
	}

	public bool IsOpen
	{
		get {
			return isOpen;
		}
	}
}
