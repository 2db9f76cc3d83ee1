/// <summary>
/// Catalog item types of the goal entries (the entry's "itemType"). They are numbered apart from
/// kServer's TYPE_ ids, so cGoals.IsGoal never takes an iso object, hero, crate or skill entry for a
/// goal. None (-1) is what GenericHelper.GetInt gives for a missing "itemType".
/// </summary>
public enum GoalType
{
	None = -1,
	GOAL_HARVEST = 101,
	GOAL_JOB = 102,
	GOAL_BUY_MKT = 103,
	GOAL_BUY_MKT_BY_TYPE = 104,
	GOAL_BUY_MKT_BY_RANGE = 105,
	GOAL_CHAMPION_ASSIGNMENT = 106,
	GOAL_ENHANCEMENT = 107,
	GOAL_ENHANCEMENT_PER_FEEDER = 108,
	GOAL_EVOLUTION = 109,
	GOAL_BATTLE_MASTER_CARD = 110,
	GOAL_SUMMON = 111,
	GOAL_RAID = 112,
	GOAL_SPY = 113,
	GOAL_DEPOSIT = 114,
	GOAL_WITHDRAW = 115,
	GOAL_UI_GENERIC = 116,
	GOAL_GUILD_MESSAGE = 117,
	GOAL_EMAIL = 118,
	GOAL_GIFTS_WORLD = 119,
	GOAL_GIFTS_ALLIANCE = 120,
	GOAL_GIFTS_SENDBACK = 121,
	GOAL_WE_CHAT = 122
}
