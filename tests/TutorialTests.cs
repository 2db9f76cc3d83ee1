using System.Linq;
using UnityEngine;
using Xunit;

// J67: the first-run tutorial, from a new player's first start, tapped through as the player would.
public class TutorialTests : GameTest
{
	static cTutorialNew Tutorial { get { return Singleton<cTutorialNew>.Instance; } }
	static rTutorial View { get { return Singleton<cTutorialViewNew>.Instance.refTutorial; } }

	// A click on the view's button for the handler, then the frames it takes.
	static void Tap(GameObject view, string handler, int frames = 120)
	{
		Click(view, handler);
		EngineLoop.RunFrames(frames);
	}

	// The place button of the placing dialog, tapped.
	static void TapPlace()
	{
		UICamera.Notify(Singleton<cHUD>.Instance.hudRefs.isoDlgPrePurchase.GetComponent<rIsoDlgBtn>().placeBtnUIButton.gameObject, "OnClick", null);
		EngineLoop.RunFrames(120);
	}

	// A market card the tutorial's arrow points at, tapped.
	static void TapCardUnder(GameObject arrow)
	{
		UICamera.Notify(arrow.transform.parent.gameObject, "OnClick", null);
		EngineLoop.RunFrames(60);
	}

	[Fact]
	public void J67_ANewPlayerPlaysTheTutorialFromTheCampToTheGoals()
	{
		Load();
		EngineLoop.RunFrames(200);
		Assert.True(Tutorial.IsTutorialStarted());
		Assert.Equal("\"KEY_TUTORIAL_INTRODUCTION\"", View.assistantMessage.text);

		// The camp: the assistant's two messages, the market, the tent card, its place on the map.
		Tap(View.gameObject, "AssistantClicked");
		Tap(View.gameObject, "AssistantClicked");
		ClickHud("MenuBtnClicked");
		EngineLoop.RunFrames(60);
		TapCardUnder(View.selectInfantryTentArrow);
		Assert.False(View.infantryTentPopup.activeSelf);
		// A tap on the map moves the tent there; Place buys it where it stands.
		mIsoObjectExt tent = Singleton<cIso>.Instance.isoLib.getSelectedObject();
		FingerGestures.RaiseTap(TileOnScreen(14, 17));
		TapPlace();
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.PurchaseSoldier, Tutorial.tutorialStep);
		GameServerItem placed = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID)).Inventory[tent.InstanceId];
		Assert.Equal(new[] { 14, 17 }, new[] { placed.X, placed.Y });

		// A soldier, then a weapon, an armour and a mount (placed on the map) from the army market.
		Tap(View.gameObject, "AssistantClicked");
		Tap(Singleton<cArmyMarket>.Instance.armyMarketRef.gameObject, "PurchaseSoldiers", 10);
		Tap(Object.FindObjectOfType<rBuySoldiersDlg>().gameObject, "Buy");
		Tap(View.gameObject, "AssistantClicked");
		foreach (GameObject arrow in new[] { View.selectWeaponArrow, View.selectArmourArrow, View.selectMountArrow })
		{
			TapCardUnder(arrow);
			Tap(Object.FindObjectOfType<rMultiPurchaseDlg>().gameObject, "Buy");
		}
		Assert.False(View.mountPopup.activeSelf);
		TapPlace();
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.IntermissionDoQuest, Tutorial.tutorialStep);
		Assert.Equal("\"KEY_TUTORIAL_SOLDIER_EQUIPPED\"", View.assistantMessage.text);

		// The next message sends the player to the quests.
		Tap(View.gameObject, "AssistantClicked");
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.GoToQuest, Tutorial.tutorialStep);
		Assert.False(Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted);

		// The quest map opens on the first hub; its first quest is loaded and the assistant welcomes.
		Tap(View.gameObject, "AssistantClicked");
		ClickHud("JobsClicked");
		EngineLoop.RunFrames(1);
		RunUntil(() => Tutorial.tutorialStep == cTutorialNew.TUTORIAL_STEP.DoQuest, 1200);
		Assert.True(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		Assert.Equal("\"KEY_TUTORIAL_WELCOME_TO_BORDERLANDS\"", View.assistantMessage.text);
		// The tutorial turns the hub HUD's back and close off: their taps do nothing.
		Tap(Singleton<cHubHUDView>.Instance.hubHUDRef.gameObject, "BackButtonTapped", 1);
		Tap(Singleton<cHubHUDView>.Instance.hubHUDRef.gameObject, "CloseButtonTapped", 1);
		Assert.True(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		// A tap while the assistant slides in, before its text is in, does nothing; once it is in, the tap
		// sends the assistant away.
		Tap(View.gameObject, "AssistantClicked", 1);
		Assert.True(View.assistant.activeSelf);
		RunUntil(() => View.assistantBtn.isEnabled);
		Tap(View.gameObject, "AssistantClicked");
		Assert.False(View.assistant.activeSelf);
		Tap(Singleton<cHubHUDView>.Instance.hubHUDRef.gameObject, "DoQuestButtonTapped", 300);
		Tap(Singleton<cHubHUDView>.Instance.hubHUDRef.gameObject, "DoQuestButtonTapped", 1);
		RunUntil(() => Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef != null, 1200);
		// The second attempt completed the quest and found the hero who leads the army.
		Assert.Equal(3, Singleton<cData>.Instance.GameData.QuestItems["1301"].UserAttempts);
		mHero leader = Singleton<cData>.Instance.PlayerData.Leader;
		Assert.NotNull(leader);
		Assert.Equal(leader.GetModifiedHeroName(), Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef.heroNameLabel.text);
		Assert.Equal("KEY_TUTORIAL_HERO_FOUND", View.closeHeroDialogLbl.text);

		// The hero's popup, then (once the chest is gone) the panel's close: back to the camp, ready to fight.
		Tap(View.gameObject, "HeroDialogAssitantPopupClicked", 90);
		UICamera.Notify(Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef.closeButton.gameObject, "OnClick", null);
		EngineLoop.RunFrames(60);
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.DoBattle, Tutorial.tutorialStep);
		Assert.False(Singleton<cHubMapPanel>.Instance.IsQuestOpen);
		Assert.Equal("\"KEY_TUTORIAL_READY_TO_FIGHT\"", View.assistantMessage.text);

		// The attack button, the raid list's one target, its attack: the battle. The server's tutorial opponent
		// is of level 5, so the battle's experience (its level + 1) brings the player to level 2.
		Tap(View.gameObject, "AssistantClicked");
		Assert.Equal("KEY_TUTORIAL_GO_TO_BATTLE", View.battleLbl.text);
		ClickHud("AttackClicked");
		EngineLoop.RunFrames(1);
		RunUntil(() => View.selectScoutArrow.activeSelf);
		Assert.Equal("Rival", Singleton<cRaids>.Instance.RaidsListDict.Keys.Single());
		UICamera.Notify(Object.FindObjectOfType<rRaidsCell>().attackBtn, "OnClick", null);
		RunUntil(() => Singleton<cBattle>.Instance.isOpen);
		Assert.Equal("KEY_TUTORIAL_TAP_TO_ATTACK", View.battleAttackLbl.text);
		GameObject battle = Singleton<cBattleView>.Instance.rBattle.gameObject;
		while (Singleton<cBattle>.Instance.battleData.HasMoreTurns())
		{
			Click(battle, "AttackBtnClicked");
			RunUntil(() => !Singleton<cBattleView>.Instance.attackInProgress, 1200);
		}
		RunUntil(() => Singleton<cBattleView>.Instance.rBattleEnd.battleEndDoneBtn.enabled, 1200);
		Assert.True(Singleton<cBattle>.Instance.battleData.AttackerWon);
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.LevelUp, Tutorial.tutorialStep);
		Assert.True(View.doAttackArrow.activeSelf);

		// The victory popup, then done: the level-up the battle earned.
		Tap(View.gameObject, "BattleAssitantPopupClicked", 30);
		Click(battle, "DoneBtnClicked");
		EngineLoop.RunFrames(120);
		Assert.Equal(2, Singleton<cData>.Instance.PlayerData.Level);
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.AssignSkills, Tutorial.tutorialStep);
		Assert.Equal("KEY_TUTORIAL_TIME_TO_SPEND", View.levelUpLbl.text);

		// Spend: the skill points all go to energy, and the save closes the stats for the name's registration.
		Tap(View.gameObject, "levelUpAssitantPopupClicked", 30);
		Tap(Object.FindObjectOfType<rLevelUp>().gameObject, "SpendTapped", 30);
		Assert.Equal("KEY_TUTORIAL_ASSIGN_SKILL_POINTS", View.assignSkillsLbl.text);
		Tap(Singleton<cStats>.Instance.statsRef.skillsViewRef.gameObject, "AddEnergySkill", 5);
		Tap(Singleton<cStats>.Instance.statsRef.skillsViewRef.gameObject, "AssignSkills", 60);
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.RegisterName, Tutorial.tutorialStep);
		Assert.Equal(0, Singleton<cData>.Instance.PlayerData.SkillPoints);
		Assert.True(View.registerName.activeSelf);
		Assert.Equal("\"KEY_TUTORIAL_REGISTER_NAME\"", View.assistantMessage.text);

		// The name: the tutorial is complete, and the assistant leaves for the goals.
		View.registerName.GetComponent<rRegisterNameDialog>().usernameInputField.text = "Warlord";
		Tap(View.registerName, "OkTapped", 60);
		Assert.Equal("Warlord", Singleton<cData>.Instance.PlayerData.PlayerName);
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.IntermissionCompleteGoals, Tutorial.tutorialStep);
		Assert.True(Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted);
		Tap(View.gameObject, "AssistantClicked", 60);
		Assert.False(View.assistantBlocker.activeSelf);
		Assert.False(Singleton<cHUD>.Instance.hudRefs.menuBlocker.activeSelf);

		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		Assert.Equal(2, server.Requests.Count(r => r == "GET job/do_job/" + uid + "/1301/5002/5003"));
		Assert.Contains("GET gr/f/" + uid + "/" + Singleton<cData>.Instance.GameData.CatalogVersion + "/5002", server.Requests);
		Assert.Contains("POST battle_tutorial/perform_battle", server.Requests);
		Assert.Contains("GET lu/f/" + uid, server.Requests);
		Assert.Contains("GET sk/f/" + uid + "/0/0/0/3/0", server.Requests);
		string[] bought = server.Requests.Where(r => r.StartsWith("GET dp/f/" + uid + "/")).Select(r => r.Split('/')[3]).ToArray();
		Assert.Equal(new[] { "3001", "4301", "4001", "4101", "4201" }, bought);
		int[] owned = server.Player(uid).Inventory.Values.Select(i => i.ItemId).ToArray();
		Assert.All(new[] { 3001, 4001, 4101, 4201 }, id => Assert.Contains(id, owned));
		Assert.Contains("POST rn/f/GooglePlay", server.Requests);
		Assert.Equal("Warlord", server.Player(uid).Name);
		AssertNoException();

		// The next start skips the tutorial.
		EngineLoop.Reset();
		Load();
		EngineLoop.RunFrames(200);
		Assert.False(Tutorial.IsTutorialStarted());
		Assert.False(Tutorial.IsTutorialMode());
		AssertNoException();
	}
}
