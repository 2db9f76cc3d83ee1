// Plain stand-in of the game's server: farming, on the farm plots of the player's inventory.
// POST dbpc103/f/{uid} (item_id, plot_instance_ids, tran_id, uid, vault_purchase_flag) plants the crop on the
// plots: the catalog's seed price per plot is paid with coins (with the vault's coins too when the flag is 1), or
// i161 "5002" (not enough coins) is answered; each plot gets the crop (i628) and the time (i667), and the reply the
// time, the seed stock (i3299 left of the crop's maxCount, i3300 the time) and the player's block (i66).
// POST dbsc103/f/{uid} (plot_instance_ids, tran_id, uid) empties the grown plots for the crop's income and
// experience, and lists the wilted ones (i703), which keep their crop.
// POST cnc103/f/{uid} (plot_instance_ids, tran_id, uid) empties the plots.
// POST revive_crop/f/{uid} (uid, boost_instance_id, plot_instance_ids, tran_id) spends one regrowth potion of the
// inventory and gives each plot a new time (i3181: plot id → i667); with no potion left, E-45.
// Every reply echoes the transaction id (i55).
using System;
using System.Collections.Generic;

public partial class GameServer
{
	private const int EMPTY_CROP = 5010;

	private Dictionary<string, object> liveCatalog;

	/// <summary>
	/// A farm plot's inventory entry at x, y: empty, on the map of region 0.
	/// </summary>
	public static Dictionary<string, object> FarmPlot(int x, int y)
	{
		return new Dictionary<string, object>
		{
			{ "i57", 3101 },
			{ "i59", 0 },
			{ "i60", new Dictionary<string, object> { { "i63", x }, { "i64", y }, { "i65", "0" } } },
			{ "i628", EMPTY_CROP },
		};
	}

	/// <summary>
	/// Now, in the seconds since 1970 that the game's clock (i68) counts.
	/// </summary>
	private static int Now()
	{
		return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	/// <summary>
	/// The bundled catalog's item (src/StreamingAssets/LiveCatalog.plist), or null.
	/// </summary>
	private Dictionary<string, object> CatalogItem(object itemId)
	{
		if (liveCatalog == null)
		{
			string path = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "LiveCatalog.plist");
			liveCatalog = (Dictionary<string, object>)PlistCS.Plist.readPlist(path);
		}
		object item;
		return liveCatalog.TryGetValue(Convert.ToString(itemId), out item) ? item as Dictionary<string, object> : null;
	}

	private static int CatalogInt(Dictionary<string, object> item, string key)
	{
		object value;
		return item != null && item.TryGetValue(key, out value) ? Convert.ToInt32(value) : 0;
	}

	private Reply Farming(string action, Dictionary<string, string> form)
	{
		string uid;
		GameServerPlayer player;
		if (!form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out player))
		{
			return Error("E-3");
		}
		string plotIds;
		form.TryGetValue("plot_instance_ids", out plotIds);
		List<Dictionary<string, object>> plots = new List<Dictionary<string, object>>();
		List<string> ids = new List<string>();
		foreach (string id in (plotIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			Dictionary<string, object> plot;
			if (!player.Inventory.TryGetValue(id, out plot) || CatalogInt(CatalogItem(plot["i57"]), "itemType") != 19)
			{
				return Error("E-3");
			}
			plots.Add(plot);
			ids.Add(id);
		}
		Dictionary<string, object> reply = new Dictionary<string, object>();
		string transaction;
		form.TryGetValue("tran_id", out transaction);
		reply["i55"] = transaction;
		int now = Now();

		if (action == "dbpc103")
		{
			string cropId;
			form.TryGetValue("item_id", out cropId);
			Dictionary<string, object> crop = CatalogItem(cropId);
			if (crop == null || CatalogInt(crop, "itemType") != 15)
			{
				return Error("E-3");
			}
			int price = CatalogInt(crop, "coins") * plots.Count;
			string vault;
			int fromVault = form.TryGetValue("vault_purchase_flag", out vault) && vault == "1" ? Math.Max(0, Math.Min(player.BankCoins, price - player.Coins)) : 0;
			if (price > player.Coins + fromVault)
			{
				// Not enough coins: the planting is cancelled.
				reply["i161"] = "5002";
				return Success(reply);
			}
			player.BankCoins -= fromVault;
			player.Coins -= price - fromVault;
			foreach (Dictionary<string, object> plot in plots)
			{
				plot["i628"] = Convert.ToInt32(cropId);
				plot["i667"] = now;
			}
			int stock;
			if (!player.SeedStock.TryGetValue(cropId, out stock))
			{
				stock = CatalogInt(crop, "maxCount");
			}
			player.SeedStock[cropId] = Math.Max(0, stock - plots.Count);
			reply["i667"] = now;
			reply["i3299"] = player.SeedStock[cropId];
			reply["i3300"] = now;
			reply["i66"] = player.ToDictionary();
			return Success(reply);
		}

		if (action == "dbsc103")
		{
			List<object> wilted = new List<object>();
			for (int i = 0; i < plots.Count; i++)
			{
				Dictionary<string, object> crop = CatalogItem(plots[i]["i628"]);
				object planted;
				int grownFor = now - (plots[i].TryGetValue("i667", out planted) ? Convert.ToInt32(planted) : now) - CatalogInt(crop, "maturityTime");
				if (crop == null || grownFor < 0)
				{
					continue;
				}
				if (grownFor >= CatalogInt(crop, "wiltTime"))
				{
					wilted.Add(ids[i]);
					continue;
				}
				player.Coins += CatalogInt(crop, "income");
				player.Experience += CatalogInt(crop, "experience");
				plots[i]["i628"] = EMPTY_CROP;
				plots[i].Remove("i667");
			}
			reply["i66"] = player.ToDictionary();
			reply["i703"] = wilted;
			return Success(reply);
		}

		if (action == "cnc103")
		{
			foreach (Dictionary<string, object> plot in plots)
			{
				plot["i628"] = EMPTY_CROP;
				plot.Remove("i667");
			}
			return Success(reply);
		}

		// revive_crop
		string boostId;
		Dictionary<string, object> boost;
		if (!form.TryGetValue("boost_instance_id", out boostId) || boostId == null || !player.Inventory.TryGetValue(boostId, out boost)
			|| CatalogInt(CatalogItem(boost["i57"]), "boostCode") != 2 || CatalogInt(boost, "i67") < 1)
		{
			return Error("E-45");
		}
		boost["i67"] = CatalogInt(boost, "i67") - 1;
		Dictionary<string, object> revived = new Dictionary<string, object>();
		for (int i = 0; i < plots.Count; i++)
		{
			plots[i]["i667"] = now;
			revived[ids[i]] = new Dictionary<string, object> { { "i667", now } };
		}
		reply["i3181"] = revived;
		return Success(reply);
	}
}
