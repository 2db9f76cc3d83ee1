using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J33–J38: the quest map, quests, the hub chest, raids, battles and fleeing, each from its handler as the
// click calls it, against the game-server stand-in.
public class QuestTests : GameTest
{
	private GameServerPlayer player;

	// Starts a player past the tutorial (a second launch on the same device), with the server-side state
	// that setup gives it before the second launch.
	private void LoadPastTutorial(Action<GameServerPlayer> setup = null)
	{
		player = LoadPastTutorialAfter(setup);
	}

	// The quest map reopened where it was left: the first hub of the first zone, its path as the host places
	// it (a plain tile, quest 1, a plain tile, quest 2), the avatar walked from the first tile to the one tapped.
	private void OpenFirstHub(int tile)
	{
		Data.Gender = 1;
		Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously = true;
		ClickHud("JobsClicked");
		RunUntil(() => Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		// The lower HUD follows half a second later.
		EngineLoop.RunFrames(60);
		UICamera.Notify(UnityEngine.Object.FindObjectOfType<rHubMapPanel>().completePathList[tile], "OnClick", null);
		EngineLoop.RunFrames(300);
	}

	[Fact]
	public void J33_TheQuestMapReopensAtTheKeptHubAndKeepsTheAvatarsTile()
	{
		LoadPastTutorial();
		OpenFirstHub(3);

		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentContinent);
		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentZone);
		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentHub);
		Assert.True(Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously);

		// The avatar walked to the last tile, and the hub keeps where it stands when the map closes (with the
		// level info open).
		Click(HubHud(), "LevelTapped");
		EngineLoop.RunFrames(1);
		Click(HubHud(), "CloseButtonTapped");
		EngineLoop.RunFrames(5);
		Assert.False(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		Assert.Equal("3", Singleton<cPlayerPrefs>.Instance.AvatarPositionsInHubsList[0]);

		// Reopened, the level opens its info again, which a tap elsewhere closes; the map's reset takes the avatar
		// back to the first tile, where the close keeps it.
		ClickHud("JobsClicked");
		RunUntil(() => Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		cQuestHudInfo info = Singleton<cQuestHudInfo>.Instance;
		Click(HubHud(), "LevelTapped");
		EngineLoop.RunFrames(1);
		Assert.True(info.isOpen && info.hudInfoRefs != null);
		Click(UnityEngine.Object.FindObjectOfType<rHubMapPanel>().gameObject, "ResetButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.False(info.isOpen);
		Assert.True(info.hudInfoRefs == null);
		Click(HubHud(), "CloseButtonTapped");
		EngineLoop.RunFrames(5);
		Assert.Equal("0", Singleton<cPlayerPrefs>.Instance.AvatarPositionsInHubsList[0]);
		AssertNoException();
	}

	[Fact]
	public void J33_TheArrowsGoThroughTheContinentsAndBackAndAZoneOpensItsHub()
	{
		LoadPastTutorial();
		Data.Gender = 1;
		ClickHud("JobsClicked");
		rContinent map = UnityEngine.Object.FindObjectOfType<rContinent>();
		Assert.False(map.previousButton.gameObject.activeSelf);

		UICamera.Notify(map.nextButton.gameObject, "OnClick", null);
		UICamera.Notify(map.nextButton.gameObject, "OnClick", null);
		Assert.Equal("Continent 3", map.titleLabel.text);
		Assert.True(map.continents[2].activeSelf);
		Assert.False(map.nextButton.gameObject.activeSelf);
		// Its zones are locked to the level 1 player: the second unlocks at level 45.
		Assert.Equal("Zone 12", map.zone4NameLabelList[2].text);
		Assert.Equal("45", map.zone2UnlockLevelValueLabelList[2].text);

		UICamera.Notify(map.previousButton.gameObject, "OnClick", null);
		UICamera.Notify(map.previousButton.gameObject, "OnClick", null);
		Assert.Equal("Continent 1", map.titleLabel.text);
		Assert.False(map.previousButton.gameObject.activeSelf);
		Assert.True(map.nextButton.gameObject.activeSelf);

		// The first zone, back to the continents by its button, the first zone again, then its first hub: the
		// map of the hub's two quests.
		UICamera.Notify(map.zone1ButtonList[0].gameObject, "OnClick", null);
		rZone zone = UnityEngine.Object.FindObjectOfType<rZone>();
		Assert.Equal("Hub 1", zone.hubNameLabel[0].text);
		Click(zone.gameObject, "BackButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rZone>());
		map = UnityEngine.Object.FindObjectOfType<rContinent>();
		UICamera.Notify(map.zone1ButtonList[0].gameObject, "OnClick", null);
		zone = UnityEngine.Object.FindObjectOfType<rZone>();
		UICamera.Notify(zone.hubPackageList[0].gameObject, "OnClick", null);
		RunUntil(() => Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		Assert.Equal(new[] { 1301, 1302 }, Singleton<cHubMapPanel>.Instance.HubSpecificQuests.Select(q => q.ItemID));

		// The hub HUD's back returns to the zone.
		Click(HubHud(), "BackButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.False(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rZone>());
		AssertNoException();
	}

	// The zone map's close leaves the quest maps for the base, as the continent map's close does.
	[Fact]
	public void J33_TheZoneAndContinentMapsCloseByTheirButtons()
	{
		LoadPastTutorial();
		Data.Gender = 1;
		ClickHud("JobsClicked");
		UICamera.Notify(UnityEngine.Object.FindObjectOfType<rContinent>().zone1ButtonList[0].gameObject, "OnClick", null);
		Click(UnityEngine.Object.FindObjectOfType<rZone>().gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rZone>());
		Assert.Null(UnityEngine.Object.FindObjectOfType<rContinent>());
		Assert.True(Singleton<cHUD>.Instance.hudRefs.hudContainer.activeSelf);

		ClickHud("JobsClicked");
		Click(UnityEngine.Object.FindObjectOfType<rContinent>().gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rContinent>());
		Assert.True(Singleton<cHUD>.Instance.hudRefs.hudContainer.activeSelf);
		AssertNoException();
	}

	// The hub's HUD the quest map opened, whose buttons call its eHubHUD handlers.
	private static GameObject HubHud()
	{
		return Singleton<cHubHUDView>.Instance.hubHUDRef.gameObject;
	}

	private static mQuest Quest(int id)
	{
		return Singleton<cData>.Instance.GameData.QuestItems[id.ToString()];
	}

	[Fact]
	public void J34_PerformAQuestSpendsEnergyAndEarnsGoldExperienceAndProgress()
	{
		LoadPastTutorial();
		OpenFirstHub(1);

		Click(HubHud(), "DoQuestButtonTapped");
		RunUntil(() => Quest(1301).UserAttempts == 1);

		Assert.Equal(9, Data.Energy);
		Assert.Equal(1050, Data.Gold);
		Assert.Equal(2, Data.Experience);
		Assert.Contains("GET job/do_job/" + player.UniqueId + "/1301/5003/5003", server.Requests);
		EngineLoop.RunFrames(300);
		AssertNoException();
	}

	[Fact]
	public void J45_WithAutoDrinkOnAQuestDrinksAPotionForTheEnergyItLacks()
	{
		LoadPastTutorial(p => p.Energy = 0);
		OpenFirstHub(1);
		// Auto-drink is off: no bottle shows to tap.
		Click(HubHud(), "AutoDrinkTapped");
		Assert.Null(UnityEngine.Object.FindObjectOfType<rYesNoDialog>());

		// No energy and no potion: the potion's purchase dialog, its slider moved to two.
		Click(HubHud(), "DoQuestButtonTapped");
		rMultiPurchaseDlg dialog = UnityEngine.Object.FindObjectOfType<rMultiPurchaseDlg>();
		dialog.slider.value = 1f / (dialog.slider.numberOfSteps - 1);
		Assert.Equal("2", dialog.itemQuantity.text);
		Click(dialog.gameObject, "Buy");
		RunUntil(() => Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount == 2);
		Assert.Equal(10, player.Gems);

		// Potions enough: the refill dialog, whose yes turns auto-drink on; the next tap does the quest.
		Click(HubHud(), "DoQuestButtonTapped");
		Click(UnityEngine.Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
		Click(HubHud(), "DoQuestButtonTapped");
		RunUntil(() => Quest(1301).UserAttempts == 1);

		Assert.Contains("GET job/do_job/" + player.UniqueId + "/1301/5003/5002", server.Requests);
		Assert.Equal(1050, Data.Gold);
		Assert.Equal(1, Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount);
		Assert.Equal(1, player.Inventory.Values.Single(i => i.ItemId == 5003).Count);
		Assert.Equal(0, player.Energy);
		EngineLoop.RunFrames(300);
		// The bottle, shown while auto-drink is on, turns it off once confirmed.
		Click(HubHud(), "AutoDrinkTapped");
		Click(UnityEngine.Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
		Assert.False(Singleton<cData>.Instance.GameData.IsAutoDrinkEnable);
		AssertNoException();
	}

	[Fact]
	public void J35_TheLastQuestOfAHubOpensTheCompletionChestWithItsGems()
	{
		// Quest 2 of the hub is done and quest 1 is one attempt short.
		LoadPastTutorial(p => { p.Quests["1301"] = new[] { 2, 0 }; p.Quests["1302"] = new[] { 3, 1 }; });
		// The start restores the progress the server keeps.
		Assert.Equal(2, Quest(1301).UserAttempts);
		Assert.Equal(1, Quest(1302).CompletionCount);
		OpenFirstHub(1);

		Click(HubHud(), "DoQuestButtonTapped");
		RunUntil(() => Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef != null, 1200);
		UICamera.Notify(Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef.closeButton.gameObject, "OnClick", null);
		rHubCompletionView view = UnityEngine.Object.FindObjectOfType<rHubCompletionView>();
		Assert.Equal(25, Data.Gems);
		Assert.True(Singleton<cData>.Instance.GameData.HubsItems["722"].IsCompleted);
		// The hub's quest goal is counted.
		Assert.Contains(server.Requests, r => r.StartsWith("GET sq/f/" + player.UniqueId + "/6002/"));

		RunUntil(() => view.chestButton.enabled);
		UICamera.Notify(view.chestButton.gameObject, "OnClick", null);
		EngineLoop.RunFrames(5);
		Assert.Equal("5 gems", view.rewardLabel.text);
		// Then the hub's reward hero (the catalog's rewardHero), which joins the player's heroes; the hero's
		// tap closes the view, as the hub gives no item.
		UICamera.Notify(view.rewardGemCloseButton.gameObject, "OnClick", null);
		Assert.Equal("Hero 2", view.heroNameLabel.text);
		Assert.Contains(Singleton<cData>.Instance.PlayerData.HeroDictionary.Values, h => h.HeroID == 2002);
		Assert.Contains(2002, player.Heroes.Values);
		UICamera.Notify(view.rewardHeroCloseButton.gameObject, "OnClick", null);
		EngineLoop.RunFrames(5);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rHubCompletionView>());
		AssertNoException();

		// The next start finds the hub completed.
		EngineLoop.Reset();
		Load();
		Assert.True(Singleton<cData>.Instance.GameData.HubsItems["722"].IsCompleted);
		Assert.Equal(1, Quest(1301).CompletionCount);
	}

	[Fact]
	public void J36_RaidTargetsAreTheServersOtherPlayers()
	{
		LoadPastTutorial(AssignLeader);
		Assert.NotNull(Data.Leader);
		server.AddPlayer("Rival", 3).ArmyCount = 5;
		server.AddPlayer("Deserter", 1).ArmyCount = 0;

		ClickHud("AttackClicked");
		RunUntil(() => Singleton<cRaids>.Instance.RaidsListDict != null && Singleton<cRaids>.Instance.RaidsListDict.Count > 0);

		mRaidsListItem rival = Singleton<cRaids>.Instance.RaidsListDict["Rival"];
		Assert.Single(Singleton<cRaids>.Instance.RaidsListDict);
		Assert.Equal(5, rival.ArmySize);
		Assert.Equal(3, rival.Level);
		Assert.Equal(12, rival.HonorPointsGain);
		Assert.Contains(server.Requests, r => r.StartsWith("GET gr/f/" + player.UniqueId + "/") && r.EndsWith("/5003"));
		// One row shows Rival, the other rows are hidden; its scout button shows Rival's base.
		RunUntil(() => RaidRow("Rival") != null);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<rRaidsCell>());
		Assert.Equal("5", RaidRow("Rival").armySizeLbl.text);
		// A win pays Rival's level + 1 in experience, as the battle does.
		Assert.Equal("4", RaidRow("Rival").xpLootLbl.text);
		UICamera.Notify(RaidRow("Rival").scoutBtnLbl.transform.parent.gameObject, "OnClick", null);
		RunUntil(() => Singleton<cData>.Instance.GameData.IsSpyMode);
		Assert.Equal("Rival", GenericHelper.GetString("i31", Singleton<cData>.Instance.GameData.SpyUserData));
		AssertNoException();
	}

	[Fact]
	public void J36_RaidsAreRefusedWithoutReputationArmyOrLeader()
	{
		LoadPastTutorial(p => p.Reputation = 0);
		ClickHud("AttackClicked");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rLowRepDialog>());

		Data.Reputation = Data.ReputationCap;
		Data.ArmyCount = 0;
		ClickHud("AttackClicked");
		Data.ArmyCount = 1;
		ClickHud("AttackClicked");
		EngineLoop.RunFrames(30);
		Assert.False(Singleton<cRaids>.Instance.isOpen);
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET gr/f/"));
		AssertNoException();
	}

	[Fact]
	public void J33_AnUnknownGenderPicksTheAvatarFirst()
	{
		LoadPastTutorial();
		Data.Gender = (int)GenderEnum.Unknown;
		ClickHud("JobsClicked");
		EngineLoop.RunFrames(5);

		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rAvatarSelection>());
		Assert.False(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		AssertNoException();
	}

	[Fact]
	public void J34_TooSmallAnArmyAsksForSoldiersAndSendsNoQuest()
	{
		LoadPastTutorial(p => p.ArmyCount = 0);
		OpenFirstHub(1);

		Click(HubHud(), "DoQuestButtonTapped");
		EngineLoop.RunFrames(10);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<rNeedSoldiersDlg>());
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET job/do_job/"));

		// Its close leaves the hub; asked again, its OK opens the army market.
		Click(UnityEngine.Object.FindObjectOfType<rNeedSoldiersDlg>().gameObject, "Close");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rNeedSoldiersDlg>());
		Click(HubHud(), "DoQuestButtonTapped");
		Click(UnityEngine.Object.FindObjectOfType<rNeedSoldiersDlg>().gameObject, "Ok");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rNeedSoldiersDlg>());
		Assert.True(Singleton<cMarket>.Instance.marketRef.armyMenu.activeInHierarchy);
		AssertNoException();
	}

	[Fact]
	public void J34_AQuestAboveTheEnergyCapIsExplainedAndNotSent()
	{
		LoadPastTutorial(p => { p.Energy = 0; p.EnergyCap = 0; });
		OpenFirstHub(1);

		// The energy dialog shows no close (the hub gives no callback); its OK closes it.
		Click(HubHud(), "DoQuestButtonTapped");
		rCommonDialogWithImage dialog = UnityEngine.Object.FindObjectOfType<rCommonDialogWithImage>();
		Assert.Equal("0/0", dialog.imageDataLabel.text);
		Assert.False(dialog.closeButton.gameObject.activeSelf);
		Click(dialog.gameObject, "CommonDialogButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rCommonDialogWithImage>());
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET job/do_job/"));
		AssertNoException();
	}

	// Opens the raid list with Rival in it and attacks Rival from it, as its attack button does.
	private GameServerPlayer AttackRival(int honour = 0, int rivalLeader = 0, int rivalWeapon = 0)
	{
		LoadPastTutorial(p => { AssignLeader(p); p.HonourPoints = honour; });
		GameServerPlayer rival = server.AddPlayer("Rival", 3);
		rival.ArmyCount = 5;
		if (rivalLeader != 0)
		{
			rival.Heroes["r1"] = rivalLeader;
			rival.Champions["i2005"] = "r1";
		}
		if (rivalWeapon != 0)
		{
			rival.Inventory["w1"] = new GameServerItem { ItemId = rivalWeapon };
		}
		ClickHud("AttackClicked");
		AttackRivalFromTheRaidList();
		return rival;
	}

	private void AttackRivalFromTheRaidList()
	{
		RunUntil(() => RaidRow("Rival") != null);
		UICamera.Notify(RaidRow("Rival").attackBtn, "OnClick", null);
		RunUntil(() => Singleton<cBattle>.Instance.isOpen);
	}

	// The raid list's row that shows the player named.
	private static rRaidsCell RaidRow(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<rRaidsCell>().FirstOrDefault(row => row.playerName == name);
	}

	[Fact]
	public void J37_AttackingARivalReplaysTheServersBattleAndSettlesIt()
	{
		// Rival's soldiers carry a weapon (attack 3, defence 1).
		GameServerPlayer rival = AttackRival(rivalWeapon: 4001);
		mBattle battle = Singleton<cBattle>.Instance.battleData;
		// The leader's attack (10) beats Rival's empty leader slot; Rival's five soldiers beat the army.
		Assert.Equal(2, battle.TotalBattleSteps);
		Assert.True(battle.AttackerWon);
		Assert.Equal("Rival", battle.DefenderPlayer.Name);
		Assert.Equal(9, Data.Stamina);

		// The debug mode's auto attack, hidden, takes no tap. The log opens by its button and closes by its own.
		GameObject view = Singleton<cBattleView>.Instance.rBattle.gameObject;
		Click(view, "AutoAttackClicked");
		Assert.False(Singleton<cBattleView>.Instance.battleSubmitInProgress);
		GameObject logView = Singleton<cBattleView>.Instance.rBattleLog.battleLogView;
		Click(view, "BattleLogClicked");
		Assert.True(logView.activeSelf);
		Click(logView, "CloseBattleLogClicked");
		Assert.False(logView.activeSelf);
		// The army info: Rival's weapon, whose info closes by its button, and the help; then its close.
		GameObject armyInfo = Singleton<cBattleView>.Instance.rBattle.armyInfo;
		Click(view, "ArmyInfoClicked");
		Assert.True(armyInfo.activeSelf);
		Assert.Equal("5", view.GetComponent<rArmyInfo>().defenderArmySize_value.text);
		Click(Singleton<cBattleView>.Instance.rBattle.defenderGrid.gameObject, "ItemInfoClicked");
		rCrateItemInfo item = Singleton<cCrateItemInfo>.Instance.refs;
		Assert.Equal("3", item.attackCount.text);
		Click(item.gameObject, "Close");
		Assert.Null(Singleton<cCrateItemInfo>.Instance.refs);
		GameObject help = view.GetComponent<rArmyInfo>().armyHelp;
		Click(armyInfo, "OpenArmyInfoHelp");
		Assert.True(help.activeSelf);
		Click(help, "CloseArmyInfoHelp");
		Assert.False(help.activeSelf);
		Click(armyInfo, "closeBtnClick");
		Assert.False(armyInfo.activeSelf);
		// The leader's frame opens the leader's detail, which closes by its button once open.
		Click(view, "AttackerLeader");
		rHeroDetailView detail = UnityEngine.Object.FindObjectOfType<rHeroDetailView>();
		Assert.Equal(Data.Leader.GetModifiedHeroName(), detail.heroNameLabel.text);
		RunUntil(() => detail.closeButton.isEnabled);
		UICamera.Notify(detail.closeButton.gameObject, "OnClick", null);
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rHeroDetailView>() == null);

		while (Singleton<cBattle>.Instance.battleData.HasMoreTurns())
		{
			UICamera.Notify(Singleton<cBattleView>.Instance.rBattle.attackBtn.gameObject, "OnClick", null);
			RunUntil(() => !Singleton<cBattleView>.Instance.attackInProgress, 1200);
		}
		RunUntil(() => Singleton<cBattleView>.Instance.rBattleEnd.battleEndDoneBtn.enabled, 1200);
		Assert.Contains("GET battle/submit_battle/" + player.UniqueId + "/" + battle.BattleUID + "/2", server.Requests);
		Assert.Equal("100", Singleton<cBattleView>.Instance.rBattleEnd.battleEndCoinsLbl.text);
		Assert.Equal(1100, Data.Gold);
		Assert.Equal(12, Data.HonourPts);
		Assert.Equal(900, rival.Coins);
		Assert.Equal(4, rival.ArmyCount);
		Assert.Equal(80, rival.Health);
		// The battle log: the leader's charge and won attack, the army's lost attack.
		string logColour = GenericHelper.ColorToHex((Color32)new Color(82.0f / 255.0f, 61.0f / 255.0f, 0.0f));
		string[] log = UnityEngine.Object.FindObjectsOfType<UILabel>().Select(l => l.text).Where(t => t != null && t.StartsWith(logColour)).ToArray();
		string leader = Singleton<cLocale>.Instance.GetString("KEY_LEADER");
		Assert.Equal(new[] { leader + " charges", leader + " attack won with [00B400]20[-] damage", "Army attack lost with [FF0000]15[-] damage" }, log.Select(t => t.Substring(logColour.Length)));

		// The player reads the result, then leaves it for the raid list.
		EngineLoop.RunFrames(120);
		UICamera.Notify(Singleton<cBattleView>.Instance.rBattleEnd.battleEndDoneBtn.gameObject, "OnClick", null);
		EngineLoop.RunFrames(5);
		Assert.False(Singleton<cBattle>.Instance.isOpen);
		Assert.True(Singleton<cRaids>.Instance.isOpen);
		AssertNoException();
	}

	[Fact]
	public void J38_FleeingCostsNothingBeforeTheFirstAttackAndHonourAndStaminaAfterIt()
	{
		GameServerPlayer rival = AttackRival(20);
		Click(Singleton<cBattleView>.Instance.rBattle.gameObject, "FleeBtnClicked");
		Assert.True(Singleton<cBattleView>.Instance.rBattle.fleeDialogBeforeFirstAttack.activeSelf);
		Click(Singleton<cBattleView>.Instance.rBattle.fleeDialogBeforeFirstAttack, "ContinueFleeBtnClicked");
		// No step was made: the battle is submitted as lost with no steps and closes at once.
		Assert.False(Singleton<cBattle>.Instance.isOpen);
		RunUntil(() => !Singleton<cBattle>.Instance.isBattleActive);
		Assert.Contains(server.Requests, r => r.StartsWith("GET battle/submit_battle/" + player.UniqueId + "/") && r.EndsWith("/0"));
		Assert.Equal(20, Data.HonourPts);
		Assert.Equal(9, Data.Stamina);

		// The raid list opens again; after one attack, fleeing costs the flee honour and stamina.
		AttackRivalFromTheRaidList();
		mBattle battle = Singleton<cBattle>.Instance.battleData;
		UICamera.Notify(Singleton<cBattleView>.Instance.rBattle.attackBtn.gameObject, "OnClick", null);
		RunUntil(() => !Singleton<cBattleView>.Instance.attackInProgress, 1200);
		Click(Singleton<cBattleView>.Instance.rBattle.gameObject, "FleeBtnClicked");
		Assert.True(Singleton<cBattleView>.Instance.rBattle.fleeDialogAfterFirstAttack.activeSelf);
		Assert.Equal("6", Singleton<cBattleView>.Instance.rBattle.fleeDialogAfterFirstAttack_HPLose_Text.text);
		Click(Singleton<cBattleView>.Instance.rBattle.fleeDialogAfterFirstAttack, "ContinueFleeBtnClicked");
		RunUntil(() => Singleton<cBattleView>.Instance.rBattleEnd.battleEndDoneBtn.enabled, 1200);
		Assert.True(battle.AttackerFlees);
		Assert.False(battle.AttackerWon);
		Assert.Contains("GET battle/submit_battle/" + player.UniqueId + "/" + battle.BattleUID + "/1", server.Requests);
		Assert.Equal("-6", Singleton<cBattleView>.Instance.rBattleEnd.battleEndHonorPointsLbl.text);
		Assert.Equal(14, Data.HonourPts);
		Assert.Equal(7, Data.Stamina);
		Assert.Equal(1000, Data.Gold);
		Assert.Equal(6, rival.HonourPoints);
		Assert.Equal(5, rival.ArmyCount);
		AssertNoException();
	}

	[Fact]
	public void J37_ALostBattleCostsHonourArmyAndHealthAndLeavesNoArmyToAttackWith()
	{
		// Rival's leader (defence 18) holds off the attacker's (attack 10), and five soldiers the one.
		GameServerPlayer rival = AttackRival(20, 2003);
		mBattle battle = Singleton<cBattle>.Instance.battleData;
		Assert.False(battle.AttackerWon);

		while (battle.HasMoreTurns())
		{
			UICamera.Notify(Singleton<cBattleView>.Instance.rBattle.attackBtn.gameObject, "OnClick", null);
			RunUntil(() => !Singleton<cBattleView>.Instance.attackInProgress, 1200);
		}
		RunUntil(() => Singleton<cBattleView>.Instance.rBattleEnd.battleEndDoneBtn.enabled, 1200);
		Assert.Equal("0", Singleton<cBattleView>.Instance.rBattleEnd.battleEndCoinsLbl.text);
		Assert.Equal("-6", Singleton<cBattleView>.Instance.rBattleEnd.battleEndHonorPointsLbl.text);
		Assert.Equal(14, Data.HonourPts);
		Assert.Equal(0, Data.ArmyCount);
		Assert.Equal(68, Data.Health);
		Assert.Equal(1000, Data.Gold);
		Assert.Equal(6, rival.HonourPoints);
		Assert.Equal(5, rival.ArmyCount);

		EngineLoop.RunFrames(120);
		UICamera.Notify(Singleton<cBattleView>.Instance.rBattleEnd.battleEndDoneBtn.gameObject, "OnClick", null);
		EngineLoop.RunFrames(5);
		// Back from the raid list the battle returned to, then the HUD's attack.
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(5);
		int requests = server.Requests.Count;
		ClickHud("AttackClicked");
		EngineLoop.RunFrames(5);
		Assert.Equal("KEY_NOT_ENOUGH_ARMY", UnityEngine.Object.FindObjectOfType<rCommonDlg>().text.text);
		Assert.DoesNotContain(server.Requests.Skip(requests), r => r.Contains("perform_battle"));
		AssertNoException();
	}
}
