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
using Claunia.PropertyList;

public partial class GameServer
{
	private const int EMPTY_CROP = 5010;

	/// <summary>
	/// An empty farm plot at x, y, on the map of region 0.
	/// </summary>
	public static GameServerItem FarmPlot(int x, int y)
	{
		return new GameServerItem { ItemId = 3101, X = x, Y = y, CropItemId = EMPTY_CROP };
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
		List<GameServerItem> plots = new List<GameServerItem>();
		List<string> ids = new List<string>();
		foreach (string id in (plotIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			GameServerItem plot;
			if (!player.Inventory.TryGetValue(id, out plot) || CatalogInt(CatalogItem(plot.ItemId), "itemType") != 19)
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
			int cropItemId;
			form.TryGetValue("item_id", out cropId);
			NSDictionary crop = int.TryParse(cropId, out cropItemId) ? CatalogItem(cropItemId) : null;
			if (crop == null || CatalogInt(crop, "itemType") != 15)
			{
				return Error("E-3");
			}
			string vault;
			if (!Pay(player, CatalogInt(crop, "coins") * plots.Count, form.TryGetValue("vault_purchase_flag", out vault) && vault == "1"))
			{
				// Not enough coins: the planting is cancelled.
				reply["i161"] = "5002";
				return Success(reply);
			}
			foreach (GameServerItem plot in plots)
			{
				plot.CropItemId = cropItemId;
				plot.CropTimeStamp = now;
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
				NSDictionary crop = CatalogItem(plots[i].CropItemId);
				int grownFor = now - plots[i].CropTimeStamp - CatalogInt(crop, "maturityTime");
				if (plots[i].CropItemId == EMPTY_CROP || crop == null || grownFor < 0)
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
				plots[i].CropItemId = EMPTY_CROP;
				plots[i].CropTimeStamp = 0;
			}
			reply["i66"] = player.ToDictionary();
			reply["i703"] = wilted;
			return Success(reply);
		}

		if (action == "cnc103")
		{
			foreach (GameServerItem plot in plots)
			{
				plot.CropItemId = EMPTY_CROP;
				plot.CropTimeStamp = 0;
			}
			return Success(reply);
		}

		// revive_crop
		string boostId;
		GameServerItem boost;
		if (!form.TryGetValue("boost_instance_id", out boostId) || boostId == null || !player.Inventory.TryGetValue(boostId, out boost)
			|| CatalogInt(CatalogItem(boost.ItemId), "boostCode") != 2 || boost.Count < 1)
		{
			return Error("E-45");
		}
		boost.Count--;
		Dictionary<string, object> revived = new Dictionary<string, object>();
		for (int i = 0; i < plots.Count; i++)
		{
			plots[i].CropTimeStamp = now;
			revived[ids[i]] = new Dictionary<string, object> { { "i667", now } };
		}
		reply["i3181"] = revived;
		return Success(reply);
	}
}
