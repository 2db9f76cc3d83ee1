// Plain stand-in of the game's server: the player's base, computed from the player's inventory and the
// catalog (src/StreamingAssets/LiveCatalog.plist):
//   GET cp/f/{uid}/{instanceId}/{tranId}                          income of a matured building (i22)
//   GET ugi/f/{uid}/{instanceId}/{count}/{tranId}/{vaultFlag}     upgrade at the item's price (i3437)
//   GET ds/f/{uid}/{instanceId}/{tranId}/{count}/{stackInfo}      sale at SELL_BUY_RATIO % of the price (i67)
//   GET si/f/{uid}/{instanceId}/{tranId}                          store
//   GET ui/f/{uid}/{instanceId}/{x}/{y}/{flip}/{tranId}/{regionId}/{stackId}   restore (i58, i67, i59)
//   POST eib/f/{uid}/0, JSON {instanceId: {x, y, z, flipped, regionId}}   layout edits
//   POST gi/f {player_name, uid}                                  another player's base (i62, i4, i2008, i2007)
// Each reply echoes the transaction id (i55) and carries the player's block (i4). A price the player can't
// pay answers i161 "5002"; an instance the player doesn't own, or a building not yet matured, is refused.
using System;
using System.Collections.Generic;
using System.Text.Json;

public partial class GameServer
{
	/// <summary>
	/// The part of an item's coin price a sale gives back, in percent (the game setting i123).
	/// </summary>
	internal const int SELL_BUY_RATIO = 50;

	private Reply CollectIncome(string[] s)
	{
		GameServerPlayer player;
		GameServerItem owned;
		Reply refused;
		if (!Owned(s, out player, out owned, out refused))
		{
			return refused;
		}
		Claunia.PropertyList.NSDictionary item = CatalogItem(owned.ItemId);
		int now = Now();
		int income = CatalogInt(item, "income");
		if (owned.Stored || income <= 0 || now - owned.TimeStamp < CatalogInt(item, "maturityTime"))
		{
			// Not ready yet: nothing is earned.
			return Error("E-100");
		}
		player.Coins += income;
		owned.TimeStamp = now;
		return Success(new Dictionary<string, object> { { "i55", s[4] }, { "i22", income }, { "i4", player.ToDictionary() } });
	}

	private Reply UpgradeItem(string[] s)
	{
		GameServerPlayer player;
		GameServerItem owned;
		Reply refused;
		int count;
		if (!Owned(s, out player, out owned, out refused))
		{
			return refused;
		}
		Claunia.PropertyList.NSDictionary item = CatalogItem(owned.ItemId);
		int maxLevel = CatalogInt(item, "maxUpgradeLevel");
		if (!int.TryParse(s[4], out count) || count < 1 || owned.UpgradeLevel + count > maxLevel)
		{
			return Error("E-100");
		}
		Dictionary<string, object> reply = new Dictionary<string, object> { { "i55", s[5] } };
		if (!Pay(player, CatalogInt(item, "coins") * count, CatalogInt(item, "diamonds") * count, s[6] == "1"))
		{
			reply["i161"] = "5002";
		}
		else
		{
			owned.UpgradeLevel += count;
		}
		reply["i3437"] = owned.UpgradeLevel;
		reply["i4"] = player.ToDictionary();
		return Success(reply);
	}

	private Reply SellObject(string[] s)
	{
		GameServerPlayer player;
		GameServerItem owned;
		Reply refused;
		int count;
		if (!Owned(s, out player, out owned, out refused))
		{
			return refused;
		}
		if (!int.TryParse(s[5], out count) || count < 1 || count > owned.Count)
		{
			return Error("E-100");
		}
		player.Coins += CatalogInt(CatalogItem(owned.ItemId), "coins") * SELL_BUY_RATIO / 100 * count;
		owned.Count -= count;
		if (owned.Count == 0)
		{
			player.Inventory.Remove(s[3]);
		}
		UpdateArmyScores(player);
		return Success(new Dictionary<string, object> { { "i55", s[4] }, { "i67", owned.Count.ToString() }, { "i4", player.ToDictionary() } });
	}

	private Reply StoreObject(string[] s)
	{
		GameServerPlayer player;
		GameServerItem owned;
		Reply refused;
		if (!Owned(s, out player, out owned, out refused))
		{
			return refused;
		}
		owned.Stored = true;
		owned.X = -1;
		owned.Y = -1;
		return Success(new Dictionary<string, object> { { "i55", s[4] }, { "i4", player.ToDictionary() } });
	}

	private Reply RestoreObject(string[] s)
	{
		GameServerPlayer player;
		GameServerItem owned;
		Reply refused;
		if (!Owned(s, out player, out owned, out refused))
		{
			return refused;
		}
		if (!owned.Stored)
		{
			return Error("E-100");
		}
		owned.Stored = false;
		Place(owned, s[4], s[5], s[6], s[8]);
		// Only a crop starts its time again (the client takes i59 for crops only); a building keeps its
		// income time.
		if (CatalogInt(CatalogItem(owned.ItemId), "itemType") == 15)
		{
			owned.TimeStamp = Now();
		}
		return Success(new Dictionary<string, object>
		{
			{ "i55", s[7] }, { "i58", s[3] }, { "i67", owned.Count }, { "i59", owned.TimeStamp }, { "i4", player.ToDictionary() },
		});
	}

	private Reply EditObjects(string[] s, string body)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		using (JsonDocument edits = JsonDocument.Parse(body))
		{
			foreach (JsonProperty edit in edits.RootElement.EnumerateObject())
			{
				GameServerItem owned;
				if (!player.Inventory.TryGetValue(edit.Name, out owned) || owned.Stored)
				{
					continue;
				}
				JsonElement place = edit.Value;
				owned.X = (int)place.GetProperty("x").GetDouble();
				owned.Y = (int)place.GetProperty("y").GetDouble();
				owned.Region = (int)place.GetProperty("regionId").GetDouble();
				owned.Flip = (place.GetProperty("flipped").GetBoolean() ? "1" : "0") + "_" + (int)place.GetProperty("z").GetDouble();
			}
		}
		return Success(new Dictionary<string, object>());
	}

	private Reply PlayerInventory(Dictionary<string, string> form)
	{
		string name, uid;
		GameServerPlayer visitor;
		form.TryGetValue("player_name", out name);
		if (!form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out visitor))
		{
			return Error("E-3");
		}
		foreach (GameServerPlayer spied in players.Values)
		{
			if (spied.Name != null && spied.Name == name)
			{
				// The visited player's block also names the alliance (empty: none), the fights lost (i12)
				// and won (i27), and the honour points the visitor's battle against them wins or loses.
				Dictionary<string, object> block = spied.ToDictionary();
				GameServerAlliance alliance = MyAlliance(spied);
				block["i452"] = alliance != null ? alliance.Name : string.Empty;
				block["i12"] = spied.FightsLost;
				block["i27"] = spied.FightsWon;
				int honour = RaidHonour(visitor, spied);
				block["i3283"] = honour;
				block["i3284"] = Math.Max(1, honour / 2);
				// The heroes ("i2008"): each by instance id, with its base id (i57).
				Dictionary<string, object> heroes = new Dictionary<string, object>();
				foreach (KeyValuePair<string, int> hero in spied.Heroes)
				{
					heroes[hero.Key] = new Dictionary<string, object> { { "i57", hero.Value.ToString() } };
				}
				return Success(new Dictionary<string, object>
				{
					{ "i62", spied.InventoryDictionary() },
					{ "i4", block },
					{ "i2008", heroes },
					{ "i2007", spied.Champions },
				});
			}
		}
		// E-3: user not found.
		return Error("E-3");
	}

	/// <summary>
	/// A player the server knows besides the device's own, named name: an opponent to visit.
	/// </summary>
	public GameServerPlayer NewPlayer(string name)
	{
		lock (gate)
		{
			GameServerPlayer opponent = new GameServerPlayer { UniqueId = (nextUid++).ToString(), Name = name };
			players[opponent.UniqueId] = opponent;
			return opponent;
		}
	}

	// The player of s[2] and its object s[3]; else the error reply.
	private bool Owned(string[] s, out GameServerPlayer player, out GameServerItem owned, out Reply refused)
	{
		owned = null;
		refused = default(Reply);
		if (!players.TryGetValue(s[2], out player))
		{
			refused = Error("E-3");
			return false;
		}
		if (!player.Inventory.TryGetValue(s[3], out owned))
		{
			refused = Error("E-100");
			return false;
		}
		return true;
	}
}
