// Plain stand-in of the game's server: the poll, GET
// pl/f/{uid}/{latestSupplyTimestamp}/{latestGiftTimestamp}/{giftWindowSize}/{latestNewsTimestamp}.
// Answers the player's current resources from its state, no gifts, messages or news, and an empty
// tournament block (i3469).
using System.Collections.Generic;

public partial class GameServer
{
	private Reply Poll(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		return Success(new Dictionary<string, object>
		{
			{ "i22", player.Coins },
			{ "i17", player.Gems },
			{ "i99", player.Energy },
			{ "i16", player.Stamina },
			{ "i20", player.Health },
			{ "i3469", new Dictionary<string, object>() },
		});
	}
}
