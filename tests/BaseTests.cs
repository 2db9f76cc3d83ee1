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

	// Starts the game for a player past the tutorial: a second launch once the first has registered.
	private void LoadPastTutorial()
	{
		Load();
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		Load();
		Assert.False(Singleton<cTutorialNew>.Instance.IsTutorialMode());
		uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		player = server.Player(uid);
	}

	// Taps the market card of itemId, as eMarketBaseItemClick does.
	private static void TapMarketItem(int itemId, int itemType, bool locked = false)
	{
		GameObject card = new GameObject("card");
		rMarketItem item = card.AddComponent<rMarketItem>();
		item.ItemId = itemId;
		item.ItemType = itemType;
		item.isLocked = locked;
		eMarketBaseItemClick click = card.AddComponent<eMarketBaseItemClick>();
		click.Start();
		click.OnClick();
	}

	private static eIsoDlgTaps IsoDlg()
	{
		return new GameObject("IsoDlg").AddComponent<eIsoDlgTaps>();
	}

	private int ServerRequests(string prefix)
	{
		return server.Requests.Count(r => r.StartsWith("GET " + prefix) || r.StartsWith("POST " + prefix));
	}

	// Buys a building and places it where cIso put it; returns it once the server's reply is in.
	private mIsoObjectExt BuyBuilding()
	{
		TapMarketItem(BUILDING, kServer.TYPE_REAL_ESTATE);
		IsoDlg().PlaceTap();
		RunUntil(() => Singleton<cIso>.Instance.objectsArray.Any(o => o.ItemID == BUILDING && o.InstanceId != null));
		return Singleton<cIso>.Instance.objectsArray.First(o => o.ItemID == BUILDING);
	}

	[Fact]
	public void J08_BuyingABuildingPlacesItOnTheMapAndPaysThePrice()
	{
		LoadPastTutorial();
		int gold = Singleton<cData>.Instance.PlayerData.Gold;

		mIsoObjectExt building = BuyBuilding();

		Assert.Equal(gold - 500, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(gold - 500, player.Coins);
		Assert.Equal(BUILDING, player.Inventory[building.InstanceId].ItemId);
		Assert.True(Singleton<cData>.Instance.GameData.CurrentPlayerInventory.ContainsKey(building.InstanceId));
		Assert.NotNull(building.IsoUserData);
		AssertNoException();
	}

	[Fact]
	public void J08_ALockedOrUnaffordableItemIsNotBought()
	{
		LoadPastTutorial();
		int objects = Singleton<cIso>.Instance.objectsArray.Count;

		TapMarketItem(BUILDING, kServer.TYPE_REAL_ESTATE, true);
		// 1500 coins against the 1000 a new player has, and nothing in the vault.
		TapMarketItem(3002, kServer.TYPE_REAL_ESTATE);
		IsoDlg().PlaceTap();
		EngineLoop.RunFrames(10);

		Assert.Equal(objects, Singleton<cIso>.Instance.objectsArray.Count);
		Assert.Equal(0, ServerRequests("dp/f/"));
		Assert.Equal(1000, player.Coins);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GOLD"), Object.FindObjectOfType<rNeedCurrency>().title.text);
		AssertNoException();
	}

	[Fact]
	public void J08_TheServerRefusesAPurchaseThePlayerCannotPay()
	{
		LoadPastTutorial();
		player.Coins = 100;

		TapMarketItem(BUILDING, kServer.TYPE_REAL_ESTATE);
		IsoDlg().PlaceTap();
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Gold == 100);

		Assert.Empty(player.Inventory);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_LOST_COINS"), Object.FindObjectOfType<rCommonDlg>().text.text);
		AssertNoException();
	}
}
