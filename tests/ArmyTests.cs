using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J27–J32: soldiers, weapons, armours and vehicles, the armory, skills and the level-up, each from its
// handler as the click calls it, against the game-server stand-in.
public class ArmyTests : GameTest
{
	private GameServerPlayer player;

	// Starts a player past the tutorial (a second launch on the same device), with the server-side state
	// that setup gives it before the second launch.
	private void LoadPastTutorial(Action<GameServerPlayer> setup = null)
	{
		player = LoadPastTutorialAfter(setup);
	}

	[Fact]
	public void J32_LevelUpWhenTheExperienceReachesTheThreshold()
	{
		LoadPastTutorial(p => p.Experience = 10);
		Assert.Equal(10, Singleton<cData>.Instance.GameData.ExpToNextLevel);

		ClickHud("GiftBtnClicked");
		RunUntil(() => Data.Level == 2);

		Assert.Equal(22, Data.Gems);
		Assert.Equal(3, Data.SkillPoints);
		Assert.Equal(25, Singleton<cData>.Instance.GameData.ExpToNextLevel);
		Assert.Equal(2, player.Level);
		// The dialog's blocker comes on once its scale tween ends.
		RunUntil(() => Singleton<cLevelUpView>.Instance.levelUpRefs.blocker.activeSelf);
		Click(Singleton<cLevelUpView>.Instance.levelUpRefs.gameObject, "CloseTapped");
		EngineLoop.RunFrames(5);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rLevelUp>());
		AssertNoException();
	}

	// The stats screen's skills tab, as the player opens it from the HUD's stats button; returns the tab.
	private static GameObject OpenSkills()
	{
		ClickHud("StatBtnClicked");
		Click(Singleton<cStats>.Instance.statsRef.gameObject, "OpenSkillsTab");
		return Singleton<cStats>.Instance.statsRef.skillsViewRef.gameObject;
	}

	[Fact]
	public void J32_NoLevelUpBelowTheThresholdOrAtTheCap()
	{
		LoadPastTutorial(p => p.Experience = 9);
		ClickHud("GiftBtnClicked");
		EngineLoop.RunFrames(30);
		Assert.Equal(0, RequestCount("GET lu/f/"));

		// At the last level of the catalog's table the experience no longer counts.
		Data.Level = Singleton<cData>.Instance.GameData.MaxLevelCap;
		Data.Experience = 1000;
		ClickHud("GiftBtnClicked");
		EngineLoop.RunFrames(30);
		Assert.Equal(0, RequestCount("GET lu/f/"));
		AssertNoException();
	}

	// The yes/no dialog's yes, tapped.
	private static void Yes()
	{
		Click(UnityEngine.Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
	}

	[Fact]
	public void J30_SpendSkillPointsThenUndoAndSave()
	{
		LoadPastTutorial(p => p.SkillPoints = 3);
		ClickHud("StatBtnClicked");
		// A player without a leader sees the screen, with the blank portrait.
		Assert.True(Singleton<cStats>.Instance.statsRef.noHeroImage.gameObject.activeInHierarchy);
		Click(Singleton<cStats>.Instance.statsRef.gameObject, "OpenSkillsTab");
		GameObject skills = Singleton<cStats>.Instance.statsRef.skillsViewRef.gameObject;

		// Save and Undo wait disabled until a point is added, and again after Undo: Save sends nothing.
		Click(skills, "AssignSkills");
		Click(skills, "AddAttackSkill");
		Click(skills, "UndoChanges");
		Assert.False(Singleton<cSkills>.Instance.HasUpdatedSkills());
		Assert.False(Singleton<cStats>.Instance.statsRef.skillsViewRef.undoBtn.isEnabled);
		Click(skills, "AssignSkills");
		EngineLoop.RunFrames(10);
		Assert.Equal(0, RequestCount("GET sk/f/"));
		Click(skills, "AddAttackSkill");
		Click(skills, "AddDefenceSkill");
		Click(skills, "AssignSkills");
		RunUntil(() => Data.SkillAttack == 1);

		Assert.Equal(1, Data.SkillDefense);
		// One soldier: each point adds one to its score.
		Assert.Equal(1, Data.AttackScore);
		Assert.Equal(1, Data.DefenseScore);
		Assert.Equal(1, Data.SkillPoints);
		Assert.Contains(server.Requests, r => r.EndsWith("/1/1/0/0/0") && r.StartsWith("GET sk/f/"));
		AssertNoException();
	}

	[Fact]
	public void J30_ClosingWithUnsavedPointsAsksAndYesSaves()
	{
		LoadPastTutorial(p => p.SkillPoints = 2);
		Click(OpenSkills(), "AddEnergySkill");

		Click(Singleton<cStats>.Instance.statsRef.gameObject, "Close");
		Assert.True(Singleton<cStats>.Instance.isOpen);
		Yes();
		RunUntil(() => Data.SkillEnergy == 1);
		Assert.Equal(11, Data.EnergyCap);
		AssertNoException();
	}

	[Fact]
	public void J31_ReallocateSkillPointsForGems()
	{
		LoadPastTutorial(p => { p.SkillAttack = 2; p.SkillHealth = 1; p.HealthCap = 110; p.Gems = 15; });
		GameObject skills = OpenSkills();

		Assert.Equal(2, Data.AttackScore);
		Click(skills, "ReallocateSkills");
		Yes();
		RunUntil(() => Data.SkillPoints == 3);

		Assert.Equal(0, Data.SkillAttack);
		Assert.Equal(0, Data.AttackScore);
		Assert.Equal(5, Data.Gems);
		Assert.Equal(100, Data.HealthCap);
		AssertNoException();
	}

	[Fact]
	public void J31_TooFewGemsAsksForGemsOnTheClientAndTheServer()
	{
		LoadPastTutorial(p => { p.SkillAttack = 2; p.Gems = 5; });
		GameObject skills = OpenSkills();
		Click(skills, "ReallocateSkills");
		EngineLoop.RunFrames(10);
		Assert.Equal(0, RequestCount("GET sr/f/"));
		Assert.Equal("KEY_NEED_MORE_GEMS", Singleton<rNeedCurrency>.Instance.title.text);
		Click(Singleton<rNeedCurrency>.Instance.gameObject, "Close");
		EngineLoop.RunFrames(1);

		// The gems spent elsewhere before the server saw the request: the server refuses.
		Data.Gems = 50;
		Click(skills, "ReallocateSkills");
		Yes();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rNeedCurrency>() != null);
		Assert.Equal("KEY_NEED_MORE_GEMS", Singleton<rNeedCurrency>.Instance.title.text);
		Assert.Equal(1, RequestCount("GET sr/f/"));
		Assert.Equal(2, Data.SkillAttack);
		Assert.Equal(2, player.SkillAttack);
		AssertNoException();
	}

	// The market's army menu, as the player opens it from the HUD's market button; returns the menu.
	private static GameObject OpenArmyMarket()
	{
		ClickHud("MenuBtnClicked");
		Click(Singleton<cMarket>.Instance.marketRef.marketMenu, "ArmyClicked");
		return Singleton<cMarket>.Instance.marketRef.armyMenu;
	}

	[Fact]
	public void J27_RecruitSoldiersPaysCoinsAndGrowsTheArmy()
	{
		LoadPastTutorial();
		GameObject market = OpenArmyMarket();
		Click(market, "SoldiersTabClicked");
		Click(market, "PurchaseSoldiers");
		// The slider moved to three soldiers.
		rBuySoldiersDlg dialog = UnityEngine.Object.FindObjectOfType<rBuySoldiersDlg>();
		dialog.slider.value = 2f / (dialog.slider.numberOfSteps - 1);
		Assert.Equal("150", dialog.coinsCost.text);
		Click(dialog.gameObject, "Buy");
		RunUntil(() => Data.ArmyCount == 4);
		Assert.Equal(850, Data.Gold);
		Assert.Contains(server.Requests, r => r.StartsWith("GET dp/f/" + player.UniqueId + "/4301/3/"));

		// The next dialog, left as it opens: one soldier.
		Click(market, "PurchaseSoldiers");
		EngineLoop.RunFrames(1);
		dialog = UnityEngine.Object.FindObjectOfType<rBuySoldiersDlg>();
		Assert.Equal("1", dialog.itemQuantity.text);
		Assert.Equal("50", dialog.coinsCost.text);
		Click(dialog.gameObject, "Buy");
		RunUntil(() => Data.ArmyCount == 5);
		Assert.Equal(800, Data.Gold);
		Assert.Equal(5, player.ArmyCount);
		AssertNoException();
	}

	[Fact]
	public void J27_AtCapacityTheLowCapacityDialogOpensInstead()
	{
		LoadPastTutorial(p => p.ArmyCount = p.ArmyCapacity);
		GameObject market = OpenArmyMarket();
		Click(market, "SoldiersTabClicked");
		Click(market, "PurchaseSoldiers");
		EngineLoop.RunFrames(10);

		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rLowArmyCapacityDlg>());
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET dp/f/"));

		// Its close leaves the soldiers; asked again, its OK opens the base market for buildings.
		Click(UnityEngine.Object.FindObjectOfType<rLowArmyCapacityDlg>().gameObject, "Close");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rLowArmyCapacityDlg>());
		Click(market, "PurchaseSoldiers");
		Click(UnityEngine.Object.FindObjectOfType<rLowArmyCapacityDlg>().gameObject, "Ok");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rLowArmyCapacityDlg>());
		Assert.True(Singleton<cMarket>.Instance.marketRef.baseMenu.activeInHierarchy);
		Assert.False(market.activeInHierarchy);
		AssertNoException();
	}

	// The card of a catalog item in the market tab that is open, tapped as the player taps it.
	private void TapMarketCard(int itemId)
	{
		rMarketItem card = UnityEngine.Object.FindObjectsOfType<rMarketItem>().First(c => c.ItemId == itemId);
		UICamera.Notify(card.gameObject, "OnClick", null);
	}

	[Fact]
	public void J28_BuyWeaponsAndArmoursRaisesCountsAttackAndDefence()
	{
		LoadPastTutorial();
		GameObject market = OpenArmyMarket();
		Click(market, "WeaponsTabClicked");
		EngineLoop.RunFrames(2);
		// Two weapons, as the dialog's slider moved to its second step shows them.
		TapMarketCard(4001);
		rMultiPurchaseDlg dialog = UnityEngine.Object.FindObjectOfType<rMultiPurchaseDlg>();
		dialog.slider.value = 1f / (dialog.slider.numberOfSteps - 1);
		Assert.Equal("200", dialog.coinsCost.text);
		Click(dialog.gameObject, "Buy");
		RunUntil(() => Data.ItemCounterDic.GetValue(4001) == 2);
		Assert.Equal(800, Data.Gold);
		Assert.Contains(server.Requests, r => r.StartsWith("GET dp/f/" + player.UniqueId + "/4001/2/"));
		Assert.Equal(3, Data.AttackScore);
		Assert.Equal(1, Data.DefenseScore);

		Click(market, "ArmoursTabClicked");
		EngineLoop.RunFrames(2);
		TapMarketCard(4101);
		Click(UnityEngine.Object.FindObjectOfType<rMultiPurchaseDlg>().gameObject, "Buy");
		RunUntil(() => Data.DefenseScore == 4);
		Assert.Equal(700, Data.Gold);
		Assert.Equal(1, Data.ItemCounterDic.GetValue(4101));
		AssertNoException();
	}

	[Fact]
	public void J28_ALockedOrUnaffordableItemIsRefused()
	{
		LoadPastTutorial(p => p.Coins = 50);
		Click(OpenArmyMarket(), "WeaponsTabClicked");
		EngineLoop.RunFrames(10);

		// Weapon 3 unlocks at level 3.
		TapMarketCard(4003);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rMultiPurchaseDlg>());
		TapMarketCard(4001);
		Click(UnityEngine.Object.FindObjectOfType<rMultiPurchaseDlg>().gameObject, "Buy");
		EngineLoop.RunFrames(10);
		Assert.Equal("KEY_NEED_MORE_GOLD", Singleton<rNeedCurrency>.Instance.title.text);
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET dp/f/"));
		AssertNoException();
	}

	// The armory's card of the item, tapped as the player taps it.
	private static void TapEquipmentCard(int itemId)
	{
		rEquipmentItem card = UnityEngine.Object.FindObjectsOfType<rEquipmentItem>().Single(c => c.item.ItemID == itemId);
		UICamera.Notify(card.gameObject, "OnClick", null);
	}

	[Fact]
	public void J29_TheArmorySortsTheEquipmentAndSellsASpareWeapon()
	{
		LoadPastTutorial(p =>
		{
			p.Inventory[p.UniqueId + "_w1"] = new GameServerItem { ItemId = 4001, Count = 2 };
			p.Inventory[p.UniqueId + "_w2"] = new GameServerItem { ItemId = 4002, Count = 1 };
			// A leader, whose portrait the stats screen shows.
			AssignLeader(p);
		});
		ClickHud("StatBtnClicked");
		GameObject armory = Singleton<cStats>.Instance.statsRef.armoryViewRef.gameObject;
		Click(armory, "SortByDefence");
		Assert.Equal(4002, Singleton<cArmory>.Instance.selectedWeapons.Single().ItemID);
		Click(armory, "SortBySpare");
		EngineLoop.RunFrames(2);

		// One soldier uses the better weapon, for attack and for defence; the two lesser ones are spare.
		mInventoryItem spare = Singleton<cArmory>.Instance.selectedWeapons.Single();
		Assert.Equal(4001, spare.ItemID);
		Assert.Equal(2, spare.OwnedCount);

		// The spare weapon's card, tapped: the sell dialog, then its sell button.
		TapEquipmentCard(4001);
		Click(UnityEngine.Object.FindObjectOfType<rMultiSellDlg>().gameObject, "Sell");
		RunUntil(() => Data.ItemCounterDic.GetValue(4001) == 1);

		Assert.Equal(1050, Data.Gold);
		Assert.Equal(1, player.Inventory[player.UniqueId + "_w1"].Count);
		Assert.Contains(server.Requests, r => r.StartsWith("GET ds/f/" + player.UniqueId + "/" + player.UniqueId + "_w1/"));
		Assert.Equal(6, Data.AttackScore);

		// The weapon in use, sold: the soldier takes a lesser one, and the scores fall with it.
		Click(armory, "SortByAttack");
		EngineLoop.RunFrames(2);
		TapEquipmentCard(Singleton<cArmory>.Instance.selectedWeapons.Single().ItemID);
		Click(UnityEngine.Object.FindObjectOfType<rMultiSellDlg>().gameObject, "Sell");
		RunUntil(() => Data.AttackScore == 3);
		Assert.Equal(1, Data.DefenseScore);

		// Closed, then the army is gone on the server, as a deposit's reply tells: reopened, the armory
		// shows no weapon in use.
		Click(Singleton<cStats>.Instance.statsRef.gameObject, "Close");
		player.ArmyCount = 0;
		ClickHud("VaultClicked");
		rVaultGold vault = UnityEngine.Object.FindObjectOfType<rVaultGold>();
		vault.amountInput.value = "100";
		UICamera.Notify(vault.depositBtn.gameObject, "OnClick", null);
		RunUntil(() => Data.ArmyCount == 0 && Singleton<cServer>.Instance.serverRequestQueue.Count == 0);
		Click(vault.gameObject, "CloseClicked");
		EngineLoop.RunFrames(10);
		ClickHud("StatBtnClicked");
		Assert.Empty(Singleton<cArmory>.Instance.selectedWeapons);
		Assert.True(Singleton<cStats>.Instance.statsRef.armoryViewRef.noWeaponsLbl.gameObject.activeSelf);
		AssertNoException();
	}
}
