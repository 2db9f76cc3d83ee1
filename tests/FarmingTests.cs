using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// J17–J19: planting, harvesting and wilted crops on the player's four farm plots ("1"–"4").
public class FarmingTests : GameTest
{
	// Starts the game once (the player registers and is past the tutorial), gives the player four empty farm
	// plots on the server and changes its state, then starts the game again as the player would.
	private void LoadAfter(Action<GameServerPlayer> change)
	{
		LoadPastTutorialAfter(player =>
		{
			player.Inventory["1"] = GameServer.FarmPlot(10, 10);
			player.Inventory["2"] = GameServer.FarmPlot(12, 10);
			player.Inventory["3"] = GameServer.FarmPlot(10, 12);
			player.Inventory["4"] = GameServer.FarmPlot(12, 12);
			change(player);
		});
	}

	// Crop 3201 (grown after 300 s, wilted 3600 s later) planted on the plot the given seconds ago.
	private static void Plant(GameServerPlayer player, string plot, int secondsAgo)
	{
		player.Inventory[plot].CropItemId = 3201;
		player.Inventory[plot].CropTimeStamp = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds - secondsAgo;
	}

	private static mIsoObjectExt Plot(string instanceId)
	{
		return Singleton<cFarming>.Instance.GetEmptyFarmPlots().Concat(Singleton<cFarming>.Instance.GetGrownFarmPlots())
			.Concat(Singleton<cFarming>.Instance.GetWiltedFarmPlots()).First(plot => plot.InstanceId == instanceId);
	}

	// The tapped plot's menu: its Plant button.
	private static void ClickPlant()
	{
		UICamera.Notify(Singleton<cHUD>.Instance.hudRefs.isoDlgObjTapped.GetComponent<rIsoDlgBtn>().plantBtnUIButton.gameObject, "OnClick", null);
	}

	// The plot menu's Plant, the market's seed of crop 3201, and (with more than one empty plot) the plant
	// dialog's slider at the given count of plots and its Plant.
	private static void PlantFromMenu(mIsoObjectExt plot, int count)
	{
		// Dialogs closed before are gone at the end of the frame.
		EngineLoop.RunFrames(1);
		Tap(plot);
		ClickPlant();
		rCropMarketItem seed = Object.FindObjectsOfType<rCropMarketItem>().First(card => card.tapEvent.itemData.catalogItem.ItemID == 3201);
		UICamera.Notify(seed.button.gameObject, "OnClick", null);
		rPlantDlg dialog = Object.FindObjectOfType<rPlantDlg>();
		if (dialog != null)
		{
			int steps = Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count;
			dialog.slider.value = (count - 1f) / (steps - 1);
			Click(dialog.gameObject, "PlantTapped");
		}
	}

	[Fact]
	public void TheSliderAsTheDialogOpensWithItSetsThePlotsAndTheCost()
	{
		LoadAfter(player => { });
		Tap(Plot("1"));
		// The crop market closes by its button; the plot's Plant opens it again.
		ClickPlant();
		Click(Singleton<cCropMarketView>.Instance.marketWindow, "CropMarketClosed");
		EngineLoop.RunFrames(1);
		Assert.Empty(Object.FindObjectsOfType<rCropMarketItem>());
		Assert.True(Singleton<cHUD>.Instance.hudRefs.hudContainer.activeSelf);
		ClickPlant();
		rCropMarketItem seed = Object.FindObjectsOfType<rCropMarketItem>().First(card => card.tapEvent.itemData.catalogItem.ItemID == 3201);
		UICamera.Notify(seed.button.gameObject, "OnClick", null);
		EngineLoop.RunFrames(1);

		// The slider, untouched, stands at its end: the four empty plots.
		rPlantDlg dialog = Object.FindObjectOfType<rPlantDlg>();
		Assert.Equal("4/4", dialog.lblPlotsRemaining.text);
		Assert.Equal("80", dialog.lblCostValue.text);
		Click(dialog.gameObject, "PlantTapped");
		RunUntil(() => Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count == 0);
		Assert.Equal(1000 - 4 * 20, server.Player(Uid).Coins);
		AssertNoException();
	}

	[Fact]
	public void PlantingSeedsOnTwoPlotsPaysAndPlantsThem()
	{
		LoadAfter(player => { });
		mIsoObjectExt selected = Plot("3");

		PlantFromMenu(selected, 2);
		RunUntil(() => Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count == 2);

		string request = server.Requests.Single(r => r.StartsWith("POST dbpc103/f/"));
		Assert.Equal("POST dbpc103/f/" + Uid, request);
		GameServerPlayer player = server.Player(Uid);
		Assert.Equal(1000 - 2 * 20, player.Coins);
		Assert.Equal(player.Coins, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(3201, selected.CropItemID);
		Assert.Equal(3201, player.Inventory["3"].CropItemId);
		Assert.Equal(player.Inventory["3"].CropTimeStamp, selected.CropTimeStamp);
		Assert.Equal(2, Singleton<cFarming>.Instance.GetOwnedCrops(3201));
		Assert.Equal(10 - 2, player.SeedStock["3201"]);
		AssertNoException();
	}

	[Fact]
	public void TooFewCoinsOpenTheNeedCoinsDialogAndTheVaultPaysWhatItCovers()
	{
		LoadAfter(player => { player.Coins = 10; player.BankCoins = 20; });

		// Two seeds cost 40: more than the 10 coins and the vault's 20.
		mIsoObjectExt plot = Plot("1");
		PlantFromMenu(plot, 2);

		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GOLD"), Singleton<rNeedCurrency>.Instance.title.text);
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("POST dbpc103/f/"));

		// One seed costs 20: the vault pays the 10 the coins lack, once the player agrees.
		Click(Singleton<rNeedCurrency>.Instance.gameObject, "Close");
		PlantFromMenu(plot, 1);
		Click(Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
		RunUntil(() => plot.CropItemID == 3201);

		Assert.Equal(0, server.Player(Uid).Coins);
		Assert.Equal(10, server.Player(Uid).BankCoins);
		Assert.Equal(10, Singleton<cData>.Instance.PlayerData.BankCoins);
		AssertNoException();
	}

	[Fact]
	public void TheServersNotEnoughCoinsCancelsThePlanting()
	{
		LoadAfter(player => { });
		// The server knows of a spend the client has not seen yet.
		server.Player(Uid).Coins = 30;

		mIsoObjectExt plot = Plot("1");
		PlantFromMenu(plot, 2);
		RunUntil(() => Singleton<cCommonDialog>.Instance.IsOpen);

		Assert.Equal(4, Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count);
		Assert.Equal(30, server.Player(Uid).Coins);
		Assert.Equal(5010, server.Player(Uid).Inventory["1"].CropItemId);

		// The cancelled planting no longer holds the market: one seed (20) can be planted.
		Click(Object.FindObjectOfType<rCommonDlg>().gameObject, "CommonDialogButtonTapped");
		PlantFromMenu(plot, 1);
		RunUntil(() => plot.CropItemID == 3201);
		Assert.Equal(10, server.Player(Uid).Coins);
		AssertNoException();
	}

	[Fact]
	public void HarvestingAllGrownPlotsEmptiesThemForTheirIncome()
	{
		LoadAfter(player => { Plant(player, "1", 400); Plant(player, "2", 1000); Plant(player, "3", 5000); });

		Assert.Equal(2, Singleton<cFarming>.Instance.GetGrownFarmPlots().Count);
		int experience = Singleton<cData>.Instance.PlayerData.Experience;

		// More than one grown plot: the harvest dialog offers this crop or all.
		Tap(Plot("1"));
		Click(Object.FindObjectOfType<rHarvestDlg>().gameObject, "AllCropsTapped");
		RunUntil(() => Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count == 3);

		Assert.Equal("POST dbsc103/f/" + Uid, server.Requests.Single(r => r.StartsWith("POST dbsc103/f/")));
		Assert.Equal(1000 + 2 * 60, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(experience + 2 * 1, Singleton<cData>.Instance.PlayerData.Experience);
		Assert.Equal(5010, server.Player(Uid).Inventory["2"].CropItemId);
		// The wilted plot keeps its crop.
		Assert.Single(Singleton<cFarming>.Instance.GetWiltedFarmPlots());
		Assert.Equal(3201, server.Player(Uid).Inventory["3"].CropItemId);
		AssertNoException();
	}

	[Fact]
	public void AWiltedPlotIsRevivedWithAPotionAndCleanedWithoutOne()
	{
		LoadAfter(player =>
		{
			Plant(player, "2", 5000);
			Plant(player, "3", 5000);
			Plant(player, "4", 5000);
			player.Inventory["9"] = new GameServerItem { ItemId = 5002, Count = 1 };
		});
		Assert.Equal(1, Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount);

		// Revive: three wilted plots, the dialog offers this crop or all; this one takes the one potion.
		mIsoObjectExt revived = Plot("3");
		Tap(revived);
		Click(Object.FindObjectOfType<rReviveDlg>().gameObject, "ReviveTapped");
		Click(Object.FindObjectOfType<rReviveCropDlg>().gameObject, "ThisCropTapped");
		RunUntil(() => server.Requests.Any(r => r.StartsWith("POST revive_crop/f/")));
		RunUntil(() => !Singleton<cFarming>.Instance.IsFarmPlotWilted(revived));
		Assert.Equal(server.Player(Uid).Inventory["3"].CropTimeStamp, revived.CropTimeStamp);
		Assert.Equal(0, server.Player(Uid).Inventory["9"].Count);
		Assert.Equal(0, Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount);

		// No potion left: the dialog stays and says so; cleaning, with two wilted plots, offers this crop or
		// all; all empties both.
		mIsoObjectExt cleaned = Plot("4");
		Tap(cleaned);
		rReviveDlg taps = Object.FindObjectOfType<rReviveDlg>();
		Click(taps.gameObject, "ReviveTapped");
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_OUT_OF_POTIONS"), taps.instructionsLbl.text);
		Click(taps.gameObject, "CleanTapped");
		Click(Object.FindObjectOfType<rCleanCropDlg>().gameObject, "AllCropsTapped");
		RunUntil(() => Singleton<cFarming>.Instance.IsFarmPlotEmpty(cleaned) && Singleton<cFarming>.Instance.IsFarmPlotEmpty(Plot("2")));
		Assert.Equal("POST cnc103/f/" + Uid, server.Requests.Single(r => r.StartsWith("POST cnc103/f/")));
		Assert.Equal(5010, server.Player(Uid).Inventory["4"].CropItemId);
		Assert.Equal(5010, server.Player(Uid).Inventory["2"].CropItemId);
		Assert.Single(server.Requests, r => r.StartsWith("POST revive_crop/f/"));
		AssertNoException();
	}
}
