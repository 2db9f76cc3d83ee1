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

	private static mPlayer Data
	{
		get { return Singleton<cData>.Instance.PlayerData; }
	}

	// Starts the game as a player past the tutorial.
	private void LoadPastTutorial()
	{
		Load();
		Singleton<cTutorialNew>.Instance.isTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		player = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
	}

	private int RequestCount(string prefix)
	{
		return server.Requests.Count(r => r.StartsWith(prefix));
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
		eHUDClick hud = new GameObject("hud").AddComponent<eHUDClick>();
		if (gold) hud.CoinsClicked(); else hud.DiamondsClicked();
		return Opened("PremiumMarketPrefab").GetComponent<rPremiumMarket>();
	}

	[Fact]
	public void J40_GemsBoughtInTheStoreAreGrantedByTheServerWithTheVipTier()
	{
		LoadPastTutorial();
		rPremiumMarket market = OpenPremiumMarket(false);
		Assert.Equal("Bag of Gems", market.gemsItem3.GetComponent<rPremiumItem>().itemName.text);

		// The store answers unpaid: nothing is sent, nothing granted.
		market.gemsItem3.GetComponent<ePremiumItemBuy>().Buy();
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
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_PURCHASED_GEMS"), DialogText());
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);
		AssertNoException();
	}

	[Fact]
	public void J40_PrepModeRefusesAGemPurchaseBeforeTheStore()
	{
		LoadPastTutorial();
		rPremiumMarket market = OpenPremiumMarket(false);
		Singleton<cData>.Instance.GameData.IsPrepModeON = true;

		market.gemsItem1.GetComponent<ePremiumItemBuy>().Buy();
		EngineLoop.RunFrames(5);

		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_PREP_MODE_DESC"), DialogText());
		Assert.Equal(string.Empty, Singleton<cPlayerPrefs>.Instance.PurchasingProductInfo ?? string.Empty);
		Assert.Equal(0, RequestCount("POST dap/f"));
		AssertNoException();
	}

	[Fact]
	public void J40_AReceiptTheServerCannotConfirmGrantsNothingAndStaysPending()
	{
		LoadPastTutorial();
		OpenPremiumMarket(false);

		Unibiller.CompletePurchase("gems.pack1", string.Empty, "tran-2");
		RunUntil(() => Singleton<cErrorHandler>.Instance.connectionError);

		Assert.Equal(1, RequestCount("POST dap/f"));
		Assert.Equal(20, player.Gems);
		Assert.Equal(20, Data.Gems);
		Assert.Equal("tran-2", Singleton<cPlayerPrefs>.Instance.PendingPurchase.transactionID);
	}

	[Fact]
	public void J41_APendingPurchaseIsSentAgainAtTheNextStartAndCleared()
	{
		LoadPastTutorial();
		// The store's purchase was stored as pending, and its confirmation was lost.
		Singleton<cInappHelper>.Instance.AddPendingPurchase("gems.pack1", "receipt-3", "tran-3");

		// The check the start makes once billing is initialised.
		Singleton<cInappHelper>.Instance.CheckForPendingPurchases();
		RunUntil(() => Data.Gems == 30);

		Assert.Equal(1, RequestCount("POST dap/f"));
		Assert.Equal(30, player.Gems);
		Assert.Null(Singleton<cPlayerPrefs>.Instance.PendingPurchase);
		AssertNoException();
	}

	[Fact]
	public void J41_APendingPurchaseAlreadyRetriedIsDroppedUnsent()
	{
		LoadPastTutorial();
		Singleton<cInappHelper>.Instance.AddPendingPurchase("gems.pack1", "receipt-4", "tran-4");
		Singleton<cPlayerPrefs>.Instance.IcrementPurchaseRetryCountByOne();

		Singleton<cInappHelper>.Instance.CheckForPendingPurchases();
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

		market.goldItem1.GetComponent<ePremiumItemBuy>().Buy();
		RunUntil(() => Data.Gold == 2000);

		Assert.Contains("GET lc/f/" + player.UniqueId + "/5101", server.Requests);
		Assert.Equal(15, Data.Gems);
		Assert.Equal(15, player.Gems);
		Assert.Equal("2000", market.userGoldLbl.text);
		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_PURCHASED_GOLD"), DialogText());
		AssertNoException();
	}
}
