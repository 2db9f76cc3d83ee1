using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// J20–J26: the Altar of Heroes, summons, champions, evolve, enhance and the hero lists.
public class HeroTests : GameTest
{
	// Starts the game once (the player registers and is past the tutorial), changes the player's state on
	// the server, then starts the game again as the player would.
	private void LoadAfter(Action<GameServerPlayer> change)
	{
		LoadPastTutorialAfter(change);
		// The HUD's entry (1.7 s) fills its icon queues.
		EngineLoop.RunFrames(90);
	}

	// Opens the altar from the HUD's market and taps its tab (if any), and lets its views build.
	private static GameObject OpenAltar(cAltarMainPanel.CurrentTab tab)
	{
		ClickHud("MenuBtnClicked");
		Click(Singleton<cMarket>.Instance.marketRef.marketMenu, "AltarOfHerosClicked");
		EngineLoop.RunFrames(5);
		GameObject altar = Singleton<cAltarMainPanelView>.Instance.altarOfHeroes;
		if (tab != cAltarMainPanel.CurrentTab.None)
		{
			Click(altar, tab + "ButtonTapped");
			EngineLoop.RunFrames(5);
		}
		return altar;
	}

	// The hero selector's card of the hero, as tapped.
	private static void TapHeroCard(string heroId)
	{
		UICamera.Notify(Object.FindObjectsOfType<rHeroSelectorScreenCard>().Single(card => card.hero != null && card.hero.HeroInstanceID == heroId).gameObject, "OnClick", null);
		EngineLoop.RunFrames(1);
	}

	// A tap on the info of the hero: its detail opens; once open, its close button closes it.
	private static void ViewDetail(GameObject info, mHero hero)
	{
		UICamera.Notify(info, "OnClick", null);
		rHeroDetailView detail = Object.FindObjectOfType<rHeroDetailView>();
		Assert.Equal(hero.GetModifiedHeroName(), detail.heroNameLabel.text);
		Assert.True(EngineLoop.RunUntil(() => detail.closeButton.isEnabled, 300));
		UICamera.Notify(detail.closeButton.gameObject, "OnClick", null);
		Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<rHeroDetailView>() == null, 300));
	}

	[Fact]
	public void TheAltarOpensOnItsTabsAndCloses()
	{
		LoadAfter(player => { });

		GameObject altar = OpenAltar(cAltarMainPanel.CurrentTab.None);
		Assert.Equal(DG.Tweening.AutoPlay.None, DG.Tweening.DOTween.defaultAutoPlay);
		Assert.True(Singleton<cIso>.Instance.isUIOpen);
		// The summon buttons' scale tween plays, then back.
		TweenScale summonTween = altar.GetComponent<rAltarMainPanel>().freeSummonBtnTweenScale;
		RunUntil(() => summonTween.tweenFactor == 1f);
		RunUntil(() => summonTween.tweenFactor == 0f);
		Click(altar, "SummonButtonTapped");
		EngineLoop.RunFrames(5);
		Assert.NotNull(Singleton<cSummonView>.Instance.summonTier);
		Click(altar, "EnhanceButtonTapped");
		Click(altar, "EvolveButtonTapped");
		Click(altar, "AssignButtonTapped");
		Click(altar, "CloseButtonTapped");
		EngineLoop.RunFrames(5);

		Assert.Equal(DG.Tweening.AutoPlay.All, DG.Tweening.DOTween.defaultAutoPlay);
		Assert.False(Singleton<cIso>.Instance.isUIOpen);
		Assert.True(UICamera.mainCamera.GetComponent<UICamera>().allowMultiTouch);
		AssertNoException();
	}

	[Fact]
	public void SummoningAtTheFirstTierPaysItsGemsForAHeroAndRaisesTheTier()
	{
		LoadAfter(player => { });
		OpenAltar(cAltarMainPanel.CurrentTab.Summon);

		Click(Singleton<cSummonView>.Instance.summonTier, "SummonTier1Tapped");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.HeroDictionary.Count == 1);

		Assert.Equal("GET hero_summon/summon_tier/" + Uid + "/1", server.Requests.Last(r => r.StartsWith("GET hero_summon/")));
		GameServerPlayer player = server.Player(Uid);
		Assert.Equal(20 - 10, player.Gems);
		Assert.Equal(player.Gems, Singleton<cData>.Instance.PlayerData.Gems);
		string heroId = player.Heroes.Keys.Single();
		mHero hero = Singleton<cData>.Instance.PlayerData.HeroDictionary[heroId];
		Assert.Equal(player.Heroes[heroId], hero.HeroID);
		Dictionary<string, object> summon = GenericHelper.GetDictionary("i3438", Singleton<cLoading>.Instance.ecResponseDict);
		Assert.Equal(2, summon["i3442"]);
		Assert.Equal(600, summon["i3443"]);
		Assert.True(Singleton<cSummon>.Instance.CheckForSummon());
		AssertNoException();
	}

	[Fact]
	public void TheHudsTierChestOpensTheSummonAndTheTierRunsOut()
	{
		int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
		LoadAfter(player => { player.SummonTier = 2; player.SummonTierEnd = now + 30; });
		Assert.Equal(new[] { true, false, false, false }, Singleton<cHUD>.Instance.hudRefs.summonChest.Select(chest => chest.activeSelf));

		ClickHud("SummonTierClicked");
		EngineLoop.RunFrames(5);
		Assert.NotNull(Singleton<cSummonView>.Instance.summonTier);
		Assert.True(Singleton<cSummon>.Instance.CheckForSummon());
		// The chest shakes at 21 s left; at the end of the window the tier falls back to the first.
		Assert.True(EngineLoop.RunUntil(() => !Singleton<cSummon>.Instance.CheckForSummon(), 400, 0.1f));
		AssertNoException();
	}

	[Fact]
	public void ASummonedHerosCardClosedAsItOpensGoesWithNoException()
	{
		LoadAfter(player => { });
		OpenAltar(cAltarMainPanel.CurrentTab.Summon);
		Click(Singleton<cSummonView>.Instance.summonTier, "SummonTier1Tapped");
		RunUntil(() => Singleton<cSummonHeroView>.Instance.summonHeroView != null);

		// Closed while it grows: the card is gone before its background has faded in.
		Click(Singleton<cSummonHeroView>.Instance.summonHeroView, "CloseButtonTapped");
		RunUntil(() => Singleton<cSummonHeroView>.Instance.summonHeroView == null);
		EngineLoop.RunFrames(120);

		AssertNoException();
	}

	[Fact]
	public void TooFewGemsForTheTierOpenTheNeedGemsDialog()
	{
		LoadAfter(player => { player.Gems = 9; });
		OpenAltar(cAltarMainPanel.CurrentTab.Summon);

		Click(Singleton<cSummonView>.Instance.summonTier, "SummonTier1Tapped");
		EngineLoop.RunFrames(5);

		Assert.Equal(Singleton<cLocale>.Instance.GetString("KEY_NEED_MORE_GEMS"), Singleton<rNeedCurrency>.Instance.title.text);
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET hero_summon/"));
		Assert.Empty(Singleton<cData>.Instance.PlayerData.HeroDictionary);
		AssertNoException();
	}

	[Fact]
	public void TheFreeDailySummonGivesAHeroAndWaitsADay()
	{
		LoadAfter(player => { });
		GameObject altar = OpenAltar(cAltarMainPanel.CurrentTab.None);
		Assert.True(Singleton<cAltarMainPanel>.Instance.freeSummonAvailable);

		Click(altar, "FreeSummonButtonTapped");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.HeroDictionary.Count == 1);

		Assert.Equal("GET hero_summon/summon_daily/" + Uid, server.Requests.Last(r => r.StartsWith("GET hero_summon/")));
		AssertNoException();
		Assert.Equal(24 * 60 * 60, Singleton<cData>.Instance.GameData.DailySummonRemainingTime);
		Assert.False(Singleton<cAltarMainPanel>.Instance.freeSummonAvailable);
		Assert.False(Singleton<cSummon>.Instance.CheckForFreeSummon());
		Assert.Equal(server.Player(Uid).Gems, Singleton<cData>.Instance.PlayerData.Gems);

		// The next start, before the day is out: the free summon stays off, and a tap on the grey chest sends nothing.
		Click(altar, "CloseButtonTapped");
		EngineLoop.Reset();
		Load();
		altar = OpenAltar(cAltarMainPanel.CurrentTab.None);
		Assert.False(Singleton<cAltarMainPanel>.Instance.freeSummonAvailable);
		Click(altar, "FreeSummonButtonTapped");
		EngineLoop.RunFrames(30);
		Assert.Single(server.Requests, r => r.StartsWith("GET hero_summon/summon_daily/"));
		Assert.Single(Singleton<cData>.Instance.PlayerData.HeroDictionary);
		AssertNoException();
	}

	[Fact]
	public void AHeroPickedForTheLeaderSlotBecomesTheLeader()
	{
		LoadAfter(player => { player.Heroes["500"] = 2001; player.Heroes["501"] = 2002; });
		OpenAltar(cAltarMainPanel.CurrentTab.Assign);
		rChampionCard leaderCard = Object.FindObjectOfType<rChampionsPanel>().championCardList[kHero.GSV_USER_BATTLE_LEADER].GetComponent<rChampionCard>();
		// At level 1 the left hand's slot is locked (it opens at level 2, as the EC's settings tell).
		rChampionCard leftHandCard = Object.FindObjectOfType<rChampionsPanel>().championCardList[1].GetComponent<rChampionCard>();
		Assert.True(leftHandCard.lockImage.gameObject.activeSelf);
		Assert.False(leftHandCard.assignButton.enabled);
		Assert.False(leftHandCard.infoButton.gameObject.activeSelf);
		Assert.DoesNotContain(leftHandCard.orderIcons, icon => icon.gameObject.activeSelf);
		Assert.True(leaderCard.assignButton.enabled);

		UICamera.Notify(leaderCard.assignButton.gameObject, "OnClick", null);
		rHeroSelectorScreenCard heroCard = Object.FindObjectsOfType<rHeroSelectorScreenCard>().Single(card => card.hero != null && card.hero.HeroInstanceID == "501");
		UICamera.Notify(heroCard.gameObject, "OnClick", null);
		RunUntil(() => Singleton<cData>.Instance.PlayerData.Leader != null);

		Assert.Equal("GET altar_of_heroes/assign_champion/" + Uid + "/i2005/501", server.Requests.Last(r => r.StartsWith("GET altar_of_heroes/")));
		Assert.Equal("501", (string)server.Player(Uid).Champions["i2005"]);
		mHero leader = Singleton<cData>.Instance.PlayerData.Leader;
		Assert.Equal("501", leader.HeroInstanceID);
		Assert.True(leader.IsChampion);
		Assert.Same(leader, leaderCard.champion);
		AssertNoException();
	}

	[Fact]
	public void TheHeroListsShowThePlayersHeroesAndChampions()
	{
		LoadAfter(player => { player.Heroes["500"] = 2001; player.Heroes["501"] = 2002; player.Champions["i2005"] = "500"; });

		// Your heroes, from the altar; a hero's card opens its detail.
		GameObject altar = OpenAltar(cAltarMainPanel.CurrentTab.None);
		Click(altar, "ViewHeroesButtonTapped");
		rViewHeroesHeroCell[] cells = Object.FindObjectsOfType<rViewHeroesHeroCell>().Where(cell => cell.hero != null).ToArray();
		Assert.Equal(new[] { "500", "501" }, cells.Select(cell => cell.hero.HeroInstanceID).OrderBy(id => id));
		rViewHeroesHeroCell champion = cells.Single(cell => cell.hero.HeroInstanceID == "500");
		Assert.Equal("10", champion.heroAttack.text);
		Assert.Equal(Singleton<cData>.Instance.PlayerData.Leader.GetChampionName(), champion.championTypeLabel.text);
		ViewDetail(champion.gameObject, champion.hero);

		// Your champions, from the stats.
		Click(Object.FindObjectOfType<rViewYourHeroesDialog>().gameObject, "CloseButtonTapped");
		Click(altar, "CloseButtonTapped");
		Click(Singleton<cMarket>.Instance.marketRef.marketMenu, "Close");
		ClickHud("StatBtnClicked");
		Click(Singleton<cStats>.Instance.statsRef.gameObject, "ViewChampions");
		EngineLoop.RunFrames(5);
		rViewChampionsDialog champions = Object.FindObjectOfType<rViewChampionsDialog>();
		rViewChampionsCell leader = champions.championCardList[2].GetComponent<rViewChampionsCell>();
		Assert.Equal("500", leader.hero.HeroInstanceID);
		Assert.Null(champions.championCardList[0].GetComponent<rViewChampionsCell>().hero);
		// An empty slot shows no info button; the leader's opens the leader's detail.
		Assert.False(champions.championCardList[0].GetComponent<rViewChampionsCell>().infoButton.gameObject.activeSelf);
		ViewDetail(leader.infoButton.gameObject, leader.hero);
		Click(champions.gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(Object.FindObjectOfType<rViewChampionsDialog>());
		AssertNoException();
	}

	[Fact]
	public void EvolvingAHeroWithAFeederOfItsKindPaysAndRemovesTheFeeder()
	{
		LoadAfter(player => { player.Heroes["600"] = 2001; player.Heroes["601"] = 2001; player.Heroes["602"] = 2001; player.Heroes["603"] = 2001; });
		OpenAltar(cAltarMainPanel.CurrentTab.Evolve);
		// The feeder selector, opened for the hero picked, closes by its button.
		Click(Object.FindObjectOfType<rEvolvePanel>().gameObject, "HeroToBeEvolvedTapped");
		TapHeroCard("600");
		Click(Object.FindObjectOfType<rEvolvePanel>().gameObject, "FeederTapped");
		Click(Object.FindObjectOfType<rEvolutionFeederSelectorScreen>().gameObject, "CloseButtonTapped");
		EngineLoop.RunFrames(1);
		Assert.Null(Object.FindObjectOfType<rEvolutionFeederSelectorScreen>());
		Evolve("600", "601");

		Assert.Equal("GET hero_evolution/evolve/" + Uid + "/600/601/0", server.Requests.Last(r => r.StartsWith("GET hero_evolution/")));
		// Grade 1: 100, and 10 for each level of the two heroes.
		Assert.Equal(1000 - 120, server.Player(Uid).Coins);
		Assert.Equal(1000 - 120, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal(2, Singleton<cData>.Instance.PlayerData.HeroDictionary["600"].Evolution);
		Assert.Equal(new[] { "600", "602", "603" }, server.Player(Uid).Heroes.Keys);
		EngineLoop.RunFrames(300);
		// The result compares the hero before and after: grade 1's mastery cap of evolution 1, then of 2.
		rEvolutionResultPanel result = Object.FindObjectOfType<rEvolutionResultPanel>();
		Assert.Equal("10", result.masteryPreviousValueLabel.text);
		Assert.Equal("20", result.masteryUpdatedValueLabel.text);
		// The hint waits hidden until its button shows it, and its close hides it.
		Assert.False(result.hintDialog.gameObject.activeSelf);
		Click(result.gameObject, "HintButtonTapped");
		Assert.True(result.hintDialog.gameObject.activeSelf);
		UICamera.Notify(result.hintCloseButton1.gameObject, "OnClick", null);
		Assert.False(result.hintDialog.gameObject.activeSelf);

		// The result closed by its button, the next evolve.
		UICamera.Notify(result.closeButton.gameObject, "OnClick", null);
		RunUntil(() => Object.FindObjectOfType<rEvolutionResultPanel>() == null);
		Evolve("602", "603");
		Assert.Equal(1000 - 2 * 120, server.Player(Uid).Coins);
		Assert.Equal(2, Singleton<cData>.Instance.PlayerData.HeroDictionary["602"].Evolution);
		EngineLoop.RunFrames(300);
		AssertNoException();
	}

	// The evolve panel's hero and feeder, picked from the selector, and its Evolve, until the feeder is gone.
	private void Evolve(string heroId, string feederId)
	{
		GameObject evolve = Object.FindObjectOfType<rEvolvePanel>().gameObject;
		Click(evolve, "HeroToBeEvolvedTapped");
		TapHeroCard(heroId);
		Click(evolve, "FeederTapped");
		TapHeroCard(feederId);
		Click(evolve, "EvolveButtonTapped");
		RunUntil(() => !Singleton<cData>.Instance.PlayerData.HeroDictionary.ContainsKey(feederId));
	}

	[Fact]
	public void EnhancingAHeroWithTwoFeedersGivesItTheirExperience()
	{
		LoadAfter(player =>
		{
			// A feeder of the hero's own base (and order) and one of another; for the next, one of another
			// experience (a card of its own).
			player.Heroes["700"] = 2002;
			player.Heroes["701"] = 2002;
			player.Heroes["702"] = 2001;
			player.Heroes["703"] = 2001;
			player.HeroProgress["703"] = new Dictionary<string, int> { { "f134", 5 } };
		});
		OpenAltar(cAltarMainPanel.CurrentTab.Enhance);
		Enhance("700", "701", "702");

		Assert.Equal("POST hero_enhancement/enhance/" + Uid + "/700/0", server.Requests.Last(r => r.StartsWith("POST hero_enhancement/")));
		// 50, and 10 for each feeder at the hero's level 1.
		Assert.Equal(1000 - 70, Singleton<cData>.Instance.PlayerData.Gold);
		mHero hero = Singleton<cData>.Instance.PlayerData.HeroDictionary["700"];
		// Feeders of 20 and 10 experience: 30, under the grade 2 cap of level 1.
		Assert.Equal(30, hero.Exp);
		Assert.Equal(1, hero.Level);
		Assert.Equal(new[] { "700", "703" }, server.Player(Uid).Heroes.Keys);
		EngineLoop.RunFrames(300);
		// Not pure (one feeder is of another base); one feeder of the hero's order.
		rEnhancementResultPanel result = Object.FindObjectOfType<rEnhancementResultPanel>();
		Assert.Equal("KEY_ORDER_ALIGNMENT", result.bonus1Label.text);
		Assert.Equal("1", result.feedersCountLabel.text);
		Assert.False(result.hintDialog.gameObject.activeSelf);

		// The result closed by its button, the next enhance: 10 more experience, for 60.
		UICamera.Notify(result.closeButton.gameObject, "OnClick", null);
		RunUntil(() => Object.FindObjectOfType<rEnhancementResultPanel>() == null);
		Enhance("700", "703");
		Assert.Equal(40, Singleton<cData>.Instance.PlayerData.HeroDictionary["700"].Exp);
		Assert.Equal(1000 - 70 - 60, server.Player(Uid).Coins);
		EngineLoop.RunFrames(300);
		AssertNoException();
	}

	// The enhance panel's hero and feeders, picked from the selectors, and its Enhance, until the feeders are gone.
	private void Enhance(string heroId, params string[] feederIds)
	{
		GameObject enhance = Object.FindObjectOfType<rEnhancePanel>().gameObject;
		Click(enhance, "HeroToBeEnhancedTapped");
		TapHeroCard(heroId);
		Click(enhance, "FeederTapped");
		foreach (rFeederSelectorScreenCard card in Object.FindObjectsOfType<rFeederSelectorScreenCard>().Where(card => card.feeders != null && card.feeders.Count > 0 && feederIds.Contains(card.feeders[0].HeroInstanceID)))
		{
			UICamera.Notify(card.gameObject, "OnClick", null);
		}
		Click(Object.FindObjectOfType<rFeederSelectorScreen>().gameObject, "DoneButtonTapped");
		Click(enhance, "EnhanceButtonTapped");
		RunUntil(() => !feederIds.Any(Singleton<cData>.Instance.PlayerData.HeroDictionary.ContainsKey));
	}

	[Fact]
	public void TheSliderOfAStackOfAlikeFeedersPicksHowManyOfThemFeed()
	{
		LoadAfter(player => { player.Heroes["700"] = 2002; player.Heroes["701"] = 2001; player.Heroes["702"] = 2001; player.Heroes["703"] = 2001; });
		OpenAltar(cAltarMainPanel.CurrentTab.Enhance);
		GameObject enhance = Object.FindObjectOfType<rEnhancePanel>().gameObject;
		Click(enhance, "HeroToBeEnhancedTapped");
		TapHeroCard("700");
		Click(enhance, "FeederTapped");

		// The three alike feeders are one card; its slider, moved to the middle, picks two of them.
		rFeederSelectorScreenCard stack = Object.FindObjectsOfType<rFeederSelectorScreenCard>().Single(card => card.feeders != null && card.feeders.Count > 0);
		UICamera.Notify(stack.gameObject, "OnClick", null);
		rHeroSliderSelector panel = Object.FindObjectOfType<rHeroSliderSelector>();
		panel.slider.value = 0.5f;
		Assert.Equal("2/3", panel.selectedCountLabel.text);
		Click(panel.gameObject, "OkButtonTapped");
		Click(Object.FindObjectOfType<rFeederSelectorScreen>().gameObject, "DoneButtonTapped");
		Click(enhance, "EnhanceButtonTapped");
		RunUntil(() => Singleton<cData>.Instance.PlayerData.HeroDictionary.Count == 2);

		Assert.Equal(20, Singleton<cData>.Instance.PlayerData.HeroDictionary["700"].Exp);
		Assert.Equal(2, server.Player(Uid).Heroes.Count);
		AssertNoException();
	}

	[Fact]
	public void TheSelectorsRarityTabsShowThatGradesHeroes()
	{
		// 703 has other experience than 700, so each has a card of its own.
		LoadAfter(player => { player.Heroes["700"] = 2002; player.Heroes["701"] = 2001; player.Heroes["703"] = 2002; player.HeroProgress["703"] = new Dictionary<string, int> { { "f134", 5 } }; });
		OpenAltar(cAltarMainPanel.CurrentTab.Enhance);
		GameObject enhance = Object.FindObjectOfType<rEnhancePanel>().gameObject;
		Click(enhance, "HeroToBeEnhancedTapped");
		GameObject heroTabs = Object.FindObjectOfType<rHeroSelectorScreen>().gameObject;
		Func<string[]> heroes = () => Object.FindObjectsOfType<rHeroSelectorScreenCard>().Where(c => c.hero != null && c.gameObject.activeInHierarchy).Select(c => c.hero.HeroInstanceID).OrderBy(id => id).ToArray();
		Click(heroTabs, "CommonTabTapped");
		Assert.Equal(new[] { "701" }, heroes());
		Click(heroTabs, "AllTabTapped");
		Assert.Equal(new[] { "700", "701", "703" }, heroes());
		rHeroSelectorScreenCard card = Object.FindObjectsOfType<rHeroSelectorScreenCard>().Single(c => c.hero != null && c.hero.HeroInstanceID == "700");
		ViewDetail(card.transform.Find("InfoButtonTapped").gameObject, card.hero);

		TapHeroCard("700");
		Click(enhance, "FeederTapped");
		Click(Object.FindObjectOfType<rFeederSelectorScreen>().gameObject, "UncommonTabTapped");
		Assert.Equal(new[] { "703" }, Object.FindObjectsOfType<rFeederSelectorScreenCard>().Where(c => c.feeders != null && c.feeders.Count > 0 && c.gameObject.activeInHierarchy).Select(c => c.feeders[0].HeroInstanceID));
		AssertNoException();
	}

	[Fact]
	public void EvolvingShortOfCoinsIsPaidFromTheVaultOnceThePlayerAgrees()
	{
		LoadAfter(player => { player.Coins = 50; player.BankCoins = 100; player.Heroes["600"] = 2001; player.Heroes["601"] = 2001; });
		OpenAltar(cAltarMainPanel.CurrentTab.Evolve);
		GameObject evolve = Object.FindObjectOfType<rEvolvePanel>().gameObject;
		Click(evolve, "HeroToBeEvolvedTapped");
		TapHeroCard("600");
		Click(evolve, "FeederTapped");
		TapHeroCard("601");

		Click(evolve, "EvolveButtonTapped");
		Assert.DoesNotContain(server.Requests, r => r.StartsWith("GET hero_evolution/"));
		Click(Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
		RunUntil(() => !Singleton<cData>.Instance.PlayerData.HeroDictionary.ContainsKey("601"));

		Assert.Equal("GET hero_evolution/evolve/" + Uid + "/600/601/1", server.Requests.Last(r => r.StartsWith("GET hero_evolution/")));
		Assert.Equal(0, server.Player(Uid).Coins);
		Assert.Equal(100 - 70, Singleton<cData>.Instance.PlayerData.BankCoins);
		EngineLoop.RunFrames(300);
		AssertNoException();
	}

	[Fact]
	public void TheServersNotEnoughGoldLeavesTheHeroAndItsFeeders()
	{
		LoadAfter(player => { player.Heroes["700"] = 2002; player.Heroes["701"] = 2001; });
		// The server knows of a spend the client has not seen yet.
		server.Player(Uid).Coins = 10;
		OpenAltar(cAltarMainPanel.CurrentTab.Enhance);
		GameObject enhance = Object.FindObjectOfType<rEnhancePanel>().gameObject;
		Click(enhance, "HeroToBeEnhancedTapped");
		TapHeroCard("700");
		Click(enhance, "FeederTapped");
		UICamera.Notify(Object.FindObjectsOfType<rFeederSelectorScreenCard>().Single(card => card.feeders != null && card.feeders.Count > 0).gameObject, "OnClick", null);
		Click(Object.FindObjectOfType<rFeederSelectorScreen>().gameObject, "DoneButtonTapped");

		Click(enhance, "EnhanceButtonTapped");
		RunUntil(() => Singleton<cCommonDialog>.Instance.IsOpen);

		Assert.Contains(server.Requests, r => r.StartsWith("POST hero_enhancement/"));
		Assert.Equal(new[] { "700", "701" }, server.Player(Uid).Heroes.Keys.OrderBy(id => id));
		Assert.True(Singleton<cData>.Instance.PlayerData.HeroDictionary.ContainsKey("701"));
		Assert.Equal(0, Singleton<cData>.Instance.PlayerData.HeroDictionary["700"].Exp);
		Assert.Equal(10, server.Player(Uid).Coins);
		AssertNoException();
	}
}
