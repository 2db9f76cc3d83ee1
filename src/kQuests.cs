/*
 * Holds the quest-map constants: tuning numbers for characters, tiles and chests, animation names
 * and sprite-name fragments, frame rates, and two tables that map zone and hub item IDs to asset
 * names. cZoneView.Open passes a zone's ItemID through ZONES to get the path it hands to
 * Resources.Load. TOTAL_QUEST_COUNT_PER_HUB is the divisor for hub progress. Every member is a
 * const or a static readonly field, and the class keeps no per-instance state.
 */
using UnityEngine;
using System.Collections.Generic;

public class kQuests {
	
	/// <summary>
	/// The divisor for cZoneView's hub progress: 4 completed quests give 4 / 10 = 0.4 fill and a
	/// "40%" label. A count above 10 pushes the fill past 1.
	/// </summary>
	public const int TOTAL_QUEST_COUNT_PER_HUB = 10;
	
	/// <summary>
	/// These integer tuning values are compile-time constants, so any other assembly that reads
	/// them keeps the old value until it is rebuilt.
	/// </summary>
	public const int CHARACTER_SPEED = 120;
	public const int CHARACTER_OFFSET_X = 4;
	public const int CHARACTER_OFFSET_Y = 28;
	
	public const int TILE_OFFSET = 15;
	public const int CHEST_OUT_OF_SCREEN_OFFSET = 400;
	
	/// <summary>
	/// Each value spells out its own constant name, and string comparison is by exact,
	/// case-sensitive characters.
	/// </summary>
	public const string CHARACTER_WALKING_ANIMATION = "CHARACTER_WALKING_ANIMATION";
	public const string LOWER_HUD_ANIMATION = "LOWER_HUD_ANIMATION";
	public const string GOLD_DROP_ANIMATION = "GOLD_DROP_ANIMATION";
	public const string EXP_DROP_ANIMATION = "EXP_DROP_ANIMATION";
	public const string HUB_COMPLETION_CHEST_ANIMATION = "HUB_COMPLETION_CHEST_ANIMATION";
	
	public const string MALE_CHARACTER_PREFIX = "M";
	public const string FEMALE_CHARACTER_PREFIX = "F";
	
	/// <summary>
	/// These fragments begin and end with an underscore, so joining one between two parts needs no
	/// extra separator: "M" + "_Front_Run_" gives "M_Front_Run_".
	/// </summary>
	public const string CHARACTER_STILL_BREATHING_PREFIX = "_Still_Breathing_";
	public const string CHARACTER_FRONT_RUN_PREFIX = "_Front_Run_";
	public const string CHARACTER_BACK_RUN_PREFIX = "_Back_Run_";
	public const string CHARACTER_POST_QUEST_ATTEMPT_PREFIX = "_Job_1_";
	public const string CHARACTER_QUEST_ATTEMPT_2_PREFIX = "_Job_2_";
	public const string CHARACTER_QUEST_CELEBRATION_PREFIX = "_Celebration_";
	/// <summary>
	/// These prefixes end in an underscore only. Their capitals differ ("chestFrontFrame_" against
	/// "ChestFrame_") and must be kept exactly, since string lookups are case-sensitive.
	/// </summary>
	public const string REWARD_CHEST_DROP_FRONT_PREFIX= "chestFrontFrame_";
	public const string REWARD_CHEST_DROP_BACK_PREFIX = "chestBackFrame_";
	public const string HUB_COMPLETION_CHEST_PREFIX= "ChestFrame_";

	/// <summary>
	/// Frame rates are whole numbers. Dividing one into 1 with integer operands gives 0, so a float
	/// operand is needed for a frame duration: 1f / 12 is about 0.083.
	/// </summary>
	public const int CHARACTER_STILL_BREATHING_FRAME_RATE = 5;
	public const int CHARACTER_STILL_SCRATCHING_FRAME_RATE = 5;
	
	public const int CHARACTER_FRONT_RUN_FRAME_RATE = 12;
	public const int CHARACTER_BACK_RUN_FRAME_RATE = 12;
	
	public const int CHARACTER_POST_QUEST_ATTEMPT_FRAME_RATE = 7;
	
	public const int CHARACTER_QUEST_ATTEMPT_FRAME_RATE = 12;
	public const int CHARACTER_QUEST_ATTEMPT_2_FRAME_RATE = 7;
	
	public const int CHARACTER_QUEST_CELEBRATION_FRAME_RATE = 7;
	
	public const int REWARD_CHEST_DROP_FRAME_RATE = 10;
	public const int HUB_COMPLETION_CHEST_FRAME_RATE = 6;
	
	/// <summary>
	/// Zone item IDs are matched against mZone.ItemID when cZoneView looks up ZONES. Declaration
	/// order, including 126 down to 123 after 122, has no effect on lookup.
	/// </summary>
	public const int BORDERLANDS_ZONE_ID = 119;
	public const int MINORCA_ZONE_ID = 120;
	public const int RAVENWOOD_ZONE_ID = 121;
	public const int NAGA_SWAMP_ZONE_ID = 122;
	public const int THE_CLIMB_ZONE_ID = 126;
	public const int EVERCREST_ZONE_ID = 125;
	public const int WINDBORNE_ZONE_ID = 124;
	public const int BARROW_ISLES_ZONE_ID = 123;

	/// <summary>
	/// A second, separate block of zone IDs, 405 to 408, also included in ZONES.
	/// </summary>
	public const int DRAGON_SEA_ZONE_ID = 405;
	public const int FROZEN_PLANES_ZONE_ID = 406;
	public const int ANCIENT_CAVERN_ZONE_ID = 407;
	public const int BURNING_KEEP_ZONE_ID = 408;
	
	
	/// <summary>
	/// Zone prefab names. The value, not the constant name, is what gets loaded, so
	/// ANCIENT_CAVERN_ZONE_NAME loads "AncientCavernsZone". A name with no matching prefab under a
	/// Resources folder makes Resources.Load return null in cZoneView.Open.
	/// </summary>
	public const string BORDERLANDS_ZONE_NAME = "BorderlandsZone";
	public const string MINORCA_ZONE_NAME = "MinorcaZone";
	public const string RAVENWOOD_ZONE_NAME = "RavenwoodZone";
	public const string NAGA_SWAMP_ZONE_NAME = "NagaSwampZone";
	public const string THE_CLIMB_ZONE_NAME = "TheClimbZone";
	public const string EVERCREST_ZONE_NAME = "EvercrestZone";
	public const string WINDBORNE_ZONE_NAME = "WindborneZone";
	public const string BARROW_ISLES_ZONE_NAME = "BarrowIslesZone";	
	
	public const string DRAGON_SEA_ZONE_NAME = "DragonSeaZone";
	public const string FROZEN_PLANES_ZONE_NAME = "FrozenPlanesZone";
	public const string ANCIENT_CAVERN_ZONE_NAME = "AncientCavernsZone";
	public const string BURNING_KEEP_ZONE_NAME = "BurningKeepZone";
	
	/// <summary>
	/// The initializer calls Add once per pair, so a repeated ID throws while the class
	/// initializes, and every later read of ZONES or HUBS then fails with
	/// TypeInitializationException. The twelve entries cover all twelve zone ID constants.
	/// </summary>
	public static readonly Dictionary<int, string> ZONES = new Dictionary<int, string> { 
		{ BORDERLANDS_ZONE_ID, BORDERLANDS_ZONE_NAME }, 
		{ MINORCA_ZONE_ID, MINORCA_ZONE_NAME },
		{ RAVENWOOD_ZONE_ID, RAVENWOOD_ZONE_NAME }, 
		{ NAGA_SWAMP_ZONE_ID, NAGA_SWAMP_ZONE_NAME },
		{ THE_CLIMB_ZONE_ID, THE_CLIMB_ZONE_NAME }, 
		{ EVERCREST_ZONE_ID, EVERCREST_ZONE_NAME },
		{ WINDBORNE_ZONE_ID, WINDBORNE_ZONE_NAME }, 
		{ BARROW_ISLES_ZONE_ID, BARROW_ISLES_ZONE_NAME },
		
		{ DRAGON_SEA_ZONE_ID, DRAGON_SEA_ZONE_NAME }, 
		{ FROZEN_PLANES_ZONE_ID, FROZEN_PLANES_ZONE_NAME },
		{ ANCIENT_CAVERN_ZONE_ID, ANCIENT_CAVERN_ZONE_NAME }, 
		{ BURNING_KEEP_ZONE_ID, BURNING_KEEP_ZONE_NAME }
	};
	
	/// <summary>
	/// Hub item IDs, 36 in all: 722, 1210 and 1211, 1575 to 1577, then 1222 to 1251 without gaps.
	/// 1237 to 1239 are declared in reverse, which does not matter to HUBS.
	/// </summary>
	public const int THE_LONELY_DESERT_HUB_ID = 722;
	public const int BANDIT_WASTELAND_HUB_ID = 1210;
	public const int VALLEY_OF_BEASTS_HUB_ID = 1211;
	public const int SANDY_REFUGE_HUB_ID = 1575;
	public const int IMPERIAL_OUTPOST_HUB_ID = 1576;
	public const int ASSASSINS_LEAGUE_HUB_ID = 1577;
	
	public const int FOREST_RANGER_HUB_ID = 1222;
	public const int WHISPERING_WOODS_HUB_ID = 1223;
	public const int YGGDRASIL_HUB_ID = 1224;
	public const int THE_MISTY_MARSHES_HUB_ID = 1225;
	public const int SWAMP_TOWN_HUB_ID = 1226;
	public const int ENCLAVE_OF_SERPANTS_HUB_ID = 1227;
	
	public const int STEPPES_OF_DOOM_HUB_ID = 1228;
	public const int ICE_TRODDEN_PATH_HUB_ID = 1229;
	public const int ASCENSION_HUB_ID = 1230;
	public const int FROZEN_GATE_HUB_ID = 1231;
	public const int DWARVEN_MINE_HUB_ID = 1232;
	public const int THE_SHIP_WRECK_HUB_ID = 1233;
	
	public const int WINDY_BLUES_HUB_ID = 1234;
	public const int FLIGHT_HUB_ID = 1235;
	public const int DEADLY_RAVINE_HUB_ID = 1236;

	public const int DEATH_OF_PESTILENCE_HUB_ID = 1239;
	public const int MUTATED_NATIVES_HUB_ID = 1238;
	public const int TROPICAL_ISLAND_HUB_ID = 1237;
	
	public const int MAROONER_ISLAND_HUB_ID = 1240;
	public const int PIRATE_SHIP_HUB_ID = 1241;
	public const int MONSTER_COVE_HUB_ID = 1242;

	public const int PLAINS_OF_ICE_AND_WOE_HUB_ID = 1243;
	public const int THE_HARSH_ELEMENTS_HUB_ID = 1244;
	public const int UNDEAD_THRONE_HUB_ID = 1245;

	public const int DWARVEN_TOMBS_HUB_ID = 1246;
	public const int SUMMONING_MAGIC_HUB_ID = 1247;
	public const int CITY_OF_THE_DEAD_HUB_ID = 1248;

	public const int FIERY_WASTELAND_HUB_ID = 1249;
	public const int MOUNTAIN_OF_DOOM_HUB_ID = 1250;
	public const int THE_LAST_STAND_HUB_ID = 1251;
	
	/// <summary>
	/// Hub names are stored as written, including an apostrophe in "Assassin'sLeagueHub" and an
	/// ampersand in "PlainsofIce&amp;WoeHub". The value sets the spelling, so
	/// ENCLAVE_OF_SERPANTS_HUB_NAME holds "EnclaveofSerpentsHub".
	/// </summary>
	public const string THE_LONELY_DESERT_HUB_NAME = "ThelonelyDesertHub";
	public const string BANDIT_WASTELAND_HUB_NAME = "BanditWastelandHub";
	public const string VALLEY_OF_BEASTS_HUB_NAME = "ValleyofBeastsHub";
	public const string SANDY_REFUGE_HUB_NAME = "SandyRefugeHub";
	public const string IMPERIAL_OUTPOST_HUB_NAME = "ImperialOutpostHub";
	public const string ASSASSINS_LEAGUE_HUB_NAME = "Assassin'sLeagueHub";
	
	public const string FOREST_RANGER_HUB_NAME = "ForestRangerHub";
	public const string WHISPERING_WOODS_HUB_NAME = "WhisperingWoodsHub";
	public const string YGGDRASIL_HUB_NAME = "YggdrasilHub";
	public const string THE_MISTY_MARSHES_HUB_NAME = "TheMistyMarshesHub";
	public const string SWAMP_TOWN_HUB_NAME = "SwampTownHub";
	public const string ENCLAVE_OF_SERPANTS_HUB_NAME = "EnclaveofSerpentsHub";
	
	public const string STEPPES_OF_DOOM_HUB_NAME = "SteppesofDoomHub";
	public const string ICE_TRODDEN_PATH_HUB_NAME = "IcetroddenpathHub";
	public const string ASCENSION_HUB_NAME = "AscensionHub";
	public const string FROZEN_GATE_HUB_NAME = "FrozenGateHub";
	public const string DWARVEN_MINE_HUB_NAME = "DwarvenMineHub";
	public const string THE_SHIP_WRECK_HUB_NAME = "TheShipwreckHub";
	
	public const string WINDY_BLUES_HUB_NAME = "WindyBluesHub";
	public const string FLIGHT_HUB_NAME = "FlightHub";              
	public const string DEADLY_RAVINE_HUB_NAME = "DeadlyRavineHub";

	public const string DEATH_OF_PESTILENCE_HUB_NAME = "DeathofPestilenceHub";
	public const string MUTATED_NATIVES_HUB_NAME = "MutatedNativesHub";
	public const string TROPICAL_ISLAND_HUB_NAME = "TropicalIslandHub";
	
	public const string MAROONER_ISLAND_HUB_NAME = "MaroonerIslandHub";
	public const string PIRATE_SHIP_HUB_NAME = "PirateShipHub";
	public const string MONSTER_COVE_HUB_NAME = "MonsterCoveHub";

	public const string PLAINS_OF_ICE_AND_WOE_HUB_NAME = "PlainsofIce&WoeHub";
	public const string THE_HARSH_ELEMENTS_HUB_NAME = "TheHarshElementsHub";
	public const string UNDEAD_THRONE_HUB_NAME = "UndeadThroneHub";

	public const string DWARVEN_TOMBS_HUB_NAME = "DwarvenTombsHub";
	public const string SUMMONING_MAGIC_HUB_NAME = "SummoningMagicHub";
	public const string CITY_OF_THE_DEAD_HUB_NAME = "CityoftheDeadHub";

	public const string FIERY_WASTELAND_HUB_NAME = "FieryWastelandHub";
	public const string MOUNTAIN_OF_DOOM_HUB_NAME = "MountainofDoomHub";
	public const string THE_LAST_STAND_HUB_NAME = "TheLastStandHub";
	
	/// <summary>
	/// One entry per hub ID constant, 36 pairs. static readonly fixes only the reference, so the
	/// dictionary stays mutable, and an Add or Remove anywhere changes it for every reader.
	/// </summary>
	public static readonly Dictionary<int,string> HUBS = new Dictionary<int,string>
	{
		{ THE_LONELY_DESERT_HUB_ID, THE_LONELY_DESERT_HUB_NAME }, 
		{ BANDIT_WASTELAND_HUB_ID, BANDIT_WASTELAND_HUB_NAME },
		{ VALLEY_OF_BEASTS_HUB_ID, VALLEY_OF_BEASTS_HUB_NAME }, 
		{ SANDY_REFUGE_HUB_ID, SANDY_REFUGE_HUB_NAME },
		{ IMPERIAL_OUTPOST_HUB_ID, IMPERIAL_OUTPOST_HUB_NAME }, 
		{ ASSASSINS_LEAGUE_HUB_ID, ASSASSINS_LEAGUE_HUB_NAME },

		{ FOREST_RANGER_HUB_ID, FOREST_RANGER_HUB_NAME }, 
		{ WHISPERING_WOODS_HUB_ID, WHISPERING_WOODS_HUB_NAME },
		{ YGGDRASIL_HUB_ID, YGGDRASIL_HUB_NAME }, 
		{ THE_MISTY_MARSHES_HUB_ID, THE_MISTY_MARSHES_HUB_NAME },
		{ SWAMP_TOWN_HUB_ID, SWAMP_TOWN_HUB_NAME }, 
		{ ENCLAVE_OF_SERPANTS_HUB_ID, ENCLAVE_OF_SERPANTS_HUB_NAME },
		
		{ STEPPES_OF_DOOM_HUB_ID, STEPPES_OF_DOOM_HUB_NAME }, 
		{ ICE_TRODDEN_PATH_HUB_ID, ICE_TRODDEN_PATH_HUB_NAME },
		{ ASCENSION_HUB_ID, ASCENSION_HUB_NAME }, 
		{ FROZEN_GATE_HUB_ID, FROZEN_GATE_HUB_NAME },
		{ DWARVEN_MINE_HUB_ID, DWARVEN_MINE_HUB_NAME }, 
		{ THE_SHIP_WRECK_HUB_ID, THE_SHIP_WRECK_HUB_NAME },
		
		{ WINDY_BLUES_HUB_ID, WINDY_BLUES_HUB_NAME }, 
		{ FLIGHT_HUB_ID, FLIGHT_HUB_NAME },
		{ DEADLY_RAVINE_HUB_ID, DEADLY_RAVINE_HUB_NAME },

		{ DEATH_OF_PESTILENCE_HUB_ID, DEATH_OF_PESTILENCE_HUB_NAME },
		{ MUTATED_NATIVES_HUB_ID, MUTATED_NATIVES_HUB_NAME }, 
		{ TROPICAL_ISLAND_HUB_ID, TROPICAL_ISLAND_HUB_NAME },
		
		{ MAROONER_ISLAND_HUB_ID, MAROONER_ISLAND_HUB_NAME }, 
		{ PIRATE_SHIP_HUB_ID, PIRATE_SHIP_HUB_NAME },
		{ MONSTER_COVE_HUB_ID, MONSTER_COVE_HUB_NAME },

		{ PLAINS_OF_ICE_AND_WOE_HUB_ID, PLAINS_OF_ICE_AND_WOE_HUB_NAME }, 
		{ THE_HARSH_ELEMENTS_HUB_ID, THE_HARSH_ELEMENTS_HUB_NAME },
		{ UNDEAD_THRONE_HUB_ID, UNDEAD_THRONE_HUB_NAME },

		{ DWARVEN_TOMBS_HUB_ID, DWARVEN_TOMBS_HUB_NAME }, 
		{ SUMMONING_MAGIC_HUB_ID, SUMMONING_MAGIC_HUB_NAME },
		{ CITY_OF_THE_DEAD_HUB_ID, CITY_OF_THE_DEAD_HUB_NAME },

		{ FIERY_WASTELAND_HUB_ID, FIERY_WASTELAND_HUB_NAME }, 
		{ MOUNTAIN_OF_DOOM_HUB_ID, MOUNTAIN_OF_DOOM_HUB_NAME },
		{ THE_LAST_STAND_HUB_ID, THE_LAST_STAND_HUB_NAME }
	};	
}
