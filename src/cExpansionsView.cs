/*
 * Builds and refreshes the boosts list of the expansion market. OpenExpansionDlg activates the HUD
 * menu blocker and the expansion menu, and sets the localized tab text and the gold, gems and army
 * counters from cData. LoadBoosts then instantiates one "marketExpansionItem" prefab for each
 * eligible boost under the grid. All UI is reached through
 * cExpansions.Instance.expansionMarketRef, which must already be assigned. previousCoins and
 * previousGems snapshot the currency so that RefreshLabels recolours prices only after gold or
 * gems change. CloseTab empties the grid, and ReloadBoosts runs CloseTab followed by LoadBoosts.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class cExpansionsView : Singleton<cExpansionsView> {
	
	#region Declare and Initialize Variables

	public enum CurrentTab {
		None,
		boosts,
		expansions
	}
	
	/// <summary>
	/// CloseTab resets this to None.
	/// </summary>
	public CurrentTab currentTab;
	
	/// <summary>
	/// Gold and gems recorded at the last LoadBoosts or price recolour. RefreshItemsCosts compares
	/// against them to skip work when neither has changed.
	/// </summary>
	int previousCoins;
	int previousGems;

	protected cExpansionsView() {
	}
	
	#endregion Declare and Initialize Variables
	
	#region Open and Close Expansion Market Dlg
	
	/// <summary>
	/// Fills the boosts tab label from the "KEY_POTIONS" locale key.
	/// </summary>
	private void Initialize() {
		#region Boosts Tab
		Singleton<cLocale>.Instance.SetLabelString("KEY_POTIONS", Singleton<cExpansions>.Instance.expansionMarketRef.boostsTabLabel);
		#endregion Boosts Tab
	}
	
	public void OpenExpansionDlg() {
		NGUITools.SetActive(Singleton<cHUD>.Instance.hudRefs.menuBlocker, true);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.expansionMenu, true);
		// SelectTab depends on cExpansions.currentTab, which cExpansions.OpenExpansionDlg sets to
		// boosts before calling this.
		Singleton<cExpansions>.Instance.SelectTab();
		Initialize();
		Singleton<cExpansions>.Instance.expansionMarketRef.coinsLabel.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		Singleton<cExpansions>.Instance.expansionMarketRef.diamondsLabel.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
		Singleton<cExpansions>.Instance.expansionMarketRef.armyLabel.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();
		// LoadBoosts adds items without clearing the grid, so a second call without CloseTab
		// leaves both sets in place. ReloadBoosts pairs the two calls for that reason.
		LoadBoosts();						
		Singleton<cData>.Instance.GameData.currentUI = mGameData.UI.expansionsMarket;
	}
	
	#region Public Methods

	/// <summary>
	/// The three counters are rewritten on every call. Price colours change only if currency moved
	/// since the last snapshot.
	/// </summary>
	public void RefreshLabels() {
		Singleton<cExpansions>.Instance.expansionMarketRef.coinsLabel.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		Singleton<cExpansions>.Instance.expansionMarketRef.diamondsLabel.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
		Singleton<cExpansions>.Instance.expansionMarketRef.armyLabel.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();
		RefreshItemsCosts();
	}

	/// <summary>
	/// Order matters here. cMarket.CloseMarketMainDialog destroys marketRef's GameObject, so
	/// nothing may use marketRef after it, and it runs last.
	/// </summary>
	public void CloseExpansionDlg() {
		CloseTab();
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.expansionMenu, false);
		Singleton<cMarket>.Instance.CloseMarketMainDialog();
	}

	public void CloseTab() {
		// Walks the children from last to first. Unity's Destroy completes at the end of the
		// frame, so the destroyed children still exist until then.
		for(int t = Singleton<cExpansions>.Instance.expansionMarketRef.grid.transform.childCount - 1; t >= 0; t--) {
			Destroy(Singleton<cExpansions>.Instance.expansionMarketRef.grid.transform.GetChild(t).gameObject);
		}
		currentTab = CurrentTab.None;
	}

	#endregion Public Methods

	#region Boosts Market

	public void LoadBoosts() {
		previousGems = Singleton<cData>.Instance.PlayerData.Gems;
		previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
		// The x values of -260 for position and 260 for clipOffset cancel each other out. 260 also
		// matches cellWidth, the horizontal spacing the grid gives each item.
		Singleton<cExpansions>.Instance.expansionMarketRef.scroll.transform.localPosition = new Vector3(-260.0f, -20.0f, 0.0f);
		Singleton<cExpansions>.Instance.expansionMarketRef.scroll.clipOffset = new Vector2(260.0f, 0.0f);
		Singleton<cExpansions>.Instance.expansionMarketRef.grid.cellWidth = 260.0f;
		Singleton<cExpansions>.Instance.expansionMarketRef.grid.transform.localPosition = Vector3.zero;
		
		// Each value is cast to mIsoObjectExt, which throws if a value is another type. VIP items,
		// items with IsVisible 0 and item ID 289 are skipped.
		foreach(KeyValuePair<string, object> item in Singleton<cData>.Instance.GameData.BoostItems) {
			rMarketItem itemRefs = null;
			mIsoObjectExt ExtendedRef = (mIsoObjectExt)item.Value;
			if(ExtendedRef.IsVip)
				continue;
			if(ExtendedRef.IsVisible == 0)
				continue;
			if(ExtendedRef.ItemID == 289)
				continue;
			GameObject o = Instantiate(Resources.Load("marketExpansionItem")) as GameObject;
			itemRefs = o.GetComponent<rMarketItem>();

			itemRefs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(ExtendedRef, itemRefs.image);
			itemRefs.image.MakePixelPerfect();
			itemRefs.ItemId = ExtendedRef.ItemID;
			itemRefs.ItemType = ExtendedRef.ItemType;
			// Setting transform.parent keeps the world transform, so local scale and position are
			// reset afterwards to sit in grid space.
			o.transform.parent = Singleton<cExpansions>.Instance.expansionMarketRef.grid.transform;
			o.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			o.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			itemRefs.image.MakePixelPerfect();
			SetBoostItemData(itemRefs, ExtendedRef);
		}
		// Asks the UIGrid to lay out the new children on its next update.
		Singleton<cExpansions>.Instance.expansionMarketRef.grid.repositionNow = true;
	}

	/// <summary>
	/// Fills one item's name, description, lock state, owned count and price from the boost data
	/// and the player's level and currency.
	/// </summary>
	void SetBoostItemData(rMarketItem itemRefs, mIsoObjectExt item) {
		itemRefs.name.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
		itemRefs.description.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualShortDesc, item.ShortDesc);
		
		// Locked while the player's level is below UnlockLevel. For example, level 4 with
		// UnlockLevel 5 shows "5" with the image at alpha 0.6, while level 5 shows the item
		// unlocked.
		if(Singleton<cData>.Instance.PlayerData.Level < item.UnlockLevel) {
			NGUITools.SetActive(itemRefs.unlockedState, false);
			NGUITools.SetActive(itemRefs.lockedState, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_REQUIRES", itemRefs.unlockLevelRequiresLabel);
			Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", itemRefs.unlockLevel);
			itemRefs.unlockLevelCount.text = item.UnlockLevel.ToString();
			itemRefs.isLocked = true;
			itemRefs.image.alpha = 0.6f;
		} else {
			itemRefs.image.alpha = 1.0f;
			NGUITools.SetActive(itemRefs.unlockedState, true);
			NGUITools.SetActive(itemRefs.lockedState, false);

			// Coins, diamonds and the owned badge are hidden first, so only the branches below can
			// reveal them. A boost with neither Coins nor Diamonds above 0 shows no price.
			NGUITools.SetActive(itemRefs.coins, false);
			NGUITools.SetActive(itemRefs.diamonds, false);
			NGUITools.SetActive(itemRefs.ownedItems, false);
			itemRefs.isLocked = false;
			
			Dictionary<string, string> dict = new Dictionary<string, string>();
			// Fills the FMT_QUANTITY placeholder of "KEY_PACK_OF_QTY" with BoostCount.
			dict.Add("FMT_QUANTITY", item.BoostCount.ToString());
			itemRefs.boostCount.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_PACK_OF_QTY", dict);

			Singleton<cLocale>.Instance.SetLabelString("KEY_OWNED", itemRefs.ownedText);
			// BoostCode 2 reads ReGrowthBoostObject, 3 reads BoostEnergyObject and 4 reads
			// BoostStaminaObject. The badge appears only for a count above 0, and other codes
			// never show it.
			if(item.BoostCode == 2 && Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount > 0) {
				NGUITools.SetActive(itemRefs.ownedItems, true);
				itemRefs.ownedCount.text = Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount.ToString();
			} else if(item.BoostCode == 3 && Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount > 0) {
				NGUITools.SetActive(itemRefs.ownedItems, true);
				itemRefs.ownedCount.text = Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount.ToString();
			} else if(item.BoostCode == 4 && Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount > 0) {
				NGUITools.SetActive(itemRefs.ownedItems, true);
				itemRefs.ownedCount.text = Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount.ToString();
			}
			// A coin price takes precedence, so if Coins and Diamonds are both positive only coins
			// appear. A diamond price above Gems gets the less-currency colour; for example, 50
			// diamonds against 30 gems.
			if(item.Coins > 0) {
				NGUITools.SetActive(itemRefs.coins, true);
				itemRefs.coinsCount.text = item.Coins.ToString();
			} else if(item.Diamonds > 0) {
				NGUITools.SetActive(itemRefs.diamonds, true);
				itemRefs.diamondsCount.text = item.Diamonds.ToString();
				if(item.Diamonds > Singleton<cData>.Instance.PlayerData.Gems)
					GenericHelper.SetLessCurrencyTextColor(itemRefs.diamondsCount);
				else
					itemRefs.diamondsCount.color = Color.white;
			}
		}
	}

	/// <summary>
	/// Hides the menu and clears the blocker next frame, leaving the grid items in place.
	/// </summary>
	public void DisableExpansionView() {
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.expansionMenu, false);
	}

	/// <summary>
	/// Re-shows the blocker and menu without rebuilding the items.
	/// </summary>
	public void EnableExpansionView() {
		NGUITools.SetActive(Singleton<cHUD>.Instance.hudRefs.menuBlocker, true);
		NGUITools.SetActive(Singleton<cMarket>.Instance.marketRef.expansionMenu, true);
	}
	
	public void ReloadBoosts() {
		CloseTab();
		LoadBoosts();
	}
	
	/// <summary>
	/// Parses each item's price text back to an int. A coin price is marked short only when it
	/// exceeds both Gold and BankCoins; for example, price 500 with gold 300 and bank 600 stays
	/// white. A price that parses to 0 or less is always white.
	/// </summary>
	void RefreshItemsCosts() {
		if (previousGems == Singleton<cData>.Instance.PlayerData.Gems && previousCoins == Singleton<cData>.Instance.PlayerData.Gold)
			return;
		int coins = 0;
		int diamonds = 0;
		rMarketItem[] items = Singleton<cExpansions>.Instance.expansionMarketRef.grid.GetComponentsInChildren<rMarketItem>(); 
		
		// The snapshot is updated before recolouring, so a repeat call with unchanged currency
		// returns early.
		previousGems = Singleton<cData>.Instance.PlayerData.Gems;
		previousCoins = Singleton<cData>.Instance.PlayerData.Gold;
		
		foreach(rMarketItem item in items) {
			coins = GenericHelper.IntValue(item.coinsCount.text);
			diamonds = GenericHelper.IntValue(item.diamondsCount.text);
			if (coins > 0 && coins > Singleton<cData>.Instance.PlayerData.Gold && coins > Singleton<cData>.Instance.PlayerData.BankCoins)
				GenericHelper.SetLessCurrencyTextColor(item.coinsCount);
			else
				item.coinsCount.color = Color.white;
			if (diamonds > 0 && diamonds > Singleton<cData>.Instance.PlayerData.Gems)
				GenericHelper.SetLessCurrencyTextColor(item.diamondsCount);
			else
				item.diamondsCount.color = Color.white;
		}
	}
	#endregion Boosts Market
	
	#endregion Open and Close Expansion Market Dlg
}
