using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tests that start the game share one engine world: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// J01: the start, as the host does it, against the game-server stand-in on a free port.
public class StartTests : IDisposable
{
	private readonly string dataPath;
	private readonly GameServer server;

	public StartTests()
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

	private void Load()
	{
		GameHost.Start(server);
		bool completed = GameHost.RunUntilLoaded(GameHost.DefaultFrameLimit, null);
		Assert.True(completed, "phase " + GameHost.Phase + "\n" + string.Join("\n", EngineLoop.Errors));
		Assert.True(EngineLoop.ExceptionCount == 0, string.Join("\n", EngineLoop.Errors));
	}

	[Fact]
	public void FirstStartRegistersAndLoadsThePlayerFromTheServer()
	{
		Load();

		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		GameServerPlayer player = server.Player(uid);
		Assert.NotNull(player);
		Assert.Equal(player.DeviceId, PlayerPrefs.GetString(kPlayerPrefs.DEVICE_ID));
		Assert.Equal(1, PlayerPrefs.GetInt(kPlayerPrefs.IS_EXISTING_PLAYER));

		mPlayer data = Singleton<cData>.Instance.PlayerData;
		Assert.Equal(player.Name, data.PlayerName);
		Assert.Equal(player.Level, data.Level);
		Assert.Equal(player.Coins, data.Gold);
		Assert.Equal(player.SessionId, Singleton<cData>.Instance.GameData.SessionId);

		string[] requests = server.Requests.ToArray();
		Assert.Equal("GET rd/f/5001", requests[0]);
		Assert.StartsWith("GET ec/f/" + uid + "/5001/", requests[1]);
	}

	[Fact]
	public void ExistingPlayerPastTheTutorialConnectsWithoutRegistering()
	{
		Load();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();

		// A second launch on the same device: the engine starts afresh, the prefs file stays.
		EngineLoop.Reset();
		int before = server.Requests.Count;
		Load();

		string[] requests = server.Requests.Skip(before).ToArray();
		Assert.DoesNotContain(requests, r => r.StartsWith("GET rd/f/"));
		Assert.StartsWith("GET ec/f/" + uid + "/5001/", requests[0]);
		Assert.Equal(uid, PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		Assert.Equal(server.Player(uid).Name, Singleton<cData>.Instance.PlayerData.PlayerName);
	}
}
