using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J02–J07: pause and resume, the update prompt, error recovery, quit, the background poll, the first name.
public class SessionTests : GameTest
{
	// The device's clock while the game slept: the pause is dated back by the given seconds.
	private static void SleepFor(double seconds)
	{
		FieldInfo pauseTime = typeof(cLoading).GetField("gamePauseTime", BindingFlags.Instance | BindingFlags.NonPublic);
		pauseTime.SetValue(Singleton<cLoading>.Instance, DateTime.Now.AddSeconds(-seconds));
	}

	private static int Field(object owner, string name)
	{
		return (int)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	private static void SetField(object owner, string name, int value)
	{
		owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
	}

	// J02: a pause saves the state and schedules the reminders; a short sleep only advances the timers.
	[Fact]
	public void ShortPauseSavesStateAndOnlyAdvancesTheTimers()
	{
		Load();
		Singleton<cPlayerPrefs>.Instance.CurrentHub = 3;
		SetField(Singleton<cAltarMainPanel>.Instance, "freeSummonRemainingtime", 500);
		int requests = server.Requests.Count;

		EngineLoop.Broadcast("OnApplicationPause", true);
		Assert.Equal(0, Singleton<cPlayerPrefs>.Instance.CurrentHub);
		Assert.NotEmpty(LocalNotifications.Scheduled);

		SleepFor(120);
		EngineLoop.Broadcast("OnApplicationPause", false);
		EngineLoop.RunFrames(30);

		Assert.Equal(380, Field(Singleton<cAltarMainPanel>.Instance, "freeSummonRemainingtime"));
		Assert.Empty(LocalNotifications.Scheduled);
		Assert.Equal(kLoading.LOADING_PHASE.LoadingCompleted, GameHost.Phase);
		Assert.DoesNotContain(server.Requests.Skip(requests), r => r.StartsWith("GET ec/f/"));
		AssertNoException();
	}

	// J02: a sleep past AppBackgroundRuntime (i803 minutes) reloads "Loading" and runs the start again.
	[Fact]
	public void LongPauseReloadsAndConnectsAgain()
	{
		Load();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		int requests = server.Requests.Count;

		EngineLoop.Broadcast("OnApplicationPause", true);
		SleepFor(11 * 60);
		EngineLoop.Broadcast("OnApplicationPause", false);
		RunUntil(() => GameHost.Phase != kLoading.LOADING_PHASE.LoadingCompleted, 5);
		Assert.True(GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null));

		Assert.Contains(server.Requests.Skip(requests), r => r.StartsWith("GET ec/f/" + uid + "/"));
		Assert.Equal(server.Player(uid).SessionId, Singleton<cData>.Instance.GameData.SessionId);
		AssertNoException();
	}

	// J03: an optional update (i37) holds the loading while its prompt is open; Update opens the store
	// address from i53 and the loading completes. The prompt is not offered again within a day.
	[Fact]
	public void OptionalUpdateHoldsTheLoadingUntilAnswered()
	{
		server.LatestAppVersion = "2.0";
		GameHost.Start(server);
		RunUntil(() => Singleton<cUpdateView>.Instance.askingForUpdate, 900);
		EngineLoop.RunFrames(600);
		Assert.Equal(kLoading.LOADING_PHASE.FinalizeLoading, GameHost.Phase);

		Click(UnityEngine.Object.FindObjectOfType<rUpdateDialog>().gameObject, "DoUgrade");
		Assert.True(GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null));
		Assert.Equal(server.Url + "store", Application.OpenedUrls.Last());
		Assert.True((DateTime.Now - Convert.ToDateTime(Singleton<cPlayerPrefs>.Instance.OptionalUpdateShownEpochTime)).TotalMinutes < 1);
		AssertNoException();

		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		Load();
		Assert.False(Singleton<cUpdateView>.Instance.askingForUpdate);

		// The time was stored under another culture than the device's now, whose text this one cannot
		// read: the prompt is offered all the same.
		DateTime shown = new DateTime(2020, 12, 25, 13, 0, 0);
		Singleton<cPlayerPrefs>.Instance.OptionalUpdateShownEpochTime = new[] { "en-GB", "en-US" }.Select(c => shown.ToString(new CultureInfo(c))).First(s => !DateTime.TryParse(s, out _));
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		GameHost.Start(server);
		RunUntil(() => Singleton<cUpdateView>.Instance.askingForUpdate, 900);
		AssertNoException();
	}

	// J03: a mandatory update (i36) never completes the loading; Update opens the store and the prompt
	// stays, Quit ends the game.
	[Fact]
	public void MandatoryUpdateNeverCompletesTheLoading()
	{
		server.RequiredAppVersion = "2.0";
		GameHost.Start(server);
		RunUntil(() => Singleton<cUpdateView>.Instance.askingForUpdate, 900);
		EngineLoop.RunFrames(600);
		Assert.NotEqual(kLoading.LOADING_PHASE.LoadingCompleted, GameHost.Phase);

		GameObject dialog = UnityEngine.Object.FindObjectOfType<rUpdateDialog>().gameObject;
		Click(dialog, "DoUgrade");
		Assert.Equal(server.Url + "store", Application.OpenedUrls.Last());
		Assert.True(Singleton<cUpdateView>.Instance.askingForUpdate);
		Click(dialog, "Cancel");
		Assert.True(EngineLoop.QuitRequested);
		AssertNoException();
	}

	// Sends a poll as the game tick does, once the one in flight (if any) is answered.
	private void Poll()
	{
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		Singleton<cPoller>.Instance.PollServer();
	}

	private static string Text(string key)
	{
		return Singleton<cLocale>.Instance.GetString(key);
	}

	// J04: a server error (E-3, user not found) opens its dialog with its code, stops the requests and
	// is reported to the error-log address the EC gave; the dialog's button reconnects (the start again).
	[Fact]
	public void ServerErrorOpensItsDialogReportsItAndReconnects()
	{
		Load();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		server.FailNext("pl/f", "E-3");
		Poll();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rErrorDialog>() != null);

		rErrorDialog dialog = UnityEngine.Object.FindObjectOfType<rErrorDialog>();
		Assert.Equal(Text("KEY_PROFILE_PROBLEM"), dialog.title.text);
		Assert.Equal(Text("KEY_CODE") + ": E-3", dialog.errorCode.text);
		Assert.True(Singleton<cErrorHandler>.Instance.connectionError);
		Assert.False(Singleton<cData>.Instance.GameData.StartGameTicker);
		// The failed poll's own dialog finds its text: no error is logged.
		Assert.True(EngineLoop.ErrorCount == 0, string.Join("\n", EngineLoop.Errors));
		RunUntil(() => server.ErrorReports.Count > 0);
		Assert.Contains("\"ErrorCode\":\"S_InvalidUser\"", server.ErrorReports[0]);
		Assert.Contains("\"UserID\":\"" + uid + "\"", server.ErrorReports[0]);

		int requests = server.Requests.Count;
		Click(dialog.gameObject, "ErrorDialogBtnClick");
		RunUntil(() => GameHost.Phase != kLoading.LOADING_PHASE.LoadingCompleted, 5);
		Assert.True(GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null));
		Assert.Contains(server.Requests.Skip(requests), r => r.StartsWith("GET ec/f/" + uid + "/"));
		Assert.False(Singleton<cErrorHandler>.Instance.connectionError);
		AssertNoException();
	}

	// J04: each server code opens the dialog the handler gives it; an unknown one is a transaction error (C-8).
	[Theory]
	[InlineData("E-166", "KEY_DETECTED_AN_ERROR", "E-166")]
	[InlineData("E-121", "KEY_CANNOT_LOAD_PROFILE", "E-121")]
	[InlineData("E-45", "KEY_NOT_ENOUGH_CRYSTALS", "E-45")]
	[InlineData("E-999", "KEY_DETECTED_AN_ERROR", "C-8")]
	public void ServerErrorCodesOpenTheirDialogs(string code, string message, string shown)
	{
		Load();
		server.FailNext("pl/f", code);
		Poll();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rErrorDialog>() != null);

		rErrorDialog dialog = UnityEngine.Object.FindObjectOfType<rErrorDialog>();
		Assert.Equal(Text(message), dialog.text.text);
		Assert.Equal(Text("KEY_CODE") + ": " + shown, dialog.errorCode.text);
		Assert.True(Singleton<cErrorHandler>.Instance.connectionError);
		AssertNoException();
	}

	// J04: a "smart" error (5023) shows the server's own text; its "continue" action is Ok, which clears
	// the error without reloading.
	[Fact]
	public void SmartErrorShowsTheServersTextAndOkClearsTheError()
	{
		Load();
		server.FailNext("pl/f", "5023", "Try again later", "continue");
		Poll();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rErrorDialog>() != null);

		rErrorDialog dialog = UnityEngine.Object.FindObjectOfType<rErrorDialog>();
		Assert.Equal("Try again later", dialog.text.text);
		Assert.Equal(Text("KEY_OK"), dialog.buttonText.text);
		Assert.True(Singleton<cErrorHandler>.Instance.connectionError);

		int requests = server.Requests.Count;
		Click(dialog.gameObject, "ErrorDialogBtnClick");
		EngineLoop.RunFrames(5);
		Assert.False(Singleton<cErrorHandler>.Instance.connectionError);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rErrorDialog>());
		Assert.Equal(kLoading.LOADING_PHASE.LoadingCompleted, GameHost.Phase);
		Assert.DoesNotContain(server.Requests.Skip(requests), r => r.StartsWith("GET ec/f/"));
		// The game tick runs again, and with it the poll.
		Assert.True(EngineLoop.RunUntil(() => server.Requests.Skip(requests).Any(r => r.StartsWith("GET pl/f/")), 200, 1f));
		AssertNoException();
	}

	// J04: maintenance (E-187) opens its own dialog, is not reported, and its button quits.
	[Fact]
	public void MaintenanceOpensItsDialogAndQuits()
	{
		Load();
		server.FailNext("pl/f", "E-187");
		Poll();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<rMaintenanceDialog>() != null);

		rMaintenanceDialog dialog = UnityEngine.Object.FindObjectOfType<rMaintenanceDialog>();
		Assert.Equal(Text("KEY_UNDER_MAINTENANCE"), dialog.textLbl.text);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rErrorDialog>());
		Assert.True(Singleton<cErrorHandler>.Instance.connectionError);
		EngineLoop.RunFrames(5);
		Assert.Empty(server.ErrorReports);
		Assert.True(EngineLoop.ErrorCount == 0, string.Join("\n", EngineLoop.Errors));

		Click(dialog.gameObject, "Quit");
		Assert.True(EngineLoop.QuitRequested);
		AssertNoException();
	}

	// A second launch on the same device, past the tutorial (the back key is the game's again).
	private void LoadPastTheTutorial()
	{
		Load();
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		Load();
	}

	// J05: the back key with no view open asks to quit; back again cancels (the dialog is the top view);
	// Yes schedules the reminders, saves the state (hub reset) and ends the host's loop.
	[Fact]
	public void BackKeyAsksAndQuitSavesTheState()
	{
		LoadPastTheTutorial();
		Singleton<cPlayerPrefs>.Instance.CurrentHub = 3;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();

		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(1);
		rYesNoDialog dialog = UnityEngine.Object.FindObjectOfType<rYesNoDialog>();
		Assert.Equal(Text("KEY_QUIT_CONFIRMATION"), dialog.text.text);
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(1);
		Assert.False(Singleton<cYesNoDialog>.Instance.IsOpen);
		Assert.False(EngineLoop.QuitRequested);

		LocalNotifications.CancelAll();
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(1);
		Click(UnityEngine.Object.FindObjectOfType<rYesNoDialog>().gameObject, "YesButtonTapped");
		Assert.True(EngineLoop.QuitRequested);
		Assert.NotEmpty(LocalNotifications.Scheduled);
		AssertNoException();
		EngineLoop.Reset();
		Assert.Equal(0, PlayerPrefs.GetInt(kPlayerPrefs.CURRENT_HUB, -1));
	}

	// J05: while the game is still loading, the back key quits at once.
	[Fact]
	public void BackKeyWhileLoadingQuitsAtOnce()
	{
		GameHost.Start(server);
		RunUntil(() => GameHost.Phase != null);
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrames(1);
		Assert.True(EngineLoop.QuitRequested);
		Assert.Null(UnityEngine.Object.FindObjectOfType<rYesNoDialog>());
		AssertNoException();
	}

	// J06: what was sent to the player since the last poll (a gift, a private message, a news entry,
	// new coins) reaches cGifts, cInbox and cData with the next poll, and the HUD shows it; the
	// messages are acknowledged (pm/clear), so the poll after carries them no more.
	[Fact]
	public void PollBringsGiftsMessagesNewsAndPlayerData()
	{
		Load();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		GameServerPlayer player = server.Player(uid);
		server.SendGift(uid, "Ally");
		server.SendMessage(uid, "Ally", "Hi", "Hello there");
		server.SendNews(uid, "Raider", 1);
		player.Coins = 1234;

		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		Singleton<cGameTick>.Instance.TrigerPoll();
		RunUntil(() => server.Requests.Any(r => r.StartsWith("GET pm/clear/")));
		RunUntil(() => player.Messages.Count == 0);

		Assert.Equal(1, Singleton<cGifts>.Instance.LocalGiftCount);
		Assert.Equal(1, Singleton<cInbox>.Instance.GetMessageUnreadCount());
		Assert.Equal(1, Singleton<cInbox>.Instance.GetNewsUnreadCount());
		Assert.Equal(1234, Singleton<cData>.Instance.PlayerData.Gold);
		Assert.Equal("1234", Singleton<cHUD>.Instance.hudRefs.coins.text);
		Assert.Equal("2", Singleton<cHUD>.Instance.hudRefs.newsNotificationCount.text);
		Assert.Equal("GET pm/clear/" + uid + "/0000000001", server.Requests.Last(r => r.StartsWith("GET pm/clear/")));

		// The next poll asks from the newest gift and news it holds: nothing is given twice.
		Singleton<cGameTick>.Instance.TrigerPoll();
		RunUntil(() => !Singleton<cData>.Instance.GameData.WaitingForPollResponse);
		Assert.Equal("GET pl/f/" + uid + "/0/" + Singleton<cGifts>.Instance.LatestGiftTimeStamp + "/19/" + Singleton<cPlayerPrefs>.Instance.LatestNewsTimestamp,
			server.Requests.Last(r => r.StartsWith("GET pl/f/")));
		Assert.Equal(1, Singleton<cGifts>.Instance.LocalGiftCount);
		Assert.Equal(1, Singleton<cInbox>.Instance.GetNewsUnreadCount());
		Assert.Equal(1, Singleton<cInbox>.Instance.GetMessageUnreadCount());
		AssertNoException();
	}

	// Steps frames as the device's clock goes (the HUD counts its seconds) until the condition holds, within
	// ten seconds.
	private static void RunClockUntil(Func<bool> condition)
	{
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		for (double last = 0; !condition() && last < 10; )
		{
			System.Threading.Thread.Sleep(50);
			double now = clock.Elapsed.TotalSeconds;
			EngineLoop.Step((float)(now - last));
			last = now;
		}
		Assert.True(condition(), "condition not reached\n" + string.Join("\n", EngineLoop.Errors));
	}

	// J06: energy 4/10 and stamina 9/10 come back a point a period (3 s): the next energy point's timer runs
	// and the HUD's energy info shows it; a point comes back, and the poll it starts keeps the points and the
	// running timer, as the server counts the same; stamina stops at its cap with its timer at 0.
	[Fact]
	public void EnergyAndStaminaComeBackAPointAPeriod()
	{
		GameServerPlayer player = LoadPastTutorialAfter(p => { p.Energy = 4; p.Stamina = 9; server.EnergyRegenSeconds = server.StaminaRegenSeconds = 3; });
		mGameData game = Singleton<cData>.Instance.GameData;
		Assert.Equal(4, Data.Energy);
		// The start's seconds to the next point, or the first poll's, which counts one more.
		Assert.InRange(game.NextEnergySec, 1, 4);

		ClickHud("EnergyClicked");
		UILabel info = Singleton<cHudInfo>.Instance.hudInfoRefs.shorDesc;
		string shown = info.text;
		RunClockUntil(() => info.text != shown);
		Assert.Matches("^Next energy in 00:0[0-4]$", info.text);

		RunClockUntil(() => Data.Energy == 5 && !game.WaitingForPollResponse);
		Assert.Equal("5/10", Singleton<cHUD>.Instance.hudRefs.energy.text);
		Assert.Equal(5, player.Energy);
		Assert.InRange(game.NextEnergySec, 1, 4);
		Assert.Equal(10, Data.Stamina);
		Assert.Equal(10, player.Stamina);
		Assert.Equal(0, game.NextStaminaSec);
		AssertNoException();
	}

	// J06: the HUD's stamina info shows the time to the next point (stamina 9/10, a point each 180 s), and its
	// level info the progress within level 3 (25 to 50 experience): 40 gives 15/25.
	[Fact]
	public void HudInfoShowsTheStaminaTimerAndTheLevelProgress()
	{
		LoadPastTutorialAfter(p => { p.Stamina = 9; p.Level = 3; p.Experience = 40; });
		ClickHud("StaminaClicked");
		EngineLoop.RunFrames(2);
		UILabel info = Singleton<cHudInfo>.Instance.hudInfoRefs.shorDesc;
		Assert.Matches("^Next stamina in 0[23]:[0-5][0-9]$", info.text);

		ClickHud("LevelClicked");
		EngineLoop.RunFrames(2);
		Assert.Equal("Level progress 15/25", info.text);
		AssertNoException();
	}

	// The register-name screen of the tutorial, opened as the tutorial's last step opens it.
	private rRegisterNameDialog OpenRegisterName()
	{
		RunUntil(() => Singleton<cTutorialViewNew>.Instance.refTutorial != null);
		Singleton<cTutorialNew>.Instance.RegisterPlayer();
		return Singleton<cTutorialViewNew>.Instance.refTutorial.registerName.GetComponent<rRegisterNameDialog>();
	}

	// Types the name and taps OK; true when a request went out (and its reply was processed).
	private bool TypeNameAndTapOk(rRegisterNameDialog dialog, string name)
	{
		UIInput input = dialog.usernameInputField.GetComponent<UIInput>();
		input.value = "";
		input.Insert(name);
		int requests = server.Requests.Count;
		Click(dialog.gameObject, "OkTapped");
		EngineLoop.RunFrames(1);
		if (server.Requests.Count == requests) return false;
		RunUntil(() => !Singleton<SNSLoader>.Instance.isShowing);
		return true;
	}

	// J07: the name typed at the end of the tutorial is registered (rn/f), stored and shown, and the
	// tutorial is completed.
	[Fact]
	public void RegisteredNameIsStoredShownAndCompletesTheTutorial()
	{
		Load();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		rRegisterNameDialog dialog = OpenRegisterName();

		Assert.True(TypeNameAndTapOk(dialog, "Aria"));
		Assert.Equal("POST rn/f/GooglePlay", server.Requests.Last());
		Assert.Equal("Aria", server.Player(uid).Name);
		Assert.Equal("Aria", Singleton<cData>.Instance.PlayerData.PlayerName);
		Assert.Equal("Aria", Singleton<cHUD>.Instance.hudRefs.playerNameLbl.text);
		Assert.True(Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted);
		AssertNoException();
	}

	// J07: an empty, all-numeric or too short name is refused on the device (no request); a name
	// another player holds, or one the server finds invalid (no letter), is refused by the server. The
	// name and the tutorial stay as they were.
	[Fact]
	public void RefusedNamesShowWhyAndKeepTheName()
	{
		Load();
		string taken = server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID)).Name;
		// A second device: a new player.
		Application.persistentDataPath = Path.Combine(dataPath, "second-device");
		EngineLoop.Reset();
		Load();
		string name = Singleton<cData>.Instance.PlayerData.PlayerName;
		rRegisterNameDialog dialog = OpenRegisterName();

		Assert.False(TypeNameAndTapOk(dialog, ""));
		Assert.Equal(Text("KEY_PLAYERNAME_NOT_ENTERED"), dialog.invalidUsernameLabel.text);
		Assert.False(TypeNameAndTapOk(dialog, "12345"));
		Assert.Equal(Text("KEY_INVALID_NAME_ALL_NUMERIC"), dialog.invalidUsernameLabel.text);
		Assert.False(TypeNameAndTapOk(dialog, "Al"));
		Assert.Equal("A name needs 3 to 12 characters", dialog.invalidUsernameLabel.text);

		Assert.True(TypeNameAndTapOk(dialog, taken.ToLowerInvariant()));
		Assert.Equal(Text("KEY_NAME_ALREADY_TAKEN"), dialog.invalidUsernameLabel.text);
		Assert.True(TypeNameAndTapOk(dialog, "___"));
		Assert.Equal(Text("KEY_INVALID_NAME"), dialog.invalidUsernameLabel.text);
		Assert.True(dialog.invalidUsernameLabel.gameObject.activeSelf);

		Assert.Equal(name, Singleton<cData>.Instance.PlayerData.PlayerName);
		Assert.Equal(name, server.Player(PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID)).Name);
		Assert.False(Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted);
		AssertNoException();
	}
}
