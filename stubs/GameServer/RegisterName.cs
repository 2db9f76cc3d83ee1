// Plain stand-in of the game's server: the name request, POST rn/f/{store} {player_name, uid}. A name
// another player holds (in any case) is taken (i10 "5002"); one out of the length limits
// the EC gives (i786..i787), one with no letter or one with other than letters, digits and '_' is
// invalid (i3401 "5002"); otherwise the player's name is set and its block (i4) answered. The player's
// free rename is spent first; after it a name costs RenameCost gems (E-45 when the player has too few).
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private const int MinimumNameLength = 3;
	private const int MaximumNameLength = 12;
	public const int RenameCost = 10;

	private Reply RegisterName(Dictionary<string, string> form)
	{
		GameServerPlayer player;
		string uid, name;
		if (!form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out player))
		{
			return Error("E-3");
		}
		form.TryGetValue("player_name", out name);
		name = name ?? string.Empty;
		if (players.Values.Any(p => p != player && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)))
		{
			return Success(new Dictionary<string, object> { { "i10", "5002" } });
		}
		if (name.Length < MinimumNameLength || name.Length > MaximumNameLength
			|| !name.Any(char.IsLetter) || !name.All(c => char.IsLetterOrDigit(c) || c == '_'))
		{
			return Success(new Dictionary<string, object> { { "i3401", "5002" } });
		}
		if (!player.FreeRename && player.Gems < RenameCost)
		{
			return Error("E-45");
		}
		if (!player.FreeRename)
		{
			player.Gems -= RenameCost;
		}
		player.FreeRename = false;
		player.Name = name;
		return Success(new Dictionary<string, object> { { "i4", PlayerBlock(player) } });
	}
}
