/*
 * Builds the vehicle cards in the army market grid over several frames and keeps their cost colors
 * in step with the player's currency. Open starts LoadVehicles, which sorts the catalog vehicles
 * and creates one card for each visible non-VIP entry. Each card is recorded in itemsRefDict by
 * item ID and filled through SetVehicleData. RefreshItemsCosts later recolors the cards against
 * the Gold and Gems snapshot taken at load. Close stops any running load before it destroys the
 * cards.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class cVehiclesView : Singleton<cVehiclesView>
{
	protected cVehiclesView() {}

	//--------------------
	// Private vars
	//--------------------
	private GameObject baseCell;
	private float boxX = 200f;
	private float boxY = 190f;
	private Dictionary<string, object> itemsRefDict;
	/// <summary>
	/// Holds Gold and Gems as last seen, so RefreshItemsCosts can skip the work when neither has
	/// changed.
	/// </summary>
	private int previousCoins = 0;
	private int previousGems = 0;

	//-------------------
	// Public methods
	//-------------------
	private static Coroutine loadVehiclesCoroutine = null;

	public void Open()
	{
		// The handle is kept so Close can stop a load that is still in progress.
		loadVehiclesCoroutine = StartCoroutine(LoadVehicles());
	}

	private IEnumerator LoadVehicles()
	{
		previousGems = Singleton<cData>.Instance.PlayerData.Gems;
		previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
		
		// Puts the list panel's position and clipping back to fixed values before any cards are
		// added. Both use the same 264 offset, in opposite directions.
		Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.transform.localPosition = new Vector3(-264f, -20f, 0f);
		Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.GetComponent<UIPanel>().clipOffset = new Vector2(264f, 0f);
			
		List<mIsoObjectExt> myList = GenericHelper.SortOnLevelsCoinsDiamonds(Singleton<cData>.Instance.GameData.VehicleItems);
		
		// item dictionary used when upgrading the item tower (to update the item button)
		itemsRefDict = new Dictionary<string, object>();
		
		float posX = 0;
		for (int i=0; i <myList.Count; i++)
		{
			mIsoObjectExt entry = myList[i];
			// The first four entries are built in the frame the load starts. From index 4 on, each
			// entry waits one frame here, even if it is then skipped. An entry that is built waits
			// a second time before its price and data are set.
			if ( i >= 4 ) // TEMP load x number of items a frame
				yield return null;
			
			mIsoObjectExt item = entry;	// enumerator
			
			rMarketItem itemRefs = null;
			
			// Skipped entries do not advance posX, so visible cards sit at 0, 260, 520 and so on,
			// with no gaps.
			if (item.IsVip || item.IsVisible == 0)
				continue;
			
			baseCell = (GameObject)Instantiate(Singleton<cMarket>.Instance.marketRef.marketBaseItem);
			baseCell.name = "item";
			itemRefs = baseCell.GetComponent<rMarketItem>();
			
			baseCell.transform.parent = Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform;
			baseCell.transform.localScale = Vector3.one;
			baseCell.transform.localPosition = new Vector3(posX, 0, 0);
			
			itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, itemRefs.image);
			itemRefs.image.transform.localScale *= GenericHelper.GetImageScale(boxX, boxY, itemRefs.image.width, itemRefs.image.height, true);
			// Dictionary.Add rejects duplicate keys, so this throws if two vehicles share an
			// ItemID.
			itemsRefDict.Add(item.ItemID.ToString(), itemRefs);
			
			// During the tutorial, vehicleItemId ends up holding the last unlocked coin-priced
			// vehicle that matches. Clearing baseCell only drops the field's reference; the card
			// keeps being filled through itemRefs.
			if(Singleton<cTutorialNew>.Instance.IsTutorialMode() && item.UnlockLevel <= Singleton<cData>.Instance.PlayerData.Level && item.Coins > 0)
			{
				Singleton<cTutorialNew>.Instance.vehicleItemId = item.ItemID;
				Singleton<cTutorialNew>.Instance.SelectMount(baseCell.transform);
				baseCell = null;
			}
			
			if ( i >= 4 ) // TEMP load x number of items a frame
				yield return null;
				
			// Only one price icon is moved into the shared price position, and coins take
			// precedence over diamonds.
			if(item.Coins > 0)
			{
				itemRefs.coins.transform.localPosition = new Vector2(-44f, -23.6f);
			}
			else if(item.Diamonds > 0)
			{
				itemRefs.diamonds.transform.localPosition = new Vector2(-44f, -23.6f);
			}
			
			SetVehicleData(itemRefs,item);
			
			posX+=260;
		}
		
		baseCell = null;
	}

	
	/// <summary>
	/// Fills one card. A locked card (player level below UnlockLevel) shows the required level with
	/// the image at 60% alpha. An unlocked card shows attack, defence, price and owned count, plus
	/// a sold-out state once the owned count reaches MaxCount.
	/// </summary>
	private void SetVehicleData(rMarketItem itemRefs, mIsoObjectExt item)
	{
		itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString( item.MultiLingualItemName, item.ItemName );
		
		itemRefs.ItemId = item.ItemID;
		itemRefs.ItemType = item.ItemType;
		
		NGUITools.SetActive(itemRefs.sold, false);
		
		if(Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel)
		{
			if(item.Diamonds > 0)
			{
				itemRefs.itemBgLockedFrame.spriteName = "marketCardDarkGray";
			}
			else if(item.IsThemed)
			{
				itemRefs.itemBgLockedFrame.spriteName = "marketCardGray";
			}
			else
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
			else if(item.IsThemed)
			{
				itemRefs.itemBgUnlockedFrame.spriteName = "marketCardOrange";
			}
			else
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
			itemRefs.attack.transform.localPosition = new Vector3(-122.9f, -21.54f, 0);
			itemRefs.defence.transform.localPosition = new Vector3(2.86f, -21.54f, 0);
			
			Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
			
			// defence
			NGUITools.SetActive(itemRefs.defence, true);
			itemRefs.defenceCount.text = item.Defense.ToString();
			NGUITools.SetActive(itemRefs.armyDefence, true);
			NGUITools.SetActive(itemRefs.buildingDefence, false);
			
			// attack
			itemRefs.attackCount.text = item.Attack.ToString();
			
			// hit coins Or diamonds
			if(item.Coins > 0)
			{
				NGUITools.SetActive(itemRefs.coins, true);
				itemRefs.coinsCount.text = item.Coins.ToString();
				
				// A coin price is marked short only when it is above both Gold and BankCoins. A
				// diamond price is compared with Gems alone.
				if(item.Coins > Singleton<cData>.Instance.PlayerData.Gold && item.Coins > Singleton<cData>.Instance.PlayerData.BankCoins)
				{
					GenericHelper.SetLessCurrencyTextColor(itemRefs.coinsCount);
				}
				else
				{
					itemRefs.coinsCount.color = Color.white;
				}
			}
			else if(item.Diamonds > 0)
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
			
			// owned items
			if(Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID) > 0)
			{
				NGUITools.SetActive(itemRefs.ownedItems, true);
				itemRefs.ownedCount.text = Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID).ToString();
			}
			else
			{
				NGUITools.SetActive(itemRefs.ownedItems, false);
			}

			// A MaxCount of 0 never shows sold out. Otherwise, owning 2 of an item with MaxCount 2
			// shows sold out and marks the card locked, even though its level is unlocked.
			if(item.MaxCount > 0 &&
				item.MaxCount <= Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(item.ItemID))
			{
				NGUITools.SetActive(itemRefs.sold, true);
				Singleton<cLocale>.Instance.SetLabelString("KEY_SOLD_OUT", itemRefs.soldLbl);
				itemRefs.isLocked = true;
			}
		}
	}
	
	public void Close()
	{
		// Stopping the load first keeps it from adding new cards to the grid after the existing
		// ones are destroyed.
		if(loadVehiclesCoroutine != null)
		{
			StopCoroutine(loadVehiclesCoroutine);
			loadVehiclesCoroutine = null;
		}
		
		if(Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform.childCount > 0)
		{
			foreach(Transform child in Singleton<cArmyMarket>.Instance.armyMarketRef.grid.transform)
			{
				Destroy(child.gameObject);
			}
		}
		
		baseCell = null;
	}
	
	public void RefreshLabels()
	{
		RefreshItemsCosts();
	}
	
	public void RefreshItemsCosts()
	{
		// Only Gems and Gold are compared with the snapshot; if both match, no card is recolored.
		if(previousGems == Singleton<cData>.Instance.PlayerData.Gems &&
			previousCoins == Singleton<cData>.Instance.PlayerData.Gold)
			return;
		
		int coins = 0;
		int diamonds = 0;
		previousGems = Singleton<cData>.Instance.PlayerData.Gems;
		previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
		
		rMarketItem item;
		foreach(rMarketItem itemRef in Singleton<cArmyMarket>.Instance.armyMarketRef.grid.GetComponentsInChildren<rMarketItem>())
		{
			item = itemRef;
			// Costs are parsed back from each card's label text rather than looked up in the
			// catalog. A cost of 0 keeps its label white.
			coins = GenericHelper.IntValue(item.coinsCount.text);
			diamonds = GenericHelper.IntValue(item.diamondsCount.text);
			
			// For example, a coin cost of 500 with Gold 300 and BankCoins 600 stays white, because
			// BankCoins covers it.
			if(coins > 0 && coins > Singleton<cData>.Instance.PlayerData.Gold && coins > Singleton<cData>.Instance.PlayerData.BankCoins)
			{
				GenericHelper.SetLessCurrencyTextColor(item.coinsCount);
			}
			else
			{
				item.coinsCount.color = Color.white;
			}
			if(diamonds > 0 && diamonds > Singleton<cData>.Instance.PlayerData.Gems)
			{
				GenericHelper.SetLessCurrencyTextColor(item.diamondsCount);
			}
			else
			{
				item.diamondsCount.color = Color.white;
			}
		}
		item = null;
	}	
}
