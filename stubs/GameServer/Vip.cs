// Plain stand-in of the game's server: the VIP programme.
// The EC reply's VIP tier table (i3292): tiers 1 to 15, each with the spending that reaches it (i3249),
// its badge and gift box (i3259) and its bonuses in percent (i3250 energy, i3251 stamina, i3252 ops,
// i3253 gifts, i3254 supplies, i3255 gold). A player's tier is the highest whose spending the player's
// total spending reaches.
// GET dph/f/{uid}/{itemId}/{currency 1: gems}: buys a VIP hero of the catalog (isVIPItem) for its
// diamonds, open to players whose VIP tier has reached its unlock level; answers the hero (i3160) and
// the player's block (i4), or E-45 when the player can't pay.
using System.Collections.Generic;
using Claunia.PropertyList;

public partial class GameServer
{
	private const int VIP_TIERS = 15;

	/// <summary>
	/// The spending (in the store's currency) that reaches tier: 5, 20, 45, 80, ...
	/// </summary>
	private static int VipTierSpending(int tier)
	{
		return 5 * tier * tier;
	}

	private static int VipTierFor(float totalSpending)
	{
		int tier = 0;
		while (tier < VIP_TIERS && totalSpending >= VipTierSpending(tier + 1))
		{
			tier++;
		}
		return tier;
	}

	private static Dictionary<string, object> VipSettings()
	{
		Dictionary<string, object> tiers = new Dictionary<string, object>();
		for (int tier = 1; tier <= VIP_TIERS; tier++)
		{
			tiers[tier.ToString()] = new Dictionary<string, object>
			{
				{ "i3249", VipTierSpending(tier) },
				{ "i3259", ((tier + 2) / 3).ToString() },
				{ "i3250", 5 * tier },
				{ "i3251", 5 * tier },
				{ "i3252", tier / 3 },
				{ "i3253", 2 * tier },
				{ "i3254", 2 * tier },
				{ "i3255", 3 * tier },
			};
		}
		return tiers;
	}

	private Reply PurchaseVipHero(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		int heroId;
		NSDictionary hero = int.TryParse(s[3], out heroId) ? CatalogItem(heroId) : null;
		if (hero == null || CatalogInt(hero, "itemType") != 39 || CatalogInt(hero, "isVIPItem") != 1 || s[4] != "1")
		{
			return Error("E-100");
		}
		if (player.VipTier < CatalogInt(hero, "unlockLevel"))
		{
			return Error("E-100");
		}
		int price = CatalogInt(hero, "diamonds");
		if (player.Gems < price)
		{
			return Error("E-45");
		}
		player.Gems -= price;
		string instanceId = NewInstanceId(player);
		player.Heroes[instanceId] = heroId;
		return Success(new Dictionary<string, object>
		{
			{ "i3160", new Dictionary<string, object> { { instanceId, HeroDictionary(heroId, hero) } } },
			{ "i4", player.ToDictionary() },
		});
	}
}
