using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every market purchase starts here: it finds the catalog item, asks for the count where the
/// item stacks, checks the price against gold, gems and the vault, places a building on the map
/// before it is bought, and sends the purchase through cMarketServer. When the reply is in,
/// PurchaseComplete hands the bought item on to the screen it was bought from.
/// </summary>
public class cMarketPurchase : Singleton<cMarketPurchase>
{
	/// <summary>
	/// Results of CanPurchase: gold (or gems) cover the price; gold falls short but gold and the
	/// vault together cover it; neither does.
	/// </summary>
	public const int kMarketCanBuy = 1;
	public const int kMarketCanPurchaseFromVault = 2;
	public const int kMarketNotEnoughCurrency = 3;

	/// <summary>
	/// The count waiting for the vault dialog's answer.
	/// </summary>
	private int pendingCount;

	protected cMarketPurchase()
	{
	}

	/// <summary>
	/// Started by a tap on a market card (eMarketBaseItemClick, eMarketBoostExpandItemClick) and by
	/// the soldiers' buy button, which passes the soldier unit's type.
	/// </summary>
	public void BeginPurchase(int itemId, int itemType)
	{
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			TutorialItemSelected();
		}

		if (itemType == kServer.TYPE_THUG_UNIT)
		{
			Singleton<cBuySoldiersDlg>.Instance.ShowArmyPurchaseDialog(PurchaseSoldiers);
			return;
		}

		if (itemType == kServer.TYPE_HERO)
		{
			PurchaseHero(itemId);
			return;
		}

		mIsoObjectExt item = GetMarketItem(itemId, itemType);
		if (item == null)
		{
			return;
		}

		// Stacking items are bought in a chosen count; anything else is bought one at a time.
		if (itemType == kServer.TYPE_WEAPONS || itemType == kServer.TYPE_ARMOR)
		{
			Singleton<cMultiPurchaseDialog>.Instance.ShowWeaponPurchaseDialog(item, Purchase);
		}
		else if (itemType == kServer.TYPE_VEHICLE)
		{
			Singleton<cMultiPurchaseDialog>.Instance.ShowVehiclePurchaseDialog(item, Purchase);
		}
		else if (itemType == kServer.TYPE_BOOSTS)
		{
			Singleton<cMultiPurchaseDialog>.Instance.ShowBoostPurchaseDialog(item, Purchase);
		}
		else
		{
			Purchase(item, 1);
		}
	}

	/// <summary>
	/// Tells the tutorial that the card its purchase step points at was tapped.
	/// </summary>
	private void TutorialItemSelected()
	{
		switch (Singleton<cTutorialNew>.Instance.tutorialStep)
		{
		case cTutorialNew.TUTORIAL_STEP.PurchaseInfantryTent:
			Singleton<cTutorialNew>.Instance.InfantryTentSelected();
			break;
		case cTutorialNew.TUTORIAL_STEP.PurchaseSoldier:
			Singleton<cTutorialNew>.Instance.SoldierSelected();
			break;
		case cTutorialNew.TUTORIAL_STEP.PurchaseWeapon:
			Singleton<cTutorialNew>.Instance.WeaponSelected();
			break;
		case cTutorialNew.TUTORIAL_STEP.PurchaseArmour:
			Singleton<cTutorialNew>.Instance.ArmourSelected();
			break;
		case cTutorialNew.TUTORIAL_STEP.PurchaseMount:
			Singleton<cTutorialNew>.Instance.MountSelected();
			break;
		}
	}

	/// <summary>
	/// Checks one of item against the player's money. Coins are the price whenever the item has
	/// any; otherwise gems are, and the vault holds gold only. Not enough of either opens the
	/// need-currency dialog, so a caller has nothing left to do for that result.
	/// </summary>
	public int CanPurchase(mIsoObjectExt item)
	{
		return CanPurchase(item, 1);
	}

	private int CanPurchase(mIsoObjectExt item, int count)
	{
		mPlayer player = Singleton<cData>.Instance.PlayerData;
		if (item.Coins > 0)
		{
			int price = item.Coins * count;
			if (player.Gold >= price)
			{
				return kMarketCanBuy;
			}
			// Example: price 500, gold 300 and 250 in the vault can be paid from the vault.
			if (player.Gold + player.BankCoins >= price)
			{
				return kMarketCanPurchaseFromVault;
			}
			Singleton<cNeedCurrency>.Instance.ShowNeedCoinsDlg(false);
			return kMarketNotEnoughCurrency;
		}

		if (player.Gems >= item.Diamonds * count)
		{
			return kMarketCanBuy;
		}
		Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
		return kMarketNotEnoughCurrency;
	}

	/// <summary>
	/// Buys count of item once the price is covered; the vault route asks first through the vault
	/// dialog. Also the callback of the count dialogs.
	/// </summary>
	public void Purchase(mIsoObjectExt item, int count)
	{
		int canPurchase = CanPurchase(item, count);
		if (canPurchase == kMarketCanBuy)
		{
			Singleton<cData>.Instance.GameData.PurchaseFromVault = 0;
			StartPurchase(item, count);
		}
		else if (canPurchase == kMarketCanPurchaseFromVault)
		{
			pendingCount = count;
			if (count > 1)
			{
				Singleton<cVaultDialogView>.Instance.ShowBulkPurchase(item, count, PurchaseFromVault);
			}
			else
			{
				Singleton<cVaultDialogView>.Instance.Show(item, PurchaseFromVault);
			}
		}
	}

	public void PurchaseFromVault(mIsoObjectExt item)
	{
		PurchaseFromVault(item, pendingCount);
	}

	public void PurchaseFromVault(mIsoObjectExt item, int count)
	{
		Singleton<cData>.Instance.GameData.PurchaseFromVault = 1;
		StartPurchase(item, count);
	}

	/// <summary>
	/// The purchase is made on a copy of the catalog object, which then becomes the player's
	/// object. Objects that stand on the map are placed first and bought when the player confirms
	/// the place, so the request carries where they stand; the rest are bought at once.
	/// </summary>
	private void StartPurchase(mIsoObjectExt item, int count)
	{
		mIsoObjectExt newObject = new mIsoObjectExt();
		newObject = newObject.Clone(item);
		newObject.InstanceId = null;
		newObject.OwnedCount = count;
		newObject.IsStored = false;

		if (IsPlacedOnMap(newObject))
		{
			// The market closes while the object is being placed.
			if (Singleton<cMarket>.Instance.isOpen)
			{
				if (Singleton<cMarket>.Instance.currentMarket == cMarket.MarketType.baseMarket)
				{
					Singleton<cBase>.Instance.CloseBaseDlg();
				}
				else if (Singleton<cMarket>.Instance.currentMarket == cMarket.MarketType.armyMarket)
				{
					Singleton<cVehicles>.Instance.PopAndClose();
				}
				Singleton<cMarket>.Instance.CloseMarketMainDialog();
			}
			Singleton<cIso>.Instance.AddObjectForPlacement(newObject, PlacedObjectConfirmed);
		}
		else
		{
			Singleton<SNSLoader>.Instance.Show(false);
			Singleton<cMarketServer>.Instance.DoPurchase(newObject, Singleton<cData>.Instance.GameData.PurchaseFromVault, count);
		}
	}

	private void PlacedObjectConfirmed(mIsoObjectExt placedObject)
	{
		Singleton<cTutorialNew>.Instance.ObjectPlacedOnIso();
		Singleton<cIsoUI>.Instance.PurchaseStart(placedObject);
		Singleton<cMarketServer>.Instance.DoPurchase(placedObject, Singleton<cData>.Instance.GameData.PurchaseFromVault, placedObject.OwnedCount);
	}

	public void PurchaseSoldiers(int count)
	{
		mIsoObjectExt soldierUnit = new mIsoObjectExt();
		soldierUnit = soldierUnit.Clone(Singleton<cData>.Instance.PlayerData.SoldierUnit);
		// Soldiers are priced by the game settings, not by the unit's catalog entry.
		soldierUnit.Coins = Singleton<cData>.Instance.GameData.SoldierPrice;
		soldierUnit.Diamonds = 0;
		Purchase(soldierUnit, count);
	}

	/// <summary>
	/// VIP heroes are paid in gems and bought through cHeroPurchaseServer, which reopens the VIP
	/// market when the hero has arrived.
	/// </summary>
	private void PurchaseHero(int heroId)
	{
		mHeroBase hero = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, heroId.ToString());
		if (hero == null)
		{
			return;
		}
		if (Singleton<cData>.Instance.PlayerData.Gems < hero.Gems)
		{
			Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
			return;
		}
		Singleton<cHeroPurchaseServer>.Instance.PurchaseHero(heroId);
	}

	/// <summary>
	/// Called by cMarketServer with the bought item, its instance id, time stamp and owned count
	/// already taken from the reply, and the player's data updated.
	/// </summary>
	public void PurchaseComplete(mIsoObjectExt item, int count)
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cData>.Instance.GameData.PurchaseFromVault = 0;
		int itemType = item.ItemType;

		if (itemType == kServer.TYPE_THUG_UNIT)
		{
			Singleton<cAudioUtilities>.Instance.PlaySfxBuySoldier();
			Singleton<cSoldiers>.Instance.PurchaseComplete(count);
		}
		else if (itemType == kServer.TYPE_REGION)
		{
			Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
			Singleton<cIso>.Instance.addToCurrentPlayerInventory(item);
			Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, 1);
			Singleton<cDominion>.Instance.CancelDialogClicked();
			// Open again refreshes the panel, and the bought region is then switched to.
			Singleton<cDominion>.Instance.Open();
			Singleton<cDominion>.Instance.RegionBtnClicked();
		}
		else if (IsPlacedOnMap(item))
		{
			Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
			Singleton<cIsoUI>.Instance.PurchaseComplete(item);
			Singleton<cIso>.Instance.addToCurrentPlayerInventory(item);
			if (itemType == kServer.TYPE_FARM_PLOTS)
			{
				Singleton<cFarming>.Instance.AddFarmPlot(item);
			}
			if (GenericHelper.IsStackableobject(item))
			{
				Singleton<cData>.Instance.PlayerData.ItemCounterDic.Create(item.ItemID, item.OwnedCount);
			}
			else
			{
				Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(item.ItemID, 1);
			}
		}
		else
		{
			Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
			if (itemType == kServer.TYPE_BOOSTS)
			{
				UpdateBoostObject(item);
			}
			Singleton<cInventory>.Instance.AddItemToInventory(item);

			if (itemType == kServer.TYPE_WEAPONS)
			{
				Singleton<cWeapons>.Instance.WeaponsPurchasedOrSold(item.ItemID, item.OwnedCount, item.MaxCount);
			}
			else if (itemType == kServer.TYPE_ARMOR)
			{
				Singleton<cArmours>.Instance.ArmoursPurchasedOrSold(item.ItemID, item.OwnedCount, item.MaxCount);
			}
			else if (itemType == kServer.TYPE_BOOSTS && Singleton<cMarket>.Instance.currentMarket == cMarket.MarketType.expansionMarket)
			{
				Singleton<cExpansions>.Instance.ReloadBoosts();
			}
		}

		Singleton<cGoalsUpdate>.Instance.Update_GOAL_BUY_MKT(item);
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_BUY_MKT_BY_TYPE(item.ItemID, itemType);
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_BUY_MKT_BY_RANGE(item.ItemID, item.Reputation);

		if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.ObjectPurchased();
		}

		if (Singleton<cMarket>.Instance.isOpen)
		{
			Singleton<cMarket>.Instance.RefreshLabels();
		}
		Singleton<cHUD>.Instance.RefreshHudLabels();
	}

	/// <summary>
	/// The server refused the purchase (not enough money on its side): a placed object leaves the
	/// map's progress bar, and the player is told.
	/// </summary>
	public void PurchaseFailed(mIsoObjectExt item)
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cData>.Instance.GameData.PurchaseFromVault = 0;
		if (item != null && IsPlacedOnMap(item))
		{
			Singleton<cIsoUI>.Instance.DestroyPurchaseProgressBar(item);
		}
		Singleton<cCommonDialog>.Instance.Show("KEY_OOPS", "KEY_LOST_COINS", cCommonDialog.dialogButtonType.Ok, null);
	}

	/// <summary>
	/// Buildings, defences, decorations, floors, farm plots and mounts stand on the map; weapons,
	/// armour, boosts, expansions, soldiers and regions do not.
	/// </summary>
	private bool IsPlacedOnMap(mIsoObjectExt item)
	{
		int itemType = item.ItemType;
		return itemType == kServer.TYPE_DECOR || itemType == kServer.TYPE_DEFENSE || itemType == kServer.TYPE_GROUNDS
			|| itemType == kServer.TYPE_REAL_ESTATE || itemType == kServer.TYPE_FARM_PLOTS || itemType == kServer.TYPE_VEHICLE;
	}

	/// <summary>
	/// The boosts cLoading keeps apart (by boost code) follow the bought stack.
	/// </summary>
	private void UpdateBoostObject(mIsoObjectExt item)
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		mIsoObjectExt boost = null;
		if (item.BoostCode == kBoostType.INSTASAB)
			boost = gameData.InstaGrowthBoostObject;
		else if (item.BoostCode == kBoostType.REGROW)
			boost = gameData.ReGrowthBoostObject;
		else if (item.BoostCode == kBoostType.RECHARGE)
			boost = gameData.BoostEnergyObject;
		else if (item.BoostCode == kBoostType.CHARGE)
			boost = gameData.BoostStaminaObject;

		if (boost != null)
		{
			boost.OwnedCount = item.OwnedCount;
			boost.InstanceId = item.InstanceId;
			boost.TimeStamp = item.TimeStamp;
		}
	}

	/// <summary>
	/// The catalog object the market shows for itemId, from the game data's list for its type,
	/// else made from the live catalog.
	/// </summary>
	private mIsoObjectExt GetMarketItem(int itemId, int itemType)
	{
		mGameData gameData = Singleton<cData>.Instance.GameData;
		Dictionary<string, object> items = null;
		if (itemType == kServer.TYPE_DECOR)
			items = gameData.DecorItems;
		else if (itemType == kServer.TYPE_DEFENSE)
			items = gameData.DefenseItems;
		else if (itemType == kServer.TYPE_GROUNDS)
			items = gameData.GroundsItems;
		else if (itemType == kServer.TYPE_REAL_ESTATE || itemType == kServer.TYPE_FARM_PLOTS)
			items = gameData.RealEstateItems;
		else if (itemType == kServer.TYPE_WEAPONS)
			items = gameData.WeaponItems;
		else if (itemType == kServer.TYPE_ARMOR)
			items = gameData.ArmorItems;
		else if (itemType == kServer.TYPE_VEHICLE)
			items = gameData.VehicleItems;
		else if (itemType == kServer.TYPE_EXPAND)
			items = gameData.ExpansionItems;
		else if (itemType == kServer.TYPE_BOOSTS)
			items = gameData.BoostItems;

		mIsoObjectExt item = null;
		if (items != null)
		{
			item = GenericHelper.GetValue(items, itemId.ToString()) as mIsoObjectExt;
		}
		// VIP items are kept apart from the market lists.
		if (item == null)
		{
			item = GenericHelper.GetValue(gameData.VipItems, itemId.ToString()) as mIsoObjectExt;
		}
		if (item == null)
		{
			Dictionary<string, object> catalogItem = GenericHelper.GetValue(gameData.LiveCatalogDictionary, itemId.ToString()) as Dictionary<string, object>;
			if (catalogItem != null)
			{
				item = new mIsoObjectExt(catalogItem, itemId);
			}
		}
		return item;
	}
}
