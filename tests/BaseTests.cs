using System.Linq;
using UnityEngine;
using Xunit;

// J08-J16: the player's base (buy and place, inspect, income, upgrade, sell, rearrange, dominions,
// inventory, spying), from the start against the game-server stand-in.
public class BaseTests : GameTest
{
	private const int BUILDING = 3001;

	private string uid;
	private GameServerPlayer player;

	// Starts the game for a player past the tutorial: a second launch once the first has registered,
	// with the server's state of the player seeded in between.
	private void LoadPastTutorial(System.Action<GameServerPlayer> seed = null)
	{
		Load();
		if (seed != null)
		{
			seed(server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID)));
		}
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		Load();
		Assert.False(Singleton<cTutorialNew>.Instance.IsTutorialMode());
		uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		player = server.Player(uid);
	}

	// The market's buildings, as the HUD's market button and the market's Base button open them.
	private static void OpenBuildings()
	{
		ClickHud("MenuBtnClicked");
		Click(Singleton<cMarket>.Instance.marketRef.marketMenu, "BaseClicked");
		EngineLoop.RunFrames(10);
	}

	// A click on the market card of itemId.
	private static void TapMarketItem(int itemId)
	{
		UICamera.Notify(Object.FindObjectsOfType<rMarketItem>().First(c => c.ItemId == itemId).gameObject, "OnClick", null);
	}

	// A click on a button of the tapped object's dialog, or of the placing dialog, which shows while a bought or
	// restored object is placed.
	private static void IsoDlg(System.Func<rIsoDlgBtn, UIButton> button, bool placing = false)
	{
		rHUD hud = Singleton<cHUD>.Instance.hudRefs;
		UICamera.Notify(button((placing ? hud.isoDlgPrePurchase : hud.isoDlgObjTapped).GetComponent<rIsoDlgBtn>()).gameObject, "OnClick", null);
	}

	// A building the player owns at (10, 10), collected ago seconds ago.
	private static void SeedBuilding(GameServerPlayer p, int ago)
	{
		p.Inventory["b1"] = new GameServerItem { ItemId = BUILDING, X = 10, Y = 10, TimeStamp = Now() - ago };
	}

	// Defence 1 (3401, 400 coins, 3 levels) at (10, 10), at the level given.
	private static void SeedDefence(GameServerPlayer p, int level)
	{
		p.Inventory["d1"] = new GameServerItem { ItemId = 3401, X = 10, Y = 10, TimeStamp = Now(), UpgradeLevel = level };
	}

	private static int Now()
	{
		return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	private static mIsoObjectExt Placed(string instanceId)
	{
		return Singleton<cIso>.Instance.objectsArray.FirstOrDefault(o => o.InstanceId == instanceId);
	}

	// A click on an inventory cell, which the cell's eInventoryItem takes.
	private static void Click(GameObject cell)
	{
		EngineLoop.RunFrames(1);
		UICamera.Notify(cell, "OnClick", null);
	}

	private int ServerRequests(string prefix)
	{
		return server.Requests.Count(r => r.StartsWith("GET " + prefix) || r.StartsWith("POST " + prefix));
	}

	// Buys a building and places it where cIso put it (turned first, if asked); returns it once the server's
	// reply is in.
	private mIsoObjectExt BuyBuilding(bool rotate = false)
	{
		OpenBuildings();
		TapMarketItem(BUILDING);
		if (rotate) IsoDlg(d => d.rotateBtnUIButton, true);
		IsoDlg(d => d.placeBtnUIButton, true);
		RunUntil(() => Singleton<cIso>.Instance.objectsArray.Any(o => o.ItemID == BUILDING && o.InstanceId != null));
		return Singleton<cIso>.Instance.objectsArray.First(o => o.ItemID == BUILDING);
	}

	[Fact]
	public void J08_BuyingABuildingPlacesItOnTheMapAndPaysThePrice()
	{
		LoadPastTutorial();
		int gold = Singleton<cData>.Instance.PlayerData.Gold;

		mIsoObjectExt building = BuyBuilding(true);

		Assert.Equal(gold - 500, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(gold - 500, player.Coins);
		Assert.Equal(BUILDING, player.Inventory[building.InstanceId].ItemId);
		Assert.StartsWith("1_", player.Inventory[building.InstanceId].Flip);
		Assert.True(Singleton<cData>.Instance.GameData.CurrentPlayerInventory.ContainsKey(building.InstanceId));
		Assert.NotNull(building.IsoUserData);
		AssertNoException();
	}

	[Fact]
	public void J08_ACancelledPlacingTakesTheBuildingOffTheMapUnpaid()
	{
		LoadPastTutorial();
		int objects = Singleton<cIso>.Instance.objectsArray.Count;
		OpenBuildings();
		TapMarketItem(BUILDING);
		Assert.Equal(objects + 1, Singleton<cIso>.Instance.objectsArray.Count);

		Click(Singleton<cHUD>.Instance.hudRefs.isoDlgPrePurchase, "CancelTap");
		EngineLoop.RunFrames(10);

		Assert.Equal(objects, Singleton<cIso>.Instance.objectsArray.Count);
		Assert.False(Singleton<cIsoUI>.Instance.isPrePurchasing);
		Assert.Equal(0, ServerRequests("dp/f/"));
		Assert.Equal(1000, player.Coins);
		AssertNoException();
	}

	[Fact]
	public void J08_ALockedOrUnaffordableItemIsNotBought()
	{
		LoadPastTutorial(p => p.Coins = 100);
		int objects = Singleton<cIso>.Instance.objectsArray.Count;

		// Building 2 unlocks at level 3; building 1 costs 500 coins against 100, and nothing in the vault.
		OpenBuildings();
		TapMarketItem(3002);
		TapMarketItem(BUILDING);
		IsoDlg(d => d.placeBtnUIButton, true);
		EngineLoop.RunFrames(10);

		Assert.Equal(objects, Singleton<cIso>.Instance.objectsArray.Count);
		Assert.Equal(0, ServerRequests("dp/f/"));
		Assert.Equal(100, player.Coins);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GOLD"), Object.FindObjectOfType<rNeedCurrency>().title.text);
		AssertNoException();
	}

	[Fact]
	public void J08_AFloorIsBoughtFromTheFloorsTab()
	{
		LoadPastTutorial();
		Singleton<cPlayerPrefs>.Instance.IsItemPackRemovedFromMarket = true;
		ClickHud("MenuBtnClicked");
		Click(Singleton<cMarket>.Instance.marketRef.marketMenu, "BaseClicked");
		UICamera.Notify(Singleton<cBase>.Instance.baseMarketRef.baseFloorsTab.gameObject, "OnClick", null);
		EngineLoop.RunFrames(5);

		// Floor 1 (3501, 50 gold): its card in the Floors tab, tapped, then placed.
		rMarketItem card = Singleton<cBase>.Instance.baseMarketRef.decoreFloorGrid1.GetComponentsInChildren<rMarketItem>().Single(c => c.ItemId == 3501);
		Assert.Equal("Floor 1", card.name.text);
		card.GetComponent<eMarketBaseItemClick>();
		EngineLoop.RunFrames(1);
		UICamera.Notify(card.gameObject, "OnClick", null);
		IsoDlg(d => d.placeBtnUIButton, true);
		RunUntil(() => Singleton<cIso>.Instance.objectsArray.Any(o => o.ItemID == 3501 && o.InstanceId != null));

		Assert.Equal(950, player.Coins);
		Assert.Equal(950, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(3501, player.Inventory.Values.Single().ItemId);
		AssertNoException();
	}

	[Fact]
	public void J08_TheServerRefusesAPurchaseThePlayerCannotPay()
	{
		LoadPastTutorial();
		player.Coins = 100;

		OpenBuildings();
		TapMarketItem(BUILDING);
		IsoDlg(d => d.placeBtnUIButton, true);
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gold == 100);

		Assert.Empty(player.Inventory);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_LOST_COINS"), Object.FindObjectOfType<rCommonDlg>().text.text);
		AssertNoException();
	}

	[Fact]
	public void J09_TappingABuildingAndInfoShowsItsData()
	{
		LoadPastTutorial();
		mIsoObjectExt building = BuyBuilding();

		// Not matured yet: the tap opens the object's dialog, no income is collected. The HUD's iso editor,
		// hidden, takes no tap.
		Tap(building);
		ClickHud("PlusRowsBtnClicked");
		IsoDlg(d => d.infoBtnUIButton);

		Assert.Equal("Building 1", Object.FindObjectOfType<rIsoInfo>().itemName.text);
		Assert.Equal(0, ServerRequests("cp/f/"));

		// The info's Close: the dialog is gone the next frame.
		Click(Object.FindObjectOfType<rIsoInfo>().gameObject, "CloseTap");
		EngineLoop.RunFrames(2);
		Assert.Null(Object.FindObjectOfType<rIsoInfo>());
		AssertNoException();
	}

	[Fact]
	public void J10_TappingAMaturedBuildingCollectsItsIncome()
	{
		LoadPastTutorial(p => SeedBuilding(p, 7200));
		mIsoObjectExt building = Placed("b1");

		Tap(building);
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gold == 1100);

		Assert.Equal(1100, player.Coins);
		Assert.True(building.TimeStamp >= Now() - 60);
		Assert.True(player.Inventory["b1"].TimeStamp >= Now() - 60);
		Assert.False(Singleton<cIncome>.Instance.IsReadyForCollection(building));
		AssertNoException();
	}

	[Fact]
	public void J11_UpgradingABuildingRaisesItsLevelForItsPrice()
	{
		// The tapped object's dialog shows its upgrade button for defences.
		LoadPastTutorial(p => SeedDefence(p, 1));
		mIsoObjectExt building = Placed("d1");

		Tap(building);
		IsoDlg(d => d.upgradeBtnUIButton);
		Click(Object.FindObjectOfType<rUpgrade>().gameObject, "UpgradeTap");
		RunUntil(() => building.CurrentUpgradeLevel == 2);

		Assert.Equal(2, player.Inventory["d1"].UpgradeLevel);
		Assert.Equal(600, player.Coins);
		Assert.Equal(600, Singleton<cData>.Instance.PlayerData.Gold);

		// The server refuses the next upgrade, its coins spent elsewhere: after the dialog the upgrading
		// bar goes, and the building is free for taps again.
		player.Coins = 0;
		Tap(building);
		IsoDlg(d => d.upgradeBtnUIButton);
		Click(Object.FindObjectOfType<rUpgrade>().gameObject, "UpgradeTap");
		RunUntil(() => Object.FindObjectOfType<rCommonDlg>() != null);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_LOST_COINS"), Object.FindObjectOfType<rCommonDlg>().text.text);
		Click(Object.FindObjectOfType<rCommonDlg>().gameObject, "CommonDialogButtonTapped");
		RunUntil(() => Object.FindObjectOfType<eProgressBar>() == null);
		Assert.False(Singleton<cIsoUI>.Instance.IsBusy(building.InstanceId));
		Assert.Equal(2, building.CurrentUpgradeLevel);
		AssertNoException();
	}

	[Fact]
	public void J11_AnUpgradeTheGoldCannotCoverIsPaidFromTheVault()
	{
		LoadPastTutorial(p => { SeedDefence(p, 1); p.Coins = 300; p.BankCoins = 400; });
		mIsoObjectExt building = Placed("d1");

		Tap(building);
		IsoDlg(d => d.upgradeBtnUIButton);
		Click(Object.FindObjectOfType<rUpgrade>().gameObject, "UpgradeTap");
		Click(Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
		RunUntil(() => building.CurrentUpgradeLevel == 2);

		Assert.EndsWith("/1", server.Requests.Last(r => r.StartsWith("GET ugi/f/")));
		Assert.Equal(0, player.Coins);
		Assert.Equal(300, player.BankCoins);
		Assert.Equal(300, Singleton<cData>.Instance.PlayerData.BankCoins);
		AssertNoException();
	}

	[Fact]
	public void J11_ADefenceUpgradesToItsMaxLevelAndNoFurther()
	{
		LoadPastTutorial(p => SeedDefence(p, 2));
		mIsoObjectExt defence = Placed("d1");
		GameObject upgrade = Singleton<cHUD>.Instance.hudRefs.isoDlgObjTapped.GetComponent<rIsoDlgBtn>().upgradeBtn;

		Tap(defence);
		UICamera.Notify(upgrade, "OnClick", null);
		Click(Object.FindObjectOfType<rUpgrade>().gameObject, "UpgradeTap");
		RunUntil(() => defence.CurrentUpgradeLevel == 3);
		Assert.Equal(3, player.Inventory["d1"].UpgradeLevel);
		Assert.Equal(600, player.Coins);

		// At its max level the dialog's upgrade button is disabled: a click sends nothing.
		Tap(defence);
		UICamera.Notify(upgrade, "OnClick", null);
		EngineLoop.RunFrames(10);
		Assert.False(upgrade.GetComponent<UIButton>().isEnabled);
		Assert.Equal(1, ServerRequests("ugi/f/"));
		Assert.Equal(3, player.Inventory["d1"].UpgradeLevel);
		AssertNoException();
	}

	[Fact]
	public void J12_SellingABuildingRemovesItAndPaysHalfItsPrice()
	{
		LoadPastTutorial(p => SeedBuilding(p, 0));
		mIsoObjectExt building = Placed("b1");

		// Sold from its info dialog.
		Tap(building);
		IsoDlg(d => d.infoBtnUIButton);
		Click(Object.FindObjectOfType<rIsoInfo>().gameObject, "SellItem");
		Click(Object.FindObjectOfType<rSellObjectDlg>().gameObject, "OkClicked");
		RunUntil(() => Placed("b1") == null && Singleton<cData>.Instance.PlayerData.Gold == 1250);

		Assert.Equal(1250, player.Coins);
		Assert.False(player.Inventory.ContainsKey("b1"));
		AssertNoException();
	}

	[Fact]
	public void J13_AStoredBuildingLeavesTheMapAndIsRestoredFromTheInventory()
	{
		LoadPastTutorial(p => SeedBuilding(p, 0));
		mIsoObjectExt building = Placed("b1");

		Tap(building);
		IsoDlg(d => d.storeBtnUIButton);
		RunUntil(() => building.IsStored && Placed("b1") == null);
		Assert.True(player.Inventory["b1"].Stored);

		ClickHud("inventoryBtnClicked");
		Click(Singleton<cInventory>.Instance.inventoryRefs.gameObject, "OnStorageTabClicked");
		RunUntil(() => Object.FindObjectsOfType<rInventoryItem>().Any(c => c.isStored && c.instanceId == "b1"));
		Click(Object.FindObjectsOfType<rInventoryItem>().First(c => c.instanceId == "b1").gameObject);
		IsoDlg(d => d.placeBtnUIButton, true);
		RunUntil(() => ServerRequests("ui/f/") == 1 && !building.IsStored);

		Assert.Same(building, Placed("b1"));
		Assert.False(player.Inventory["b1"].Stored);
		Assert.True(player.Inventory["b1"].X >= 0);
		// The HUD, hidden while the building was placed, is back.
		Assert.True(Singleton<cHUD>.Instance.hudRefs.hudContainer.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void J13_ABuildingThatMaturedInStorageIsCollectedOnceRestored()
	{
		LoadPastTutorial(p => p.Inventory["b1"] = new GameServerItem { ItemId = BUILDING, Stored = true, TimeStamp = Now() - 7200 });

		ClickHud("inventoryBtnClicked");
		Click(Singleton<cInventory>.Instance.inventoryRefs.gameObject, "OnStorageTabClicked");
		RunUntil(() => Object.FindObjectsOfType<rInventoryItem>().Any(c => c.isStored && c.instanceId == "b1"));
		Click(Object.FindObjectsOfType<rInventoryItem>().First(c => c.instanceId == "b1").gameObject);
		IsoDlg(d => d.placeBtnUIButton, true);
		RunUntil(() => ServerRequests("ui/f/") == 1 && Placed("b1") != null && !Placed("b1").IsStored);

		// The server and the client keep the income time it had: ready, and collected.
		mIsoObjectExt building = Placed("b1");
		Assert.True(Singleton<cIncome>.Instance.IsReadyForCollection(building));
		Tap(building);
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gold == 1100);
		Assert.Equal(1100, player.Coins);
		AssertNoException();
	}

	[Fact]
	public void J13_AMoveIsKeptOnPauseAndFlushedByTheTick()
	{
		LoadPastTutorial(p => SeedBuilding(p, 0));
		// Selected by a tap, then dragged by its tile to (20, 22).
		Tap(Placed("b1"));
		Vector2 from = TileOnScreen(10, 10);
		Vector2 to = TileOnScreen(20, 22);
		FingerGestures.RaiseDragBegin(from, from);
		FingerGestures.RaiseDragMove(to, to - from);
		FingerGestures.RaiseDragEnd(to);

		EngineLoop.Broadcast("OnApplicationPause", true);
		Assert.True(Singleton<cPlayerPrefs>.Instance.BatchEditObjects.ContainsKey("b1"));
		EngineLoop.Broadcast("OnApplicationPause", false);

		RunUntil(() => ServerRequests("eib/f/") > 0, 3000);
		EngineLoop.RunFrames(30);
		Assert.Equal(20, player.Inventory["b1"].X);
		Assert.Equal(22, player.Inventory["b1"].Y);
		Assert.Empty(Singleton<cIso>.Instance.updateObjectsDictionary);
		AssertNoException();
	}

	private const int REGION = 5202;

	[Fact]
	public void J14_SwitchingToAnOwnedRegionRebuildsTheWorldForIt()
	{
		LoadPastTutorial(p =>
		{
			SeedBuilding(p, 0);
			p.Inventory["r1"] = new GameServerItem { ItemId = REGION };
			p.Inventory["b2"] = new GameServerItem { ItemId = BUILDING, X = 12, Y = 12, Region = 1 };
		});
		Assert.NotNull(Placed("b1"));
		Assert.Null(Placed("b2"));

		ClickHud("DominionBtnClicked");
		Assert.Equal("Region 2", Singleton<rDominion>.Instance.selectDominionLabel[2].text);
		UICamera.Notify(Singleton<rDominion>.Instance.selectDominionBtn[1], "OnClick", null);
		RunUntil(() => Singleton<cData>.Instance.GameData.CurrentRegion == 1 && Placed("b2") != null && !Singleton<cDominion>.Instance.isOpen);

		Assert.Null(Placed("b1"));
		Assert.Equal(20, player.Gems);
		AssertNoException();
	}

	[Fact]
	public void J14_BuyingALockedRegionPaysItsGemsAndSwitchesToIt()
	{
		LoadPastTutorial();

		// The buy dialog waits hidden until a region not owned is picked.
		ClickHud("DominionBtnClicked");
		Click(Singleton<rDominion>.Instance.dominionDialog, "DominionBuyClicked");
		UICamera.Notify(Singleton<rDominion>.Instance.selectDominionBtn[1], "OnClick", null);
		Assert.Equal(0, Singleton<cData>.Instance.GameData.CurrentRegion);
		Assert.True(Singleton<rDominion>.Instance.dominionDialog.activeSelf);
		Click(Singleton<rDominion>.Instance.dominionDialog, "DominionBuyClicked");
		RunUntil(() => Singleton<cData>.Instance.GameData.CurrentRegion == 1 && !Singleton<cDominion>.Instance.isOpen);

		Assert.Equal(0, player.Gems);
		Assert.Equal(0, Singleton<cData>.Instance.PlayerData.Gems);
		Assert.Contains(player.Inventory.Values, i => i.ItemId == REGION);
		Assert.Equal(1, Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(REGION));
		AssertNoException();
	}

	[Fact]
	public void J14_ALockedRegionIsNotBoughtWithTooFewGems()
	{
		LoadPastTutorial(p => p.Gems = 19);

		ClickHud("DominionBtnClicked");
		UICamera.Notify(Singleton<rDominion>.Instance.selectDominionBtn[1], "OnClick", null);
		Click(Singleton<rDominion>.Instance.dominionDialog, "DominionBuyClicked");
		EngineLoop.RunFrames(10);

		Assert.Equal(0, ServerRequests("dp/f/"));
		Assert.Equal(19, player.Gems);
		Assert.Equal(0, Singleton<cData>.Instance.GameData.CurrentRegion);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GEMS"), Object.FindObjectOfType<rNeedCurrency>().title.text);
		AssertNoException();
	}

	[Fact]
	public void J15_SellingArmoursFromTheInventoryLowersTheirCountAndPays()
	{
		LoadPastTutorial(p => p.Inventory["a1"] = new GameServerItem { ItemId = 4101, Count = 2 });

		ClickHud("inventoryBtnClicked");
		RunUntil(() => Object.FindObjectsOfType<rInventoryItem>().Any(c => c.instanceId == "a1"));
		rInventoryItem cell = Object.FindObjectsOfType<rInventoryItem>().First(c => c.instanceId == "a1");
		Assert.False(cell.isStored);
		Assert.Equal(2, Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(4101));
		Assert.Equal("2", cell.itemCount.text);

		// Both, as the sell dialog's slider moved to its end shows them.
		Click(cell.gameObject);
		rMultiSellDlg dialog = Object.FindObjectOfType<rMultiSellDlg>();
		Assert.Equal("2", dialog.itemCount.text);
		dialog.slider.value = 1f;
		Assert.Equal("2", dialog.itemQuantity.text);
		Assert.Equal("100", dialog.coinsCost.text);
		Click(dialog.gameObject, "Sell");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gold == 1100);

		Assert.False(player.Inventory.ContainsKey("a1"));
		Assert.Equal(1100, player.Coins);
		Assert.Equal(0, Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(4101));
		// The list is built again without the item; the inventory's Close brings the HUD back.
		EngineLoop.RunFrames(3);
		Assert.DoesNotContain(Object.FindObjectsOfType<rInventoryItem>(), c => c.instanceId == "a1");
		Click(Singleton<cInventory>.Instance.inventoryRefs.gameObject, "Close");
		EngineLoop.RunFrames(1);
		Assert.False(Singleton<cInventory>.Instance.isOpen);
		Assert.Null(Object.FindObjectOfType<rInventory>());
		AssertNoException();
	}

	[Fact]
	public void J16_ScoutingAPlayerShowsTheirBaseAndBackBringsTheOwnBase()
	{
		LoadPastTutorial(p => SeedBuilding(p, 0));
		GameServerPlayer rival = server.NewPlayer("Rival");
		rival.Inventory["r1"] = new GameServerItem { ItemId = 3301, X = 5, Y = 5 };
		rival.Level = 3;
		rival.HonourPoints = 40;
		rival.FightsWon = 3;
		rival.FightsLost = 1;
		server.AddAlliance(rival, "Iron Wolves", "1");
		rival.Heroes["h1"] = 2001;
		rival.Champions["i2005"] = "h1";

		// The rival's Scout button in the leaderboard's top players, opened from the HUD.
		ClickHud("LeaderboardClicked");
		RunUntil(() => Singleton<cLeaderboard>.Instance.TopPlayersLeaderboardList != null);
		Click(Object.FindObjectOfType<rLeaderboard>().gameObject, "TopPlayersTabTapped");
		UICamera.Notify(Object.FindObjectsOfType<rTopPlayersLeaderboardCell>().Single(cell => cell.playerNameLabel.text == "Rival").scoutButton.gameObject, "OnClick", null);
		RunUntil(() => Singleton<cData>.Instance.GameData.IsSpyMode && Placed("r1") != null);
		// The spy HUD's opening animation.
		EngineLoop.RunFrames(30);
		Assert.Null(Placed("b1"));
		Assert.Equal("Rival", GenericHelper.GetString("i31", Singleton<cData>.Instance.GameData.SpyUserData));
		Assert.True(Singleton<cSpyHUD>.Instance.isOpen);
		Assert.Equal("h1", Singleton<cData>.Instance.GameData.EnemyHeroDictionary["i2005"].HeroInstanceID);
		// What the server keeps of the rival; a win over a player two levels up gains 12 honour, a loss costs 6.
		rSpyHUD hud = Object.FindObjectOfType<rSpyHUD>();
		Assert.Equal(new[] { "Iron Wolves", "40", "3", "1", "+12", "-6" },
			new[] { hud.allianceName.text, hud.honorPointsValue.text, hud.fightWonValue.text, hud.fightLostvalue.text, hud.honourPointWin.text, hud.honourPointLose.text });
		// A tap on the rival's building opens its info; a tap on free ground closes it.
		Tap(Placed("r1"));
		Assert.Equal("Decoration 1", Object.FindObjectOfType<rIsoInfo>().itemName.text);
		FingerGestures.RaiseTap(TileOnScreen(20, 20));
		EngineLoop.RunFrames(2);
		Assert.Null(Object.FindObjectOfType<rIsoInfo>());
		// The rival's champions, closed by the dialog's own button.
		Click(hud.gameObject, "ChampionClicked");
		rViewChampionsDialog champions = Object.FindObjectOfType<rViewChampionsDialog>();
		Assert.Equal("h1", champions.championCardList[2].GetComponent<rViewChampionsCell>().hero.HeroInstanceID);
		Click(champions.gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(Object.FindObjectOfType<rViewChampionsDialog>());

		Click(hud.gameObject, "BackClicked");
		RunUntil(() => !Singleton<cData>.Instance.GameData.IsSpyMode && Placed("b1") != null);
		Assert.Null(Placed("r1"));
		Assert.True(Singleton<cHUD>.Instance.hudRefs.hudContainer.activeSelf);
		AssertNoException();
	}

	// The HUD's reputation shows its info under the HUD, with nothing open and over the level's info (the tap's
	// press closes an open info first, then its click opens reputation's); the energy switches the info, and a tap
	// elsewhere (the menu button) closes it.
	[Fact]
	public void TheHudsInfoSwitchesAndClosesOnATapElsewhere()
	{
		LoadPastTutorial();
		cHudInfo info = Singleton<cHudInfo>.Instance;
		ClickHud("ReputationClicked");
		EngineLoop.RunFrames(10);
		Assert.True(info.isOpen);
		Assert.Equal(cHudInfo.DialogType.reputation, info.dialogType);
		Assert.Equal(Singleton<cHUD>.Instance.hudRefs.transform, info.hudInfoRefs.transform.parent);
		ClickHud("LevelClicked");
		EngineLoop.RunFrames(2);
		Assert.Equal(cHudInfo.DialogType.level, info.dialogType);
		ClickHud("ReputationClicked");
		EngineLoop.RunFrames(10);
		Assert.True(info.isOpen);
		Assert.Equal(cHudInfo.DialogType.reputation, info.dialogType);
		rHudInfo dialog = info.hudInfoRefs;
		ClickHud("EnergyClicked");
		EngineLoop.RunFrames(2);
		Assert.Equal(cHudInfo.DialogType.energy, info.dialogType);
		Assert.True(info.isOpen && dialog != null);
		ClickHud("MenuBtnClicked");
		EngineLoop.RunFrames(2);
		Assert.False(info.isOpen);
		Assert.True(dialog == null);
		AssertNoException();
	}
}
