/*
 * Builds and maintains the armour cards in the army market grid. LoadArmours, started by Open,
 * creates one market card per visible armour item, lays them out 260 units apart, fills each
 * through SetArmourData and records it in itemsRefDict by item ID. UpdateItemCount and
 * RefreshItemsCosts later change those cards in place after trades or currency changes, so they
 * rely on LoadArmours having run. Close stops an unfinished load and destroys every card in the
 * grid.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class cArmoursView : Singleton<cArmoursView>
{
	protected cArmoursView () {}
		
	/// <summary>
	/// Card currently being built; cleared after the tutorial takes it and again after loading or
	/// closing.
	/// </summary>
	GameObject baseCell;
	/// <summary>
	/// Maps item ID as a string to its rMarketItem; rebuilt on each load and read by
	/// UpdateItemCount.
	/// </summary>
	Dictionary<string, object> itemsRefDict;
	/// <summary>
	/// Currency values last used to colour costs; RefreshItemsCosts skips its work while both still
	/// match the player's.
	/// </summary>
	int previousCoins = 0;
	int previousGems = 0;
	
	/// <summary>
	/// Target box size passed to GenericHelper.GetImageScale together with each image's pixel size.
	/// </summary>
	float boxX = 200f, boxY=190f;

	/// <summary>
	/// Handle of the running load, kept so Close can stop a partly built list.
	/// </summary>
	private static Coroutine loadArmoursCoroutine = null;

	public void Open()
	{
		loadArmoursCoroutine = StartCoroutine(LoadArmours());
	}
	
	IEnumerator LoadArmours()
	{
		previousGems = Singleton<cData>.Instance.PlayerData.Gems;
		previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
		// The list panel is moved to x -264 and its clip offset set to +264; the two opposite
		// shifts return the scroll view to its first card.
		Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.transform.localPosition = new Vector3(-264f, -20f, 0f);
		Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.GetComponent<UIPanel>().clipOffset = new Vector2(264f, 0f);
		List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsDiamondsCoins(Singleton<cData>.Instance.GameData.ArmorItems);
		
		itemsRefDict = new Dictionary<string, object>();
		
		float posX = 0f;
		for(int i = 0; i < myList.Count; i++)
		{            
			mIsoObjectExt entry = myList[i];
			
			// From the fifth entry on, each pass waits a frame, even for entries that are then
			// skipped, spreading the card creation over frames; the first four entries are built
			// without waiting.
			if(i >= 4)
			{
				yield return null;
			}
			
			mIsoObjectExt item = entry;
			rMarketItem itemRefs = null;
			// VIP items and items with IsVisible 0 get no card and do not advance posX, so the
			// shown cards stay evenly spaced.
			if(item.IsVip || item.IsVisible == 0)
			{
				continue;
			}
			baseCell = (GameObject)UnityEngine.Object.Instantiate(Singleton<cMarket>.Instance.marketRef.marketBaseItem);
			baseCell.name = "item";
			itemRefs = baseCell.GetComponent<rMarketItem>();
			baseCell.transform.parent = Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform;
			baseCell.transform.localScale = Vector3.one;
			baseCell.transform.localPosition = new Vector3(posX, 0f, 0f);
			itemRefs.image.mainTexture =  Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
			// Scale is multiplied, not set, so it builds on the prefab's own image scale.
			itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRefs.image.width, itemRefs.image.height, true); 
			itemsRefDict.Add(item.ItemID.ToString(), itemRefs);

			// In tutorial mode a card whose armour is unlocked and priced in coins is handed to
			// the tutorial to select, and baseCell is then cleared.
			if((Singleton<cTutorialNew>.Instance.IsTutorialMode() 
				&& item.UnlockLevel <= Singleton<cData>.Instance.PlayerData.Level
				&& item.Coins > 0
				)
			){
				Singleton<cTutorialNew>.Instance.SelectArmour(baseCell.transform);
				baseCell = null;
			}

			if (i >= 4)
			{
				yield return null;
			}
			
			// Whichever single price badge the card shows, coins before diamonds, is moved to the
			// same spot.
			Vector2 newPos = new Vector2(-44f, -23.6f);
			if(item.Coins > 0)
			{
				itemRefs.coins.transform.localPosition = newPos;
			}
			else if(item.Diamonds > 0)
			{
				itemRefs.diamonds.transform.localPosition = newPos;
			}
			SetArmourData(itemRefs, item);
			
			// Example: the third shown card sits at x 520.
			posX = posX + 260f;
		}
		baseCell = null;
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	/// <summary>
	/// Fills a card from item data. Below the unlock level the card shows the locked state with the
	/// required level and image alpha 0.6. Otherwise it shows attack and defence, one price badge
	/// (coins win over diamonds), the owned count and, when the cap is reached, a sold-out overlay;
	/// frame sprites depend first on a diamond price, then on IsThemed.
	/// </summary>
	void SetArmourData(rMarketItem itemRefs, mIsoObjectExt item)
	{
		itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		itemRefs.ItemId = item.ItemID;
		itemRefs.ItemType = item.ItemType;
		NGUITools.SetActive(itemRefs.sold, false);
		if(Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel)
		{		
			if(item.Diamonds > 0)
			{
				itemRefs.itemBgLockedFrame.spriteName = "marketCardDarkGray"; 				
			}
			else if(item.IsThemed)	// SPECIAL
			{
				itemRefs.itemBgLockedFrame.spriteName = "marketCardGray"; 				
			}
			else					// NORMAL
			{
				itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";			
			}
						
			NGUITools.SetActive(itemRefs.unlockedState, false);
			NGUITools.SetActive(itemRefs.lockedState, true);			
			Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
			Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);			
			itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
			itemRefs.isLocked = true;
			itemRefs.image.alpha = 0.6f;
		}
		else
		{
			if(item.Diamonds > 0)
			{
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardPurple"; 				
			}
			else if(item.IsThemed)	// SPECIAL
			{
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardOrange"; 				
			}
			else					// NORMAL
			{
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardGreen"; 			
			}
			
			itemRefs.image.alpha = 1f;
			NGUITools.SetActive(itemRefs.unlockedState, true);
			NGUITools.SetActive(itemRefs.lockedState, false);
			
			NGUITools.SetActive(itemRefs.army, false);
			NGUITools.SetActive(itemRefs.energy, false);
			NGUITools.SetActive(itemRefs.income, false);
			NGUITools.SetActive(itemRefs.reputation, false);
			NGUITools.SetActive(itemRefs.stamina, false);
			NGUITools.SetActive(itemRefs.reputation, false);
			NGUITools.SetActive(itemRefs.coins, false);
			NGUITools.SetActive(itemRefs.diamonds, false);
			NGUITools.SetActive(itemRefs.description.gameObject, false);
			

			NGUITools.SetActive(itemRefs.attack.gameObject, true);
			itemRefs.isLocked = false;
			itemRefs.attack.transform.localPosition = new Vector3(-122.9f, -21.54f, 0f);
			itemRefs.defence.transform.localPosition = new Vector3(2.86f, -21.54f, 0f);
			
			Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);


			NGUITools.SetActive(itemRefs.defence, true);
			itemRefs.defenceCount.text = item.Defense.ToString();
			
			NGUITools.SetActive(itemRefs.armyDefence, true);
			NGUITools.SetActive(itemRefs.buildingDefence, false);			
			itemRefs.attackCount.text = item.Attack.ToString();						
			if(item.Coins > 0)
			{
				NGUITools.SetActive(itemRefs.coins, true);
				itemRefs.coinsCount.text = item.Coins.ToString();
				// The cost takes the shortage colour only when it exceeds both gold and bank
				// coins; e.g. cost 500 with gold 300 and bank 600 stays white.
				if(item.Coins > Singleton<cData>.Instance.PlayerData.Gold &&
					item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins
				){
					GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
				}
				else
				{
					itemRefs.coinsCount.color = Color.white;
				}
			}
			else if(item.Diamonds  > 0)
			{   
				NGUITools.SetActive(itemRefs.diamonds, true);
				itemRefs.diamondsCount.text = item.Diamonds.ToString();
				
				if(item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems)
				{
					GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
				}
				else
				{
					itemRefs.diamondsCount.color = Color.white;
				}
			}
			
			if(Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
			{
				NGUITools.SetActive(itemRefs.ownedItems, true);
				itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
				
			}
			else
			{
				NGUITools.SetActive(itemRefs.ownedItems, false);
			}
			
			// MaxCount 0 means no cap; with MaxCount 3 and 3 owned the card shows sold out and is
			// marked locked.
			if(item.MaxCount > 0 && item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID))
			{
				NGUITools.SetActive(itemRefs.sold, true);
				Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
				itemRefs.isLocked = true;
			}                        
		}
	}
	
	/// <summary>
	/// Updates one existing card after a trade; the sold-out test reads the stored counter, so
	/// cArmours writes it first. This method only ever turns the sold overlay on.
	/// </summary>
	public void UpdateItemCount(int itemId, int count, int MaxCount)
	{
		rMarketItem itemRefs = (rMarketItem)GenericHelper.GetObject(itemId.ToString(), itemsRefDict);
		itemRefs.ownedCount.text = count.ToString();
		 
		if(MaxCount > 0 && MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(itemId))
		{
            NGUITools.SetActive(itemRefs.sold, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
			itemRefs.isLocked = true;
		}

        if(count > 0)
        {
            NGUITools.SetActive(itemRefs.ownedItems, true);
        }
        else
        {
            NGUITools.SetActive(itemRefs.ownedItems, false);
        }
	}


	public void Close()
	{
		if(loadArmoursCoroutine != null)
		{
			StopCoroutine(loadArmoursCoroutine);
			loadArmoursCoroutine = null;
		}
		if(Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform.childCount > 0)
		{
			foreach(Transform child in Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform)
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}        
		}
		baseCell = null;
	}

	
	public void RefreshLabels()
	{
		RefreshItemsCosts();
	}




	/// <summary>
	/// Runs only if gold or gems changed since the last pass or forceUpdate is set; costs are
	/// parsed back from the card labels, and the same shortage rules as SetArmourData apply.
	/// </summary>
	public void RefreshItemsCosts(bool forceUpdate = false)
	{
		if(previousGems == Singleton<cData>.Instance.PlayerData.Gems 
		   && previousCoins == Singleton<cData>.Instance.PlayerData.Gold 
		   && forceUpdate == false
		){
			return;
		}

		int itemCoins = 0;
		int itemGems = 0;
		previousGems = Singleton<cData>.Instance.PlayerData.Gems;
		previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
		rMarketItem[] itemsRef = Singleton<cArmyMarket>.Instance.armyMarketRef.grid.GetComponentsInChildren<rMarketItem>();
		foreach(rMarketItem itemRef in itemsRef)
		{
			itemCoins = GenericHelper.IntValue(itemRef.coinsCount.text);
			itemGems = GenericHelper.IntValue(itemRef.diamondsCount.text);
			if(itemCoins > 0 &&
				itemCoins > Singleton<cData>.Instance.PlayerData.Gold && 
				itemCoins > Singleton<cData>.Instance.PlayerData.BankCoins)
			{
				GenericHelper.SetLessCurrencyTextColor(itemRef.coinsCount);
			}
			else
			{
				itemRef.coinsCount.color = Color.white;
			}
			if(itemGems > 0 && itemGems > Singleton<cData>.Instance.PlayerData.Gems)
			{
				GenericHelper.SetLessCurrencyTextColor(itemRef.diamondsCount);
			}
			else
			{
				itemRef.diamondsCount.color = Color.white;
			}
		}
	}
}
