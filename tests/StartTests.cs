using System.Linq;
using UnityEngine;
using Xunit;

// J01: the start, as the host does it, against the game-server stand-in on a free port.
public class StartTests : GameTest
{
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
		// The first launch's log starts with the registration and then the connect for the new
		// uid.
		Assert.Equal("GET rd/f/5001", requests[0]);
		Assert.StartsWith("GET ec/f/" + uid + "/5001/", requests[1]);
	}

	[Fact]
	public void ExistingPlayerPastTheTutorialConnectsWithoutRegistering()
	{
		Load();
		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		// Saving the prefs keeps the flag through the engine reset below.
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();

		// A second launch on the same device: the engine starts afresh, the prefs file stays.
		EngineLoop.Reset();
		// The log keeps the first launch's requests, so Skip(before) limits the checks to the
		// second launch.
		int before = server.Requests.Count;
		Load();

		string[] requests = server.Requests.Skip(before).ToArray();
		Assert.DoesNotContain(requests, r => r.StartsWith("GET rd/f/"));
		Assert.StartsWith("GET ec/f/" + uid + "/5001/", requests[0]);
		Assert.Equal(uid, PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID));
		Assert.Equal(server.Player(uid).Name, Singleton<cData>.Instance.PlayerData.PlayerName);
	}
}
