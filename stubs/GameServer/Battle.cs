// Plain stand-in of the game's server: the raid targets, GET gr/f/{uid}/{catalogVersion}/{5003 | 5002 tutorial}.
// Answers the other players the server knows that have an army (i71), nearest in level first, at most
// RAID_LIST_SIZE: name, leader hero, army, level and the honour a win gains or a loss costs, which grow
// with the opponent's level over the player's.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private const int RAID_LIST_SIZE = 10;
	private const int RAID_HONOUR = 10;
	private const int DEFAULT_LEADER_HERO = 2001;

	private Reply RaidList(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		List<object> raids = new List<object>();
		foreach (GameServerPlayer opponent in players.Values
			.Where(p => p != player && p.ArmyCount > 0)
			.OrderBy(p => Math.Abs(p.Level - player.Level))
			.Take(RAID_LIST_SIZE))
		{
			int honour = Math.Max(1, RAID_HONOUR + opponent.Level - player.Level);
			raids.Add(new Dictionary<string, object>
			{
				{ "i31", opponent.Name },
				{ "i2005", opponent.Heroes.Count > 0 ? opponent.Heroes.Values.First() : DEFAULT_LEADER_HERO },
				{ "i2017", 1 },
				{ "i15", opponent.ArmyCount },
				{ "i28", opponent.Level },
				{ "i3283", honour },
				{ "i3284", Math.Max(1, honour / 2) },
				{ "i452", "5010" },
			});
		}
		return Success(new Dictionary<string, object> { { "i71", raids } });
	}
}
