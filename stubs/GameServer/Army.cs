// Plain stand-in of the game's server: the army and levelling requests, and the game settings they rest on.
// lu/f/{uid}: the level-up, granted when the player's experience reaches the next level's threshold in the
//   catalog's "levels" table (and the level is below the last one there); the level's gems and skill points
//   are added.
// sk/f/{uid}/{attack}/{defense}/{stamina}/{energy}/{health}: spends skill points; more than the player has
//   leaves everything as it was.
// sr/f/{uid}: gives every spent skill point back for SKILL_RESET_COST gems; "i161":"5002" when the gems
//   are short.
// Both answer the player's block with the attack and defence scores recomputed (UpdateArmyScores).
using System.Collections.Generic;
using System.IO;

public partial class GameServer
{
	private const int SKILL_RESET_COST = 10;
	private const int SKILL_UNIT = 1;
	private const int HEALTH_UNIT_BONUS = 10;
	private const int MINIMUM_RAID_REPUTATION = 10;
	private const int FLEE_STAMINA_COST = 1;
	private const int SOLDIER_PRICE = 50;

	private static Dictionary<string, object> armyCatalog;

	/// <summary>
	/// The bundled catalog (src/StreamingAssets/LiveCatalog.plist), read once.
	/// </summary>
	private static Dictionary<string, object> ArmyCatalog
	{
		get
		{
			if (armyCatalog == null)
			{
				armyCatalog = (Dictionary<string, object>)PlistCS.Plist.readPlist(Path.Combine(UnityEngine.Application.streamingAssetsPath, "LiveCatalog.plist"));
			}
			return armyCatalog;
		}
	}

	private static Dictionary<string, object> CatalogEntry(Dictionary<string, object> section, string key)
	{
		object value;
		return section != null && key != null && section.TryGetValue(key, out value) ? value as Dictionary<string, object> : null;
	}

	private static int CatalogInt(Dictionary<string, object> entry, string key)
	{
		object value;
		return entry != null && entry.TryGetValue(key, out value) && value is int ? (int)value : 0;
	}

	private static Dictionary<string, object> Levels
	{
		get { return CatalogEntry(ArmyCatalog, "levels"); }
	}

	private static Dictionary<string, object> Level(int level)
	{
		return CatalogEntry(Levels, level.ToString());
	}

	/// <summary>
	/// The settings the loading reads for levelling, skills, the army and raids, added to the EC reply.
	/// </summary>
	private void AddArmySettings(Dictionary<string, object> reply, GameServerPlayer player)
	{
		reply["i715"] = Levels == null ? 0 : Levels.Count;
		AddLevelSettings(reply, player);
		reply["i186"] = SKILL_RESET_COST;
		foreach (string unit in new[] { "i129", "i131", "i133", "i135", "i173" })
		{
			reply[unit] = SKILL_UNIT;
		}
		reply["i130"] = 1;
		reply["i132"] = 1;
		reply["i134"] = 1;
		reply["i136"] = HEALTH_UNIT_BONUS;
		reply["i174"] = 1;
		reply["i808"] = 100;
		reply["i809"] = 100;
		reply["i256"] = MINIMUM_RAID_REPUTATION;
		reply["i3305"] = FLEE_STAMINA_COST;
		reply["i199"] = SOLDIER_PRICE;
	}

	// The experience the current level began at (i32) and the next level's threshold (i33), the farm
	// plots of this level and the next (i183, i184).
	private void AddLevelSettings(Dictionary<string, object> reply, GameServerPlayer player)
	{
		Dictionary<string, object> current = Level(player.Level);
		Dictionary<string, object> next = Level(player.Level + 1);
		reply["i32"] = CatalogInt(current, "experience");
		reply["i33"] = next == null ? CatalogInt(current, "experience") : CatalogInt(next, "experience");
		reply["i183"] = CatalogInt(current, "farmPlots");
		reply["i184"] = next == null ? CatalogInt(current, "farmPlots") : CatalogInt(next, "farmPlots");
		reply["i314"] = 0;
		reply["i199"] = SOLDIER_PRICE;
	}

	private Reply LevelUp(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		Dictionary<string, object> next = Level(player.Level + 1);
		if (next != null && player.Experience >= CatalogInt(next, "experience"))
		{
			player.Level++;
			player.Gems += CatalogInt(next, "diamonds");
			player.SkillPoints += CatalogInt(next, "skillPoints");
		}
		Dictionary<string, object> reply = new Dictionary<string, object> { { "i4", player.ToDictionary() } };
		AddLevelSettings(reply, player);
		return Success(reply);
	}

	private Reply AssignSkillPoints(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		int attack = int.Parse(s[3]), defense = int.Parse(s[4]), stamina = int.Parse(s[5]), energy = int.Parse(s[6]), health = int.Parse(s[7]);
		int spent = attack + defense + stamina + energy + health;
		if (attack >= 0 && defense >= 0 && stamina >= 0 && energy >= 0 && health >= 0 && spent <= player.SkillPoints)
		{
			player.SkillPoints -= spent;
			player.SkillAttack += attack;
			player.SkillDefense += defense;
			player.SkillStamina += stamina;
			player.StaminaCap += stamina;
			player.SkillEnergy += energy;
			player.EnergyCap += energy;
			player.SkillHealth += health;
			player.HealthCap += health * HEALTH_UNIT_BONUS;
			UpdateArmyScores(player);
		}
		return Success(new Dictionary<string, object> { { "i4", player.ToDictionary() } });
	}

	private Reply ReallocateSkillPoints(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		if (player.Gems < SKILL_RESET_COST)
		{
			return Success(new Dictionary<string, object> { { "i161", "5002" } });
		}
		player.Gems -= SKILL_RESET_COST;
		player.SkillPoints += player.SkillAttack + player.SkillDefense + player.SkillStamina + player.SkillEnergy + player.SkillHealth;
		player.StaminaCap -= player.SkillStamina;
		player.EnergyCap -= player.SkillEnergy;
		player.HealthCap -= player.SkillHealth * HEALTH_UNIT_BONUS;
		player.SkillAttack = player.SkillDefense = player.SkillStamina = player.SkillEnergy = player.SkillHealth = 0;
		UpdateArmyScores(player);
		return Success(new Dictionary<string, object> { { "i4", player.ToDictionary() } });
	}

	/// <summary>
	/// The attack and defence scores (i3333, i3334): each soldier carries the best weapon, armour and
	/// mount still free, so for each kind the ArmyCount best units count; each skill point of attack or
	/// defence adds one per soldier.
	/// </summary>
	private static void UpdateArmyScores(GameServerPlayer player)
	{
		player.AttackScore = player.SkillAttack * player.ArmyCount;
		player.DefenseScore = player.SkillDefense * player.ArmyCount;
		foreach (int itemType in new[] { 6, 7, 20 })
		{
			List<Dictionary<string, object>> units = new List<Dictionary<string, object>>();
			foreach (GameServerItem owned in player.Inventory.Values)
			{
				Dictionary<string, object> entry = CatalogEntry(ArmyCatalog, owned.ItemId.ToString());
				if (CatalogInt(entry, "itemType") != itemType || owned.Stored) continue;
				for (int i = 0; i < owned.Count; i++) units.Add(entry);
			}
			units.Sort((a, b) => CatalogInt(b, "attack").CompareTo(CatalogInt(a, "attack")));
			for (int i = 0; i < units.Count && i < player.ArmyCount; i++) player.AttackScore += CatalogInt(units[i], "attack");
			units.Sort((a, b) => CatalogInt(b, "defense").CompareTo(CatalogInt(a, "defense")));
			for (int i = 0; i < units.Count && i < player.ArmyCount; i++) player.DefenseScore += CatalogInt(units[i], "defense");
		}
	}
}
