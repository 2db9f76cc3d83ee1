// Plain stand-in of the game's server: another player's champions.
// POST opponent/opponent_champions/ {player_name, uid}: the champions of the player named player_name
// (i2007, by slot code i2001–i2005), each slot with its hero (i57 base id, attack and defense from the
// catalog); a slot whose hero the player no longer owns is left out. An unknown name answers E-3.
using System.Collections.Generic;

public partial class GameServer
{
	private Reply OpponentChampions(Dictionary<string, string> form)
	{
		string name;
		form.TryGetValue("player_name", out name);
		GameServerPlayer opponent = string.IsNullOrEmpty(name) ? null : PlayerNamed(name);
		if (opponent == null)
		{
			return Error("E-3");
		}
		Dictionary<string, object> champions = new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> slot in opponent.Champions)
		{
			int heroId;
			string instanceId = slot.Value as string;
			if (instanceId != null && opponent.Heroes.TryGetValue(instanceId, out heroId))
			{
				champions[slot.Key] = HeroDictionary(heroId, CatalogItem(heroId));
			}
		}
		return Success(new Dictionary<string, object> { { "i2007", champions } });
	}
}
