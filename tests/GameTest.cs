using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tests that start the game share one engine world: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The base of the tests that start the game as the host does it, each with its own persistentDataPath and
// the game-server stand-in on a free port.
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath;
	protected readonly GameServer server;

	protected GameTest()
	{
		EngineLoop.Reset();
		dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = Path.Combine(dataPath, "persistent");
		Application.temporaryCachePath = Path.Combine(dataPath, "cache");
		server = new GameServer(kServer.SERVER_SECURITY_KEY);
		server.Start();
	}

	public void Dispose()
	{
		EngineLoop.Reset();
		server.Dispose();
		try { Directory.Delete(dataPath, true); } catch (IOException) { }
	}

	// Starts the game and steps frames until the loading completes, with no exception logged.
	protected void Load()
	{
		GameHost.Start(server);
		bool completed = GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null);
		Assert.True(completed, "phase " + GameHost.Phase + "\n" + string.Join("\n", EngineLoop.Errors));
		AssertNoException();
	}

	protected string Uid
	{
		get { return PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID); }
	}

	protected static mPlayer Data
	{
		get { return Singleton<cData>.Instance.PlayerData; }
	}

	protected int RequestCount(string prefix)
	{
		return server.Requests.Count(r => r.StartsWith(prefix));
	}

	// Starts the game once (the player registers and is past the tutorial), changes the player's state on
	// the server, then starts the game again as the player would (a second launch on the same device).
	protected GameServerPlayer LoadPastTutorialAfter(Action<GameServerPlayer> change)
	{
		Load();
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		GameServerPlayer player = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		if (change != null) change(player);
		EngineLoop.Reset();
		Load();
		return player;
	}

	// A hero of the player's that leads its army, as the champions' assignment leaves it.
	protected static void AssignLeader(GameServerPlayer p)
	{
		p.Heroes[p.UniqueId + "_h1"] = 2001;
		p.Champions["i2005"] = p.UniqueId + "_h1";
	}

	// Steps frames until the condition holds (or the limit), then asserts it.
	protected void RunUntil(Func<bool> condition, int maxFrames = 600)
	{
		Assert.True(EngineLoop.RunUntil(condition, maxFrames), "condition not reached\n" + string.Join("\n", EngineLoop.Errors));
	}

	// The screen point of the map tile (x, y): its place in the iso view, through the iso camera, as the game
	// finds the screen spot of a map point (cIsoUIView.AddPrefabToIsoUI).
	protected static Vector2 TileOnScreen(int x, int y)
	{
		IsoView view = Singleton<cIso>.Instance.isoLib.theIsoView;
		Vector3 worldPos = view.isoPropsLayer.gameObject.transform.TransformPoint(view.theIsoMap.getTileAt(x, y).position);
		return gState.world.isoCamera.ScreenCamera.WorldToScreenPoint(worldPos);
	}

	// A tap on the tile the map object stands on, raised through the gestures stand-in.
	protected static void Tap(mIsoObjectExt item)
	{
		Vector3 at = (item.IsoUserData as IsoObject).locationOnMap;
		FingerGestures.RaiseTap(TileOnScreen((int)at.x, (int)at.y));
	}

	// A click on the HUD's button whose On Click calls the eHUDClick handler named. A button of the More
	// button's subset is reached as the player reaches it: More first, while the subset is closed, and the
	// subset's slide (0.13 s).
	protected static void ClickHud(string handler)
	{
		rHUD hud = Singleton<cHUD>.Instance.hudRefs;
		if (!hud.moreBtnSubset.activeSelf && hud.moreBtnSubset.GetComponentsInChildren<UIButton>(true).Any(b => b.onClick.Exists(d => d.methodName == handler)))
		{
			Click(hud.gameObject, "MoreBtnClicked");
			EngineLoop.RunFrames(5);
		}
		Click(hud.gameObject, handler);
	}

	// A click on the view's button whose On Click calls the handler named: the one shown, if any (a hidden or
	// disabled button takes no click).
	protected static void Click(GameObject view, string handler)
	{
		UIButton[] buttons = view.GetComponentsInChildren<UIButton>(true).Where(b => b.onClick.Exists(d => d.methodName == handler)).ToArray();
		Assert.True(buttons.Length > 0, "no button of " + view.name + " calls " + handler);
		UICamera.Notify((buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy) ?? buttons[0]).gameObject, "OnClick", null);
	}

	// Presses the chat's button (uGUI) under view whose On Click calls the handler named (the one shown, if
	// any); the player sees it: the press (pointer down), then the click.
	protected static void Press(Component view, string handler)
	{
		UnityEngine.UI.Button[] buttons = view.GetComponentsInChildren<UnityEngine.UI.Button>(true).Where(b => Enumerable.Range(0, b.onClick.GetPersistentEventCount()).Any(i => b.onClick.GetPersistentMethodName(i) == handler)).ToArray();
		Assert.True(buttons.Length > 0, "no button of " + view.name + " calls " + handler);
		GameObject button = (buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy) ?? buttons[0]).gameObject;
		Assert.True(button.activeInHierarchy);
		button.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
		button.GetComponent<UnityEngine.UI.Button>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
	}

	// A tap on the toggle the player sees: it flips, and its On Value Change (or its On Click) calls the handler.
	protected static void Tap(UIToggle toggle)
	{
		Assert.True(toggle.gameObject.activeInHierarchy);
		UICamera.Notify(toggle.gameObject, "OnClick", null);
	}

	// Taps the chat line of the player named, in the cell the table shows for it.
	protected static void TapLine(string name)
	{
		UnityEngine.Object.FindObjectsOfType<UserCell>().Single(c => c.username.text == name).button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
	}

	protected static void AssertNoException()
	{
		Assert.True(EngineLoop.ExceptionCount == 0, string.Join("\n", EngineLoop.Errors));
	}
}
