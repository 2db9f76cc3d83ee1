// Plain stand-in of the game's server: market purchases, GET
// dp/f/{uid}/{itemId}/{count}/{tranId}/{x}/{y}/{flipInfo}/{regionId}/{vaultFlag}.
// The price is the catalog's (src/StreamingAssets/LiveCatalog.plist): coins times count when the item
// has coins, else diamonds (gems) times count; with the vault flag 1 the coins short are taken from the
// vault. When the player can't pay, the reply carries i161 "5002" and nothing is bought. Otherwise the
// item joins the player's inventory (a stacking item joins its stack) and the reply carries the
// transaction id (i55), the instance id (i58), the time stamp (i59), the stack's count (i67) and the
// player's block (i4).
using System;
using System.Collections.Generic;
using System.IO;
using Claunia.PropertyList;

public partial class GameServer
{
	private static NSDictionary catalog;

	private Reply Purchase(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		int itemId, count;
		NSDictionary item = int.TryParse(s[3], out itemId) ? CatalogItem(itemId) : null;
		if (item == null || !int.TryParse(s[4], out count) || count < 1)
		{
			return Error("E-100");
		}

		Dictionary<string, object> reply = new Dictionary<string, object> { { "i55", s[5] } };
		if (!Pay(player, CatalogInt(item, "coins") * count, CatalogInt(item, "diamonds") * count, s[10] == "1"))
		{
			reply["i161"] = "5002";
			reply["i4"] = player.ToDictionary();
			return Success(reply);
		}

		int itemType = CatalogInt(item, "itemType");
		if (itemType == 21)
		{
			// Soldiers join the army, up to its capacity.
			player.ArmyCount = Math.Min(player.ArmyCapacity, player.ArmyCount + count);
			UpdateArmyScores(player);
			reply["i4"] = player.ToDictionary();
			return Success(reply);
		}
		bool stacks = itemType == 6 || itemType == 7 || itemType == 12 || itemType == 20;
		string instanceId = stacks ? FindStack(player, itemId) : null;
		GameServerItem owned;
		if (instanceId != null)
		{
			owned = player.Inventory[instanceId];
			owned.Count += count;
		}
		else
		{
			instanceId = NewInstanceId(player);
			owned = new GameServerItem { ItemId = itemId, Count = count };
			Place(owned, s[6], s[7], s[8], s[9]);
			player.Inventory[instanceId] = owned;
		}
		owned.TimeStamp = Now();

		UpdateArmyScores(player);
		reply["i58"] = instanceId;
		reply["i59"] = owned.TimeStamp;
		if (stacks)
		{
			reply["i67"] = owned.Count;
		}
		reply["i4"] = player.ToDictionary();
		return Success(reply);
	}

	/// <summary>
	/// Takes coins (from the vault for what gold lacks, when allowed) or else gems; false when the
	/// player can't pay.
	/// </summary>
	private static bool Pay(GameServerPlayer player, int coins, int gems, bool fromVault)
	{
		if (coins > 0)
		{
			int fromBank = Math.Max(0, coins - player.Coins);
			if (fromBank > 0 && (!fromVault || fromBank > player.BankCoins))
			{
				return false;
			}
			player.Coins -= coins - fromBank;
			player.BankCoins -= fromBank;
			return true;
		}
		if (gems > player.Gems)
		{
			return false;
		}
		player.Gems -= Math.Max(0, gems);
		return true;
	}

	private static string FindStack(GameServerPlayer player, int itemId)
	{
		foreach (KeyValuePair<string, GameServerItem> owned in player.Inventory)
		{
			if (owned.Value.ItemId == itemId && !owned.Value.Stored)
			{
				return owned.Key;
			}
		}
		return null;
	}

	private static string NewInstanceId(GameServerPlayer player)
	{
		return player.UniqueId + "_" + player.NextInstanceId++;
	}

	/// <summary>
	/// Where an object stands, from the request's x, y, flip info ("1.7": flipped, z 7; "false.0") and
	/// region; kept as the inventory's "flip_z" form.
	/// </summary>
	private static void Place(GameServerItem owned, string x, string y, string flipInfo, string region)
	{
		int.TryParse(x, out owned.X);
		int.TryParse(y, out owned.Y);
		int.TryParse(region, out owned.Region);
		flipInfo = flipInfo ?? string.Empty;
		int dot = flipInfo.IndexOf('.');
		int z = 0;
		if (dot >= 0)
		{
			int.TryParse(flipInfo.Substring(dot + 1), out z);
		}
		owned.Flip = (flipInfo.StartsWith("1") ? "1" : "0") + "_" + z;
	}

	private static int Now()
	{
		return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	/// <summary>
	/// The catalog entry of itemId in the live catalog the client ships, or null.
	/// </summary>
	internal static NSDictionary CatalogItem(int itemId)
	{
		if (catalog == null)
		{
			string path = Path.Combine(UnityEngine.Application.streamingAssetsPath, "LiveCatalog.plist");
			catalog = (NSDictionary)PropertyListParser.Parse(path);
		}
		NSObject item;
		return catalog.TryGetValue(itemId.ToString(), out item) ? item as NSDictionary : null;
	}

	internal static int CatalogInt(NSDictionary item, string key)
	{
		NSObject value;
		if (item == null || !item.TryGetValue(key, out value))
		{
			return 0;
		}
		NSNumber number = value as NSNumber;
		return number != null ? number.ToInt() : 0;
	}
}
