using System;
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

		new GameObject("UpdateDialog").AddComponent<eUpdateDialog>().DoUgrade();
		Assert.True(GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null));
		Assert.Equal(server.Url + "store", Application.OpenedUrls.Last());
		Assert.True((DateTime.Now - Convert.ToDateTime(Singleton<cPlayerPrefs>.Instance.OptionalUpdateShownEpochTime)).TotalMinutes < 1);
		AssertNoException();

		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		EngineLoop.Reset();
		Load();
		Assert.False(Singleton<cUpdateView>.Instance.askingForUpdate);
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

		eUpdateDialog dialog = new GameObject("UpdateDialog").AddComponent<eUpdateDialog>();
		dialog.DoUgrade();
		Assert.Equal(server.Url + "store", Application.OpenedUrls.Last());
		Assert.True(Singleton<cUpdateView>.Instance.askingForUpdate);
		dialog.Cancel();
		Assert.True(EngineLoop.QuitRequested);
		AssertNoException();
	}
}
