// Plain stand-in of the game's server: the tutorial's raid target, GET gr/f/{uid}/{catalogVersion}/5002.
// Answers the one other player the server knows that has an army (i71), nearest in level, as the normal
// raid list does, but with its name (i31) in each language the client reads, as the tutorial's raid
// list and battle show it.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private static readonly string[] TutorialLanguages = { "lang_english", "lang_chinese", "lang_french" };

	private Reply TutorialRaidList(string[] s)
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
			.Take(1))
		{
			int honour = RaidHonour(player, opponent);
			raids.Add(new Dictionary<string, object>
			{
				{ "i31", TutorialLanguages.ToDictionary(language => language, language => (object)opponent.Name) },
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
