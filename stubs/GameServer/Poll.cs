// Plain stand-in of the game's server: the poll, GET
// pl/f/{uid}/{latestSupplyTimestamp}/{latestGiftTimestamp}/{giftWindowSize}/{latestNewsTimestamp}.
// Answers the player's current resources from its state, the gifts (i3325) and messages (i441) it holds,
// the news newer than the client's latest (i147), the event rewards to claim (i3375), and an empty
// tournament block (i3469).
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private Reply Poll(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		long latestNews;
		long.TryParse(s.Length > 6 ? s[6] : null, out latestNews);
		return Success(new Dictionary<string, object>
		{
			{ "i3325", player.Gifts },
			{ "i441", player.Messages },
			{ "i147", player.News.Where(n => long.Parse((string)((Dictionary<string, object>)n)["i59"]) > latestNews).ToList() },
			{ "i3375", player.EventRewards },
			{ "i22", player.Coins },
			{ "i17", player.Gems },
			{ "i99", player.Energy },
			{ "i16", player.Stamina },
			{ "i20", player.Health },
			{ "i3469", new Dictionary<string, object>() },
		});
	}
}
