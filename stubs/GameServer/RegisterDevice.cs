// Plain stand-in of the game's server: RD, GET rd/f/{deviceType}. Registers a new player and answers
// its unique id (i29) and device id (i3308).
using System.Collections.Generic;

public partial class GameServer
{
	private Reply RegisterDevice(string deviceType)
	{
		string uid = (nextUid++).ToString();
		GameServerPlayer player = new GameServerPlayer
		{
			UniqueId = uid,
			DeviceId = deviceType + "-" + System.Guid.NewGuid().ToString("N"),
			Name = "Player" + uid,
		};
		players[uid] = player;
		return Success(new Dictionary<string, object>
		{
			{ "i29", player.UniqueId },
			{ "i3308", player.DeviceId },
		});
	}
}
