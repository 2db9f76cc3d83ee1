// Plain stand-in of the game's server: EC, GET
// ec/f/{uid}/{deviceType}/{catalogVersion}/{appVersion}/5002/{deviceId}/0/0/{deviceToken}/{language}/{store}.
// Answers a new session id (i3312), the player's block (i4), inventory (i62), heroes (i2008), champions
// (i2007) and summon state (i3438) from its state, the game settings the loading reads, and keeps the
// catalog version the client has (i1 "5003": no catalog updates). The error-log (i3426) and download
// (i7) addresses point at this server.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	private Reply EstablishConnection(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			// E-3: user not found.
			return Error("E-3");
		}
		if (player.DeviceId != s[7])
		{
			// E-239: the device is not the one the player registered.
			return Error("E-239");
		}

		int catalogVersion;
		if (int.TryParse(s[4], out catalogVersion))
		{
			player.CatalogVersion = catalogVersion;
		}
		player.Language = s.Length > 11 ? s[11] : null;
		player.SessionId = Guid.NewGuid().ToString("N");
		Dictionary<string, object> dailyBonus = DailyBonus(player);
		UpdateArmyScores(player);

		Dictionary<string, object> reply = new Dictionary<string, object>
		{
			{ "i1", "5003" },
			{ "i3312", player.SessionId },
			{ "i4", PlayerBlock(player) },
			{ "i62", player.InventoryDictionary() },
			{ "i330", GoalList(player) },
			{ "i3418", new Dictionary<string, object>() },
			{ "i2013", ChampionSlotLevels() },
			{ "i2011", EnhancementSettings() },
			{ "i2012", EvolutionSettings() },
			{ "i3438", SummonState(player) },
			{ "i2014", SummonTiers() },
			{ "i2008", HeroInventory(player) },
			{ "i2007", player.Champions },
			{ "i3469", Tournament(player) },
			{ "i3465", Leagues() },
			{ "i3355", LiveOpsEvents() },
			{ "i3375", EventRewards(player) },
			{ "i230", dailyBonus },
			{ "i539", MaxGiftSendAllowed },
			{ "i555", MaxGiftOpenAllowed },
			{ "i68", (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds },
			{ "i123", SELL_BUY_RATIO },
			{ "i124", BANK_DEPOSIT_CHARGE },
			{ "i270", 30 },
			{ "i182", 60 },
			{ "i373", 10 },
			{ "i803", 10 },
			{ "i553", 20 },
			{ "i786", MinimumNameLength },
			{ "i787", MaximumNameLength },
			{ "i776", RenameCost },
			{ "i432", MessageMaxLength },
			{ "i434", SubjectMaxLength },
			{ "i7", Url + DownloadPath },
			{ "i3426", Url + ErrorLogPath },
		};
		if (announcement != null)
		{
			reply["i3436"] = announcement;
		}
		AddArmySettings(reply, player);
		AddBattleSettings(reply);
		AddRegeneration(reply, player);
		if (player.CatalogVersion > 0)
		{
			reply["i5"] = player.CatalogVersion;
		}
		AppUpdate(reply, s[5]);
		AddInAppStore(reply, player);
		reply["i3292"] = VipSettings();
		AddAllianceSettings(reply);
		AddChatSettings(reply);
		AddQuestProgress(reply, player);
		return Success(reply);
	}

	// The league table (i3465): the one league new players are in.
	private static Dictionary<string, object> Leagues()
	{
		return new Dictionary<string, object>
		{
			{ "1", new Dictionary<string, object>
				{
					{ "i3454", 1 },
					{ "i3455", 1 },
					{ "i3427", 0 },
					{ "i3428", 1000 },
					{ "i3449", new Dictionary<string, object> { { "i208", 0 } } },
					{ "i3434", new Dictionary<string, object> { { "lang_english", "Bronze I" } } },
					{ "i3435", new Dictionary<string, object>() },
					{ "i3456", new Dictionary<string, object> { { "bundle_name", "leagues" }, { "prefab_name", "league_1" } } },
					{ "i3453", new Dictionary<string, object>() },
				}
			},
		};
	}
}
