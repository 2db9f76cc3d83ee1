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
	}

	// "ISO": eLoadingIso, the references that cHUD (rHUD) and the chat view (rChat) look up, the
	// chat panel's eChat, which makes the chat's tab event and refers to the panel's rChat, and its
	// ChatTableViewController, which starts the chat (cChat) and gives it the message table, and the
	// holder of the dialog prefabs (rDialogs) with the prefabs it refers to; the hero views' prefabs hold
	// the entries of their lists.
	private static void PlaceIso()
	{
		rHUD hud = SceneObject("HUD").GetComponent<rHUD>();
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
		PlaceUpgradeButton(hud);
		SceneObject("LoadingIso").GetComponent<eLoadingIso>();
	}

	// The tapped object's dialog: its upgrade button carries the UIButton and sprite its references name,
	// and a click on it calls the dialog's UpgradeTap.
	private static void PlaceUpgradeButton(rHUD hud)
	{
		rIsoDlgBtn refs = hud.isoDlgObjTapped.GetComponent<rIsoDlgBtn>();
		refs.upgradeBtnUIButton = refs.upgradeBtn.GetComponent<UIButton>();
		refs.upgradeBtnSprite = refs.upgradeBtn.GetComponent<UISprite>();
		refs.upgradeBtnUIButton.onClick.Add(new EventDelegate(hud.isoDlgObjTapped.GetComponent<eIsoDlgTaps>(), "UpgradeTap"));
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
		GameObject prefab = (GameObject)Resources.Load(name);
		T refs = prefab.GetComponent<T>();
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
