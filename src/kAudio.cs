/// <summary>
/// String names for background playlists, sound groups and single sound variations, plus a few
/// timing values for the intro story and the tutorial. Playlist names are grouped per screen,
/// GROUP_ names name groups of sounds, and VARIATION_ names name single variations.
/// VARIATION_INTRO_SCREENS gathers the six intro screen variations in numeric order. Because these
/// are const, their values are copied into each use at compile time, so a changed value reaches
/// only code that is rebuilt against it.
/// </summary>
public static class kAudio
{
	// Playlist groupings
	public const string PLAYLIST_CONTROLLER_BGM = "PlaylistController";

	/// <summary>
	/// The value, not the identifier, is the name that counts, and the two can differ:
	/// PLAYLIST_ITEM_PACK holds ItemPacks.
	/// </summary>
	public const string PLAYLIST_ALTAR = "Altar";
	public const string PLAYLIST_BATTLE = "Battle";
	public const string PLAYLIST_ISOMAP = "Isomap";
	public const string PLAYLIST_LOADING = "Loading";
	public const string PLAYLIST_QUEST = "Quest";
	public const string PLAYLIST_RAID = "Raid";
    public const string PLAYLIST_LEADERBOARDS = "Leaderboards";
    public const string PLAYLIST_ALLIANCES = "Alliances";
    public const string PLAYLIST_ITEM_PACK = "ItemPacks";

    // SFX groupings
    public const string GROUP_BATTLE_HIT = "BattleHit";
    /// <summary>
    /// Most battle sounds come in pairs with an Echo counterpart whose value is the base name plus
    /// Echo, as with BattleHit and BattleHitEcho.
    /// </summary>
    public const string GROUP_BATTLE_HIT_ECHO = "BattleHitEcho";
    public const string GROUP_BATTLE_LOSS = "BattleLoss";
    public const string GROUP_BATTLE_SKILL = "BattleSkill";
    public const string GROUP_BATTLE_SKILL_PROC = "BattleSkillProc";
    public const string GROUP_BATTLE_WIN = "BattleWin";
    public const string GROUP_BATTLE_ARMY_SLASH = "BattleArmySlash";
    public const string GROUP_BATTLE_ARMY_SLASH_ECHO = "BattleArmySlashEcho";
    public const string GROUP_BATTLE_DEFEND = "BattleDefend";
    public const string GROUP_BATTLE_DEFEND_ECHO = "BattleDefendEcho";

    /// <summary>
    /// The battle card swoosh is a separate group from GROUP_CARD_SWOOSH below.
    /// </summary>
    public const string GROUP_BATTLE_CARD_SWOOSH = "BattleCardSwoosh";
    public const string GROUP_BATTLE_HERO_SLASHES = "BattleHeroSlashes";
    /// <summary>
    /// There is one hero slash variation for each of arcane, fire, strength and ice, and each has
    /// an Echo variation further down.
    /// </summary>
    public const string VARIATION_BATTLE_SLASH_ARCANE = "HeroArcaneSlash";
    public const string VARIATION_BATTLE_SLASH_FIRE = "HeroFireSlash";
    public const string VARIATION_BATTLE_SLASH_STRENGTH = "HeroStrengthSlash";
    public const string VARIATION_BATTLE_SLASH_ICE = "HeroIceSlash";
    public const string VARIATION_BATTLE_SLASH_ARCANE_ECHO = "HeroArcaneSlashEcho";
    public const string VARIATION_BATTLE_SLASH_FIRE_ECHO = "HeroFireSlashEcho";
    public const string VARIATION_BATTLE_SLASH_STRENGTH_ECHO = "HeroStrengthSlashEcho";
    public const string VARIATION_BATTLE_SLASH_ICE_ECHO = "HeroIceSlashEcho";

    public const string GROUP_BUTTON_PRESS = "ButtonPress";
    public const string GROUP_BUY_SOLDIER = "BuySoldier";
    public const string GROUP_CARD_SWOOSH = "CardSwoosh";
    public const string GROUP_CHAMPION_SELECTION = "ChampionSelection";
    public const string GROUP_COINS = "Coins";
    public const string GROUP_DAILY_BONUS = "DailyBonus";
    public const string GROUP_DO_QUEST = "DoQuest";

    /// <summary>
    /// Enhancement and evolution each have a pair of step groups, with names ending in 1 and 2.
    /// </summary>
    public const string GROUP_ENHANCEMENT = "Enhancement";
    public const string GROUP_ENHANCE_STEP_1 = "EnhanceStep1";
    public const string GROUP_ENHANCE_STEP_2 = "EnhanceStep2";

    public const string GROUP_EVOLUTION_RESULT = "EvolutionResult";

    public const string GROUP_EVOLVE_STEP_1 = "EvolveStep1";
    public const string GROUP_EVOLVE_STEP_2 = "EvolveStep2";

    public const string GROUP_FARMING = "Farming";
    public const string GROUP_FOOTSTEPS = "Footsteps";
    public const string GROUP_GIFT_SENT = "GiftSent";
    public const string GROUP_INTRO_STORY = "IntroStory";
    public const string GROUP_MAIL_SENT = "MailSent";
    public const string GROUP_MISSION_MASTERED = "MissionMastered";
    public const string GROUP_NOTIFICATION = "Notification";
    public const string GROUP_OPEN_GIFT = "OpenGift";
    public const string GROUP_POTION_DRINK = "PotionDrink";
    public const string GROUP_QUEST_ATTEMPT = "QuestAttempt";

    public const string GROUP_QUEST_CHEST_FALL = "QuestChestFall";
    public const string GROUP_QUEST_CHEST_DROP = "QuestChestDrop";
    public const string GROUP_QUEST_COIN_BAG = "QuestCoinBag";
    public const string GROUP_QUEST_GET_HERO = "QuestGetHero";

    public const string GROUP_REVIVE_FARM = "ReviveFarm";

    /// <summary>
    /// The identifier is spelled SUMMMON while its value is Summon; callers must use the identifier
    /// exactly as written.
    /// </summary>
    public const string GROUP_SUMMMON = "Summon";

    public const string GROUP_USER_LEVEL_UP = "UserLevelUp";
    public const string GROUP_VAULT_TRANSACTION = "VaultTransaction";
    public const string GROUP_GOAL_COMPLETION = "GoalComplete";
    public const string GROUP_ANNOUNCEMENT = "Announcement";

    public const string GROUP_HUB_COMPLETION = "HubCompletion";
    public const string GROUP_HUB_COMPLETION_REWARD_GEMS = "HubCompletionRewardGems";
    public const string GROUP_HUB_COMPLETION_REWARD_ITEM = "HubCompletionRewardItem";

    // Story sound grouping/variations
    public static string[] VARIATION_INTRO_SCREENS = new string[]{
        VARIATION_INTRO_SCREEN_1,
        VARIATION_INTRO_SCREEN_2,
        VARIATION_INTRO_SCREEN_3,
        VARIATION_INTRO_SCREEN_4,
        VARIATION_INTRO_SCREEN_5,
        VARIATION_INTRO_SCREEN_6
    };

    // Summon Overlay sound groupings
    public const string GROUP_SUMMON_AMBIENCE = "SummonAmbience";
    /// <summary>
    /// Summon overlay values begin with Summon but do not always follow the identifier's word
    /// order: GROUP_SUMMON_CHEST_OPEN holds SummonOpenChest.
    /// </summary>
    public const string GROUP_SUMMON_CHEST_OPEN = "SummonOpenChest";
    public const string GROUP_SUMMON_SLIDE_IN = "SummonSlideIn";
    public const string GROUP_SUMMON_CARD_ABSORB = "SummonCardAbsorb";
    public const string GROUP_SUMMON_CARD_DETAIL_OPEN = "SummonCardDetailOpen";
    public const string GROUP_SUMMON_CHEST_CLICK = "SummonChestClick";

    // blob
    public const string GROUP_BLOB = "Blob";

    // Alliances
    public const string GROUP_ALLIACNE_JOINED = "AllianceJoined";

    // Individual sound variations (EXCEPT battle ones, see below)
    public const string VARIATION_INTRO_SCREEN_1 = "IntroScreen1";
    /// <summary>
    /// Intro screen variations 1 to 6 are the ones listed in VARIATION_INTRO_SCREENS, in order, so
    /// index 0 is IntroScreen1 and index 5 is IntroScreen6. Const values are fixed at compile time,
    /// so the array can name them before they are declared.
    /// </summary>
    public const string VARIATION_INTRO_SCREEN_2 = "IntroScreen2";
    public const string VARIATION_INTRO_SCREEN_3 = "IntroScreen3";
    public const string VARIATION_INTRO_SCREEN_4 = "IntroScreen4";
    public const string VARIATION_INTRO_SCREEN_5 = "IntroScreen5";
    public const string VARIATION_INTRO_SCREEN_6 = "IntroScreen6";

    /// <summary>
    /// Variations named after tutorial steps; the list continues past the blank line with the
    /// quest, altar and battle steps.
    /// </summary>
    public const string VARIATION_TUTORIAL_ASSISTANT_INTRO = "TutorialAssistantIntro";
    public const string VARIATION_TUTORIAL_WAR_IS_COMING = "TutorialWarIsComing";
    public const string VARIATION_TUTORIAL_PLANT_CROP = "TutorialPlantCrop";
    public const string VARIATION_TUTORIAL_CROP_PLANTED = "TutorialCropPlanted";
    public const string VARIATION_TUTORIAL_COLLECT_COINS = "TutorialCollectCoins";
    public const string VARIATION_TUTORIAL_SELECT_SOLDIER = "TutorialSelectSoldier";
    public const string VARIATION_TUTORIAL_SELECT_WEAPON = "TutorialSelectWeapon";

    public const string VARIATION_TUTORIAL_SELECT_QUEST = "TutorialSelectQuest";
    public const string VARIATION_TUTORIAL_GO_TO_ALTAR = "TutorialGoToAltar";
    public const string VARIATION_TUTORIAL_ASSIGN_CHAMPION = "TutorialAssignChampion";
    public const string VARIATION_TUTORIAL_CLOSE_ALTAR = "TutorialCloseAltar";
    public const string VARIATION_TUTORIAL_ATTACK = "TutorialAttack";
    public const string VARIATION_TUTORIAL_SCOUT = "TutorialScout";
    public const string VARIATION_TUTORIAL_BATTLE = "TutorialBattle";
    public const string VARIATION_TUTORIAL_BATTLE_COMPLETE = "TutorialBattleComplete";

    // hero skill effects
    public const string VARIATION_BATTLE_SKILL_BLADE_FURY = "BattleBladeFury";
    /// <summary>
    /// The identifiers keep SKILL, but the values drop it: VARIATION_BATTLE_SKILL_BLADE_FURY holds
    /// BattleBladeFury.
    /// </summary>
    public const string VARIATION_BATTLE_SKILL_BUFF_PROC = "BattleBuffProc";
    public const string VARIATION_BATTLE_SKILL_CRIPPLE = "BattleCripple";
    public const string VARIATION_BATTLE_SKILL_FATAL_WIND = "BattleFatalWind";
    public const string VARIATION_BATTLE_SKILL_FIRE_LUST = "BattleFireLust";
    public const string VARIATION_BATTLE_SKILL_FIRE_STRIKE = "BattleFireStrike";
    public const string VARIATION_BATTLE_SKILL_FROST_BITE = "BattleFrostBite";
    public const string VARIATION_BATTLE_SKILL_HEALING_WAVE = "BattleHealingWave";
    public const string VARIATION_BATTLE_SKILL_HELL_FIRE = "BattleHellFire";
    public const string VARIATION_BATTLE_SKILL_HEROIC_STRIKE = "BattleHeroicStrike";
    public const string VARIATION_BATTLE_SKILL_ICE_STORM = "BattleIceStorm";
    public const string VARIATION_BATTLE_SKILL_LIFE_STEAL = "BattleLifeSteal";
    /// <summary>
    /// Holds the same string as GROUP_BATTLE_SKILL_PROC.
    /// </summary>
    public const string VARIATION_BATTLE_SKILL_PROC = "BattleSkillProc";

    // Story screen delays
    public const float INTRO_STORY_AUDIO_START_DELAY = 0.5f;
    /// <summary>
    /// Both intro story delays are 0.5, but they are separate constants, so either can change
    /// without the other.
    /// </summary>
    public const float INTRO_STORY_AUDIO_END_DELAY = 0.5f;

    // tutorial sound time delays
    public const float TUTORIAL_AUDIO_START_DELAY = 0.5f;
    /// <summary>
    /// The tutorial start delay of 0.5 and length of 5.0 are floats; this class states no unit for
    /// them.
    /// </summary>
    public const float TUTORIAL_AUDIO_LENGTH = 5.0f;
}
