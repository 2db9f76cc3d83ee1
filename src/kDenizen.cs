/*
 * Holds fixed denizen data: tile markers, idle and spawn timings, the denizen mix of each
 * Dominion, and per-DenizenType tables for movement time, shadow, flight, height offset, scale and
 * animation. The per-type tables each list the same fifteen types, and DENIZEN_ANIMATION_LIBRARIES
 * loads every type's tk2d library from Resources using paths read out of DENIZEN_ANIMATIONS.
 * LEVEL_DENIZEN_COUNT rows hold MIN, MAX, COMMON and RARE; its bands 1-9, 10-49, 50-99 and 100-250
 * meet without gaps, so 42 lands in the second row and reads 3 and 1, while values below 1 or
 * above 250 match no row.
 */
using System.Collections.Generic;

public static class kDenizen
{
	/// <summary>
	/// Marker value for a tile that can be walked on.
	/// </summary>
	public const int WALKABLE_TILE = 1;
	/// <summary>
	/// Equal to int.MaxValue, the largest int, so no other int tile value is larger.
	/// </summary>
	public const int OBSTACLE_TILE = 2147483647;

	/// <summary>
	/// Held at 0.5, half of the unit range.
	/// </summary>
	public const float DENIZEN_IDLE_PROBABILITY = 0.5f;
	/// <summary>
	/// Together with DENIZEN_MAX_IDLE_DURATION this bounds idle length to 4 through 10.
	/// </summary>
	public const float DENIZEN_MIN_IDLE_DURATION = 4f;
	public const float DENIZEN_MAX_IDLE_DURATION = 10f;
	/// <summary>
	/// Default tile time; the per-type table below reads it for AirShip, Bird, Bot, Copter and
	/// Eagle, so changing it changes all five at once.
	/// </summary>
	public const float DENIZEN_TILE_MOVEMENT_TIME = 1.2f;
	/// <summary>
	/// Same 0.25 value as the spawn interval and fade-in duration below; the three are separate
	/// constants and can be changed independently.
	/// </summary>
	public const float DENIZEN_START_SPAWN_DELAY = 0.25f;

	public const float DENIZEN_SPAWN_INTERVAL = 0.25f;
	public const float DENIZEN_FADE_IN_DURATION = 0.25f;
	
	/// <summary>
	/// Per-type tile time: most walkers use 1.6, Dog is slowest at 1.8, FrostDragon fastest at 1.0.
	/// An indexer lookup for a type with no row throws KeyNotFoundException, and a duplicate key
	/// throws during type initialization because the initializer calls Add.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> DENIZEN_TILE_MOVEMENT_TIMES = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.FemalePeasant1,	1.6f },
		{ DenizenType.FemalePeasant2,	1.6f },
		{ DenizenType.FemalePeasant3,	1.6f },
		{ DenizenType.MalePeasant1,		1.6f },
		{ DenizenType.MalePeasant2,		1.6f },
		{ DenizenType.FrostDragon,		1.0f },
		{ DenizenType.Gentleman,		1.6f },
		{ DenizenType.AirShip,			kDenizen.DENIZEN_TILE_MOVEMENT_TIME },
		{ DenizenType.Bird,				kDenizen.DENIZEN_TILE_MOVEMENT_TIME },
		{ DenizenType.Bot,				kDenizen.DENIZEN_TILE_MOVEMENT_TIME },
		{ DenizenType.Butterfly,		1.6f },
		{ DenizenType.Copter,			kDenizen.DENIZEN_TILE_MOVEMENT_TIME },
		{ DenizenType.Dog,				1.8f },
		{ DenizenType.Eagle,			kDenizen.DENIZEN_TILE_MOVEMENT_TIME },
		{ DenizenType.Wolf,				1.6f }
	};

	/// <summary>
	/// Every listed type is set to true, so the table only varies if a row is changed to false.
	/// </summary>
	public static readonly Dictionary<DenizenType, bool> DENIZEN_HAS_SHADOW = new Dictionary<DenizenType, bool>()
	{
		{ DenizenType.FemalePeasant1,	true },
		{ DenizenType.FemalePeasant2,	true },
		{ DenizenType.FemalePeasant3,	true },
		{ DenizenType.MalePeasant1,		true },
		{ DenizenType.MalePeasant2,		true },
		{ DenizenType.FrostDragon,		true },
		{ DenizenType.Gentleman,		true },
		{ DenizenType.AirShip,			true },
		{ DenizenType.Bird,				true },
		{ DenizenType.Bot,				true },
		{ DenizenType.Butterfly,		true },
		{ DenizenType.Copter,			true },
		{ DenizenType.Dog,				true },
		{ DenizenType.Eagle,			true },
		{ DenizenType.Wolf,				true }
	};

	/// <summary>
	/// FrostDragon, AirShip, Bird, Butterfly, Copter and Eagle are marked as flying; every other
	/// listed type is grounded.
	/// </summary>
	public static readonly Dictionary<DenizenType, bool> DENIZEN_HAS_FLIGHT = new Dictionary<DenizenType, bool>()
	{
		{ DenizenType.FemalePeasant1,	false },
		{ DenizenType.FemalePeasant2,	false },
		{ DenizenType.FemalePeasant3,	false },
		{ DenizenType.MalePeasant1,		false },
		{ DenizenType.MalePeasant2,		false },
		{ DenizenType.FrostDragon,		true },
		{ DenizenType.Gentleman,		false },
		{ DenizenType.AirShip,			true },
		{ DenizenType.Bird,				true },
		{ DenizenType.Bot,				false },
		{ DenizenType.Butterfly,		true },
		{ DenizenType.Copter,			true },
		{ DenizenType.Dog,				false },
		{ DenizenType.Eagle,			true },
		{ DenizenType.Wolf,				false }
	};

	/// <summary>
	/// Ground types sit at 0 and flying types have positive offsets from 50 (Butterfly) to 200
	/// (Eagle). Bot's entry reads DENIZEN_MAX_IDLE_DURATION, so it equals 10 and moves with that
	/// constant.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> DENIZEN_HEIGHT_OFFSETS = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.FemalePeasant1,	0.0f },
		{ DenizenType.FemalePeasant2,	0.0f },
		{ DenizenType.FemalePeasant3,	0.0f },
		{ DenizenType.MalePeasant1,		0.0f },
		{ DenizenType.MalePeasant2,		0.0f },
		{ DenizenType.FrostDragon,		120.0f },
		{ DenizenType.Gentleman,		0.0f },
		{ DenizenType.AirShip,			180.0f },
		{ DenizenType.Bird,				100.0f },
		{ DenizenType.Bot,				kDenizen.DENIZEN_MAX_IDLE_DURATION },
		{ DenizenType.Butterfly,		50.0f },
		{ DenizenType.Copter,			150.0f },
		{ DenizenType.Dog,				0.0f },
		{ DenizenType.Eagle,			200.0f },
		{ DenizenType.Wolf,				0.0f }
	};
	
	/// <summary>
	/// Each entry holds one or two scale values: FrostDragon has 0.7 and 1.0, AirShip 0.8 and 1.0,
	/// Eagle only 0.6, and all others only 1.0. readonly fixes the reference alone, so these arrays
	/// and the dictionary can still be changed at runtime, and every reader sees the change.
	/// </summary>
	public static readonly Dictionary<DenizenType, float[]> DENIZEN_SCALES = new Dictionary<DenizenType, float[]>()
	{
		{ DenizenType.FemalePeasant1,	new float[] { 1.0f } },
		{ DenizenType.FemalePeasant2,	new float[] { 1.0f } },
		{ DenizenType.FemalePeasant3,	new float[] { 1.0f } },
		{ DenizenType.MalePeasant1,		new float[] { 1.0f } },
		{ DenizenType.MalePeasant2,		new float[] { 1.0f } },
		{ DenizenType.FrostDragon,		new float[] { 0.7f, 1.0f } },
		{ DenizenType.Gentleman,		new float[] { 1.0f } },
		{ DenizenType.AirShip,			new float[] { 0.8f, 1.0f} },
		{ DenizenType.Bird,				new float[] { 1.0f } },
		{ DenizenType.Bot,				new float[] { 1.0f } },
		{ DenizenType.Butterfly,		new float[] { 1.0f } },
		{ DenizenType.Copter,			new float[] { 1.0f } },
		{ DenizenType.Dog,				new float[] { 1.0f } },
		{ DenizenType.Eagle,			new float[] { 0.6f } },
		{ DenizenType.Wolf,				new float[] { 1.0f } }
	};

	/// <summary>
	/// One of five dominion tables; each lists eight types, all weighted 0.5, so within a dominion
	/// no type outweighs another.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> FAIRWOOD_VALLEY_DENIZEN_TYPES = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.FemalePeasant1,	0.5f },
		{ DenizenType.FemalePeasant2,	0.5f },
		{ DenizenType.MalePeasant1,		0.5f },
		{ DenizenType.MalePeasant2,		0.5f },
		{ DenizenType.Dog,				0.5f },
		{ DenizenType.Copter,			0.5f },
		{ DenizenType.Bird,				0.5f },
		{ DenizenType.Butterfly,		0.5f }
	};
	
	/// <summary>
	/// Differs from the Fairwood table by swapping in FemalePeasant3, Wolf and Eagle.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> ALDSHORE_SPRINGS_DENIZEN_TYPES = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.FemalePeasant3,	0.5f },
		{ DenizenType.MalePeasant1,		0.5f },
		{ DenizenType.MalePeasant2,		0.5f },
		{ DenizenType.Dog,				0.5f },
		{ DenizenType.Wolf,				0.5f },
		{ DenizenType.Eagle,			0.5f },
		{ DenizenType.Bird,				0.5f },
		{ DenizenType.Butterfly,		0.5f }
	};
	
	/// <summary>
	/// The only dominion table that includes Gentleman.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> NEWCREST_CITY_DENIZEN_TYPES = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.FemalePeasant3,	0.5f },
		{ DenizenType.MalePeasant1,		0.5f },
		{ DenizenType.MalePeasant2,		0.5f },
		{ DenizenType.Gentleman,		0.5f },
		{ DenizenType.Bot,				0.5f },
		{ DenizenType.Copter,			0.5f },
		{ DenizenType.Eagle,			0.5f },
		{ DenizenType.AirShip,			0.5f }
	};
	
	/// <summary>
	/// Shares Bot, Copter, Eagle and AirShip with the Newcrest table but adds Dog and Wolf instead
	/// of the peasants' female variant and Gentleman.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> STONELAND_OUTPOST_DENIZEN_TYPES = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.MalePeasant1,		0.5f },
		{ DenizenType.MalePeasant2,		0.5f },
		{ DenizenType.Bot,				0.5f },
		{ DenizenType.Dog,				0.5f },
		{ DenizenType.Wolf,				0.5f },
		{ DenizenType.Copter,			0.5f },
		{ DenizenType.Eagle,			0.5f },
		{ DenizenType.AirShip,			0.5f }
	};
	
	/// <summary>
	/// The only dominion table that includes FrostDragon.
	/// </summary>
	public static readonly Dictionary<DenizenType, float> WINTERMOTH_PLATEAU_DENIZEN_TYPES = new Dictionary<DenizenType, float>()
	{
		{ DenizenType.FemalePeasant2,	0.5f },
		{ DenizenType.MalePeasant1,		0.5f },
		{ DenizenType.MalePeasant2,		0.5f },
		{ DenizenType.Dog,				0.5f },
		{ DenizenType.Wolf,				0.5f },
		{ DenizenType.FrostDragon,		0.5f },
		{ DenizenType.Eagle,			0.5f },
		{ DenizenType.AirShip,			0.5f }
	};
	
	/// <summary>
	/// Maps each Dominion to its table above. Static fields initialize in textual order, so these
	/// tables must stay declared above this one or this dictionary would store nulls for them. Only
	/// the five listed dominions have entries.
	/// </summary>
	public static readonly Dictionary<Dominion, Dictionary<DenizenType, float>> DOMINIONS = new Dictionary<Dominion, Dictionary<DenizenType, float>>()
	{
		{ Dominion.FairwoodValley,		FAIRWOOD_VALLEY_DENIZEN_TYPES },
		{ Dominion.AldshoreSprings,		ALDSHORE_SPRINGS_DENIZEN_TYPES },
		{ Dominion.NewcrestCity,		NEWCREST_CITY_DENIZEN_TYPES },
		{ Dominion.StonelandOutpost,	STONELAND_OUTPOST_DENIZEN_TYPES },
		{ Dominion.WintermothPlateau,	WINTERMOTH_PLATEAU_DENIZEN_TYPES }
	};

	//					MIN,	MAX,	COMMON	RARE
	public static readonly int[,] LEVEL_DENIZEN_COUNT = new int[,]
	{
		{ 1,		9,		2,		0},
		{ 10,		49,		3,		1},
		{ 50,		99,		4,		2},
		{ 100,		250,	5,		3}
	};

	/// <summary>
	/// Passed as the collection argument of every DenizenAnimation below.
	/// </summary>
	public const string DENIZEN_COLLECTION = "Denizens";

	/// <summary>
	/// Library paths are relative to a Resources folder, as Resources.Load needs; walking types
	/// share the clip names Idle, WalkDownLeft and WalkUpRight.
	/// </summary>
	public const string ANIM_LIB_FEMALE_PEASANT_1				= "Animations/FemalePeasant1Animation";
	public const string ANIM_CLIP_FEMALE_PEASANT_1_IDLE			= "Idle";
	public const string ANIM_CLIP_FEMALE_PEASANT_1_WALK_DOWN_LEFT	= "WalkDownLeft";
	public const string ANIM_CLIP_FEMALE_PEASANT_1_WALK_UP_RIGHT	= "WalkUpRight";

	public const string ANIM_LIB_FEMALE_PEASANT_2				= "Animations/FemalePeasant2Animation";
	public const string ANIM_CLIP_FEMALE_PEASANT_2_IDLE			= "Idle";
	public const string ANIM_CLIP_FEMALE_PEASANT_2_WALK_DOWN_LEFT	= "WalkDownLeft";
	public const string ANIM_CLIP_FEMALE_PEASANT_2_WALK_UP_RIGHT	= "WalkUpRight";

	public const string ANIM_LIB_FEMALE_PEASANT_3				= "Animations/FemalePeasant3Animation";
	public const string ANIM_CLIP_FEMALE_PEASANT_3_IDLE			= "Idle";
	public const string ANIM_CLIP_FEMALE_PEASANT_3_WALK_DOWN_LEFT	= "WalkDownLeft";
	public const string ANIM_CLIP_FEMALE_PEASANT_3_WALK_UP_RIGHT	= "WalkUpRight";

	public const string ANIM_LIB_MALE_PEASANT_1					= "Animations/MalePeasant1Animation";
	public const string ANIM_CLIP_MALE_PEASANT_1_IDLE				= "Idle";
	public const string ANIM_CLIP_MALE_PEASANT_1_WALK_DOWN_LEFT	= "WalkDownLeft";
	public const string ANIM_CLIP_MALE_PEASANT_1_WALK_UP_RIGHT	= "WalkUpRight";

	public const string ANIM_LIB_MALE_PEASANT_2					= "Animations/MalePeasant2Animation";
	public const string ANIM_CLIP_MALE_PEASANT_2_IDLE				= "Idle";
	public const string ANIM_CLIP_MALE_PEASANT_2_WALK_DOWN_LEFT	= "WalkDownLeft";
	public const string ANIM_CLIP_MALE_PEASANT_2_WALK_UP_RIGHT	= "WalkUpRight";

	/// <summary>
	/// The idle constant for this flying type holds the same clip name as its down-left flight, so
	/// idle plays that flight clip; Bird, Butterfly, Copter and Eagle follow the same pattern.
	/// </summary>
	public const string ANIM_LIB_FROST_DRAGON					= "Animations/FrostDragonAnimation";
	public const string ANIM_CLIP_FROST_DRAGON_IDLE				= "FlyDownLeft";
	public const string ANIM_CLIP_FROST_DRAGON_FLY_DOWN_LEFT		= "FlyDownLeft";
	public const string ANIM_CLIP_FROST_DRAGON_FLY_UP_RIGHT		= "FlyUpRight";

	public const string ANIM_LIB_GENTLEMAN						= "Animations/GentlemanAnimation";
	public const string ANIM_CLIP_GENTLEMAN_IDLE					= "Idle";
	public const string ANIM_CLIP_GENTLEMAN_WALK_DOWN_LEFT		= "WalkDownLeft";
	public const string ANIM_CLIP_GENTLEMAN_WALK_UP_RIGHT			= "WalkUpRight";

	/// <summary>
	/// AirShip uses down-right and up-left clips, the mirror of most types, and its idle is the
	/// down-right clip.
	/// </summary>
	public const string ANIM_LIB_AIR_SHIP						= "Animations/AirShipAnimation";
	public const string ANIM_CLIP_AIR_SHIP_IDLE					= "FlyDownRight";
	public const string ANIM_CLIP_AIR_SHIP_FLY_DOWN_RIGHT			= "FlyDownRight";
	public const string ANIM_CLIP_AIR_SHIP_FLY_UP_LEFT			= "FlyUpLeft";

	public const string ANIM_LIB_BIRD							= "Animations/BirdAnimation";
	public const string ANIM_CLIP_BIRD_IDLE						= "FlyDownLeft";
	public const string ANIM_CLIP_BIRD_FLY_DOWN_LEFT				= "FlyDownLeft";
	public const string ANIM_CLIP_BIRD_FLY_UP_RIGHT				= "FlyUpRight";

	/// <summary>
	/// Bot also uses down-right and up-left, and its idle is the down-right walk clip rather than a
	/// separate Idle clip.
	/// </summary>
	public const string ANIM_LIB_BOT								= "Animations/BotAnimation";
	public const string ANIM_CLIP_BOT_IDLE						= "WalkDownRight";
	public const string ANIM_CLIP_BOT_WALK_DOWN_RIGHT				= "WalkDownRight";
	public const string ANIM_CLIP_BOT_WALK_UP_LEFT				= "WalkUpLeft";

	public const string ANIM_LIB_BUTTERFLY						= "Animations/ButterflyAnimation";
	public const string ANIM_CLIP_BUTTERFLY_IDLE					= "FlyDownLeft";
	public const string ANIM_CLIP_BUTTERFLY_FLY_DOWN_LEFT			= "FlyDownLeft";
	public const string ANIM_CLIP_BUTTERFLY_FLY_UP_RIGHT			= "FlyUpRight";

	/// <summary>
	/// Copter pairs a down-left clip with an up-left clip, unlike every other type, which pairs
	/// opposite horizontal directions.
	/// </summary>
	public const string ANIM_LIB_COPTER							= "Animations/CopterAnimation";
	public const string ANIM_CLIP_COPTER_IDLE						= "FlyDownLeft";
	public const string ANIM_CLIP_COPTER_FLY_DOWN_LEFT			= "FlyDownLeft";
	public const string ANIM_CLIP_COPTER_FLY_UP_LEFT				= "FlyUpLeft";

	/// <summary>
	/// Dog and Wolf keep a separate Idle clip like the peasants and Gentleman.
	/// </summary>
	public const string ANIM_LIB_DOG								= "Animations/DogAnimation";
	public const string ANIM_CLIP_DOG_IDLE						= "Idle";
	public const string ANIM_CLIP_DOG_WALK_DOWN_LEFT				= "WalkDownLeft";
	public const string ANIM_CLIP_DOG_WALK_UP_RIGHT				= "WalkUpRight";

	public const string ANIM_LIB_EAGLE							= "Animations/EagleAnimation";
	public const string ANIM_CLIP_EAGLE_IDLE						= "FlyDownLeft";
	public const string ANIM_CLIP_EAGLE_FLY_DOWN_LEFT				= "FlyDownLeft";
	public const string ANIM_CLIP_EAGLE_FLY_UP_RIGHT				= "FlyUpRight";

	public const string ANIM_LIB_WOLF							= "Animations/WolfAnimation";
	public const string ANIM_CLIP_WOLF_IDLE						= "Idle";
	public const string ANIM_CLIP_WOLF_WALK_DOWN_LEFT				= "WalkDownLeft";
	public const string ANIM_CLIP_WOLF_WALK_UP_RIGHT				= "WalkUpRight";

	/// <summary>
	/// Each entry passes the collection, the library path, the idle clip, then four clip-and-flag
	/// pairs. Most types use up-right/true, down-left/false, down-left/true, up-right/false.
	/// AirShip and Bot invert the flags with their up-left and down-right clips. Copter uses
	/// up-left/false, down-left/false, down-left/true, up-left/true.
	/// </summary>
	public static readonly Dictionary<DenizenType, DenizenAnimation> DENIZEN_ANIMATIONS = new Dictionary<DenizenType, DenizenAnimation>()
	{
		{ DenizenType.FemalePeasant1,	 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_FEMALE_PEASANT_1,		ANIM_CLIP_FEMALE_PEASANT_1_IDLE,	ANIM_CLIP_FEMALE_PEASANT_1_WALK_UP_RIGHT,		true, ANIM_CLIP_FEMALE_PEASANT_1_WALK_DOWN_LEFT,	false, ANIM_CLIP_FEMALE_PEASANT_1_WALK_DOWN_LEFT,	true, ANIM_CLIP_FEMALE_PEASANT_1_WALK_UP_RIGHT,	false) },
		{ DenizenType.FemalePeasant2,	 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_FEMALE_PEASANT_2,		ANIM_CLIP_FEMALE_PEASANT_2_IDLE,	ANIM_CLIP_FEMALE_PEASANT_2_WALK_UP_RIGHT,		true, ANIM_CLIP_FEMALE_PEASANT_2_WALK_DOWN_LEFT,	false, ANIM_CLIP_FEMALE_PEASANT_2_WALK_DOWN_LEFT,	true, ANIM_CLIP_FEMALE_PEASANT_2_WALK_UP_RIGHT,	false) },
		{ DenizenType.FemalePeasant3,	 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_FEMALE_PEASANT_3,		ANIM_CLIP_FEMALE_PEASANT_3_IDLE,	ANIM_CLIP_FEMALE_PEASANT_3_WALK_UP_RIGHT,		true, ANIM_CLIP_FEMALE_PEASANT_3_WALK_DOWN_LEFT,	false, ANIM_CLIP_FEMALE_PEASANT_3_WALK_DOWN_LEFT,	true, ANIM_CLIP_FEMALE_PEASANT_3_WALK_UP_RIGHT,	false) },
		{ DenizenType.MalePeasant1,		 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_MALE_PEASANT_1,			ANIM_CLIP_MALE_PEASANT_1_IDLE,		ANIM_CLIP_MALE_PEASANT_1_WALK_UP_RIGHT,		true, ANIM_CLIP_MALE_PEASANT_1_WALK_DOWN_LEFT,	false, ANIM_CLIP_MALE_PEASANT_1_WALK_DOWN_LEFT,	true, ANIM_CLIP_MALE_PEASANT_1_WALK_UP_RIGHT,	false) },
		{ DenizenType.MalePeasant2,		 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_MALE_PEASANT_2,			ANIM_CLIP_MALE_PEASANT_2_IDLE,		ANIM_CLIP_MALE_PEASANT_2_WALK_UP_RIGHT,		true, ANIM_CLIP_MALE_PEASANT_2_WALK_DOWN_LEFT,	false, ANIM_CLIP_MALE_PEASANT_2_WALK_DOWN_LEFT,	true, ANIM_CLIP_MALE_PEASANT_2_WALK_UP_RIGHT,	false) },
		{ DenizenType.FrostDragon,		 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_FROST_DRAGON,			ANIM_CLIP_FROST_DRAGON_IDLE,		ANIM_CLIP_FROST_DRAGON_FLY_UP_RIGHT,		true, ANIM_CLIP_FROST_DRAGON_FLY_DOWN_LEFT,		false, ANIM_CLIP_FROST_DRAGON_FLY_DOWN_LEFT,		true, ANIM_CLIP_FROST_DRAGON_FLY_UP_RIGHT,		false) },
		{ DenizenType.Gentleman,		 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_GENTLEMAN,				ANIM_CLIP_GENTLEMAN_IDLE,			ANIM_CLIP_GENTLEMAN_WALK_UP_RIGHT,				true, ANIM_CLIP_GENTLEMAN_WALK_DOWN_LEFT,			false, ANIM_CLIP_GENTLEMAN_WALK_DOWN_LEFT,		true, ANIM_CLIP_GENTLEMAN_WALK_UP_RIGHT,		false) },
		{ DenizenType.AirShip,			 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_AIR_SHIP,				ANIM_CLIP_AIR_SHIP_IDLE,			ANIM_CLIP_AIR_SHIP_FLY_UP_LEFT,					false, ANIM_CLIP_AIR_SHIP_FLY_DOWN_RIGHT,			true, ANIM_CLIP_AIR_SHIP_FLY_DOWN_RIGHT,		false, ANIM_CLIP_AIR_SHIP_FLY_UP_LEFT,			true) },
		{ DenizenType.Bird,				 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_BIRD,					ANIM_CLIP_BIRD_IDLE,				ANIM_CLIP_BIRD_FLY_UP_RIGHT,					true, ANIM_CLIP_BIRD_FLY_DOWN_LEFT,				false, ANIM_CLIP_BIRD_FLY_DOWN_LEFT,				true, ANIM_CLIP_BIRD_FLY_UP_RIGHT,				false) },
		{ DenizenType.Bot,				 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_BOT,						ANIM_CLIP_BOT_IDLE,					ANIM_CLIP_BOT_WALK_UP_LEFT,						false, ANIM_CLIP_BOT_WALK_DOWN_RIGHT,				true, ANIM_CLIP_BOT_WALK_DOWN_RIGHT,				false, ANIM_CLIP_BOT_WALK_UP_LEFT,				true) },
		{ DenizenType.Butterfly,		 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_BUTTERFLY,				ANIM_CLIP_BUTTERFLY_IDLE,			ANIM_CLIP_BUTTERFLY_FLY_UP_RIGHT,				true, ANIM_CLIP_BUTTERFLY_FLY_DOWN_LEFT,			false, ANIM_CLIP_BUTTERFLY_FLY_DOWN_LEFT,			true, ANIM_CLIP_BUTTERFLY_FLY_UP_RIGHT,			false) },
		{ DenizenType.Copter,			 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_COPTER,					ANIM_CLIP_COPTER_IDLE,				ANIM_CLIP_COPTER_FLY_UP_LEFT,					false, ANIM_CLIP_COPTER_FLY_DOWN_LEFT,				false, ANIM_CLIP_COPTER_FLY_DOWN_LEFT,				true, ANIM_CLIP_COPTER_FLY_UP_LEFT,				true) },
		{ DenizenType.Dog,				 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_DOG,						ANIM_CLIP_DOG_IDLE,					ANIM_CLIP_DOG_WALK_UP_RIGHT,					true, ANIM_CLIP_DOG_WALK_DOWN_LEFT,				false, ANIM_CLIP_DOG_WALK_DOWN_LEFT,				true, ANIM_CLIP_DOG_WALK_UP_RIGHT,				false) },
		{ DenizenType.Eagle,			 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_EAGLE,					ANIM_CLIP_EAGLE_IDLE,				ANIM_CLIP_EAGLE_FLY_UP_RIGHT,					true, ANIM_CLIP_EAGLE_FLY_DOWN_LEFT,				false, ANIM_CLIP_EAGLE_FLY_DOWN_LEFT,				true, ANIM_CLIP_EAGLE_FLY_UP_RIGHT,				false) },
		{ DenizenType.Wolf,				 new DenizenAnimation(DENIZEN_COLLECTION, ANIM_LIB_WOLF,					ANIM_CLIP_WOLF_IDLE,				ANIM_CLIP_WOLF_WALK_UP_RIGHT,					true, ANIM_CLIP_WOLF_WALK_DOWN_LEFT,				false, ANIM_CLIP_WOLF_WALK_DOWN_LEFT,				true, ANIM_CLIP_WOLF_WALK_UP_RIGHT,				false) }
	};
	
	/// <summary>
	/// Built from DENIZEN_ANIMATIONS, so it must stay below that field in textual order. Each
	/// Resources.Load runs once during static initialization, on the first use of kDenizen, and
	/// returns null for a path with no matching asset.
	/// </summary>
	public static readonly Dictionary<DenizenType, tk2dSpriteAnimation> DENIZEN_ANIMATION_LIBRARIES = new Dictionary<DenizenType, tk2dSpriteAnimation>()
	{
		{ DenizenType.FemalePeasant1,	UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.FemalePeasant1].animationLibrary) },
		{ DenizenType.FemalePeasant2,	UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.FemalePeasant2].animationLibrary) },
		{ DenizenType.FemalePeasant3,	UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.FemalePeasant3].animationLibrary) },
		{ DenizenType.MalePeasant1,		UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.MalePeasant1].animationLibrary) },
		{ DenizenType.MalePeasant2,		UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.MalePeasant2].animationLibrary) },
		{ DenizenType.FrostDragon,		UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.FrostDragon].animationLibrary) },
		{ DenizenType.Gentleman,		UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Gentleman].animationLibrary) },
		{ DenizenType.AirShip,			UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.AirShip].animationLibrary) },
		{ DenizenType.Bird,				UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Bird].animationLibrary) },
		{ DenizenType.Bot,				UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Bot].animationLibrary) },
		{ DenizenType.Butterfly,		UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Butterfly].animationLibrary) },
		{ DenizenType.Copter,			UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Copter].animationLibrary) },
		{ DenizenType.Dog,				UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Dog].animationLibrary) },
		{ DenizenType.Eagle,			UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Eagle].animationLibrary) },
		{ DenizenType.Wolf,				UnityEngine.Resources.Load<tk2dSpriteAnimation>(DENIZEN_ANIMATIONS[DenizenType.Wolf].animationLibrary) }
	};
}
