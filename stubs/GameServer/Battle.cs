// Plain stand-in of the game's server: raids and battles.
// GET gr/f/{uid}/{catalogVersion}/{5003 | 5002 tutorial}: the raid targets. Answers the other players the
// server knows that have an army (i71), nearest in level first, at most RAID_LIST_SIZE: name, leader hero,
// army, level, the experience a win pays (i3184, as the battle pays it) and the honour a win gains or a loss
// costs, which grow with the opponent's level over the player's.
// POST battle/perform_battle (and battle_tutorial/perform_battle) {player_name, uid}: fights the battle
// and answers it (i3133) for the client to replay. It costs one stamina. Each champion slot the attacker
// fills, then the army, is a step: the slot's attack (hero's attack; the army's attack score and soldiers)
// against the defender's defence in the same slot; the step's loser takes the difference plus
// STEP_DAMAGE of health. The battle stops when a side's health is gone; the attacker wins when the
// defender lost more health. The battle is kept until it is submitted.
// GET battle/submit_battle/{uid}/{battleUID}/{steps}: settles it. All the steps replayed: the winner
// takes the stake (coins from the loser, honour, experience for the attacker), the loser loses the
// honour and a soldier for each step it lost, each side the health it lost, and each counts the fight won or
// lost (a flight too, once a step was made). Fewer steps is a flight:
// a loss, costing the flee honour and FLEE_STAMINA_COST stamina once a step was made (none before).
// Answers the attacker's block (i3181.i4). An unknown player or battle answers E-3.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private const int RAID_LIST_SIZE = 10;
	private const int RAID_HONOUR = 10;
	private const int DEFAULT_LEADER_HERO = 2001;
	private const int BATTLE_TIME = 120;
	private const int TUTORIAL_BATTLE_TIME = 60;
	private const int BATTLE_STAMINA_COST = 1;
	private const int STEP_DAMAGE = 10;
	private const int LOOT_SHARE = 10;
	// The champion slots in the order they attack (i2005 leader, i2001 left hand, i2002 right hand,
	// i2003 left guardian, i2004 right guardian) and the slot codes the steps carry (kHero.GSV_USER_*).
	private static readonly string[] BattleSlots = { "i2005", "i2001", "i2002", "i2003", "i2004" };
	private static readonly int[] BattleSlotCodes = { 2, 1, 3, 0, 4 };
	private const int ARMY_SLOT_CODE = 6;

	private readonly Dictionary<string, GameServerBattle> battles = new Dictionary<string, GameServerBattle>();
	private int nextBattleId = 1;

	private Reply RaidList(string[] s)
	{
		return RaidList(s, players.Values, RAID_LIST_SIZE, opponent => opponent.Name);
	}

	// The raid list of at most size of the opponents, each named (i31) as name gives it.
	private Reply RaidList(string[] s, IEnumerable<GameServerPlayer> opponents, int size, Func<GameServerPlayer, object> name)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		List<object> raids = new List<object>();
		foreach (GameServerPlayer opponent in opponents
			.Where(p => p != player && p.ArmyCount > 0)
			.OrderBy(p => Math.Abs(p.Level - player.Level))
			.Take(size))
		{
			int honour = RaidHonour(player, opponent);
			raids.Add(new Dictionary<string, object>
			{
				{ "i31", name(opponent) },
				{ "i2005", opponent.Heroes.Count > 0 ? opponent.Heroes.Values.First() : DEFAULT_LEADER_HERO },
				{ "i2017", 1 },
				{ "i15", opponent.ArmyCount },
				{ "i28", opponent.Level },
				{ "i3184", BattleExperience(opponent) },
				{ "i3283", honour },
				{ "i3284", Math.Max(1, honour / 2) },
				{ "i452", "5010" },
			});
		}
		return Success(new Dictionary<string, object> { { "i71", raids } });
	}

	private static int RaidHonour(GameServerPlayer player, GameServerPlayer opponent)
	{
		return Math.Max(1, RAID_HONOUR + opponent.Level - player.Level);
	}

	// The experience a win over the defender pays.
	private static int BattleExperience(GameServerPlayer defender)
	{
		return defender.Level + 1;
	}

	// The battle times the loading reads (i757, i784 in the tutorial), added to the EC reply.
	private static void AddBattleSettings(Dictionary<string, object> reply)
	{
		reply["i757"] = BATTLE_TIME;
		reply["i784"] = TUTORIAL_BATTLE_TIME;
	}

	private Reply PerformBattle(Dictionary<string, string> form)
	{
		string uid, name;
		form.TryGetValue("uid", out uid);
		form.TryGetValue("player_name", out name);
		GameServerPlayer attacker;
		GameServerPlayer defender = string.IsNullOrEmpty(name) ? null : PlayerNamed(name);
		if (uid == null || !players.TryGetValue(uid, out attacker) || defender == null || defender == attacker)
		{
			return Error("E-3");
		}
		if (attacker.Stamina < BATTLE_STAMINA_COST || attacker.ArmyCount < 1)
		{
			return Error("E-45");
		}
		attacker.Stamina -= BATTLE_STAMINA_COST;
		UpdateArmyScores(attacker);
		UpdateArmyScores(defender);

		GameServerBattle battle = new GameServerBattle { Attacker = attacker, Defender = defender };
		int attackerHealth = Math.Max(1, attacker.Health);
		int defenderHealth = Math.Max(1, defender.Health);
		Dictionary<string, object> log = new Dictionary<string, object>();
		for (int i = 0; i <= BattleSlots.Length && attackerHealth > 0 && defenderHealth > 0; i++)
		{
			int attack, defence, slotCode;
			if (i < BattleSlots.Length)
			{
				string heroId = attacker.Champions.ContainsKey(BattleSlots[i]) ? attacker.Champions[BattleSlots[i]] as string : null;
				if (heroId == null || !attacker.Heroes.ContainsKey(heroId)) continue;
				attack = CatalogInt(CatalogItem(attacker.Heroes[heroId]), "attack");
				string defenderHeroId = defender.Champions.ContainsKey(BattleSlots[i]) ? defender.Champions[BattleSlots[i]] as string : null;
				defence = defenderHeroId != null && defender.Heroes.ContainsKey(defenderHeroId) ? CatalogInt(CatalogItem(defender.Heroes[defenderHeroId]), "defense") : 0;
				slotCode = BattleSlotCodes[i];
			}
			else
			{
				attack = attacker.AttackScore + attacker.ArmyCount;
				defence = defender.DefenseScore + defender.ArmyCount;
				slotCode = ARMY_SLOT_CODE;
			}
			bool stepWon = attack > defence;
			int damage = Math.Abs(attack - defence) + STEP_DAMAGE;
			int attackerDamage = stepWon ? 0 : Math.Min(damage, attackerHealth);
			int defenderDamage = stepWon ? Math.Min(damage, defenderHealth) : 0;
			attackerHealth -= attackerDamage;
			defenderHealth -= defenderDamage;
			if (stepWon) battle.StepsLostByDefender++; else battle.StepsLostByAttacker++;
			log["_" + (log.Count + 1)] = new Dictionary<string, object>
			{
				{ "i3110", slotCode.ToString() },
				{ "i146", stepWon ? "5002" : "5003" },
				{ "i3104", attackerDamage },
				{ "i3105", defenderDamage },
				{ "i3102", attackerHealth },
				{ "i3103", defenderHealth },
			};
		}
		battle.Steps = log.Count;
		battle.AttackerHealthLost = Math.Max(1, attacker.Health) - attackerHealth;
		battle.DefenderHealthLost = Math.Max(1, defender.Health) - defenderHealth;
		battle.AttackerWon = battle.DefenderHealthLost > battle.AttackerHealthLost;
		battle.Coins = defender.Coins / LOOT_SHARE;
		battle.Experience = BattleExperience(defender);
		battle.HonourGain = RaidHonour(attacker, defender);
		battle.HonourLoss = Math.Max(1, battle.HonourGain / 2);
		battle.Id = (nextBattleId++).ToString();
		battles[battle.Id] = battle;

		Dictionary<string, object> result = new Dictionary<string, object>
		{
			{ "i3155", battle.AttackerWon ? "5002" : "5003" },
			{ "i3129", battle.Steps },
			{ "i3128", log },
			{ "i3182", new Dictionary<string, object>
				{
					{ "i34", battle.Experience },
					{ "i22", battle.Coins },
					{ "i3281", new Dictionary<string, object> { { "i3283", battle.HonourGain }, { "i3284", battle.HonourLoss }, { "i3285", battle.HonourLoss } } },
				}
			},
		};
		Dictionary<string, object> battleDict = new Dictionary<string, object>
		{
			{ "i3136", battle.Id },
			{ "i170", BattleSide(attacker, "i143") },
			{ "i171", BattleSide(defender, "i144") },
			{ "i3126", result },
			{ "i4", attacker.ToDictionary() },
		};
		((Dictionary<string, object>)battleDict["i171"])["i2007"] = defender.Champions;
		((Dictionary<string, object>)battleDict["i171"])["i2008"] = HeroInventory(defender);
		return Success(new Dictionary<string, object> { { "i3133", battleDict } });
	}

	// A side of the battle: name, level, health, soldiers, reputation (per cent of its cap), defence score, and the equipment its soldiers carry (catalog id → count).
	private static Dictionary<string, object> BattleSide(GameServerPlayer player, string equipmentKey)
	{
		Dictionary<string, object> equipment = new Dictionary<string, object>();
		foreach (int itemType in new[] { 6, 7, 20 })
		{
			int left = player.ArmyCount;
			foreach (GameServerItem owned in player.Inventory.Values)
			{
				if (left <= 0 || owned.Stored || CatalogInt(CatalogEntry(ArmyCatalog, owned.ItemId.ToString()), "itemType") != itemType) continue;
				int used = Math.Min(left, owned.Count);
				string key = owned.ItemId.ToString();
				equipment[key] = (equipment.ContainsKey(key) ? (int)equipment[key] : 0) + used;
				left -= used;
			}
		}
		return new Dictionary<string, object>
		{
			{ "i31", player.Name },
			{ "i28", player.Level },
			{ "i100", Math.Max(1, player.Health) },
			{ "i15", player.ArmyCount },
			{ "i166", player.ReputationCap > 0 ? player.Reputation * 100f / player.ReputationCap : 0f },
			{ "i169", player.DefenseScore },
			{ equipmentKey, equipment },
		};
	}

	private Reply SubmitBattle(string[] s)
	{
		GameServerBattle battle;
		if (!battles.TryGetValue(s[3], out battle) || battle.Attacker.UniqueId != s[2])
		{
			return Error("E-3");
		}
		battles.Remove(s[3]);
		int steps;
		int.TryParse(s[4], out steps);
		GameServerPlayer attacker = battle.Attacker;
		GameServerPlayer defender = battle.Defender;
		if (steps >= battle.Steps && battle.Steps > 0)
		{
			GameServerPlayer winner = battle.AttackerWon ? attacker : defender;
			GameServerPlayer loser = battle.AttackerWon ? defender : attacker;
			if (battle.AttackerWon)
			{
				int coins = Math.Min(battle.Coins, defender.Coins);
				defender.Coins -= coins;
				attacker.Coins += coins;
				attacker.Experience += battle.Experience;
			}
			int honour = battle.AttackerWon ? battle.HonourGain : battle.HonourLoss;
			winner.HonourPoints += honour;
			winner.FightsWon++;
			loser.FightsLost++;
			loser.HonourPoints = Math.Max(0, loser.HonourPoints - honour);
			loser.ArmyCount = Math.Max(0, loser.ArmyCount - (battle.AttackerWon ? battle.StepsLostByDefender : battle.StepsLostByAttacker));
			attacker.Health = Math.Max(0, attacker.Health - battle.AttackerHealthLost);
			defender.Health = Math.Max(0, defender.Health - battle.DefenderHealthLost);
			UpdateArmyScores(loser);
		}
		else if (steps > 0)
		{
			attacker.HonourPoints = Math.Max(0, attacker.HonourPoints - battle.HonourLoss);
			defender.HonourPoints += battle.HonourLoss;
			attacker.FightsLost++;
			defender.FightsWon++;
			attacker.Stamina = Math.Max(0, attacker.Stamina - FLEE_STAMINA_COST);
		}
		return Success(new Dictionary<string, object> { { "i3181", new Dictionary<string, object> { { "i4", attacker.ToDictionary() } } } });
	}
}

/// <summary>
/// A battle fought and not yet submitted: its sides, steps, outcome and stake.
/// </summary>
public class GameServerBattle
{
	public string Id;
	public GameServerPlayer Attacker;
	public GameServerPlayer Defender;
	public int Steps;
	public int StepsLostByAttacker;
	public int StepsLostByDefender;
	public int AttackerHealthLost;
	public int DefenderHealthLost;
	public bool AttackerWon;
	public int Coins;
	public int Experience;
	public int HonourGain;
	public int HonourLoss;
}
