// Plain stand-in of the game's server: gems exchanged for gold, GET lc/f/{uid}/{itemId}. The item is a
// coin bundle of the catalog (type 14): its diamonds are paid in gems and its coins added to the gold.
// Answers the player's block (i4), or E-45 when the player's gems don't cover the price.
using System.Collections.Generic;
using Claunia.PropertyList;

public partial class GameServer
{
	private Reply Laundering(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		int itemId;
		NSDictionary item = int.TryParse(s[3], out itemId) ? CatalogItem(itemId) : null;
		if (item == null || CatalogInt(item, "itemType") != 14)
		{
			return Error("E-100");
		}
		int gems = CatalogInt(item, "diamonds");
		if (player.Gems < gems)
		{
			return Error("E-45");
		}
		player.Gems -= gems;
		player.Coins += CatalogInt(item, "coins");
		return Success(new Dictionary<string, object> { { "i4", player.ToDictionary() } });
	}
}
