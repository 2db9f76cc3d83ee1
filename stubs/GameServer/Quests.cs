// Plain stand-in of the game's server: a quest (job), GET job/do_job/{uid}/{questId}/{tutorial}/{autoPotion}.
// The quest's energy, coins and experience come from the catalog (reqEnergy, coins, experience); each
// attempt counts towards the quest's attemptCount1, and the last one completes a round (i3137 attempts,
// i3138 completions). When every quest of the hub has been completed once, the hub is done (i3150
// "5002") and its reward (the hub's rewardDiamonds and rewardHero in the catalog) is paid in gems and a hero
// (i3430: i17, i3160). The EC reply carries the progress kept (i3139) and the hubs done (i3150). Too little
// energy is refused with E-45, as the server does when the player can't pay. The tutorial's quest (the
// tutorial flag 5002) is completed on its second attempt, which finds a hero (i3160) who leads the army
// (i2007's i2005).
using System.Collections.Generic;

public partial class GameServer
{
	private Reply PerformQuest(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		Dictionary<string, object> quest = CatalogEntry(ArmyCatalog, s[3]);
		if (quest == null || CatalogInt(quest, "itemType") != 23)
		{
			return Error("E-3");
		}
		int energy = CatalogInt(quest, "reqEnergy");
		// With the potion flag (s[5] "5002") the energy potions (boostCode 3) make up, one energy each,
		// for the energy short; the reply then tells the potions left (i67).
		bool drinks = s.Length > 5 && s[5] == "5002";
		GameServerItem potion = null;
		foreach (GameServerItem owned in player.Inventory.Values)
		{
			if (CatalogInt(CatalogEntry(ArmyCatalog, owned.ItemId.ToString()), "boostCode") == 3) potion = owned;
		}
		int drunk = drinks && potion != null ? System.Math.Min(potion.Count, System.Math.Max(0, energy - player.Energy)) : 0;
		if (player.Energy + drunk < energy)
		{
			return Error("E-45");
		}
		player.Energy += drunk;
		if (potion != null)
		{
			potion.Count -= drunk;
		}

		int[] progress;
		if (!player.Quests.TryGetValue(s[3], out progress))
		{
			progress = new int[2];
			player.Quests[s[3]] = progress;
		}
		// A new round starts after a completed one.
		if (progress[0] >= CatalogInt(quest, "attemptCount1"))
		{
			progress[0] = 0;
		}
		bool hubWasDone = HubDone(player, CatalogInt(quest, "hubId"));
		player.Energy -= energy;
		player.Coins += CatalogInt(quest, "coins");
		player.Experience += CatalogInt(quest, "experience");
		progress[0]++;
		bool heroFound = s[4] == "5002" && progress[0] == 2;
		if (heroFound)
		{
			progress[0] = CatalogInt(quest, "attemptCount1");
		}
		if (progress[0] >= CatalogInt(quest, "attemptCount1"))
		{
			progress[1]++;
		}

		Dictionary<string, object> reply = new Dictionary<string, object>
		{
			{ "i3139", new Dictionary<string, object> { { s[3], new Dictionary<string, object> { { "i3137", progress[0] }, { "i3138", progress[1] } } } } },
			{ "i3150", "5003" },
		};
		if (heroFound)
		{
			Dictionary<string, object> hero = SummonedHero(player);
			player.Champions["i2005"] = new List<string>(hero.Keys)[0];
			reply["i3160"] = hero;
			reply["i2007"] = player.Champions;
		}
		int hubId = CatalogInt(quest, "hubId");
		if (!hubWasDone && HubDone(player, hubId))
		{
			Dictionary<string, object> hub = CatalogEntry(ArmyCatalog, hubId.ToString());
			int gems = CatalogInt(hub, "rewardDiamonds");
			player.Gems += gems;
			reply["i3150"] = "5002";
			string heroId = NewInstanceId(player);
			player.Heroes[heroId] = CatalogInt(hub, "rewardHero");
			reply["i3430"] = new Dictionary<string, object>
			{
				{ "i17", gems.ToString() },
				{ "i3160", new Dictionary<string, object> { { heroId, HeroBlock(player, heroId) } } },
			};
		}
		if (drinks)
		{
			reply["i67"] = potion != null ? potion.Count : 0;
		}
		reply["i4"] = player.ToDictionary();
		return Success(reply);
	}

	// The quest progress of the EC reply, as the quest reply carries it (i3139), and the hubs done (i3150:
	// hub id → "5002").
	private static void AddQuestProgress(Dictionary<string, object> reply, GameServerPlayer player)
	{
		Dictionary<string, object> quests = new Dictionary<string, object>();
		Dictionary<string, object> hubs = new Dictionary<string, object>();
		foreach (KeyValuePair<string, int[]> quest in player.Quests)
		{
			quests[quest.Key] = new Dictionary<string, object> { { "i3137", quest.Value[0] }, { "i3138", quest.Value[1] } };
			int hubId = CatalogInt(CatalogEntry(ArmyCatalog, quest.Key), "hubId");
			if (HubDone(player, hubId))
			{
				hubs[hubId.ToString()] = "5002";
			}
		}
		reply["i3139"] = quests;
		reply["i3150"] = hubs;
	}

	// Every quest of the hub completed at least once.
	private static bool HubDone(GameServerPlayer player, int hubId)
	{
		foreach (KeyValuePair<string, object> entry in ArmyCatalog)
		{
			Dictionary<string, object> quest = entry.Value as Dictionary<string, object>;
			if (CatalogInt(quest, "itemType") == 23 && CatalogInt(quest, "hubId") == hubId)
			{
				int[] progress;
				if (!player.Quests.TryGetValue(entry.Key, out progress) || progress[1] < 1)
				{
					return false;
				}
			}
		}
		return true;
	}
}
