using System.Linq;
using Unibill;
using UnityEngine;
using Xunit;

// J39–J46: the market, gems bought in the store, pending purchases, gold for gems, item packs, VIP,
// boosts and the vault, each from the program's start against the game-server stand-in. The store
// answers unpaid; only a test's own Unibiller.CompletePurchase makes a purchase go through.
public class MarketTests : GameTest
{
	private GameServerPlayer player;

	// Starts the game as a player past the tutorial.
	private void LoadPastTutorial()
	{
		player = LoadPastTutorialAfter(null);
	}

	private static GameObject Opened(string name)
	{
		return EngineLoop.SceneObjects().Last(g => g.name == name + "(Clone)");
	}

	private static string DialogText()
	{
		return Opened("CommonDialog").GetComponent<rCommonDlg>().text.text;
	}

	// The premium market opened from the HUD's gems (or coins) counter.
	private rPremiumMarket OpenPremiumMarket(bool gold)
	{
		ClickHud(gold ? "CoinsClicked" : "DiamondsClicked");
		return Opened("PremiumMarketPrefab").GetComponent<rPremiumMarket>();
	}

	// The market opened from the HUD's menu button: the item pack on offer opens over it, and its close
	// button leaves the market's menu.
	private static cMarket OpenMarket()
	{
		ClickHud("MenuBtnClicked");
		Assert.True(Singleton<cItemPack>.Instance.IsOpen);
		Click(Singleton<cItemPackView>.Instance.itemPackView, "CloseButtonTapped");
		Assert.True(Singleton<cPlayerPrefs>.Instance.IsItemPackRemovedFromMarket);
		return Singleton<cMarket>.Instance;
	}

	[Fact]
	public void J40_GemsBoughtInTheStoreAreGrantedByTheServerWithTheVipTier()
	{
		LoadPastTutorial();
		rPremiumMarket market = OpenPremiumMarket(false);
		Assert.Equal("Bag of Gems", market.gemsItem3.GetComponent<rPremiumItem>().itemName.text);
		// Each card shows its product's store price, the price the server sends (i3413).
		Assert.Equal("$9.99", market.gemsItem3.GetComponent<rPremiumItem>().itemLocalisedPrice.text);
		Assert.Equal("$0.99", market.gemsItem1.GetComponent<rPremiumItem>().itemLocalisedPrice.text);

		// The store answers unpaid: nothing is sent, nothing granted.
		UICamera.Notify(market.gemsItem3, "OnClick", null);
		EngineLoop.RunFrames(5);
		Assert.Equal(0, RequestCount("POST dap/f"));
		Assert.Equal(20, Data.Gems);

		// The test's own purchase: the receipt is confirmed by dap/f, which grants 120 gems and VIP tier 1.
		Unibiller.CompletePurchase("gems.pack3", "receipt-1", "tran-1");
		RunUntil(() => Data.Gems == 140);
		Assert.Equal(1, RequestCount("POST dap/f"));
		Assert.Equal(140, player.Gems);
		Assert.Equal(1, Data.VipTier);
		Assert.Equal(9, Data.TotalSpending);
		Assert.Equal("140", market.userGemsLbl.text);
		Assert.Equal("You purchased 120 gems", DialogText());
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);
		AssertNoException();
	}

	[Fact]
	public void J40_PrepModeRefusesAGemPurchaseBeforeTheStore()
	{
		LoadPastTutorial();
		rPremiumMarket market = OpenPremiumMarket(false);
		Singleton<cData>.Instance.GameData.IsPrepModeON = true;

		UICamera.Notify(market.gemsItem1, "OnClick", null);
		EngineLoop.RunFrames(5);

		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_PREP_MODE_DESC"), DialogText());
		Assert.Equal(string.Empty, Singleton<cPlayerPrefs>.Instance.PurchasingProductInfo ?? string.Empty);
		Assert.Equal(0, RequestCount("POST dap/f"));
		AssertNoException();
	}

	[Fact]
	public void J40_AReceiptTheServerCannotConfirmGrantsNothingAndIsDropped()
	{
		LoadPastTutorial();
		OpenPremiumMarket(false);

		Unibiller.CompletePurchase("gems.pack1", string.Empty, "tran-2");
		RunUntil(() => Singleton<cErrorHandler>.Instance.connectionError);

		Assert.Equal(1, RequestCount("POST dap/f"));
		Assert.Equal(20, player.Gems);
		Assert.Equal(20, Data.Gems);
		// The request's error callback (cInAppServer.PurchaseFailed) drops the receipt.
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);
	}

	// The check the start makes once billing is initialised: the next start sends the purchase again, and
	// its reply reaches the HUD once the map is there.
	[Fact]
	public void J41_APendingPurchaseIsSentAgainAtTheNextStartAndCleared()
	{
		LoadPastTutorial();
		// The store's purchase was stored as pending, and its confirmation was lost.
		Singleton<cInappHelper>.Instance.AddPendingPurchase("gems.pack1", "receipt-3", "tran-3");
		EngineLoop.Reset();
		Load();
		RunUntil(() => Data.Gems == 30 && Singleton<cPlayerPrefs>.Instance.PendingPurchase == null);

		Assert.Equal(1, RequestCount("POST dap/f"));
		Assert.Equal(30, player.Gems);
		Assert.Equal("30", Singleton<cHUD>.Instance.hudRefs.diamonds.text);
		AssertNoException();
	}

	[Fact]
	public void J41_APendingPurchaseAlreadyRetriedIsDroppedUnsent()
	{
		LoadPastTutorial();
		Singleton<cInappHelper>.Instance.AddPendingPurchase("gems.pack1", "receipt-4", "tran-4");
		Singleton<cPlayerPrefs>.Instance.IcrementPurchaseRetryCountByOne();

		EngineLoop.Reset();
		Load();
		EngineLoop.RunFrames(5);

		Assert.Equal(0, RequestCount("POST dap/f"));
		Assert.Equal(20, Data.Gems);
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);
	}

	[Fact]
	public void J42_GoldIsBoughtWithGems()
	{
		LoadPastTutorial();
		rPremiumMarket market = OpenPremiumMarket(true);

		UICamera.Notify(market.goldItem1, "OnClick", null);
		RunUntil(() => Data.Gold == 2000);

		Assert.Contains("GET lc/f/" + player.UniqueId + "/5101", server.Requests);
		Assert.Equal(15, Data.Gems);
		Assert.Equal(15, player.Gems);
		Assert.Equal("2000", market.userGoldLbl.text);
		Assert.Equal("You purchased 1000 gold", DialogText());

		// The dialog closed, the gems tab, the gold tab again, then the market's close.
		Click(Opened("CommonDialog"), "CommonDialogButtonTapped");
		Click(market.gameObject, "GemsTabClicked");
		Assert.True(market.GemsMarket.activeSelf);
		Assert.False(market.GoldMarket.activeSelf);
		Click(market.gameObject, "GoldTabClicked");
		Assert.True(market.GoldMarket.activeSelf);
		Assert.False(market.GemsMarket.activeSelf);
		Click(market.gameObject, "Close");
		EngineLoop.RunFrames(1);
		Assert.False(Singleton<cPremiumMarketView>.Instance.isOpen);
		Assert.True(market == null);
		Assert.True(Singleton<cHUD>.Instance.hudRefs.hudContainer.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void J39_TheMarketMenuOpensEachSectionAndBackReturnsToIt()
	{
		LoadPastTutorial();
		cMarket market = OpenMarket();
		Assert.Equal(cMarket.MarketType.mainDialog, market.currentMarket);
		Assert.True(market.marketRef.marketMenu.activeSelf);

		GameObject menu = market.marketRef.marketMenu;
		Click(menu, "ArmyClicked");
		Assert.Equal(cMarket.MarketType.armyMarket, market.currentMarket);
		Assert.False(market.marketRef.marketMenu.activeSelf);
		Click(market.marketRef.armyMenu, "Back");
		Assert.Equal(cMarket.MarketType.mainDialog, market.currentMarket);
		Assert.True(market.marketRef.marketMenu.activeSelf);

		Click(menu, "BaseClicked");
		Assert.Equal(cMarket.MarketType.baseMarket, market.currentMarket);
		Click(market.marketRef.baseMenu, "Back");
		Click(menu, "BoostsClicked");
		Assert.Equal(cMarket.MarketType.expansionMarket, market.currentMarket);
		Click(market.marketRef.expansionMenu, "Back");
		Click(menu, "VipClicked");
		Assert.Equal(cMarket.MarketType.vipMarket, market.currentMarket);
		Assert.True(Singleton<cVip>.Instance.isOpen);
		// At tier 0 the dialog shows, and the back key closes it to the market's menu.
		Assert.True(Singleton<cVip>.Instance.vipMarketRefs.gameObject.activeInHierarchy);
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(1);
		Assert.False(Singleton<cVip>.Instance.isOpen);
		Assert.Equal(cMarket.MarketType.mainDialog, market.currentMarket);
		Click(menu, "DiamondsClicked");
		Assert.True(Singleton<cPremiumMarketView>.Instance.isOpen);

		// The premium market hides the menu: the back key brings it back, and its close button closes.
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(1);
		Click(menu, "Close");
		EngineLoop.RunFrames(2);
		Assert.False(market.isOpen);
		Assert.Equal(cMarket.MarketType.none, market.currentMarket);
		AssertNoException();
	}

	[Fact]
	public void J43_AnItemPackBoughtInTheStoreBringsItsGemsItemsAndHero()
	{
		LoadPastTutorial();
		Assert.Equal(7001, Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.ItemID);
		// The pack opens over the market from the HUD's menu button, with its five reward cards.
		ClickHud("MenuBtnClicked");
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_GEMS"), Singleton<cItemPackView>.Instance.itemPackPanelRef.itemRewardList[0].itemNameLabel.text);
		GameObject pack = Singleton<cItemPackView>.Instance.itemPackView;

		// Unpaid: nothing is sent.
		Click(pack, "BuyButtonTapped");
		EngineLoop.RunFrames(5);
		Assert.Equal(0, RequestCount("POST dap/f"));

		Click(pack, "BuyButtonTapped");
		Unibiller.CompletePurchase("itempack.7001", "receipt-5", "tran-5");
		RunUntil(() => Data.Gems == 70);

		Assert.Contains(7001, player.ItemPacksBought);
		Assert.Contains(Data.HeroDictionary.Values, h => h.HeroID == 2002);
		Assert.Equal(2, Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount);
		Assert.Equal(1, Data.VipTier);
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);

		// The reward panel shows the gems, the hero and the two items in turn, each closed by its button once shown.
		rItemPackBoughtPanel panel = Object.FindObjectOfType<rItemPackBoughtPanel>();
		foreach (UIButton close in new[] { panel.rewardGemCloseButton, panel.rewardHeroCloseButton, panel.rewardItemCloseButton, panel.rewardItemCloseButton })
		{
			RunUntil(() => close.isEnabled);
			UICamera.Notify(close.gameObject, "OnClick", null);
		}
		EngineLoop.RunFrames(2);
		Assert.True(panel == null);
		AssertNoException();
	}

	[Fact]
	public void J43_AnExpiredItemPackIsRefusedAndGrantsNothing()
	{
		LoadPastTutorial();
		player.ItemPackEnds[7001] = 0;

		ClickHud("MenuBtnClicked");
		Click(Singleton<cItemPackView>.Instance.itemPackView, "BuyButtonTapped");
		Unibiller.CompletePurchase("itempack.7001", "receipt-6", "tran-6");
		RunUntil(() => RequestCount("POST dap/f") == 1 && !Singleton<cInAppServer>.Instance.dapInProgress);

		Assert.False(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.EnableItemPack);
		Assert.Equal(20, Data.Gems);
		Assert.Empty(player.Heroes);
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);
		AssertNoException();
	}

	[Fact]
	public void J44_AVipHeroIsBoughtWithGemsOnceTheTierIsReached()
	{
		LoadPastTutorial();
		// Tier 1 and 140 gems, from the store.
		Unibiller.CompletePurchase("gems.pack3", "receipt-7", "tran-7");
		RunUntil(() => Data.VipTier == 1);

		Click(OpenMarket().marketRef.marketMenu, "VipClicked");
		Assert.Equal(5, GenericHelper.GetInt("i3249", Singleton<cVip>.Instance.vipCurrentTierDict));
		rVipMarket dialog = Singleton<cVip>.Instance.vipMarketRefs;
		UICamera.Notify(dialog.vipMarketTab.gameObject, "OnClick", null);
		EngineLoop.RunFrames(1);

		UICamera.Notify(dialog.marketGrid.GetComponentsInChildren<rMarketItem>().Single(c => c.ItemId == 2004).gameObject, "OnClick", null);
		RunUntil(() => Data.Gems == 110);

		Assert.Contains("GET dph/f/" + player.UniqueId + "/2004/1", server.Requests);
		Assert.Contains(Data.HeroDictionary.Values, h => h.HeroID == 2004);
		Assert.Equal(1, Data.VipHeroCountDictionary[2004]);
		Assert.Equal(cVip.CurrentTab.vipMarket, Singleton<cVip>.Instance.currentTab);

		// A second one is counted too.
		UICamera.Notify(dialog.marketGrid.GetComponentsInChildren<rMarketItem>().Single(c => c.ItemId == 2004).gameObject, "OnClick", null);
		RunUntil(() => Data.Gems == 80);
		Assert.Equal(2, Data.HeroDictionary.Values.Count(h => h.HeroID == 2004));
		Assert.Equal(2, Data.VipHeroCountDictionary[2004]);
		Assert.False(Singleton<SNSLoader>.Instance.isShowing);

		// The powers tab, then the dialog's close.
		UICamera.Notify(dialog.vipDetailTab.gameObject, "OnClick", null);
		Assert.Equal(cVip.CurrentTab.vipReward, Singleton<cVip>.Instance.currentTab);
		Assert.Equal("tabSelected", dialog.vipDetailTab.normalSprite);
		UICamera.Notify(dialog.transform.Find("closeBtn").gameObject, "OnClick", null);
		Assert.False(Singleton<cVip>.Instance.isOpen);
		Assert.Null(Singleton<cVipView>.Instance.vipDialog);
		AssertNoException();
	}

	[Fact]
	public void J44_AVipHeroAboveThePlayersTierIsLocked()
	{
		LoadPastTutorial();
		Click(OpenMarket().marketRef.marketMenu, "VipClicked");
		rVipMarket dialog = Singleton<cVip>.Instance.vipMarketRefs;
		UICamera.Notify(dialog.vipMarketTab.gameObject, "OnClick", null);
		EngineLoop.RunFrames(1);

		UICamera.Notify(dialog.marketGrid.GetComponentsInChildren<rMarketItem>().Single(c => c.ItemId == 2004).gameObject, "OnClick", null);
		EngineLoop.RunFrames(5);

		Assert.Equal(0, RequestCount("GET dph/f"));
		Assert.Equal(20, Data.Gems);
		AssertNoException();
	}

	[Fact]
	public void J45_AnEnergyPotionBoughtInTheBoostsMarketIsOwned()
	{
		// No item pack on offer: the market opens on its menu, whose item pack icon, hidden, takes no tap.
		player = LoadPastTutorialAfter(p => p.ItemPackEnds[7001] = 0);
		ClickHud("MenuBtnClicked");
		Click(Singleton<cMarket>.Instance.marketRef.gameObject, "ItemPackTapped");
		Assert.False(Singleton<cItemPack>.Instance.IsOpen);
		Click(Singleton<cMarket>.Instance.marketRef.marketMenu, "BoostsClicked");

		GameObject card = EngineLoop.SceneObjects().Last(g => g.name == "marketExpansionItem(Clone)" && g.GetComponent<rMarketItem>().ItemId == 5003);
		EngineLoop.RunFrames(1);
		UICamera.Notify(card, "OnClick", null);
		Click(Opened("MultiPurchaseDlg"), "Buy");
		RunUntil(() => Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount == 1);

		Assert.Equal(1, RequestCount("GET dp/f/" + player.UniqueId + "/5003/1/"));
		Assert.Equal(15, Data.Gems);
		Assert.Equal(15, player.Gems);
		AssertNoException();
	}

	[Fact]
	public void J46_TheVaultShowsItsGoldAndPaysWhatTheGoldAtHandLacks()
	{
		LoadPastTutorial();
		// The next start: level 2 (weapon 4002 unlocks), 100 gold at hand and 1000 in the vault.
		player.Coins = 100;
		player.BankCoins = 1000;
		player.Level = 2;
		EngineLoop.Reset();
		Load();
		Singleton<cTutorialNew>.Instance.isTutorialCompleted = true;

		ClickHud("VaultClicked");
		rVaultGold vault = Opened("VaultDlg").GetComponent<rVaultGold>();
		Assert.Equal("100", vault.goldCount.text);
		Assert.Equal("1000", vault.vaultedGoldCount.text);
		UICamera.Notify(vault.closeBtn.gameObject, "OnClick", null);

		// A weapon of 300 gold from the army market: the vault pays the 200 missing, once the player
		// says yes.
		cMarket market = OpenMarket();
		Click(market.marketRef.marketMenu, "ArmyClicked");
		Click(market.marketRef.armyMenu, "WeaponsTabClicked");
		EngineLoop.RunFrames(2);
		UICamera.Notify(Object.FindObjectsOfType<rMarketItem>().First(c => c.ItemId == 4002).gameObject, "OnClick", null);
		Click(Opened("MultiPurchaseDlg"), "Buy");
		Assert.Equal(0, RequestCount("GET dp/f"));
		Click(Opened("YesNoDialog"), "YesButtonTapped");
		RunUntil(() => Data.BankCoins == 800);

		Assert.Equal(1, RequestCount("GET dp/f/" + player.UniqueId + "/4002/1/"));
		Assert.EndsWith("/1", server.Requests.Last(r => r.StartsWith("GET dp/f")));
		Assert.Equal(0, Data.Gold);
		Assert.Equal(800, player.BankCoins);
		AssertNoException();
	}
	// The vault opened from the HUD, the amount typed in its field.
	private rVaultGold OpenVault(int amount)
	{
		ClickHud("VaultClicked");
		rVaultGold vault = Opened("VaultDlg").GetComponent<rVaultGold>();
		vault.amountInput.value = amount.ToString();
		return vault;
	}

	[Fact]
	public void J46_ADepositAndAWithdrawalMoveTheGoldAndCountTheirGoals()
	{
		LoadPastTutorial();
		int gold = Data.Gold;
		rVaultGold vault = OpenVault(300);
		Assert.Equal("KEY_DEPOSIT_FEE 10%", vault.depositFeeLbl.text);

		// 300 in: the vault keeps the deposit charge, 10%.
		UICamera.Notify(vault.depositBtn.gameObject, "OnClick", null);
		RunUntil(() => Data.BankCoins == 270);
		Assert.Equal(gold - 300, Data.Gold);
		Assert.Equal("270", vault.vaultedGoldCount.text);
		Assert.Equal(270, player.BankCoins);

		// 100 out, whole.
		vault.amountInput.value = "100";
		UICamera.Notify(vault.withdrawBtn.gameObject, "OnClick", null);
		RunUntil(() => Data.BankCoins == 170);
		Assert.Equal(gold - 200, Data.Gold);
		Assert.Equal(gold - 200, player.Coins);
		Assert.Equal((gold - 200).ToString(), vault.goldCount.text);

		// The deposit goal (200) and the withdraw goal (100) heard of each and are paid.
		RunUntil(() => player.GoalsPaid.Contains(6004) && player.GoalsPaid.Contains(6005));
		Assert.Equal(2, Singleton<cGoals>.Instance.goalsModel.completedGoals.Count(g => g.itemId == 6004 || g.itemId == 6005));
		UICamera.Notify(vault.closeBtn.gameObject, "OnClick", null);
		Assert.False(Singleton<cVaultGold>.Instance.isOpen);
		AssertNoException();
	}

	[Fact]
	public void J46_AnAmountAboveWhatIsHeldIsRefusedBeforeAnythingIsSent()
	{
		LoadPastTutorial();
		rVaultGold vault = OpenVault(Data.Gold + 1);
		UICamera.Notify(vault.depositBtn.gameObject, "OnClick", null);
		Assert.Equal("KEY_LOST_COINS", DialogText());

		// The vault is empty: nothing to withdraw.
		vault.amountInput.value = "1";
		UICamera.Notify(vault.withdrawBtn.gameObject, "OnClick", null);
		EngineLoop.RunFrames(10);
		Assert.Equal(0, RequestCount("GET bank/"));
		Assert.Equal(0, player.BankCoins);
		AssertNoException();
	}
}
