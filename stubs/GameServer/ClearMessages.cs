// Plain stand-in of the game's server: GET pm/clear/{uid}/{latestMessageId}, which the client sends
// once it has stored the private messages of a poll; the player's messages up to that id are cleared,
// so the next poll no longer carries them.
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private Reply ClearMessages(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		foreach (string id in player.Messages.Keys.Where(k => string.CompareOrdinal(k, s[3]) <= 0).ToList())
		{
			player.Messages.Remove(id);
		}
		return Success(new Dictionary<string, object>());
	}
}
