// The start (`dotnet run --project host`): does Unity's part and no more. It starts the game-server
// stand-in on 127.0.0.1, points the client's server setting at it, loads the first scene as Unity
// would (eStartLoading, which loads "Loading"), places the project's own scene scripts when a scene
// loads, steps frames until the loading completes (or a frame limit), and prints the phases, the
// requests sent and any exception logged. It exits 0 only when loading completed with no exception.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		int frameLimit = GameHost.DefaultFrameLimit;
		if (args.Length > 0 && !int.TryParse(args[0], out frameLimit))
		{
			Console.Error.WriteLine("usage: dotnet run --project host [frame limit]");
			return 2;
		}

		// Each run is a first launch on a fresh device: the stand-in's players live in its memory only.
		string dataPath = Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = Path.Combine(dataPath, "persistent");
		Application.temporaryCachePath = Path.Combine(dataPath, "cache");

		using (GameServer server = new GameServer(kServer.SERVER_SECURITY_KEY))
		{
			server.Start();
			Console.WriteLine("game server stand-in: " + server.Url);

			GameHost.Start(server);
			// A phase is printed as the frame that ends in it shows it; phases that chain within one
			// call (ProcessUpdates to LoadIso, when nothing is downloaded) pass inside a single frame.
			bool completed = GameHost.RunUntilLoaded(frameLimit, phase =>
				Console.WriteLine("phase: " + phase + " (frame " + Time.frameCount + ", " + Time.time.ToString("0.0") + " s)"));

			Console.WriteLine("requests:");
			foreach (string request in server.Requests)
			{
				Console.WriteLine("  " + request);
			}
			foreach (string error in EngineLoop.Errors)
			{
				Console.WriteLine("logged: " + error);
			}
			Console.WriteLine("frames: " + Time.frameCount + ", game time: " + Time.time.ToString("0.0") + " s, exceptions: "
				+ EngineLoop.ExceptionCount + ", errors: " + EngineLoop.ErrorCount);
			Console.WriteLine(completed ? "loading completed" : "loading did not complete");

			try { Directory.Delete(dataPath, true); } catch (IOException) { }
			return completed && EngineLoop.ExceptionCount == 0 ? 0 : 1;
		}
	}
}

/// <summary>
/// Unity's part of a start, used by the program and by the tests: the first scene, and the project's
/// own scene scripts placed when a scene loads. The scenes' art is not shipped, so each scene object is
/// a blank placeholder (Resources.Load of a missing prefab) whose components are given with their
/// fields filled by blank children, as the engine stand-in does for missing art.
/// </summary>
public static class GameHost
{
	public const int DefaultFrameLimit = 3000;

	/// <summary>
	/// Points the client at the server, starts listening to scene loads and places the first scene
	/// (eStartLoading, which loads "Loading" on its first frame).
	/// </summary>
	public static void Start(GameServer server)
	{
		cServerHelper.ServerAddress = server.Url;
		SceneManager.sceneLoaded -= OnSceneLoaded;
		SceneManager.sceneLoaded += OnSceneLoaded;
		new GameObject("StartLoading").AddComponent<eStartLoading>();
	}

	/// <summary>
	/// The loading phase, or null while no cLoading exists yet (read without making one).
	/// </summary>
	public static kLoading.LOADING_PHASE? Phase
	{
		get
		{
			cLoading loading = UnityEngine.Object.FindObjectOfType<cLoading>();
			return loading != null ? loading.loadingPhase : (kLoading.LOADING_PHASE?)null;
		}
	}

	/// <summary>
	/// Steps frames until the loading completes, the game quits, or frameLimit frames ran; tells each
	/// new phase to onPhase. True when the loading completed.
	/// </summary>
	public static bool RunUntilLoaded(int frameLimit, Action<kLoading.LOADING_PHASE> onPhase)
	{
		kLoading.LOADING_PHASE? last = null;
		EngineLoop.RunUntil(() =>
		{
			kLoading.LOADING_PHASE? phase = Phase;
			if (phase != null && phase != last)
			{
				last = phase;
				if (onPhase != null) onPhase(phase.Value);
			}
			return phase == kLoading.LOADING_PHASE.LoadingCompleted || EngineLoop.QuitRequested;
		}, frameLimit);
		return Phase == kLoading.LOADING_PHASE.LoadingCompleted;
	}

	private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		if (scene.name == "Loading")
		{
			PlaceLoading();
		}
		else if (scene.name == "ISO")
		{
			PlaceIso();
		}
	}

	// "Loading": the object named "Loading" with rLoading and eLoading, the splash tweens wired to
	// eLoading's handlers as the scene wired their On Finished, eAppState and the UI camera.
	private static void PlaceLoading()
	{
		GameObject loading = SceneObject("Loading");
		rLoading refLoading = loading.GetComponent<rLoading>();
		eLoading handlers = loading.GetComponent<eLoading>();

		SceneTween(refLoading.ExtendedSplash, handlers, "ExtendedSplashFadedOut");
		SceneTween(refLoading.GameFixedSplash, handlers, "FixedSplashFadedOut");
		SceneTween(refLoading.PromoSplash, handlers, "PromoSplashFadedOut");
		SceneTween(refLoading.LoadingBarBackground.gameObject, null, null);
		SceneTween(refLoading.logo, null, null);
		// The bar starts empty.
		refLoading.LoadingBar.fillAmount = 0f;

		SceneObject("AppState").GetComponent<eAppState>();
		// The scene's UI camera, under its UI Root, which dialogs (the update prompt, maintenance) are
		// placed under.
		GameObject uiCamera = SceneObject("UICamera");
		uiCamera.transform.parent = SceneObject("UI Root").transform;
		uiCamera.GetComponent<UICamera>();
		// The update prompt's and the crash dialog's buttons, which may open while loading.
		Buttons<eUpdateDialog>((GameObject)Resources.Load("UpdateDialog"));
		Buttons<eCrashDialog>((GameObject)Resources.Load("CrashDialog"));
	}

	// "ISO": eLoadingIso, the references that cHUD (rHUD) and the chat view (rChat) look up, the
	// chat panel's eChat, which makes the chat's tab event and refers to the panel's rChat, and its
	// ChatTableViewController, which starts the chat (cChat) and gives it the message table, and the
	// holder of the dialog prefabs (rDialogs) with the prefabs it refers to; the hero views' prefabs hold
	// the entries of their lists.
	private static void PlaceIso()
	{
		rHUD hud = SceneObject("HUD").GetComponent<rHUD>();
		// The scene's HUD holds cHUD, whose Start runs with the scene's first frame, before the game's ticker
		// reaches its Tick.
		hud.gameObject.AddComponent<cHUD>();
		// The hero portrait stands in a frame of its own, which cHUD shows or hides.
		GameObject heroFrame = new GameObject("heroFrame");
		heroFrame.transform.parent = hud.transform;
		hud.heroImage.transform.parent = heroFrame.transform;
		// The hero views' prefabs hold one card, label or sprite per slot (five), per rarity (five), per
		// summon tier (five) and per evolution star (four) in their lists.
		Prefab<rChampionCard>("championCardList", 5);
		Prefab<rViewChampionsCell>("championCardList", 5);
		Prefab<rViewChampionsDialog>("ViewChampionsDialog", 5);
		Prefab<rChampionsPanel>("ChampionsPanel", 5);
		Prefab<rHeroSelectorScreen>("HeroSelectorScreen", 5);
		Prefab<rHeroSelectorScreenCard>("HeroSelectorScreenCard", 5);
		Prefab<rViewYourHeroesDialog>("ViewYourHeroesDialog", 5);
		GameObject heroCell = Prefab<rViewHeroesHeroCell>("ViewHeroesHeroCell", 5).gameObject;
		heroCell.GetComponent<eViewHeroesHeroCell>().viewHeroesHeroCellRef = heroCell.GetComponent<rViewHeroesHeroCell>();
		Prefab<rSummon>("SummonTier", 5);
		Prefab<rHeroDetailView>("SummonHeroViewPanel", 5);
		Prefab<rEvolvePanel>("EvolvePanel", 5);
		Prefab<rEvolutionFeederSelectorScreen>("EvolutionFeederSelectorScreen", 5);
		Prefab<rEvolutionResultPanel>("EvolutionResultPanel", 5);
		Prefab<rFeederSelectorScreen>("FeederSelectorScreen", 5);
		GameObject feederCard = Prefab<rFeederSelectorScreenCard>("FeederSelectorScreenCard", 5).gameObject;
		feederCard.GetComponent<eFeederSelectorScreenCard>().feederSelectorCardRef = feederCard.GetComponent<rFeederSelectorScreenCard>();
		Prefab<rEnhancementResultPanel>("EnhancementResultPanel", 5);
		// The enhance panel holds ten feeder places.
		Prefab<rEnhancePanel>("EnhancePanel", 10);
		Prefab<rHeroDetailView>("HeroDetailViewPanel", 5);
		GameObject chat = SceneObject("Chat");
		rChat chatRefs = chat.GetComponent<rChat>();
		chat.GetComponent<eChat>().chatRef = chatRefs;
		// The panel's sprite lists, a blank sprite for each sigil id (0 to 27) and each league, and its
		// info cells with the BasicInfoCell that their controllers take in Awake.
		chatRefs.sigils = new Sprite[28];
		for (int i = 0; i < chatRefs.sigils.Length; i++) chatRefs.sigils[i] = Resources.Load<Sprite>("sigil_" + i);
		chatRefs.leagueBadges = Array.ConvertAll(kLeaderboard.LEAGUE_TEXTHOLDERS, Resources.Load<Sprite>);
		chatRefs.banTimerCell = InfoCell(chatRefs.banTimerCell);
		chatRefs.basicInfoCellController = InfoCell(chatRefs.basicInfoCellController);
		chat.GetComponent<ChatTableViewController>();
		rDialogs dialogs = SceneObject("Dialogs").GetComponent<rDialogs>();
		dialogs.needCurrencyDlg = DialogPrefab<rNeedCurrency>("NeedCurrencyDlg");
		dialogs.sellObjectDlg = DialogPrefab<rSellObjectDlg>("SellObjectDlg");
		dialogs.vaultDlg = DialogPrefab<rVaultGold>("VaultDlg");
		WireVault(dialogs.vaultDlg);
		PlaceScreens(hud);
		PlaceMaps();
		WireHandlers(chat);
		// The HUD's buttons stand in its container: its own, which its references name, and one named for each
		// other eHUDClick handler, which its On Click calls.
		WireHud(hud);
		Buttons<eHUDClick>(hud.gameObject, hud.hudContainer);
		// The level, energy and stamina labels stand in their buttons, the anchors of the info pop-up; the HUD's
		// eHudInfo closes the pop-up on a tap elsewhere than on it or an anchor, which it tells by their tags.
		Anchor(hud.level, hud.hudContainer.transform, "LevelClicked", "HudLevel");
		Anchor(hud.energy, hud.hudContainer.transform, "EnergyClicked", "HudEnergy");
		Anchor(hud.stamina, hud.hudContainer.transform, "StaminaClicked", "HudStamina");
		((GameObject)Resources.Load("hudInfoDialog")).tag = "HudInfo";
		hud.GetComponent<eHudInfo>();
		WireMarketButtons();
		WireSocialButtons();
		WireArmyButtons();
		WireBaseAndQuestButtons(hud);
		WireAllianceAndSettingsButtons();
		WireAllianceAndSocialTaps(chat);
		WireMarketAndBaseTaps();
		WireHeroAndQuestTaps();
		SceneObject("LoadingIso").GetComponent<eLoadingIso>();
	}

	// The HUD's own buttons, which its code shows, hides and moves, stand in its container and call their
	// eHUDClick handlers, as the prefab wired their On Click. The More button's subset (region, vault, stats,
	// settings and chat) waits hidden until More opens it; the event icon until the code shows it.
	private static void WireHud(rHUD hud)
	{
		eHUDClick taps = hud.GetComponent<eHUDClick>();
		GameObject[] buttons = { hud.dominionBtn, hud.vaultBtn, hud.statBtn, hud.settingBtn, hud.weChatBtn, hud.moreBtn, hud.leaderboardsBtn,
			hud.goals, hud.eventIcon, hud.itemPackIcon, hud.freeSummonChest, hud.summonTier, hud.menu.gameObject, hud.attack.gameObject, hud.job.gameObject };
		string[] handlers = { "DominionBtnClicked", "VaultClicked", "StatBtnClicked", "SettingsClicked", "ChatClicked", "MoreBtnClicked", "LeaderboardClicked",
			"GoalsButtonClicked", "LiveOpsEventClick", "OpenItemPack", "FreeSummonClicked", "SummonTierClicked", "MenuBtnClicked", "AttackClicked", "JobsClicked" };
		hud.moreBtnSubset.transform.parent = hud.hudContainer.transform;
		hud.moreBtnSubset.SetActive(false);
		hud.eventIcon.SetActive(false);
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].transform.parent = i < 5 ? hud.moreBtnSubset.transform : hud.hudContainer.transform;
			OnClick(buttons[i].GetComponent<UIButton>(), taps, handlers[i]);
		}
		// The iso editor's buttons stand in its scaler, offset and pivot, which the HUD hides.
		GroupButtons(hud.isoScaler, taps, "PlusBtnClicked", "MinusBtnClicked");
		GroupButtons(hud.isoOffset, taps, "PlusXOffsetBtnClicked", "MinusXOffsetBtnClicked", "PlusYOffsetBtnClicked", "MinusYOffsetBtnClicked");
		GroupButtons(hud.isoPivot, taps, "PlusRowsBtnClicked", "MinusRowsBtnClicked", "PlusColumnBtnClicked", "MinusColumnBtnClicked");
	}

	// A label stands in the button named for its handler, the anchor its info pop-up opens at, which carries the
	// tag the pop-up's closer tells it by, as the prefab tagged it.
	private static void Anchor(Component label, Transform under, string handler, string tag)
	{
		Transform anchor = under.Find(handler);
		anchor.tag = tag;
		label.transform.parent = anchor;
	}

	// The vault dialog's buttons call its handlers (eVaultGold), as the prefab wired their On Click.
	private static void WireVault(GameObject vaultDlg)
	{
		rVaultGold vault = vaultDlg.GetComponent<rVaultGold>();
		eVaultGold handlers = vaultDlg.GetComponent<eVaultGold>();
		OnClick(vault.depositBtn, handlers, "DepositClicked");
		OnClick(vault.withdrawBtn, handlers, "WithdrawClicked");
		OnClick(vault.closeBtn, handlers, "CloseClicked");
	}

	// The region panel holds its five regions' entries (and six labels). The continents (three) and each
	// zone (three hubs) hold their lists; their arrows, zone, hub, back and close buttons call eContinent
	// and eZone. Each hub's path holds a plain tile before each of the bundled catalog's quests of the hub
	// (job numbers from 1), tapped through eTile. The battle's armies hold two soldiers each, its ten hero
	// cards their grade border, and its flee dialogs wait hidden. The hub completion view holds an icon per
	// hero order (five) and a star per evolution.
	private static void PlaceMaps()
	{
		Prefab<rDominion>("Dominion", 6);
		Prefab<rHubCompletionView>("HubCompletionView", 5);
		rContinent continents = Prefab<rContinent>("Continents", 3);
		eContinent arrows = continents.GetComponent<eContinent>();
		OnClick(continents.previousButton, arrows, "PreviousArrowTapped");
		OnClick(continents.nextButton, arrows, "NextArrowTapped");
		OnClick(continents.transform.Find("CloseButtonTapped").GetComponent<UIButton>(), arrows, "CloseButtonTapped");
		List<UIButton>[] zoneButtons = { continents.zone1ButtonList, continents.zone2ButtonList, continents.zone3ButtonList, continents.zone4ButtonList };
		for (int z = 0; z < zoneButtons.Length; z++)
		{
			foreach (UIButton button in zoneButtons[z]) OnClick(button, arrows, "ZoneTapped", "Zone" + (z + 1) + "Button");
		}
		foreach (string zone in kQuests.ZONES.Values)
		{
			rZone zoneRef = Prefab<rZone>(zone, 3);
			eZone zoneTaps = Buttons<eZone>(zoneRef.gameObject);
			for (int h = 0; h < zoneRef.hubPackageList.Count; h++)
			{
				OnClick(zoneRef.hubPackageList[h].GetComponent<UIButton>(), zoneTaps, "HubTapped", "Button" + (h + 1));
			}
		}
		Dictionary<string, object> catalog = (Dictionary<string, object>)PlistCS.Plist.readPlist(Path.Combine(Application.streamingAssetsPath, "LiveCatalog.plist"));
		foreach (KeyValuePair<int, string> hub in kQuests.HUBS)
		{
			int quests = 0;
			foreach (object item in catalog.Values)
			{
				object hubId;
				if (((Dictionary<string, object>)item).TryGetValue("hubId", out hubId) && Convert.ToInt32(hubId) == hub.Key) quests++;
			}
			GameObject hubMap = (GameObject)Resources.Load(hub.Value);
			List<GameObject> path = hubMap.GetComponent<rHubMapPanel>().completePathList;
			for (int i = path.Count; i < Math.Max(2 * quests, 1); i++)
			{
				GameObject tile = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tile"));
				tile.transform.parent = hubMap.transform;
				tile.transform.localPosition = new Vector3(100 * i, 0, 0);
				rTile tileRef = tile.GetComponent<rTile>();
				tileRef.jobNumber = i % 2 == 1 ? (i + 1) / 2 : 0;
				tileRef.tileCoordinates = new Vector2(i, 0);
				tileRef.tileButton = tile.GetComponent<UIButton>();
				OnClick(tileRef.tileButton, tile.GetComponent<eTile>(), "TileTapped");
				path.Add(tile);
			}
			// The map's close and reset buttons call eHubMapPanel.
			Buttons<eHubMapPanel>(hubMap);
		}
		GameObject battle = (GameObject)Resources.Load("BattlePrefab");
		rGroundArmy army = battle.GetComponent<rGroundArmy>();
		foreach (GameObject side in new[] { army.attackerArmy, army.defenderArmy })
		{
			for (int i = side.transform.childCount; i < 2; i++)
			{
				GameObject soldier = new GameObject("soldier");
				soldier.AddComponent<SNSUISpriteAnimation>();
				soldier.transform.parent = side.transform;
			}
		}
		rBattle refs = battle.GetComponent<rBattle>();
		refs.fleeDialogBeforeFirstAttack.SetActive(false);
		refs.fleeDialogAfterFirstAttack.SetActive(false);
		foreach (UITexture card in new[] { refs.attackerLeader, refs.attackerLHand, refs.attackerRHand, refs.attackerLGuard, refs.attackerRGuard,
			refs.defenderLeader, refs.defenderLHand, refs.defenderRHand, refs.defenderLGuard, refs.defenderRGuard })
		{
			card.GetComponent<UISprite>();
		}
	}

	// A button's On Click as the prefab wires it, once; a button named (as its handler reads the name) is
	// passed to the handler.
	private static void OnClick(UIButton button, MonoBehaviour target, string handler, string name = null)
	{
		if (button.onClick.Count > 0) return;
		EventDelegate call = new EventDelegate(target, handler);
		if (name != null)
		{
			button.name = name;
			call.parameters[0].obj = button.gameObject;
		}
		button.onClick.Add(call);
	}

	// The social screens' buttons, each named for its handler, as the prefabs wired them: the leaderboard's
	// tabs and its top players' scout button, the league and event rewards' claim buttons, the inbox's tabs,
	// its message rows and message panels, the yes/no and common dialogs, the announcement, the event
	// screen's events, the message-sent dialog, the gift shop's close and the opened gift's buttons. A gift
	// card is tapped itself (eGiftItem.OnClick). The leaderboard's previous winners buttons wait hidden until
	// the game shows them (to a player who was in the last tournament).
	private static void WireSocialButtons()
	{
		rLeaderboard board = ((GameObject)Resources.Load("LeaderboardPanel")).GetComponent<rLeaderboard>();
		foreach (UISprite winners in new[] { board.previousWinnersButton, board.joinScreenPreviousWinnersButton })
		{
			winners.gameObject.SetActive(false);
			OnClick(winners.GetComponent<UIButton>(), board.GetComponent<eLeaderboard>(), "PreviousWinnersButtonTapped");
		}
		// The join screen's raids button, which the code shows while a championship runs; the join screen's
		// buttons stand in its container, which the code hides on the other tabs.
		OnClick(board.goToRaidsButton.GetComponent<UIButton>(), board.GetComponent<eLeaderboard>(), "GoToRaidsButtonTapped");
		board.goToRaidsButton.transform.parent = board.joinScreenPreviousWinnersButton.transform.parent = board.joinChampionshipLeagueContainer.transform;
		Buttons<eLeaderboard>(board.gameObject);
		// A top player's scout button, which the code hides on the player's own row.
		GameObject topPlayer = (GameObject)Resources.Load("TopPlayersLeaderboardCell");
		OnClick(topPlayer.GetComponent<rTopPlayersLeaderboardCell>().scoutButton.GetComponent<UIButton>(), topPlayer.GetComponent<eTopPlayersLeaderBoardCell>(), "ScoutButtonTapped");
		Buttons<eTopPlayersLeaderBoardCell>(topPlayer);
		// The rows' scout buttons, which the code hides on the player's own row, and a top alliance's info button.
		GameObject league = (GameObject)Resources.Load("LeagueLeaderboardCell");
		OnClick(league.GetComponent<rLeagueLeaderboardCell>().scoutButton.GetComponent<UIButton>(), league.GetComponent<eLeagueLeaderboardCell>(), "ScoutButtonTapped");
		GameObject stars = (GameObject)Resources.Load("LeagueStarsLeaderboardCell");
		OnClick(stars.GetComponent<rLeagueStarsLeaderboardCell>().scoutButton.GetComponent<UIButton>(), stars.GetComponent<eLeagueStarsLeaderboardCell>(), "ScoutButtonTapped");
		GameObject winner = (GameObject)Resources.Load("ChampionshipWinnersCell");
		OnClick(winner.GetComponent<rChampionshipWinnersCell>().scoutButton.GetComponent<UIButton>(), winner.GetComponent<eChampionshipWinnersCell>(), "ScoutButtonTapped");
		GameObject topAlliance = (GameObject)Resources.Load("TopAllianceLeaderboardCell");
		OnClick(topAlliance.GetComponent<rTopAllianceLeaderboardCell>().infoButton.GetComponent<UIButton>(), topAlliance.GetComponent<eTopAllianceLeaderboardCell>(), "InfoButtonTapped");
		// The winners and leagues info panels close by their buttons; a league card flips when tapped itself.
		Buttons<eChampionshipWinnersPanel>((GameObject)Resources.Load("ChampionshipWinnersPanel"));
		rLeaguesInfoPanel leagues = ((GameObject)Resources.Load("LeaguesInfoPanel")).GetComponent<rLeaguesInfoPanel>();
		Buttons<eLeaguesInfoPanel>(leagues.gameObject);
		foreach (rLeagueInfo card in leagues.leagueInfoList)
		{
			OnClick(card.GetComponent<UIButton>(), card.GetComponent<eLeagueInfo>(), "LeagueInfoButtonTapped");
		}
		Buttons<eChampionshipRewardPanel>((GameObject)Resources.Load("ChampionshipRewardPanel"));
		Buttons<eInbox>((GameObject)Resources.Load("Inbox"));
		Buttons<eSocialMessage>((GameObject)Resources.Load("SocialMessageCell"));
		// The message panels' reply and ignore buttons (the code hides ignore on a special message) and the join
		// request's accept and reject, which it disables once the request was acted on.
		GameObject display = (GameObject)Resources.Load("SocialMessageDisplay");
		rSocialMessageDisplay displayRefs = display.GetComponent<rSocialMessageDisplay>();
		eSocialMessageDisplay displayTaps = display.GetComponent<eSocialMessageDisplay>();
		OnClick(displayRefs.receivedReplyBtnGo.GetComponent<UIButton>(), displayTaps, "ReplyToMessage");
		OnClick(displayRefs.receivedIgnoreBtnGo.GetComponent<UIButton>(), displayTaps, "IgnoreSender");
		OnClick(displayRefs.allianceReqAcceptBtn, displayTaps, "AcceptAllianceJoinRequest");
		OnClick(displayRefs.allianceReqRejectBtn, displayTaps, "RejectAllianceJoinRequest");
		Buttons<eSocialMessageDisplay>(display);
		// A news cell's revenge button, which the code hides once the news is read.
		GameObject news = (GameObject)Resources.Load("NewsCell");
		OnClick(news.GetComponent<rNewsItem>().revengeButton.GetComponent<UIButton>(), news.GetComponent<eNewsItem>(), "AttackUser");
		Buttons<eCommonDialog>((GameObject)Resources.Load("CommonDialog"));
		Buttons<eAnnouncement>((GameObject)Resources.Load("AnnouncementDialog"));
		// The event screen's league tabs are its tab images, which the code hides past the events that run.
		rEventLeaderboard events = ((GameObject)Resources.Load("EventNew")).GetComponent<rEventLeaderboard>();
		string[] tabs = { "One", "Two", "Three", "Four", "Five", "Six" };
		for (int i = 0; i < tabs.Length; i++)
		{
			OnClick(events.eventLstImages[i].GetComponent<UIButton>(), events.GetComponent<eEvent>(), "EventLeague" + tabs[i] + "Clicked");
		}
		Buttons<eEvent>(events.gameObject);
		Buttons<eEventClaimReward>((GameObject)Resources.Load("EventRewardDialog"));
		Buttons<eMessageSent>((GameObject)Resources.Load("MessageSent"));
		Buttons<eGifts>((GameObject)Resources.Load("Gifts"));
		((GameObject)Resources.Load("GiftSupplyItem")).GetComponent<eGiftItem>();
		GameObject opened = (GameObject)Resources.Load("GiftOpened");
		// The opened gift's send-back button, which the code hides for a VIP or welcome-back gift.
		OnClick(opened.GetComponent<rGiftOpened>().sendBackBtn.GetComponent<UIButton>(), opened.GetComponent<eGiftItem>(), "sendBack");
		OnClick(opened.transform.Find("closeGiftOpened").GetComponent<UIButton>(), opened.GetComponent<eGiftItem>(), "closeGiftOpened");
	}

	// The handlers that the prefabs of what the views make carry, as the scene wired them: the click
	// handlers of the market, inventory, armory and seed cards; the raid list's rows (ten, as many as the
	// server lists) with their attack and scout buttons; the dialogs' sliders; the chat's context menu
	// and user cell; the alliance member cell's buttons; the sigil pickers' sigils (ids 0 to 27); the
	// VIP dialog's tabs and close button.
	private static void WireHandlers(GameObject chat)
	{
		rMainMarket market = ((GameObject)Resources.Load("MarketPrefab")).GetComponent<rMainMarket>();
		market.marketBaseItem.GetComponent<eMarketBaseItemClick>();
		market.marketDecoreFloorItem.GetComponent<eMarketBaseItemClick>();
		((GameObject)Resources.Load("inventoryItem")).GetComponent<eInventoryItem>();
		((GameObject)Resources.Load("EquipmentItem")).GetComponent<eEquipmentItem>();
		rCropMarketItem seed = ((GameObject)Resources.Load("CropItem")).GetComponent<rCropMarketItem>();
		EventDelegate.Set(seed.button.onClick, seed.tapEvent.SeedTapped);

		Transform grid = ((GameObject)Resources.Load("RaidsPrefab")).GetComponent<rRaidsView>().grid.transform;
		for (int i = 0; i < 10; i++)
		{
			Transform row = grid.Find("RaidsCell" + i);
			rRaidsCell cell = row.GetComponent<rRaidsCell>();
			eRaidsCell handlers = row.GetComponent<eRaidsCell>();
			// An attacked row's button loses its collider, and with it its clicks.
			cell.attackBtn.GetComponent<BoxCollider>();
			EventDelegate.Set(cell.attackBtn.GetComponent<UIButton>().onClick, handlers.AttackBtnClicked);
			Transform scout = row.Find("scoutBtn");
			cell.scoutBtnLbl.transform.parent = scout;
			EventDelegate.Set(scout.GetComponent<UIButton>().onClick, handlers.ScoutBtnClicked);
		}

		GameObject buySoldiers = (GameObject)Resources.Load("BuySoldiersDlg");
		EventDelegate.Set(buySoldiers.GetComponent<rBuySoldiersDlg>().slider.onChange, buySoldiers.GetComponent<eBuySoldiersDlg>().SliderValueUpdate);
		GameObject multiSell = (GameObject)Resources.Load("MultiSellDlg");
		EventDelegate.Set(multiSell.GetComponent<rMultiSellDlg>().slider.onChange, multiSell.GetComponent<eMultiSellDlg>().SliderValueUpdate);
		// The purchase dialog's slider stands at its first step (one item), which the weapon dialog keeps.
		GameObject multiPurchase = (GameObject)Resources.Load("MultiPurchaseDlg");
		UISlider purchaseSlider = multiPurchase.GetComponent<rMultiPurchaseDlg>().slider;
		purchaseSlider.value = 0f;
		EventDelegate.Set(purchaseSlider.onChange, multiPurchase.GetComponent<eMultiPurchaseDlg>().SliderValueUpdate);
		GameObject plant = (GameObject)Resources.Load("PlantDlg");
		EventDelegate.Set(plant.GetComponent<rPlantDlg>().slider.onChange, plant.GetComponent<ePlantSlider>().SliderValueChanged);
		GameObject heroSlider = (GameObject)Resources.Load("HeroSelectorSliderPanel");
		EventDelegate.Set(heroSlider.GetComponent<rHeroSliderSelector>().slider.onChange, heroSlider.GetComponent<eHeroSliderSelector>().SliderValueUpdated);

		rChat chatRefs = chat.GetComponent<rChat>();
		chatRefs.contextMenu.GetComponent<eContextMenu>().contextMenu = chatRefs.contextMenu;
		UserCell userCell = chat.GetComponent<ChatTableViewController>().userCellPrefab;
		eUserCell tap = userCell.GetComponent<eUserCell>();
		tap.userCell = userCell;
		userCell.button.onClick.AddListener(tap.OnMessageClicked);
		// The alliance chat's line, as the global chat's.
		AllianceUserCell allianceCell = chat.GetComponent<ChatTableViewController>().allianceUserCellPrefab;
		eAllianceUserCell allianceTap = allianceCell.GetComponent<eAllianceUserCell>();
		allianceTap.userCell = allianceCell;
		allianceCell.button.onClick.AddListener(allianceTap.OnMessageClicked);
		rMyAllianceMemberCell member = ((GameObject)Resources.Load("MyAllianceMemberCell")).GetComponent<rMyAllianceMemberCell>();
		member.supplyBtnGo.GetComponent<eMyAllianceMemberCell>().type = eMyAllianceMemberCell.ButtonType.supply;
		member.moreBtnGo.GetComponent<eMyAllianceMemberCell>().type = eMyAllianceMemberCell.ButtonType.more;
		rAllianceManager alliance = ((GameObject)Resources.Load("AllianceManager")).GetComponent<rAllianceManager>();
		foreach (rSelectSigil picker in new[] { alliance.createAllinaceRefs.selectSigilGrp, alliance.manageAllianceGrpRefs.selectSigilGrp })
		{
			picker.sigilRefs = new GameObject[chatRefs.sigils.Length];
			for (int i = 0; i < picker.sigilRefs.Length; i++)
			{
				picker.sigilRefs[i] = picker.transform.Find("sigil_" + i).gameObject;
				picker.sigilRefs[i].GetComponent<eSelectSigil>().id = i;
			}
		}
		// The manage tab's picker closes by its own button (the create tab's by eCreateAllianceUpdated's).
		rSelectSigil manageSigil = alliance.manageAllianceGrpRefs.selectSigilGrp;
		OnClick(manageSigil.transform.Find("Close").GetComponent<UIButton>(), manageSigil.GetComponent<eSelectSigil>(), "Close");

		GameObject vip = (GameObject)Resources.Load("VipPrefab");
		rVipMarket vipRefs = vip.GetComponent<rVipMarket>();
		eVip vipHandlers = vip.GetComponent<eVip>();
		EventDelegate.Set(vipRefs.vipMainTab.onClick, vipHandlers.VipMainTabClicked);
		EventDelegate.Set(vipRefs.vipMarketTab.onClick, vipHandlers.VipMarketTabClicked);
		EventDelegate.Set(vipRefs.vipDetailTab.onClick, vipHandlers.VipDetailTabClicked);
		EventDelegate.Set(vip.transform.Find("closeBtn").GetComponent<UIButton>().onClick, vipHandlers.Close);
	}

	// The army's screens and dialogs hold their handlers' buttons, as the prefabs wired them: the level-up
	// dialog, the stats screen with its skills and armory tabs, the soldiers' and sell dialogs, and the
	// need-currency dialog.
	private static void WireArmyButtons()
	{
		// The level-up dialog's scale tween turns its blocker on when it ends.
		GameObject levelUp = (GameObject)Resources.Load("LevelUp");
		Buttons<eCloseLevelUp>(levelUp);
		EventDelegate.Set(levelUp.GetComponent<TweenScale>().onFinished, levelUp.GetComponent<eScaleComplete>().ScaleComplete);
		GameObject stats = (GameObject)Resources.Load("stats");
		rStats statsRefs = stats.GetComponent<rStats>();
		// The skills and armory tabs, whose sprites the code sets, call their handlers.
		OnClick(statsRefs.skillsTab, stats.GetComponent<eStats>(), "OpenSkillsTab");
		OnClick(statsRefs.armoryTab, stats.GetComponent<eStats>(), "OpenArmoryTab");
		Buttons<eStats>(stats);
		// The skills tab's add, save, undo and reallocate buttons and the armory's sort buttons, which the code
		// enables and disables, call their handlers.
		rSkills skills = statsRefs.skillsViewRef;
		eSkills skillTaps = skills.GetComponent<eSkills>();
		OnClick(skills.attackBtn, skillTaps, "AddAttackSkill");
		OnClick(skills.defenceBtn, skillTaps, "AddDefenceSkill");
		OnClick(skills.healthBtn, skillTaps, "AddHealthSkill");
		OnClick(skills.energyBtn, skillTaps, "AddEnergySkill");
		OnClick(skills.staminaBtn, skillTaps, "AddStaminaSkill");
		OnClick(skills.saveBtn, skillTaps, "AssignSkills");
		OnClick(skills.undoBtn, skillTaps, "UndoChanges");
		OnClick(skills.reallocationBtn, skillTaps, "ReallocateSkills");
		rArmory armory = statsRefs.armoryViewRef;
		OnClick(armory.attackBtn, armory.GetComponent<eArmory>(), "SortByAttack");
		OnClick(armory.defenceBtn, armory.GetComponent<eArmory>(), "SortByDefence");
		OnClick(armory.spareBtn, armory.GetComponent<eArmory>(), "SortBySpare");
		Buttons<eSkills>(statsRefs.skillsViewRef.gameObject);
		Buttons<eArmory>(statsRefs.armoryViewRef.gameObject);
		Buttons<eBuySoldiersDlg>((GameObject)Resources.Load("BuySoldiersDlg"));
		Buttons<eMultiSellDlg>((GameObject)Resources.Load("MultiSellDlg"));
		Buttons<eNeedCurrency>((GameObject)Resources.Load("NeedCurrencyDlg"));
		Buttons<eLowArmyCapacityDlg>((GameObject)Resources.Load("LowArmyCapacityDlg"));
	}

	// The market's menu and section menus, the item pack panel, the reward panel's buttons (the item pack's
	// and an event reward's) and the purchase and yes/no dialogs hold their handlers' buttons, as the prefabs
	// wired them.
	private static void WireMarketButtons()
	{
		GameObject market = (GameObject)Resources.Load("MarketPrefab");
		rMainMarket menus = market.GetComponent<rMainMarket>();
		// The item pack's icon, which the code shows and hides, waits hidden.
		menus.itemPackIcon.gameObject.SetActive(false);
		OnClick(menus.itemPackIcon.GetComponent<UIButton>(), market.GetComponent<eMarketClick>(), "ItemPackTapped");
		Buttons<eMarketClick>(market, menus.marketMenu);
		Buttons<eArmyMarketClick>(market, menus.armyMenu);
		Buttons<eExpansionClick>(market, menus.expansionMenu);
		Buttons<eItemPackView>((GameObject)Resources.Load("ItemPackPanel"));
		rItemPackBoughtPanel bought = ((GameObject)Resources.Load("ItemPackBoughtPanel")).GetComponent<rItemPackBoughtPanel>();
		eItemPackBoughtPanel boughtTaps = bought.GetComponent<eItemPackBoughtPanel>();
		OnClick(bought.rewardGemCloseButton, boughtTaps, "RewardGemTapped");
		OnClick(bought.rewardHeroCloseButton, boughtTaps, "RewardHeroTapped");
		OnClick(bought.rewardItemCloseButton, boughtTaps, "RewardItemTapped");
		Buttons<eMultiPurchaseDlg>((GameObject)Resources.Load("MultiPurchaseDlg"));
		Buttons<eYesNoDialog>((GameObject)Resources.Load("YesNoDialog"));
	}

	// The buttons of the base menu's tabs, the tapped object's, placing and info dialogs, the base's dialogs,
	// the regions, the spy HUD, the hub's HUD and panels and the battle, each named for
	// the handler its On Click calls, as the prefabs wired them.
	private static void WireBaseAndQuestButtons(rHUD hud)
	{
		rMainMarket market = ((GameObject)Resources.Load("MarketPrefab")).GetComponent<rMainMarket>();
		// The base menu's tabs call their handlers.
		rBaseMarket tabs = market.baseMenu.GetComponent<rBaseMarket>();
		eBaseClick tabTaps = market.baseMenu.GetComponent<eBaseClick>();
		OnClick(tabs.baseBuildingTab, tabTaps, "BuildingsTabClicked");
		OnClick(tabs.baseDefenceTab, tabTaps, "DefenceTabClicked");
		OnClick(tabs.baseDecoreTab, tabTaps, "DecoreTabClicked");
		OnClick(tabs.baseFloorsTab, tabTaps, "FloorsTabClicked");
		Buttons<eBaseClick>(market.baseMenu);
		// The tapped object's dialog: its upgrade, info, sell and plant buttons carry the UIButton and sprite
		// its references name; each button calls its eIsoDlgTaps handler. It shows no Place (the placing
		// dialog's), but its Rotate, which the code disables while planting.
		rIsoDlgBtn iso = hud.isoDlgObjTapped.GetComponent<rIsoDlgBtn>();
		eIsoDlgTaps isoTaps = hud.isoDlgObjTapped.GetComponent<eIsoDlgTaps>();
		iso.upgradeBtnUIButton = iso.upgradeBtn.GetComponent<UIButton>();
		iso.upgradeBtnSprite = iso.upgradeBtn.GetComponent<UISprite>();
		iso.infoBtnUIButton = iso.infoBtn.GetComponent<UIButton>();
		iso.infoBtnSprite = iso.infoBtn.GetComponent<UISprite>();
		iso.sellBtnUIButton = iso.sellBtn.GetComponent<UIButton>();
		iso.sellBtnSprite = iso.sellBtn.GetComponent<UISprite>();
		iso.plantBtnUIButton = iso.plantBtn.GetComponent<UIButton>();
		iso.plantBtnSprite = iso.plantBtn.GetComponent<UISprite>();
		OnClick(iso.rotateBtnUIButton, isoTaps, "RotateTap");
		OnClick(iso.infoBtnUIButton, isoTaps, "InfoTap");
		OnClick(iso.storeBtnUIButton, isoTaps, "StoreTap");
		OnClick(iso.sellBtnUIButton, isoTaps, "SellTap");
		OnClick(iso.plantBtnUIButton, isoTaps, "PlantTap");
		OnClick(iso.upgradeBtnUIButton, isoTaps, "UpgradeTap");
		// The placing dialog, shown while a bought or restored object is placed: its Place and Rotate, which
		// its references name, and its Cancel.
		rIsoDlgBtn placing = hud.isoDlgPrePurchase.GetComponent<rIsoDlgBtn>();
		eIsoDlgTaps placingTaps = hud.isoDlgPrePurchase.GetComponent<eIsoDlgTaps>();
		OnClick(placing.placeBtnUIButton, placingTaps, "PlaceTap");
		OnClick(placing.rotateBtnUIButton, placingTaps, "RotateTap");
		OnClick(placing.transform.Find("CancelTap").GetComponent<UIButton>(), placingTaps, "CancelTap");
		Buttons<eIsoInfoTaps>((GameObject)Resources.Load("IsoInfoDlg"));
		Buttons<eUpgrade>((GameObject)Resources.Load("UpgradeDlg"));
		Buttons<eSellObjectDlg>((GameObject)Resources.Load("SellObjectDlg"));
		// The region panel's select buttons (one a region, which the code shows or hides) and its buy
		// dialog's buttons; the dialog waits hidden until a region not owned is picked.
		rDominion regions = ((GameObject)Resources.Load("Dominion")).GetComponent<rDominion>();
		eDominionClick regionTaps = regions.GetComponent<eDominionClick>();
		for (int i = 0; i < 5; i++)
		{
			OnClick(regions.selectDominionBtn[i].GetComponent<UIButton>(), regionTaps, "Dominion" + i + "BtnClicked");
		}
		OnClick(regions.dominionDialog.transform.Find("DominionBuyClicked").GetComponent<UIButton>(), regionTaps, "DominionBuyClicked");
		OnClick(regions.dominionDialog.transform.Find("DominionCancelClicked").GetComponent<UIButton>(), regionTaps, "DominionCancelClicked");
		regions.dominionDialog.SetActive(false);
		Buttons<eDominionClick>(regions.gameObject);
		GameObject spy = (GameObject)Resources.Load("SpyHUD");
		OnClick(spy.GetComponent<rSpyHUD>().attackBtn, spy.GetComponent<eSpyHUD>(), "AttackClicked");
		Buttons<eSpyHUD>(spy);
		// The hub HUD's back and close are its own sprites' buttons, which the tutorial disables; its auto-drink
		// button is the bottle, which the code shows while auto-drink is on.
		GameObject hubHud = (GameObject)Resources.Load("HubHUD");
		rHubHUD hubRefs = hubHud.GetComponent<rHubHUD>();
		eHubHUD hubTaps = hubHud.GetComponent<eHubHUD>();
		OnClick(hubRefs.backButton.GetComponent<UIButton>(), hubTaps, "BackButtonTapped");
		OnClick(hubRefs.closeButton.GetComponent<UIButton>(), hubTaps, "CloseButtonTapped");
		OnClick(hubRefs.autoDrinkBottleContainer.GetComponent<UIButton>(), hubTaps, "AutoDrinkTapped");
		Buttons<eHubHUD>(hubHud);
		// Its level and energy labels stand in their buttons, the anchors of its info pop-up, which holds
		// eQuestHudInfo: a tap elsewhere than on the pop-up or an anchor (told by their tags) closes it.
		Anchor(hubRefs.playerLevel, hubHud.transform, "LevelTapped", "HudLevel");
		Anchor(hubRefs.playerEnergy, hubHud.transform, "EnergyTapped", "HudEnergy");
		GameObject questInfo = (GameObject)Resources.Load("questHudInfoDialog");
		questInfo.tag = "HudInfo";
		questInfo.GetComponent<eQuestHudInfo>();
		// The hub HUD's out-of-energy dialog: its close waits hidden until the code shows it (with a callback).
		GameObject energy = (GameObject)Resources.Load("CommonDialogWithImage");
		rCommonDialogWithImage energyRefs = energy.GetComponent<rCommonDialogWithImage>();
		energyRefs.closeButton.gameObject.SetActive(false);
		OnClick(energyRefs.closeButton, energy.GetComponent<eCommonDialogWithImage>(), "CloseButtonTapped");
		Buttons<eCommonDialogWithImage>(energy);
		Buttons<eNeedSoldiersDlg>((GameObject)Resources.Load("needSoldiersDialog"));
		GameObject reward = (GameObject)Resources.Load("QuestRewardPanel");
		OnClick(reward.GetComponent<rQuestRewardPanel>().closeButton, reward.GetComponent<eQuestRewardPanel>(), "CloseTapped");
		// The views' own buttons, which the code enables and shows, where their references name them.
		GameObject hub = (GameObject)Resources.Load("HubCompletionView");
		rHubCompletionView chest = hub.GetComponent<rHubCompletionView>();
		eHubCompletionView chestTaps = hub.GetComponent<eHubCompletionView>();
		OnClick(chest.closeButton, chestTaps, "Close");
		OnClick(chest.chestButton, chestTaps, "ChestTapped");
		OnClick(chest.rewardGemCloseButton, chestTaps, "RewardGemTapped");
		OnClick(chest.rewardHeroCloseButton, chestTaps, "RewardHeroTapped");
		GameObject battle = (GameObject)Resources.Load("BattlePrefab");
		rBattle fight = battle.GetComponent<rBattle>();
		eBattle fightTaps = battle.GetComponent<eBattle>();
		OnClick(fight.attackBtn, fightTaps, "AttackBtnClicked");
		OnClick(battle.GetComponent<rBattleEnd>().battleEndDoneBtn, fightTaps, "DoneBtnClicked");
		// Each flee dialog's continue button.
		foreach (GameObject flee in new[] { fight.fleeDialogBeforeFirstAttack, fight.fleeDialogAfterFirstAttack })
		{
			OnClick(flee.transform.Find("ContinueFleeBtnClicked").GetComponent<UIButton>(), fightTaps, "ContinueFleeBtnClicked");
		}
		// The debug mode's buttons stand in its group, which the code shows only in debug mode.
		fight.debugMode.SetActive(false);
		GroupButtons(fight.debugMode, fightTaps, "AutoAttackClicked", "AttackerSkillPlusClicked", "AttackerSkillMinusClicked", "DefenderSkillPlusClicked", "DefenderSkillMinusClicked");
		Buttons<eBattle>(battle);
		// The army info button is the battle's named one, under which its label stands: rBattle.armyInfo is the
		// dialog it opens, which the code shows and hides.
		fight.armyInfoBtnLbl.transform.parent = battle.transform.Find("ArmyInfoClicked");
		// The log's button, and its view's close; the view waits hidden.
		GameObject logView = battle.GetComponent<rBattleLog>().battleLogView;
		logView.SetActive(false);
		OnClick(logView.transform.Find("CloseBattleLogClicked").GetComponent<UIButton>(), battle.GetComponent<eBattleLog>(), "CloseBattleLogClicked");
		Buttons<eBattleLog>(battle);
		// The army info, with its help inside, waits hidden: its close and help buttons, and the help's close.
		GameObject help = battle.GetComponent<rArmyInfo>().armyHelp;
		help.transform.parent = fight.armyInfo.transform;
		help.SetActive(false);
		fight.armyInfo.SetActive(false);
		OnClick(help.transform.Find("CloseArmyInfoHelp").GetComponent<UIButton>(), fight.armyInfo.GetComponent<eArmyInfo>(), "CloseArmyInfoHelp");
		Buttons<eArmyInfo>(fight.armyInfo);
		// An item cell of the army info takes the tap itself; the item's info closes by its button.
		GameObject item = (GameObject)Resources.Load("itemArmyInfo");
		OnClick(item.GetComponent<UIButton>(), item.GetComponent<eItemInfo>(), "ItemInfoClicked");
		Buttons<eCrateItemInfo>((GameObject)Resources.Load("crateItemInfoDlg"));
		// The ten hero frames, in cFramesView.FrameID's order, each calling its eFrame handler.
		rFrames frames = battle.GetComponent<rFrames>();
		UITexture[] frameCards = { frames.attackerLGuard, frames.attackerLHand, frames.attackerLeader, frames.attackerRHand, frames.attackerRGuard,
			frames.defenderLGuard, frames.defenderLHand, frames.defenderLeader, frames.defenderRHand, frames.defenderRGuard };
		for (int i = 0; i < frameCards.Length; i++)
		{
			OnClick(frameCards[i].GetComponent<UIButton>(), battle.GetComponent<eFrame>(), ((cFramesView.FrameID)(i + 1)).ToString());
		}
	}

	// The buttons of the alliance screen's tabs and groups (its welcome and guide too), of an alliance list
	// cell's info button, of the ignored players' dialog, the settings and the dialogs it opens, and of the
	// tutorial's assistant, name dialog and level-up, each calling its handler; the settings' toggles call
	// theirs on change.
	private static void WireAllianceAndSettingsButtons()
	{
		GameObject alliance = (GameObject)Resources.Load("AllianceManager");
		rAllianceManager refs = alliance.GetComponent<rAllianceManager>();
		// The tabs stand in their groups (create and join, or the member's), which the code shows or hides;
		// it hides the options tab from all but the warlord and disables the open tab.
		foreach (UIButton tab in new[] { refs.joinTab, refs.createTab }) tab.transform.parent = refs.createOrJoinViewTabsGrp.transform;
		foreach (UIButton tab in new[] { refs.myAllianceTab, refs.scanTab, refs.optionsTab }) tab.transform.parent = refs.MyAllianceViewTabsGrp.transform;
		eAllianceManager tabTaps = alliance.GetComponent<eAllianceManager>();
		OnClick(refs.joinTab, tabTaps, "OpenJoinTab");
		OnClick(refs.createTab, tabTaps, "OpenCreateTab");
		OnClick(refs.optionsTab, tabTaps, "OpenOptionsTab");
		OnClick(refs.scanTab, tabTaps, "OpenScanTab");
		OnClick(refs.myAllianceTab, tabTaps, "OpenMyAllianceTab");
		Buttons<eAllianceManager>(alliance);
		// The list's cancel and its paging buttons (in the paging group), shown by the code as the page allows.
		rSearchAllianceUpdated search = refs.joinAllianceGrpRef;
		eSearchAllianceUpdated searchTaps = search.GetComponent<eSearchAllianceUpdated>();
		foreach (GameObject page in new[] { search.firstPageBtn, search.previousPageBtn, search.nextPageBtn, search.lastPageBtn }) page.transform.parent = search.pagingGrp.transform;
		OnClick(search.cancelSearchBtn.GetComponent<UIButton>(), searchTaps, "CancelSearch");
		OnClick(search.firstPageBtn.GetComponent<UIButton>(), searchTaps, "OpenFirstPage");
		OnClick(search.previousPageBtn.GetComponent<UIButton>(), searchTaps, "OpenPreviousPage");
		OnClick(search.nextPageBtn.GetComponent<UIButton>(), searchTaps, "OpenNextPage");
		OnClick(search.lastPageBtn.GetComponent<UIButton>(), searchTaps, "OpenLastPage");
		Buttons<eSearchAllianceUpdated>(refs.joinAllianceGrpRef.gameObject);
		// The info's join, shown to a player without an alliance.
		OnClick(refs.allianceInfoGrpRef.joinBtn.GetComponent<UIButton>(), refs.allianceInfoGrpRef.GetComponent<eAllianceInfoUpdated>(), "Join");
		Buttons<eAllianceInfoUpdated>(refs.allianceInfoGrpRef.gameObject);
		Buttons<eCreateAllianceUpdated>(refs.createAllinaceRefs.gameObject);
		// The announce button, shown to the warlord and warchiefs.
		OnClick(refs.myAllianceGrpRefs.announcementBtn.GetComponent<UIButton>(), refs.myAllianceGrpRefs.GetComponent<eMyAllianceUpdated>(), "Announce");
		Buttons<eMyAllianceUpdated>(refs.myAllianceGrpRefs.gameObject);
		Buttons<eManageAllianceUpdated>(refs.manageAllianceGrpRefs.gameObject);
		// The member menu's rank rows, shown as the player's rank and the member's allow.
		rAllianceSubMenu menu = refs.allianceSubMenu;
		eAllianceSubMenu menuTaps = menu.GetComponent<eAllianceSubMenu>();
		OnClick(menu.kickGo.GetComponent<UIButton>(), menuTaps, "KickClicked");
		OnClick(menu.demoteGo.GetComponent<UIButton>(), menuTaps, "DemoteClicked");
		OnClick(menu.warCheifGo.GetComponent<UIButton>(), menuTaps, "WarCheifClicked");
		OnClick(menu.leaderGo.GetComponent<UIButton>(), menuTaps, "LeaderClicked");
		Buttons<eAllianceSubMenu>(refs.allianceSubMenu.gameObject);
		Buttons<eSendAllianceMessage>(refs.sendAllianceRequestRef.gameObject);
		Buttons<eWelcomeToAlliance>(refs.welcometoAllianceRef.gameObject);
		Buttons<eAllianceGuide>(refs.guideGrpRefs.gameObject);
		// The cell's info button, a child of the cell, takes the click itself (OnClick).
		((GameObject)Resources.Load("SearchAllianceCell")).GetComponent<rSearchAllianceCell>().infoBtnDragScroll.GetComponent<eSearchAllianceCell>();
		// A member row of the alliance's info card, with its scout button.
		Buttons<eAllianceInfoMemberCell>((GameObject)Resources.Load("AllianceInfoMemberCell"));
		// The ignored players' dialog, and its cells' name button, which selects the cell.
		Buttons<eIgnoredUserList>((GameObject)Resources.Load("IgnoredUserList"));
		GameObject ignoredName = (GameObject)Resources.Load("IgnoredUserName");
		OnClick(ignoredName.GetComponent<rIgnoredName>().nameBtn.GetComponent<UIButton>(), ignoredName.GetComponent<eIgnoredUserList>(), "SelectIgnoredUser");
		// The settings screen's tabs and close, and each tab's own buttons in its container; the dialogs it
		// and the quest map open.
		rSettings settings = ((GameObject)Resources.Load("Settings")).GetComponent<rSettings>();
		// The developer panel's button is the screen's own, which the code hides.
		eSettings settingsTaps = Buttons<eSettings>(settings.gameObject);
		UnityEngine.Object.DestroyImmediate(settings.transform.Find("DevPanelButtonTapped").gameObject);
		OnClick(settings.devPanelButton, settingsTaps, "DevPanelButtonTapped");
		// The sound and music toggles' taps call their handlers, which flip the setting and set the toggle to it.
		eGeneralSettings general = settings.GetComponent<eGeneralSettings>();
		OnClick(settings.soundFXToggleButton.GetComponent<UIButton>(), general, "SoundFXToggleTapped");
		OnClick(settings.musicToggleButton.GetComponent<UIButton>(), general, "MusicToggleTapped");
		// The free and the paid rename buttons, one of which the code shows, stand in the General tab.
		foreach (UIButton rename in new[] { settings.renameFreeButton, settings.renamePaidButton })
		{
			rename.transform.parent = settings.tabsItemsContainer[0].transform;
			OnClick(rename, general, "RenameUserTapped");
		}
		Buttons<eGeneralSettings>(settings.gameObject, settings.tabsItemsContainer[0].gameObject);
		eLocalNotificationSettings reminders = settings.GetComponent<eLocalNotificationSettings>();
		EventDelegate.Set(settings.staminaToggleButton.onChange, reminders.StaminaToggleClicked);
		EventDelegate.Set(settings.energyToggleButton.onChange, reminders.EnergyToggleClicked);
		EventDelegate.Set(settings.cropsToggleButton.onChange, reminders.CropsToggleClicked);
		EventDelegate.Set(settings.dailySummonToggleButton.onChange, reminders.DailySummonToggleClicked);
		EventDelegate.Set(settings.donotDisturbToggleButton.onChange, reminders.DonotDisturbAtNightToggleClicked);
		Buttons<eLanguageSelect>(settings.gameObject, settings.tabsItemsContainer[2].gameObject);
		Buttons<eRenameDialog>((GameObject)Resources.Load("RenameDialog"));
		Buttons<eSetRecoveryEmailDialog>((GameObject)Resources.Load("SetRecoveryEmailDialog"));
		Buttons<eEmailAlreadyExistsDialog>((GameObject)Resources.Load("EmailAlreadyExistsDialog"));
		// The recover account dialog's get-PIN form and confirmation, which the code shows and hides, hold their buttons.
		rRecoverAccountDialog recover = ((GameObject)Resources.Load("RecoverAccountDialog")).GetComponent<rRecoverAccountDialog>();
		GroupButtons(recover.getRecoveryPinDialog, recover.GetComponent<eRecoverAccountDialog>(), "GetRecoveryPinDialogCloseButtonTapped", "GetRecoveryPinDialogEmailMyPinButtonTapped");
		GroupButtons(recover.confirmationDialog, recover.GetComponent<eRecoverAccountDialog>(), "ConfirmationDialogOkButtonTapped", "ConfirmationDialogCancelButtonTapped");
		Buttons<eRecoverAccountDialog>(recover.gameObject);
		Buttons<eAvatarSelection>((GameObject)Resources.Load("AvatarSelection"));
		// The tutorial's assistant and name dialog, and the level-up's spend-skills button.
		rTutorial tutorial = ((GameObject)Resources.Load("TutorialNew")).GetComponent<rTutorial>();
		// The assistant's buttons, which the code enables once its text is in, and the recover account
		// button, which waits hidden until the introduction shows it.
		eTutorial tutorialTaps = tutorial.GetComponent<eTutorial>();
		foreach (UIButton assistant in new[] { tutorial.assistantBtn, tutorial.textStripBtn, tutorial.assistantEnemyBtn, tutorial.assistantWelldoneBtn })
		{
			OnClick(assistant, tutorialTaps, "AssistantClicked");
		}
		tutorial.recoverAccount.SetActive(false);
		OnClick(tutorial.recoverAccount.GetComponent<UIButton>(), tutorialTaps, "RecoverAccountButtonClicked");
		Buttons<eTutorial>(tutorial.gameObject);
		Buttons<eRegisterNameDialog>(tutorial.registerName);
		Buttons<eCloseAndSpendSkills>((GameObject)Resources.Load("LevelUp"));
	}

	// The chat panel's buttons (uGUI), its context menu's and its yes/no cell's, each named for the handler
	// of eChat, eContextMenu or eActionCell that its On Click calls, as the scene wired them; the press
	// (pointer down) of each calls OnButtonDown, the context menu's or else the chat's. The context menu's
	// ignore, report and supply buttons are the ones its references name, which the code shows by the tab;
	// the join-alliance button stands in the alliance tab's not-joined prompt.
	private static void WireAllianceAndSocialTaps(GameObject chat)
	{
		rChat refs = chat.GetComponent<rChat>();
		rContextMenu menu = refs.contextMenu.GetComponent<rContextMenu>();
		Dictionary<string, GameObject> named = new Dictionary<string, GameObject> { { "OnIgnoreButtonClicked", menu.ignoreButton }, { "OnReportButtonClicked", menu.reportButton }, { "OnSupplyButtonClicked", menu.supplyButton },
			{ "AllianceBuildingClicked", refs.allianceNotJoined.transform.Find("AllianceBuildingClicked").gameObject } };
		// The chat opens on its global tab: the supply button and the not-joined prompt wait hidden until the
		// alliance tab shows them; the menu itself until a line's tap opens it.
		menu.supplyButton.SetActive(false);
		refs.allianceNotJoined.SetActive(false);
		menu.gameObject.SetActive(false);
		foreach (MonoBehaviour handlers in new MonoBehaviour[] { chat.GetComponent<eChat>(), refs.contextMenu.GetComponent<eContextMenu>(), refs.actionCellController.GetComponent<eActionCell>() })
		{
			MonoBehaviour pressed = handlers as eContextMenu ?? (MonoBehaviour)chat.GetComponent<eChat>();
			foreach (System.Reflection.MethodInfo handler in handlers.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
			{
				if (handler.GetParameters().Length == 0)
				{
					UnityEngine.Events.UnityAction call = (UnityEngine.Events.UnityAction)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), handlers, handler);
					Transform button = named.ContainsKey(handler.Name) ? named[handler.Name].transform : handlers.transform.Find(handler.Name);
					button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(call);
					UnityEngine.EventSystems.EventTrigger.Entry press = new UnityEngine.EventSystems.EventTrigger.Entry { eventID = UnityEngine.EventSystems.EventTriggerType.PointerDown };
					press.callback.AddListener((UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>), pressed, "OnButtonDown"));
					button.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Add(press);
				}
			}
		}
		// The message field's end of edit (the keyboard's Done, or a tap elsewhere) submits the line, unless the
		// submit collider, shown while the field has focus, was tapped. The context menu's pointer up tells it
		// that a release fell inside.
		eChat chatTaps = chat.GetComponent<eChat>();
		refs.messageInputField.onEndEdit.AddListener(chatTaps.OnSubmitMessage);
		chatTaps.submitCollider.gameObject.SetActive(false);
		UnityEngine.EventSystems.EventTrigger.Entry collider = new UnityEngine.EventSystems.EventTrigger.Entry { eventID = UnityEngine.EventSystems.EventTriggerType.PointerDown };
		collider.callback.AddListener(chatTaps.OnSubmitColliderClicked);
		chatTaps.submitCollider.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Add(collider);
		UnityEngine.EventSystems.EventTrigger.Entry release = new UnityEngine.EventSystems.EventTrigger.Entry { eventID = UnityEngine.EventSystems.EventTriggerType.PointerUp };
		release.callback.AddListener(refs.contextMenu.GetComponent<eContextMenu>().OnPointerUp);
		refs.contextMenu.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Add(release);
	}

	// The premium market's gem and gold cards, each a button that buys its pack (ePremiumItemBuy), the
	// boosts and expansions market's card with its tap handler, the farm's plant, harvest, revive, revive-crop
	// and clean-crop dialogs' buttons and the inventory's tabs and close, as the prefabs wired them.
	private static void WireMarketAndBaseTaps()
	{
		rPremiumMarket premium = ((GameObject)Resources.Load("PremiumMarketPrefab")).GetComponent<rPremiumMarket>();
		foreach (GameObject card in new[] { premium.gemsItem1, premium.gemsItem2, premium.gemsItem3, premium.gemsItem4, premium.gemsItem5, premium.gemsItem6,
			premium.goldItem1, premium.goldItem2, premium.goldItem3, premium.goldItem4, premium.goldItem5, premium.goldItem6 })
		{
			OnClick(card.GetComponent<UIButton>(), card.GetComponent<ePremiumItemBuy>(), "Buy");
		}
		// Its tabs call their handlers; its close ePremiumMarket's.
		ePremiumMarket premiumTaps = premium.GetComponent<ePremiumMarket>();
		OnClick(premium.gemsTab, premiumTaps, "GemsTabClicked");
		OnClick(premium.goldTab, premiumTaps, "GoldTabClicked");
		Buttons<ePremiumMarket>(premium.gameObject);
		// The crop market's close.
		Buttons<eCropMarketClosed>((GameObject)Resources.Load("CropMarket"));
		((GameObject)Resources.Load("marketExpansionItem")).GetComponent<eMarketBoostExpandItemClick>();
		Buttons<ePlantTapped>((GameObject)Resources.Load("PlantDlg"));
		Buttons<eHarvestTaps>((GameObject)Resources.Load("HarvestDlg"));
		Buttons<eReviveTaps>((GameObject)Resources.Load("ReviveDlg"));
		Buttons<eReviveCropTaps>((GameObject)Resources.Load("ReviveCropDlg"));
		Buttons<eCleanCropTaps>((GameObject)Resources.Load("CleanCropDlg"));
		// The inventory's tabs call cInventory's tab callbacks; its close button eInventory's.
		GameObject inventory = (GameObject)Resources.Load("inventory");
		Buttons<eInventory>(inventory);
		EventDelegate.Set(inventory.transform.Find("OnInventoryTabClicked").GetComponent<UIButton>().onClick, OnInventoryTabClicked);
		EventDelegate.Set(inventory.transform.Find("OnStorageTabClicked").GetComponent<UIButton>().onClick, OnStorageTabClicked);
	}

	// The inventory tabs' On Click, on cInventory as it is when tapped.
	private static void OnInventoryTabClicked() { Singleton<cInventory>.Instance.OnInventoryTabClicked(); }
	private static void OnStorageTabClicked() { Singleton<cInventory>.Instance.OnStorageTabClicked(); }

	// The altar's panel and tabs, the summon tiers, the summoned hero's view, the evolve and enhance panels
	// and their result panels, the hero and feeder selectors, the feeder slider, the hero list, the hero's
	// detail, the champions dialog, the goals panel's close and a goal cell's info button, the goal info and
	// completion panels, and the error and maintenance dialogs hold their handlers' buttons, as the prefabs
	// wired them. The goals panel's tabs (a group, Active on) call its tab handlers on change.
	private static void WireHeroAndQuestTaps()
	{
		GameObject altar = (GameObject)Resources.Load("AltarMainPanel");
		// The altar's tabs and close, which the code disables while an evolve or enhance runs.
		rAltarMainPanel altarRefs = altar.GetComponent<rAltarMainPanel>();
		eAltarMainPanel altarTaps = altar.GetComponent<eAltarMainPanel>();
		OnClick(altarRefs.summonButton, altarTaps, "SummonButtonTapped");
		OnClick(altarRefs.evolveButton, altarTaps, "EvolveButtonTapped");
		OnClick(altarRefs.enhanceButton, altarTaps, "EnhanceButtonTapped");
		OnClick(altarRefs.assignButton, altarTaps, "AssignButtonTapped");
		OnClick(altarRefs.closeButton, altarTaps, "CloseButtonTapped");
		// The free summon button's scale tween, which plays as the altar shows it, plays both summon buttons' back
		// when it ends (once: its own play back ends it too).
		EventDelegate.Set(altarRefs.freeSummonBtnTweenScale.onFinished, altarTaps.FinishTweenScale).oneShot = true;
		Buttons<eAltarMainPanel>(altar);
		// The free summon's collider is its button's, which the code turns off while no free summon is due.
		altar.GetComponent<rAltarMainPanel>().freeSummonCollider = altar.transform.Find("FreeSummonButtonTapped").GetComponent<BoxCollider>();
		Buttons<eSummon>((GameObject)Resources.Load("SummonTier"));
		Buttons<eSummonHero>((GameObject)Resources.Load("SummonHeroViewPanel"));
		// The evolve and enhance panels' hero, feeder and start buttons, which the code enables step by step.
		rEvolvePanel evolveRefs = ((GameObject)Resources.Load("EvolvePanel")).GetComponent<rEvolvePanel>();
		eEvolvePanel evolveTaps = evolveRefs.GetComponent<eEvolvePanel>();
		OnClick(evolveRefs.heroButton, evolveTaps, "HeroToBeEvolvedTapped");
		OnClick(evolveRefs.feederButton, evolveTaps, "FeederTapped");
		OnClick(evolveRefs.evolveButton, evolveTaps, "EvolveButtonTapped");
		Buttons<eEvolvePanel>((GameObject)Resources.Load("EvolvePanel"));
		rEnhancePanel enhanceRefs = ((GameObject)Resources.Load("EnhancePanel")).GetComponent<rEnhancePanel>();
		eEnhancePanel enhanceTaps = enhanceRefs.GetComponent<eEnhancePanel>();
		OnClick(enhanceRefs.heroButton, enhanceTaps, "HeroToBeEnhancedTapped");
		OnClick(enhanceRefs.feederButton, enhanceTaps, "FeederTapped");
		OnClick(enhanceRefs.enhanceButton, enhanceTaps, "EnhanceButtonTapped");
		Buttons<eEnhancePanel>((GameObject)Resources.Load("EnhancePanel"));
		Buttons<eHeroSelectorScreen>((GameObject)Resources.Load("HeroSelectorScreen"));
		// A hero card takes the tap itself (OnClick); its info button calls InfoButtonTapped.
		GameObject heroCard = (GameObject)Resources.Load("HeroSelectorScreenCard");
		OnClick(heroCard.transform.Find("InfoButtonTapped").GetComponent<UIButton>(), heroCard.GetComponent<eHeroSelectorScreenCard>(), "InfoButtonTapped");
		// The feeder selector's done and reset, which the code enables once a feeder is picked.
		rFeederSelectorScreen feederRefs = ((GameObject)Resources.Load("FeederSelectorScreen")).GetComponent<rFeederSelectorScreen>();
		OnClick(feederRefs.doneButton, feederRefs.GetComponent<eFeederSelectorScreen>(), "DoneButtonTapped");
		OnClick(feederRefs.resetButton, feederRefs.GetComponent<eFeederSelectorScreen>(), "ResetButtonTapped");
		Buttons<eFeederSelectorScreen>((GameObject)Resources.Load("FeederSelectorScreen"));
		Buttons<eEvolutionFeederSelectorScreen>((GameObject)Resources.Load("EvolutionFeederSelectorScreen"));
		Buttons<eHeroSliderSelector>((GameObject)Resources.Load("HeroSelectorSliderPanel"));
		Buttons<eViewYourHeroesDialog>((GameObject)Resources.Load("ViewYourHeroesDialog"));
		// Each champion card's assign and info buttons.
		foreach (GameObject card in ((GameObject)Resources.Load("ChampionsPanel")).GetComponent<rChampionsPanel>().championCardList)
		{
			rChampionCard cardRefs = card.GetComponent<rChampionCard>();
			OnClick(cardRefs.assignButton, card.GetComponent<eChampionCard>(), "ChampionTapped");
			OnClick(cardRefs.infoButton, card.GetComponent<eChampionCard>(), "ChampionInfoTapped");
		}
		// The hero's detail closes by the button the code enables once it has opened.
		GameObject detail = (GameObject)Resources.Load("HeroDetailViewPanel");
		OnClick(detail.GetComponent<rHeroDetailView>().closeButton, detail.GetComponent<eHeroDetailView>(), "CloseButtonTapped");
		GameObject evolved = (GameObject)Resources.Load("EvolutionResultPanel");
		rEvolutionResultPanel evolvedRefs = evolved.GetComponent<rEvolutionResultPanel>();
		ResultButtons(evolved.GetComponent<eEvolutionResultPanel>(), evolvedRefs.closeButton, evolvedRefs.hintDialog, evolvedRefs.hintCloseButton1, evolvedRefs.hintCloseButton2);
		GameObject enhanced = (GameObject)Resources.Load("EnhancementResultPanel");
		rEnhancementResultPanel enhancedRefs = enhanced.GetComponent<rEnhancementResultPanel>();
		ResultButtons(enhanced.GetComponent<eEnhancementResultPanel>(), enhancedRefs.closeButton, enhancedRefs.hintDialog, enhancedRefs.hintCloseButton1, enhancedRefs.hintCloseButton2);
		// The champions dialog's close, and each champion's info button, which the code shows or hides by its image.
		GameObject champions = (GameObject)Resources.Load("ViewChampionsDialog");
		Buttons<eViewChampionsDialog>(champions);
		foreach (GameObject card in champions.GetComponent<rViewChampionsDialog>().championCardList)
		{
			rViewChampionsCell cell = card.GetComponent<rViewChampionsCell>();
			cell.infoButtonImage = cell.infoButton.GetComponent<UISprite>();
			OnClick(cell.infoButton, card.GetComponent<eViewChampionsCell>(), "HeroTapped");
		}
		rGoalsPanel goals = ((GameObject)Resources.Load("GoalsPanel")).GetComponent<rGoalsPanel>();
		eGoalsPanel goalTaps = goals.GetComponent<eGoalsPanel>();
		goals.activeGoalsTab.group = goals.completedGoalsTab.group = 1;
		goals.activeGoalsTab.value = true;
		EventDelegate.Set(goals.activeGoalsTab.onChange, goalTaps.ActiveGoalsTabClicked);
		EventDelegate.Set(goals.completedGoalsTab.onChange, goalTaps.CompletedGoalsTabClicked);
		OnClick(goals.transform.Find("CloseButtonClicked").GetComponent<UIButton>(), goalTaps, "CloseButtonClicked");
		OnClick(goals.goalsCell.GetComponent<rGoalCell>().infoButton, goals.goalsCell.GetComponent<eGoalCell>(), "InfoButtonClicked");
		Buttons<eGoalInfoPanel>((GameObject)Resources.Load("GoalInfoPanel"));
		Buttons<eGoalCompletionPanel>((GameObject)Resources.Load("GoalCompletionPanel"));
		Buttons<eErrorDialog>((GameObject)Resources.Load("ErrorDialog"));
		Buttons<eMaintenanceDialog>((GameObject)Resources.Load("MaintenanceDialog"));
	}

	// A result panel's close (the button of its close sprite), its hint button and the hint's two close buttons,
	// which the code enables while the hint shows; the hint waits hidden until its button shows it.
	private static void ResultButtons(MonoBehaviour handlers, UISprite close, UISprite hint, UIButton hintClose1, UIButton hintClose2)
	{
		hint.gameObject.SetActive(false);
		OnClick(close.GetComponent<UIButton>(), handlers, "CloseButtonTapped");
		OnClick(handlers.transform.Find("HintButtonTapped").GetComponent<UIButton>(), handlers, "HintButtonTapped");
		OnClick(hintClose1, handlers, "CloseHintButtonTapped");
		OnClick(hintClose2, handlers, "CloseHintButtonTapped");
	}

	// The buttons that stand in a group the code shows and hides, each named for the handler its On Click calls.
	private static void GroupButtons(GameObject group, MonoBehaviour handlers, params string[] names)
	{
		foreach (string name in names) OnClick(group.transform.Find(name).GetComponent<UIButton>(), handlers, name);
	}

	// A prefab's buttons as the scene wired them: under the prefab (or under the object given), a button
	// for each handler of the prefab's T, named for the handler its On Click calls; a handler that another
	// widget of the prefab calls (a slider's On Value Change, a button's On Click, a tween's On Finished, wired
	// before) has no button of its own. Returns the handlers.
	public static T Buttons<T>(GameObject prefab, GameObject under = null) where T : MonoBehaviour
	{
		T handlers = prefab.GetComponent<T>();
		List<EventDelegate> wired = new List<EventDelegate>();
		foreach (UISlider slider in prefab.GetComponentsInChildren<UISlider>(true)) wired.AddRange(slider.onChange);
		foreach (UIButton button in prefab.GetComponentsInChildren<UIButton>(true)) wired.AddRange(button.onClick);
		foreach (UITweener tween in prefab.GetComponentsInChildren<UITweener>(true)) wired.AddRange(tween.onFinished);
		foreach (System.Reflection.MethodInfo handler in typeof(T).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
		{
			if (handler.GetParameters().Length == 0 && !wired.Exists(d => d.target == handlers && d.methodName == handler.Name))
			{
				OnClick((under ?? prefab).transform.Find(handler.Name).GetComponent<UIButton>(), handlers, handler.Name);
			}
		}
		return handlers;
	}

	// The info cell controller again, made once its cell is there (the placeholder could not give the
	// abstract InfoCellData it looks up).
	private static BasicInfoCellController InfoCell(BasicInfoCellController placeholder)
	{
		GameObject go = placeholder.gameObject;
		UnityEngine.Object.DestroyImmediate(placeholder);
		go.SetActive(true);
		go.GetComponent<BasicInfoCell>();
		return go.GetComponent<BasicInfoCellController>();
	}

	// A prefab that is not shipped: its placeholder's references (T) are given the list and array entries
	// the prefab holds (n of each), as blank children: copies of the prefab named as the field (so a
	// list of cards takes the card prefab filled before it).
	public static T Prefab<T>(string name, int n) where T : Component
	{
		return Entries(((GameObject)Resources.Load(name)).GetComponent<T>(), n);
	}

	// The list and array entries (n of each) of the references refs that a prefab, or a part of it, holds.
	private static T Entries<T>(T refs, int n) where T : Component
	{
		GameObject prefab = refs.gameObject;
		foreach (System.Reflection.FieldInfo f in typeof(T).GetFields())
		{
			Type t = f.FieldType;
			bool array = t.IsArray;
			if (!array && (!t.IsGenericType || t.GetGenericTypeDefinition() != typeof(List<>))) continue;
			Type e = array ? t.GetElementType() : t.GetGenericArguments()[0];
			if (e != typeof(GameObject) && !typeof(Component).IsAssignableFrom(e)) continue;
			System.Collections.IList list = (System.Collections.IList)f.GetValue(refs);
			if (array && list.Count < n)
			{
				Array entries = Array.CreateInstance(e, n);
				list.CopyTo(entries, 0);
				f.SetValue(refs, list = entries);
			}
			for (int i = 0; i < n; i++)
			{
				if (i < list.Count && list[i] != null) continue;
				GameObject child = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(f.Name));
				child.transform.parent = prefab.transform;
				object entry = e == typeof(GameObject) ? (object)child : child.GetComponent(e);
				if (i < list.Count) list[i] = entry; else list.Add(entry);
			}
		}
		return refs;
	}

	// The screens opened from the HUD and the menus: the settings' three tabs, the leaderboard's four, a card
	// per league (five) with a label per division, the event screen's six events with three rewards in
	// each row, the item pack's five reward cards, its bought panel's hero card with an icon per hero order
	// (five) and a star per evolution, as the hub completion view's, and the HUD's chest per summon tier
	// above the first (four); the portraits and tier badges that their code shows or hides each stand in a
	// frame.
	private static void PlaceScreens(rHUD hud)
	{
		Entries(hud, 4);
		rSettings settings = Prefab<rSettings>("Settings", 3);
		Frame(settings, settings.heroImage);
		Prefab<rLeaderboard>("LeaderboardPanel", 4);
		Prefab<rLeagueInfo>("leagueInfoList", 5);
		Prefab<rLeaguesInfoPanel>("LeaguesInfoPanel", 5);
		Prefab<rEventLeaderboardCell>("EventLeaderboardCell", 3);
		Entries(Prefab<rEventLeaderboard>("EventNew", 6).playerCell.GetComponent<rEventLeaderboardCell>(), 3);
		Prefab<rItemPack>("ItemPackPanel", 5);
		Entries(Prefab<rItemPackBoughtPanel>("ItemPackBoughtPanel", 0).rewardHeroItemContainer, 5);
		rStats stats = Prefab<rStats>("stats", 0);
		Frame(stats, stats.heroImage);
		rSpyHUD spy = Prefab<rSpyHUD>("SpyHUD", 0);
		Frame(spy, spy.heroImage);
		rVipMarket vip = Prefab<rVipMarket>("VipPrefab", 0);
		Frame(vip, vip.currentTierBadgeNumber, vip.currentTierBadgeImg);
		Frame(vip, vip.nextTierBadgeNumber, vip.nextTierBadgeImg);
	}

	// The widgets, children of the prefab's root, are placed in a frame of their own (once: a prefab stays
	// loaded when the scene loads again).
	private static void Frame(Component root, params Component[] widgets)
	{
		if (widgets[0].transform.parent != root.transform) return;
		GameObject frame = new GameObject(widgets[0].name + "Frame");
		frame.transform.parent = root.transform;
		foreach (Component widget in widgets) widget.transform.parent = frame.transform;
	}

	// A dialog prefab the scene refers to, with the references script its code looks up in the copy.
	private static GameObject DialogPrefab<T>(string name) where T : Component
	{
		GameObject prefab = (GameObject)Resources.Load(name);
		prefab.GetComponent<T>();
		return prefab;
	}

	// A scene's tween waits, disabled, until the code enables it; its On Finished calls the handler.
	private static void SceneTween(GameObject go, MonoBehaviour target, string handler)
	{
		TweenColor tween = go.GetComponent<TweenColor>();
		tween.enabled = false;
		if (target != null)
		{
			tween.onFinished.Add(new EventDelegate(target, handler));
		}
	}

	private static GameObject SceneObject(string name)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(name));
		go.name = name;
		return go;
	}
}
