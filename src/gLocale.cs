/*
 * Gathers, in one static class, the string keys the program uses to name its pieces of text, along
 * with a file name, two standalone values, three ordered tip lists and a table from language value
 * to column number. Most keys are const strings whose value repeats the identifier, so the name
 * seen in code is also the exact string that has to appear wherever the key is matched.
 * KEY_RAIDS_TIP, KEY_ENHANCEMENT_TIP and KEY_EVOLUTION_TIP copy numbered keys into arrays so a
 * caller can reach one by index. LANG_COLUMNS turns a Gateway_Login language value into a column
 * position. No methods run here; apart from the type initializer that builds those four
 * collections, nothing depends on call order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// As a static class it cannot be instantiated or subclassed, and every member is read as
/// gLocale.NAME. Reading a const member does not run the type initializer, because the compiler
/// copies the value into the caller. The three arrays and the dictionary are built by the type
/// initializer no later than the first read of one of those static fields.
/// </summary>
public static class gLocale 
{
	/// <summary>
	/// A bare name with no folder or extension, so any path or file type has to be added by
	/// whatever code reads it. Ordinary string equality is case-sensitive, so Localization and
	/// localization count as different names.
	/// </summary>
	public const string LOCALIZATION_FILE_NAME = "Localization";
	/// <summary>
	/// As a const int, its value 1 is copied into each place that reads it at compile time rather
	/// than fetched from this class at run time. After a change, every assembly that reads it has
	/// to be rebuilt to see the new number. Nothing in this class applies it.
	/// </summary>
	public const int LANG_FONT_SIZE_OFFSET = 1;
	/// <summary>
	/// A single hyphen; unlike the key constants, its value does not repeat its identifier. Code
	/// that tests a cell against it keeps working after the character changes only if it compares
	/// with this constant rather than a literal hyphen.
	/// </summary>
	public const string EMPTY_CELL = "-";

	/// <summary>
	/// Each of the 41 FMT_ constants from here to FMT_RANK holds its own identifier as its value,
	/// so FMT_NAME is the string FMT_NAME. Renaming an identifier with a refactoring tool changes
	/// only the code name. The string stays the same unless the literal is edited too, and it is
	/// the literal that has to match.
	/// </summary>
	public const string FMT_NAME = "FMT_NAME";
	public const string FMT_GOLD = "FMT_GOLD";
	public const string FMT_STARS = "FMT_STARS";
	public const string FMT_GEMS = "FMT_GEMS";
	public const string FMT_EXP = "FMT_EXP";
	/// <summary>
	/// The time units in this run are FMT_MONTH, FMT_DAYS, FMT_HOURS, FMT_HOUR, FMT_MINUTES and
	/// FMT_SECONDS. Only hours come in both a plural and a singular form here, so there is no
	/// FMT_DAY or FMT_MINUTE for a caller to choose.
	/// </summary>
	public const string FMT_MONTH = "FMT_MONTH";
	public const string FMT_DAYS = "FMT_DAYS";
	public const string FMT_HOURS = "FMT_HOURS";
	public const string FMT_HOUR = "FMT_HOUR";
	public const string FMT_MINUTES = "FMT_MINUTES";
	public const string FMT_SECONDS = "FMT_SECONDS";
	/// <summary>
	/// FMT_GIFTS and FMT_SUPPLIES are separate strings, following the split between gift and supply
	/// keys further down, such as KEY_GIFT_FROM beside KEY_SUPPLY_FROM.
	/// </summary>
	public const string FMT_GIFTS = "FMT_GIFTS";
	public const string FMT_SUPPLIES = "FMT_SUPPLIES";
	/// <summary>
	/// FMT_UNLOCK_LEVEL and FMT_LEVEL are distinct keys, and a lookup by one never finds text
	/// stored under the other because the strings differ. KEY_LEVEL, KEY_LEVEL_COLON and
	/// KEY_UNLOCK_AT_LEVEL elsewhere are further separate strings built around the same word.
	/// </summary>
	public const string FMT_UNLOCK_LEVEL = "FMT_UNLOCK_LEVEL";
	public const string FMT_LEVEL = "FMT_LEVEL";
	public const string FMT_ITEM_COUNT = "FMT_ITEM_COUNT";
	public const string FMT_SKILL_POINTS = "FMT_SKILL_POINTS";
	/// <summary>
	/// The lower and upper player-name limits are two keys, not numbers; no length bound is defined
	/// anywhere in this class. KEY_PLAYERNAME_CHARACTER_LIMIT in the account group is yet another
	/// separate string.
	/// </summary>
	public const string FMT_PLAYERNAME_LOWER_LIMIT = "FMT_PLAYERNAME_LOWER_LIMIT";
	public const string FMT_PLAYERNAME_UPPER_LIMIT = "FMT_PLAYERNAME_UPPER_LIMIT";
	public const string FMT_MINIMUM_REPUTAION = "FMT_MINIMUM_REPUTAION";
	public const string FMT_QUANTITY = "FMT_QUANTITY";
	/// <summary>
	/// FMT_CURRENT_REP, FMT_REP_CAP and FMT_REP_GRADE sit beside KEY_CURRENT_REP and
	/// KEY_REPUTATION_GRADE further down. The FMT_ and KEY_ prefixes make them different strings,
	/// so one cannot stand in for the other.
	/// </summary>
	public const string FMT_CURRENT_REP = "FMT_CURRENT_REP";
	public const string FMT_REP_CAP = "FMT_REP_CAP";
	public const string FMT_REP_GRADE = "FMT_REP_GRADE";
	public const string FMT_TIMER = "FMT_TIMER";
	public const string FMT_HERO_NAME = "FMT_HERO_NAME";
	public const string FMT_AMOUNT = "FMT_AMOUNT";
	public const string FMT_PURCHASED_ITEM = "FMT_PURCHASED_ITEM";
	public const string FMT_NUMBER = "FMT_NUMBER";
	public const string FMT_COLOR = "FMT_COLOR";
	public const string FMT_RARITY = "FMT_RARITY";
	public const string FMT_SKILL_NAME = "FMT_SKILL_NAME";
	/// <summary>
	/// FMT_HERO_SLOT and FMT_HERO_SLOT_S differ only by the _S suffix, the same pattern the slot
	/// keys such as KEY_LEFT_HAND and KEY_LEFT_HAND_S follow later. Each suffixed form is its own
	/// entry and has to exist in its own right.
	/// </summary>
	public const string FMT_HERO_SLOT = "FMT_HERO_SLOT";
	public const string FMT_HERO_SLOT_S = "FMT_HERO_SLOT_S";
	public const string FMT_HERO_SKILL = "FMT_HERO_SKILL";
	public const string FMT_PERCENT_NUMBER = "FMT_PERCENT_NUMBER";
	public const string FMT_TURN_COUNT = "FMT_TURN_COUNT";
	/// <summary>
	/// FMT_MIN and FMT_MAX form a pair. KEY_MIN and KEY_MAX further down are separate strings with
	/// the KEY_ prefix, and KEY_MIN sits among the time words, so the exact constant should be
	/// checked before one is reused for the other.
	/// </summary>
	public const string FMT_MIN = "FMT_MIN";
	public const string FMT_MAX = "FMT_MAX";
	/// <summary>
	/// FMT_RANK and KEY_RANK in the championship group share a word but are different strings.
	/// FMT_POSITION has no KEY_ counterpart in this class.
	/// </summary>
	public const string FMT_POSITION = "FMT_POSITION";
	public const string FMT_RANK = "FMT_RANK";

	/// <summary>
	/// Battle-result keys come in won/lose pairs, one pair for the army and one for the hero, with
	/// KEY_BATTLE_LOG_START and KEY_HERO_CHARGES standing alone. Nothing here chooses between WON
	/// and LOSE; the caller picks the key from a result it already holds.
	/// </summary>
	public const string KEY_BATTLE_LOG_START 							= "KEY_BATTLE_LOG_START";
	public const string KEY_AMRY_ATTACK_WON 							= "KEY_AMRY_ATTACK_WON";
	public const string KEY_AMRY_ATTACK_LOSE 							= "KEY_AMRY_ATTACK_LOSE";
	public const string KEY_HERO_CHARGES 								= "KEY_HERO_CHARGES";
	public const string KEY_HERO_ATTACK_WON 							= "KEY_HERO_ATTACK_WON";
	public const string KEY_HERO_ATTACK_LOSE 							= "KEY_HERO_ATTACK_LOSE";

	/// <summary>
	/// From here through KEY_BLADEFURY_DESC_ENEMY every key ends in _YOUR or _ENEMY, so whoever
	/// picks one must know whose skill fired. The two KEY_SKILL_PROC_ keys head the block, then 20
	/// skills follow with one pair each, 42 keys in all before the two _APPLY entries.
	/// </summary>
	public const string KEY_SKILL_PROC_YOUR 							= "KEY_SKILL_PROC_YOUR";
	public const string KEY_SKILL_PROC_ENEMY 							= "KEY_SKILL_PROC_ENEMY";
	/// <summary>
	/// Each skill in this block has both a _DESC_YOUR and a _DESC_ENEMY key. Adding a skill means
	/// declaring both halves, since a caller choosing by side needs the one for each side.
	/// </summary>
	public const string KEY_FIRESTRIKE_DESC_YOUR 						= "KEY_FIRESTRIKE_DESC_YOUR";
	public const string KEY_FIRESTRIKE_DESC_ENEMY 						= "KEY_FIRESTRIKE_DESC_ENEMY";
	public const string KEY_FLAMINGWEAPONS_DESC_YOUR 					= "KEY_FLAMINGWEAPONS_DESC_YOUR";
	public const string KEY_FLAMINGWEAPONS_DESC_ENEMY 					= "KEY_FLAMINGWEAPONS_DESC_ENEMY";
	public const string KEY_BURNINGTOUCH_DESC_YOUR 						= "KEY_BURNINGTOUCH_DESC_YOUR";
	public const string KEY_BURNINGTOUCH_DESC_ENEMY 					= "KEY_BURNINGTOUCH_DESC_ENEMY";
	public const string KEY_FIRELUST_DESC_YOUR 							= "KEY_FIRELUST_DESC_YOUR";
	public const string KEY_FIRELUST_DESC_ENEMY 						= "KEY_FIRELUST_DESC_ENEMY";
	public const string KEY_HELLFIRE_DESC_YOUR 							= "KEY_HELLFIRE_DESC_YOUR";
	public const string KEY_HELLFIRE_DESC_ENEMY 						= "KEY_HELLFIRE_DESC_ENEMY";
	public const string KEY_FROSTARMOR_DESC_YOUR 						= "KEY_FROSTARMOR_DESC_YOUR";
	public const string KEY_FROSTARMOR_DESC_ENEMY 						= "KEY_FROSTARMOR_DESC_ENEMY";
	public const string KEY_FROSTSHIELD_DESC_YOUR 						= "KEY_FROSTSHIELD_DESC_YOUR";
	public const string KEY_FROSTSHIELD_DESC_ENEMY 						= "KEY_FROSTSHIELD_DESC_ENEMY";
	public const string KEY_FROSTFRENZY_DESC_YOUR 						= "KEY_FROSTFRENZY_DESC_YOUR";
	public const string KEY_FROSTFRENZY_DESC_ENEMY 						= "KEY_FROSTFRENZY_DESC_ENEMY";
	public const string KEY_ICESTORM_DESC_YOUR 							= "KEY_ICESTORM_DESC_YOUR";
	public const string KEY_ICESTORM_DESC_ENEMY 						= "KEY_ICESTORM_DESC_ENEMY";
	public const string KEY_FROSTBITE_DESC_YOUR 						= "KEY_FROSTBITE_DESC_YOUR";
	public const string KEY_FROSTBITE_DESC_ENEMY 						= "KEY_FROSTBITE_DESC_ENEMY";
	public const string KEY_FEAR_DESC_YOUR 								= "KEY_FEAR_DESC_YOUR";
	public const string KEY_FEAR_DESC_ENEMY 							= "KEY_FEAR_DESC_ENEMY";
	public const string KEY_SHADOWWORD_DESC_YOUR 						= "KEY_SHADOWWORD_DESC_YOUR";
	public const string KEY_SHADOWWORD_DESC_ENEMY 						= "KEY_SHADOWWORD_DESC_ENEMY";
	public const string KEY_CRIPPLE_DESC_YOUR 							= "KEY_CRIPPLE_DESC_YOUR";
	public const string KEY_CRIPPLE_DESC_ENEMY 							= "KEY_CRIPPLE_DESC_ENEMY";
	public const string KEY_LIFESTEAL_DESC_YOUR 						= "KEY_LIFESTEAL_DESC_YOUR";
	public const string KEY_LIFESTEAL_DESC_ENEMY 						= "KEY_LIFESTEAL_DESC_ENEMY";
	public const string KEY_FATALWIND_DESC_YOUR 						= "KEY_FATALWIND_DESC_YOUR";
	public const string KEY_FATALWIND_DESC_ENEMY 						= "KEY_FATALWIND_DESC_ENEMY";
	public const string KEY_HEROICSTRIKE_DESC_YOUR 						= "KEY_HEROICSTRIKE_DESC_YOUR";
	public const string KEY_HEROICSTRIKE_DESC_ENEMY 					= "KEY_HEROICSTRIKE_DESC_ENEMY";
	public const string KEY_BATTLESHOUT_DESC_YOUR 						= "KEY_BATTLESHOUT_DESC_YOUR";
	public const string KEY_BATTLESHOUT_DESC_ENEMY 						= "KEY_BATTLESHOUT_DESC_ENEMY";
	public const string KEY_HEALINGWAVE_DESC_YOUR 						= "KEY_HEALINGWAVE_DESC_YOUR";
	public const string KEY_HEALINGWAVE_DESC_ENEMY 						= "KEY_HEALINGWAVE_DESC_ENEMY";
	public const string KEY_HEROESCALL_DESC_YOUR 						= "KEY_HEROESCALL_DESC_YOUR";
	public const string KEY_HEROESCALL_DESC_ENEMY 						= "KEY_HEROESCALL_DESC_ENEMY";
	public const string KEY_BLADEFURY_DESC_YOUR 						= "KEY_BLADEFURY_DESC_YOUR";
	public const string KEY_BLADEFURY_DESC_ENEMY 						= "KEY_BLADEFURY_DESC_ENEMY";	
	/// <summary>
	/// Only BURNINGTOUCH and SHADOWWORD have an _APPLY key. The other 18 skills in the block above
	/// have none, so there is no constant here for an apply message about them.
	/// </summary>
	public const string KEY_BURNINGTOUCH_APPLY 							= "KEY_BURNINGTOUCH_APPLY";
	public const string KEY_SHADOWWORD_APPLY 							= "KEY_SHADOWWORD_APPLY";

	/// <summary>
	/// KEY_ITEM_PACK and KEY_PACK are separate entries. The time words that follow come in plural
	/// and singular pairs, DAYS/DAY, HOURS/HOUR, MINS/MIN and SECONDS/SECOND, and picking a form by
	/// count is left to the caller.
	/// </summary>
	public const string KEY_ITEM_PACK 									= "KEY_ITEM_PACK";
	public const string KEY_PACK 										= "KEY_PACK";
	public const string KEY_DAYS 										= "KEY_DAYS";
	public const string KEY_DAY 										= "KEY_DAY";
	public const string KEY_HOURS 										= "KEY_HOURS";
	public const string KEY_HOUR 										= "KEY_HOUR";
	/// <summary>
	/// KEY_MINS and KEY_MIN are two of three minute keys; KEY_MINUTE, in the common-button group,
	/// is the third. None of them is the same string as FMT_MIN or FMT_MINUTES.
	/// </summary>
	public const string KEY_MINS 										= "KEY_MINS";
	public const string KEY_MIN 										= "KEY_MIN";
	public const string KEY_SECONDS 									= "KEY_SECONDS";
	public const string KEY_SECOND 										= "KEY_SECOND";
	public const string KEY_LIMITED 									= "KEY_LIMITED";
	/// <summary>
	/// KEY_ITEM_PACK_TIME_EXPIRED is one of several expiry keys. KEY_PACKAGE_EXPIRED and
	/// KEY_EXPIRED in the gifts group are others, each a different string.
	/// </summary>
	public const string KEY_ITEM_PACK_TIME_EXPIRED	 					= "KEY_ITEM_PACK_TIME_EXPIRED";
	public const string KEY_OFFER_PURCHASED	 							= "KEY_OFFER_PURCHASED";
	/// <summary>
	/// Gem and gold keys come in matched pairs: KEY_AMOUNT_GEMS/KEY_AMOUNT_GOLD here and
	/// KEY_PURCHASED_GOLD/KEY_PURCHASED_GEMS below. The caller picks the one for the currency at
	/// hand. KEY_NUMBER_GOLD and KEY_NUMBER_GEMS in the gifts group are yet another pair.
	/// </summary>
	public const string KEY_AMOUNT_GEMS 								= "KEY_AMOUNT_GEMS";
	public const string KEY_AMOUNT_GOLD 								= "KEY_AMOUNT_GOLD";
	public const string KEY_PURCHASE_COMPLETED 							= "KEY_PURCHASE_COMPLETED";
	public const string KEY_PURCHASE_TEXT 								= "KEY_PURCHASE_TEXT";
	public const string KEY_PURCHASED_GOLD 								= "KEY_PURCHASED_GOLD";
	public const string KEY_PURCHASED_GEMS 								= "KEY_PURCHASED_GEMS";

	/// <summary>
	/// The lowercase k_ prefix and a value that is a plain word, not a copy of the identifier, set
	/// this apart from the text keys around it. Anything already saved or looked up under the word
	/// Language would stop matching if the value changed.
	/// </summary>
	public const string k_pref_Lang_Key = "Language"; 
	/// <summary>
	/// KEY_LANG_SELECT here and KEY_SELECT_LANGUAGE in the settings group use the same words in a
	/// different order and are different strings.
	/// </summary>
	public const string KEY_SELECT = "KEY_SELECT";
	public const string KEY_LOADING = "KEY_LOADING";
	public const string KEY_FAILURE = "KEY_FAILURE";
	public const string KEY_LANG_SELECT = "KEY_LANG_SELECT";

	/// <summary>
	/// KEY_ALTAR_OF_HEROES_SMALL is separate from the KEY_ALTAR_OF_HEROES declared with the hero
	/// keys. This class does not derive one from the other; each needs its own entry.
	/// </summary>
	public const string KEY_MARKET 											= "KEY_MARKET";
	public const string KEY_ALTAR_OF_HEROES_SMALL 							= "KEY_ALTAR_OF_HEROES_SMALL";
	public const string KEY_ARMY 											= "KEY_ARMY";
	public const string KEY_BASE 											= "KEY_BASE";
	public const string KEY_GEM_GOLD 										= "KEY_GEM_GOLD";
	public const string KEY_BOOSTS 											= "KEY_BOOSTS";
	public const string KEY_SPECIALS 										= "KEY_SPECIALS";
	public const string KEY_BUILDINGS 										= "KEY_BUILDINGS";
	public const string KEY_DECORE 											= "KEY_DECORE";
	public const string KEY_FLOORS 											= "KEY_FLOORS";
	public const string KEY_EXPANSIONS 										= "KEY_EXPANSIONS";
	public const string KEY_POTIONS 										= "KEY_POTIONS";
	/// <summary>
	/// KEY_LEVEL, KEY_REQUIRES and KEY_OWNED are one-word labels. Colon-ended or longer forms such
	/// as KEY_LEVEL_COLON and KEY_REQUIRES_LEVEL live elsewhere as their own constants.
	/// </summary>
	public const string KEY_LEVEL 											= "KEY_LEVEL";
	public const string KEY_REQUIRES 										= "KEY_REQUIRES";
	public const string KEY_OWNED 											= "KEY_OWNED";
	public const string KEY_CONTAINS 										= "KEY_CONTAINS";
	public const string KEY_MAX 											= "KEY_MAX";
	/// <summary>
	/// Energy and stamina run in parallel through the file. Here each has a pack, a refill-info and
	/// a usage-info key, and later a total, a max, an info title and refill notifications, so a key
	/// added for one often has a counterpart to add for the other.
	/// </summary>
	public const string KEY_ENERGY 											= "KEY_ENERGY";
	public const string KEY_GOLD 											= "KEY_GOLD";
	public const string KEY_STAMINA 										= "KEY_STAMINA";
	/// <summary>
	/// KEY_REP and KEY_DEF are the short forms. KEY_REPUTATION, KEY_DEFENSE and KEY_BASE_DEFENSE in
	/// the stats group are separate longer keys.
	/// </summary>
	public const string KEY_REP 											= "KEY_REP";
	public const string KEY_DEF 											= "KEY_DEF";
	/// <summary>
	/// KEY_PACK_OF_QTY sits beside the two named potion packs. All three are fixed key strings; no
	/// quantity is stored in this class.
	/// </summary>
	public const string KEY_PACK_OF_QTY 									= "KEY_PACK_OF_QTY";
	public const string KEY_PACK_OF_ENERGY_POTIONS 							= "KEY_PACK_OF_ENERGY_POTIONS";
	public const string KEY_PACK_OF_STAMINA_POTIONS							= "KEY_PACK_OF_STAMINA_POTIONS";
	public const string KEY_ENERGY_REFILL_INFO 								= "KEY_ENERGY_REFILL_INFO";
	public const string KEY_STAMINA_REFILL_INFO 							= "KEY_STAMINA_REFILL_INFO";
	public const string KEY_ENERGY_USAGE_INFO 								= "KEY_ENERGY_USAGE_INFO";
	public const string KEY_STAMINA_USAGE_INFO 								= "KEY_STAMINA_USAGE_INFO";

	/// <summary>
	/// KEY_COLLECT, KEY_COLLECT_IN and KEY_COINS_IN share words but are three distinct keys, as are
	/// KEY_DAILY_INCOME here and KEY_INCOME and KEY_INFO_INCOME further down.
	/// </summary>
	public const string KEY_MENU 											= "KEY_MENU";
	public const string KEY_COLLECT 										= "KEY_COLLECT";
	public const string KEY_DAILY_INCOME 									= "KEY_DAILY_INCOME";
	public const string KEY_COINS_IN 										= "KEY_COINS_IN";
	/// <summary>
	/// KEY_HAS_WILTED and KEY_REVIVE_CROP_INSTANTLY belong with the crop keys. The wilted-crop
	/// notification title and body at the end of the class are further separate entries.
	/// </summary>
	public const string KEY_HAS_WILTED 										= "KEY_HAS_WILTED";
	public const string KEY_REVIVE_CROP_INSTANTLY 							= "KEY_REVIVE_CROP_INSTANTLY";
	public const string KEY_HARVEST 										= "KEY_HARVEST";
	public const string KEY_SOLD_OUT 										= "KEY_SOLD_OUT";
	/// <summary>
	/// Shortage keys for gems and gold come in two pairs, GET_MORE_*_NOW and NEED_MORE_*.
	/// KEY_GET_MORE_CRYSTALS_NOW and KEY_NOT_ENOUGH_CRYSTALS in the stats group follow a related
	/// pattern for crystals.
	/// </summary>
	public const string KEY_GET_MORE_GEMS_NOW 								= "KEY_GET_MORE_GEMS_NOW";
	public const string KEY_GET_MORE_GOLD_NOW 								= "KEY_GET_MORE_GOLD_NOW";
	public const string KEY_NEED_MORE_GOLD 									= "KEY_NEED_MORE_GOLD";
	public const string KEY_NEED_MORE_GEMS 									= "KEY_NEED_MORE_GEMS";
	/// <summary>
	/// KEY_OK, KEY_YES, KEY_NO and, in the chat group, KEY_SEND each have a _CAPITALIZED twin. The
	/// twin is a separate table entry; nothing in this class changes letter case, so showing the
	/// other casing means passing the other key.
	/// </summary>
	public const string KEY_OK 												= "KEY_OK";
	public const string KEY_OK_CAPITALIZED 									= "KEY_OK_CAPITALIZED";
	public const string KEY_RETRY 											= "KEY_RETRY";
	public const string KEY_CANCEL 											= "KEY_CANCEL";
	public const string KEY_YES 											= "KEY_YES";
	public const string KEY_NO 												= "KEY_NO";
	public const string KEY_NONE 											= "KEY_NONE";
	public const string KEY_YES_CAPITALIZED 								= "KEY_YES_CAPITALIZED";
	public const string KEY_NO_CAPITALIZED 									= "KEY_NO_CAPITALIZED";
	/// <summary>
	/// KEY_COST here and KEY_COSTS in the stats group differ by one letter and are distinct keys.
	/// KEY_SALE is likewise unrelated to KEY_SELL and KEY_SELL_PRICE.
	/// </summary>
	public const string KEY_COST 											= "KEY_COST";
	public const string KEY_SALE 											= "KEY_SALE";
	public const string KEY_EXP 											= "KEY_EXP";
	public const string KEY_MINUTE 											= "KEY_MINUTE";
	public const string KEY_TIME 											= "KEY_TIME";
	/// <summary>
	/// KEY_PURCHASING is distinct from KEY_PURCHASING_BAR in the progress-bar set further down, so
	/// the right one has to be named explicitly.
	/// </summary>
	public const string KEY_PURCHASING 										= "KEY_PURCHASING";
	/// <summary>
	/// KEY_PURCHASE_FROM_VAULT and KEY_WITHDRAW_FROM_VAULT name the vault in their own text. The
	/// vault's plain labels, KEY_VAULT, KEY_DEPOSIT, KEY_WITHDRAW and KEY_DEPOSIT_FEE, sit in the
	/// next group.
	/// </summary>
	public const string KEY_PURCHASE_FROM_VAULT 							= "KEY_PURCHASE_FROM_VAULT";
	public const string KEY_WITHDRAW_FROM_VAULT 							= "KEY_WITHDRAW_FROM_VAULT";
	public const string KEY_PURCHASE 										= "KEY_PURCHASE";
	public const string KEY_COLLECT_IN 										= "KEY_COLLECT_IN";
	public const string KEY_QUANTITY 										= "KEY_QUANTITY";
	public const string KEY_FORMPLOTS 										= "KEY_FORMPLOTS";

	public const string KEY_BATTLE 											= "KEY_BATTLE";
	public const string KEY_QUESTS 											= "KEY_QUESTS";
	/// <summary>
	/// KEY_SPECIAL_OFFER is a separate string from KEY_SPECIALS in the market group.
	/// </summary>
	public const string KEY_SPECIAL_OFFER 									= "KEY_SPECIAL_OFFER";
	public const string KEY_ITEMS 											= "KEY_ITEMS";
	/// <summary>
	/// Even a single punctuation mark is a key here, the same as KEY_NUMBER_SIGN in the
	/// championship group. Its value is the identifier string, not the mark itself.
	/// </summary>
	public const string KEY_EXCLAMATION_MARK 								= "KEY_EXCLAMATION_MARK";
	public const string KEY_VAULT 											= "KEY_VAULT";
	public const string KEY_VAULTED_GOLD 									= "KEY_VAULTED_GOLD";
	public const string KEY_DEPOSIT 										= "KEY_DEPOSIT";
	public const string KEY_WITHDRAW 										= "KEY_WITHDRAW";
	public const string KEY_DEPOSIT_FEE 									= "KEY_DEPOSIT_FEE";
	public const string KEY_VAULTING_YOUR_GOLD 								= "KEY_VAULTING_YOUR_GOLD";
	/// <summary>
	/// The vault outcome messages include two completion keys, KEY_TRANSACTION_COMPLETED and
	/// KEY_YOUR_TRANSACTION_COMPLETED. KEY_INVALID_TRANSACTION and KEY_ENTER_VALID_AMMOUNT cover
	/// rejected input.
	/// </summary>
	public const string KEY_INVALID_TRANSACTION 							= "KEY_INVALID_TRANSACTION";
	public const string KEY_TRANSACTION_COMPLETED 							= "KEY_TRANSACTION_COMPLETED";
	public const string KEY_ENTER_VALID_AMMOUNT 							= "KEY_ENTER_VALID_AMMOUNT";
	public const string KEY_YOUR_TRANSACTION_COMPLETED 						= "KEY_YOUR_TRANSACTION_COMPLETED";
	public const string KEY_CAN_PURCHASE_FROM_VAULT 						= "KEY_CAN_PURCHASE_FROM_VAULT";
	/// <summary>
	/// War keys. KEY_WAR_COMING_SOON is separate from the general KEY_COMING_SOON in the VIP group,
	/// and KEY_ARMY_SIZE here is separate from KEY_ARMY_SIZE_COLON and KEY_ARMY_SIZE_COUNT in the
	/// stats group.
	/// </summary>
	public const string KEY_WAR 											= "KEY_WAR";
	public const string KEY_ALLIANCE_NAME 									= "KEY_ALLIANCE_NAME";
	public const string KEY_SCOUT 											= "KEY_SCOUT";
	public const string KEY_ARMY_SIZE 										= "KEY_ARMY_SIZE";
	public const string KEY_WAR_COMING_SOON 								= "KEY_WAR_COMING_SOON";
	public const string KEY_NO_OPPONENTS 									= "KEY_NO_OPPONENTS";

	/// <summary>
	/// Inventory and storage keys run in pairs, KEY_INVENTORY/KEY_STORAGE and
	/// KEY_NO_INVENTORY_ITEMS/KEY_NO_STORAGE_ITEMS. KEY_STORAGE_BOTTOM_DESC is declared here while
	/// KEY_INVENTORY_BOTTOM_DESC sits much lower, so related keys have to be found by name, not by
	/// position.
	/// </summary>
	public const string KEY_INVENTORY 										= "KEY_INVENTORY";
	public const string KEY_STORAGE 										= "KEY_STORAGE";
	public const string KEY_NO_INVENTORY_ITEMS 								= "KEY_NO_INVENTORY_ITEMS";
	public const string KEY_NO_STORAGE_ITEMS 								= "KEY_NO_STORAGE_ITEMS";
	public const string KEY_STORAGE_BOTTOM_DESC 							= "KEY_STORAGE_BOTTOM_DESC";
	public const string KEY_GEMS 											= "KEY_GEMS";
	/// <summary>
	/// KEY_BUY and KEY_BUY_BUILDINGS are distinct, as are KEY_BUY_SOLDIERS and KEY_BUY_POTIONS in
	/// the quest group.
	/// </summary>
	public const string KEY_SELL 											= "KEY_SELL";
	public const string KEY_BUY 											= "KEY_BUY";
	public const string KEY_BUY_BUILDINGS 									= "KEY_BUY_BUILDINGS";
	public const string KEY_MEMBERSHIP	 									= "KEY_MEMBERSHIP";

	/// <summary>
	/// KEY_CHARS_BETWEEN and KEY_MIN_CHARS are only keys; any character counts they refer to are
	/// supplied elsewhere, since no numbers are defined here.
	/// </summary>
	public const string KEY_SELECT_SIGIL 									= "KEY_SELECT_SIGIL";
	public const string KEY_ALLIANCE_SIGIL 									= "KEY_ALLIANCE_SIGIL";
	public const string KEY_CHARS_BETWEEN 									= "KEY_CHARS_BETWEEN";
	public const string KEY_MIN_CHARS 										= "KEY_MIN_CHARS";
	/// <summary>
	/// Four keys for the low-reputation message: KEY_LOW_REP, its _DESC and _HINT, and
	/// KEY_CURRENT_REP. KEY_LOW_ARMY_CAP_DESC further down is unrelated.
	/// </summary>
	public const string KEY_LOW_REP 										= "KEY_LOW_REP";
	public const string KEY_LOW_REP_DESC 									= "KEY_LOW_REP_DESC";
	public const string KEY_CURRENT_REP 									= "KEY_CURRENT_REP";
	public const string KEY_LOW_REP_HINT 									= "KEY_LOW_REP_HINT";

	/// <summary>
	/// KEY_DESIGN and KEY_DESIGN_MODE are separate, and KEY_FLOOR here differs from KEY_FLOORS in
	/// the market group and KEY_INFO_FLOOR in the info group.
	/// </summary>
	public const string KEY_SETTINGS 										= "KEY_SETTINGS";
	public const string KEY_DESIGN 											= "KEY_DESIGN";
	public const string KEY_WE_CHAT 										= "KEY_WE_CHAT";
	public const string KEY_LEADERS 										= "KEY_LEADERS";
	public const string KEY_MORE 											= "KEY_MORE";
	public const string KEY_FOR 											= "KEY_FOR";
	public const string KEY_SELL_ITEM_DESC 									= "KEY_SELL_ITEM_DESC";
	public const string KEY_GROUND_TILE 									= "KEY_GROUND_TILE";
	public const string KEY_FLOOR 											= "KEY_FLOOR";
	public const string KEY_DESIGN_MODE 									= "KEY_DESIGN_MODE";

	/// <summary>
	/// KEY_CONGRATS_LEVEL_UP and KEY_CONGRATS_LEVEL_UP2 are two entries. The trailing 2 is part of
	/// the string, not an index into any array.
	/// </summary>
	public const string KEY_CONGRATS_LEVEL_UP 								= "KEY_CONGRATS_LEVEL_UP";
	public const string KEY_ENERGY_REFILLED 								= "KEY_ENERGY_REFILLED";
	public const string KEY_STAMINA_REFILLED 								= "KEY_STAMINA_REFILLED";
	public const string KEY_GAINED_SKILL_POINTS 							= "KEY_GAINED_SKILL_POINTS";
	public const string KEY_SKILL_POINTS_ADVICE 							= "KEY_SKILL_POINTS_ADVICE";
	public const string KEY_SPEND 											= "KEY_SPEND";
	public const string KEY_NEW_ITEMS_UNLOCKED 								= "KEY_NEW_ITEMS_UNLOCKED";
	public const string KEY_CONGRATS_LEVEL_UP2 								= "KEY_CONGRATS_LEVEL_UP2";

	/// <summary>
	/// The only key in its family ending in _0. It is not collected into an array the way the tip
	/// keys are, so it is reached by its constant alone.
	/// </summary>
	public const string KEY_DESFAULT_ALLIANCE_DESC_0 						= "KEY_DESFAULT_ALLIANCE_DESC_0";

	#region RAID TIPS

	/// <summary>
	/// Raid tip keys numbered 1 to 32. The numbering in the strings starts at 1, while the array
	/// below starts at index 0.
	/// </summary>
	public const string KEY_RAIDS_TIPS_1 									= "KEY_RAIDS_TIPS_1";
	public const string KEY_RAIDS_TIPS_2 									= "KEY_RAIDS_TIPS_2";
	public const string KEY_RAIDS_TIPS_3 									= "KEY_RAIDS_TIPS_3";
	public const string KEY_RAIDS_TIPS_4 									= "KEY_RAIDS_TIPS_4";
	public const string KEY_RAIDS_TIPS_5 									= "KEY_RAIDS_TIPS_5";
	public const string KEY_RAIDS_TIPS_6 									= "KEY_RAIDS_TIPS_6";
	public const string KEY_RAIDS_TIPS_7 									= "KEY_RAIDS_TIPS_7";
	public const string KEY_RAIDS_TIPS_8 									= "KEY_RAIDS_TIPS_8";
	public const string KEY_RAIDS_TIPS_9 									= "KEY_RAIDS_TIPS_9";
	public const string KEY_RAIDS_TIPS_10 									= "KEY_RAIDS_TIPS_10";
	public const string KEY_RAIDS_TIPS_11 									= "KEY_RAIDS_TIPS_11";
	public const string KEY_RAIDS_TIPS_12 									= "KEY_RAIDS_TIPS_12";
	public const string KEY_RAIDS_TIPS_13 									= "KEY_RAIDS_TIPS_13";
	public const string KEY_RAIDS_TIPS_14 									= "KEY_RAIDS_TIPS_14";
	public const string KEY_RAIDS_TIPS_15 									= "KEY_RAIDS_TIPS_15";
	public const string KEY_RAIDS_TIPS_16 									= "KEY_RAIDS_TIPS_16";
	public const string KEY_RAIDS_TIPS_17 									= "KEY_RAIDS_TIPS_17";
	public const string KEY_RAIDS_TIPS_18 									= "KEY_RAIDS_TIPS_18";
	public const string KEY_RAIDS_TIPS_19 									= "KEY_RAIDS_TIPS_19";
	public const string KEY_RAIDS_TIPS_20 									= "KEY_RAIDS_TIPS_20";
	public const string KEY_RAIDS_TIPS_21 									= "KEY_RAIDS_TIPS_21";
	public const string KEY_RAIDS_TIPS_22 									= "KEY_RAIDS_TIPS_22";
	public const string KEY_RAIDS_TIPS_23 									= "KEY_RAIDS_TIPS_23";
	public const string KEY_RAIDS_TIPS_24 									= "KEY_RAIDS_TIPS_24";
	public const string KEY_RAIDS_TIPS_25 									= "KEY_RAIDS_TIPS_25";
	public const string KEY_RAIDS_TIPS_26 									= "KEY_RAIDS_TIPS_26";
	public const string KEY_RAIDS_TIPS_27 									= "KEY_RAIDS_TIPS_27";
	public const string KEY_RAIDS_TIPS_28 									= "KEY_RAIDS_TIPS_28";
	public const string KEY_RAIDS_TIPS_29 									= "KEY_RAIDS_TIPS_29";
	public const string KEY_RAIDS_TIPS_30 									= "KEY_RAIDS_TIPS_30";
	public const string KEY_RAIDS_TIPS_31 									= "KEY_RAIDS_TIPS_31";
	public const string KEY_RAIDS_TIPS_32 									= "KEY_RAIDS_TIPS_32";

	/// <summary>
	/// Holds the 32 raid tip keys in order, so index i gives KEY_RAIDS_TIPS_(i+1): index 0 is tip
	/// 1, index 31 is tip 32, and index 32 throws IndexOutOfRangeException. readonly fixes only the
	/// array reference; because the field is public, any code can overwrite an element. Adding tip
	/// 33 takes both a new const and a new entry here, after which Length becomes 33 on its own.
	/// </summary>
	public static readonly string[] KEY_RAIDS_TIP 							= {
		KEY_RAIDS_TIPS_1,
		KEY_RAIDS_TIPS_2,
		KEY_RAIDS_TIPS_3,
		KEY_RAIDS_TIPS_4,
		KEY_RAIDS_TIPS_5,
		KEY_RAIDS_TIPS_6,
		KEY_RAIDS_TIPS_7,
		KEY_RAIDS_TIPS_8,
		KEY_RAIDS_TIPS_9,
		KEY_RAIDS_TIPS_10,
		KEY_RAIDS_TIPS_11,
		KEY_RAIDS_TIPS_12,
		KEY_RAIDS_TIPS_13,
		KEY_RAIDS_TIPS_14,
		KEY_RAIDS_TIPS_15,
		KEY_RAIDS_TIPS_16,
		KEY_RAIDS_TIPS_17,
		KEY_RAIDS_TIPS_18,
		KEY_RAIDS_TIPS_19,
		KEY_RAIDS_TIPS_20,
		KEY_RAIDS_TIPS_21,
		KEY_RAIDS_TIPS_22,
		KEY_RAIDS_TIPS_23,
		KEY_RAIDS_TIPS_24,
		KEY_RAIDS_TIPS_25,
		KEY_RAIDS_TIPS_26,
		KEY_RAIDS_TIPS_27,
		KEY_RAIDS_TIPS_28,
		KEY_RAIDS_TIPS_29,
		KEY_RAIDS_TIPS_30,
		KEY_RAIDS_TIPS_31,
		KEY_RAIDS_TIPS_32
	};

	#endregion // RAID TIPS

	/// <summary>
	/// Level, reputation, energy and stamina each get a title, a short description and a long
	/// description, four triples and 12 keys. A new stat of this kind would follow the same
	/// _INFO_TITLE/_SHORT_DESC/_LONG_DESC shape.
	/// </summary>
	public const string KEY_LEVEL_INFO_TITLE 								= "KEY_LEVEL_INFO_TITLE";
	public const string KEY_LEVEL_INFO_SHORT_DESC 							= "KEY_LEVEL_INFO_SHORT_DESC";
	public const string KEY_LEVEL_INFO_LONG_DESC 							= "KEY_LEVEL_INFO_LONG_DESC";
	public const string KEY_REP_INFO_TITLE 									= "KEY_REP_INFO_TITLE";
	public const string KEY_REP_INFO_SHORT_DESC 							= "KEY_REP_INFO_SHORT_DESC";
	public const string KEY_REP_INFO_LONG_DESC 								= "KEY_REP_INFO_LONG_DESC";
	public const string KEY_ENERGY_INFO_TITLE 								= "KEY_ENERGY_INFO_TITLE";
	public const string KEY_ENERGY_INFO_SHORT_DESC 							= "KEY_ENERGY_INFO_SHORT_DESC";
	public const string KEY_ENERGY_INFO_LONG_DESC 							= "KEY_ENERGY_INFO_LONG_DESC";
	public const string KEY_STAMINA_INFO_TITLE	 							= "KEY_STAMINA_INFO_TITLE";
	public const string KEY_STAMINA_INFO_SHORT_DESC 						= "KEY_STAMINA_INFO_SHORT_DESC";
	public const string KEY_STAMINA_INFO_LONG_DESC 							= "KEY_STAMINA_INFO_LONG_DESC";
	/// <summary>
	/// KEY_WIN, KEY_LOSE and KEY_FLEE, then the flee confirmation set: KEY_FLEE_CONFIRMATION,
	/// KEY_YOU_WILL_LOSE and KEY_ON_FLEEING are three separate strings.
	/// </summary>
	public const string KEY_WIN 											= "KEY_WIN";
	public const string KEY_LOSE 											= "KEY_LOSE";
	public const string KEY_FLEE 											= "KEY_FLEE";
	public const string KEY_ARMY_INFO 										= "KEY_ARMY_INFO";
	public const string KEY_FLEE_CONFIRMATION 								= "KEY_FLEE_CONFIRMATION";
	public const string KEY_YOU_WILL_LOSE 									= "KEY_YOU_WILL_LOSE";
	public const string KEY_ON_FLEEING 										= "KEY_ON_FLEEING";
	/// <summary>
	/// KEY_EQUIPMENT_USED is one of several equipment-used keys; KEY_EQUIPMENT_USED_COUNT and the
	/// _DURING_ATTACK and _DURING_DEFENCE forms in the stats group are others.
	/// </summary>
	public const string KEY_EQUIPMENT_USED 									= "KEY_EQUIPMENT_USED";
	public const string KEY_REPUTATION_COLON 								= "KEY_REPUTATION_COLON";
	/// <summary>
	/// KEY_BONUS_DEFENSE and KEY_BONUS_DAMAGE put BONUS first, while KEY_ATTACK_BONUS and
	/// KEY_DEFENSE_BONUS in the stats group put it last. The word order is part of each string, so
	/// they never match one another.
	/// </summary>
	public const string KEY_BONUS_DEFENSE 									= "KEY_BONUS_DEFENSE";
	public const string KEY_BONUS_DAMAGE 									= "KEY_BONUS_DAMAGE";
	/// <summary>
	/// Four short slot keys, LGUARD, LHAND, RHAND and RGUARD. The later set KEY_LEFT_GUARDIAN
	/// through KEY_RIGHT_GUARDIAN has five slots including KEY_LEADER, each with an _S form, so the
	/// two sets are not interchangeable.
	/// </summary>
	public const string KEY_LGUARD 											= "KEY_LGUARD";
	public const string KEY_LHAND 											= "KEY_LHAND";
	public const string KEY_RHAND 											= "KEY_RHAND";
	public const string KEY_RGUARD 											= "KEY_RGUARD";
	/// <summary>
	/// Army help text split into a description and three topics, soldier, reputation and defense,
	/// each its own key.
	/// </summary>
	public const string KEY_ARMY_HELP_DESC 									= "KEY_ARMY_HELP_DESC";
	public const string KEY_ARMY_HELP_SOLDIER 								= "KEY_ARMY_HELP_SOLDIER";
	public const string KEY_ARMY_HELP_REP 									= "KEY_ARMY_HELP_REP";
	public const string KEY_ARMY_HELP_DEF 									= "KEY_ARMY_HELP_DEF";
	/// <summary>
	/// KEY_WEAPON and KEY_VEHICLE are singular labels; the plurals KEY_WEAPONS and KEY_VEHICLES a
	/// few lines down are separate entries.
	/// </summary>
	public const string KEY_WEAPON 											= "KEY_WEAPON";
	public const string KEY_VEHICLE 										= "KEY_VEHICLE";
	/// <summary>
	/// KEY_NOT_ENOUGH_ARMY and KEY_NOT_ENOUGH_CHAMP pair with KEY_HIRE_MORE_SOLDIERS and its
	/// _MESSAGE in the account group.
	/// </summary>
	public const string KEY_NOT_ENOUGH_ARMY 								= "KEY_NOT_ENOUGH_ARMY";
	public const string KEY_NOT_ENOUGH_CHAMP 								= "KEY_NOT_ENOUGH_CHAMP";
	public const string KEY_BASE_DEFENSE_COLON 								= "KEY_BASE_DEFENSE_COLON";
	public const string KEY_CONGRATS_WON 									= "KEY_CONGRATS_WON";
	public const string KEY_BONUS 											= "KEY_BONUS";
	public const string KEY_CHANCE 											= "KEY_CHANCE";
	/// <summary>
	/// Both spellings occur in identifiers: ARMOUR in KEY_ARMOURS and KEY_TUTORIAL_BUY_ARMOUR,
	/// ARMOR in KEY_NO_ARMOR. A text search for one spelling misses keys with the other.
	/// </summary>
	public const string KEY_WEAPONS 										= "KEY_WEAPONS";
	public const string KEY_ARMOURS 										= "KEY_ARMOURS";
	public const string KEY_VEHICLES 										= "KEY_VEHICLES";
	/// <summary>
	/// KEY_SOLDIERS and KEY_SOLDIER are plural and singular entries. KEY_SOLDIER_DESC,
	/// KEY_SOLDIER_REQUIRES and KEY_NEED_ARMY_HOUSE are further soldier texts.
	/// </summary>
	public const string KEY_SOLDIERS 										= "KEY_SOLDIERS";
	public const string KEY_SOLDIER 										= "KEY_SOLDIER";
	public const string KEY_SOLDIER_DESC 									= "KEY_SOLDIER_DESC";
	public const string KEY_SOLDIER_REQUIRES 								= "KEY_SOLDIER_REQUIRES";
	public const string KEY_NEED_ARMY_HOUSE 								= "KEY_NEED_ARMY_HOUSE";
	/// <summary>
	/// KEY_ATK is the short form; KEY_ATTACK, KEY_ATTACK_SCORE and KEY_ATTACK_EQ elsewhere are
	/// separate strings.
	/// </summary>
	public const string KEY_ATK 											= "KEY_ATK";
	public const string KEY_LOW_ARMY_CAP_DESC 								= "KEY_LOW_ARMY_CAP_DESC";
	public const string KEY_PURCHASE_CONFIRM_TEXT							= "KEY_PURCHASE_CONFIRM_TEXT";
	public const string KEY_INVENTORY_BOTTOM_DESC							= "KEY_INVENTORY_BOTTOM_DESC";
	/// <summary>
	/// KEY_CHESTS is the group label; the three named chests, KEY_RARE_CHEST, KEY_EPIC_CHEST and
	/// KEY_LEGENDARY_CHEST, sit with the hero keys further down.
	/// </summary>
	public const string KEY_CHESTS											= "KEY_CHESTS";
	public const string KEY_FARM_PLOT_DESC									= "KEY_FARM_PLOT_DESC";
	public const string KEY_PERCENTAGE_OFF									= "KEY_PERCENTAGE_OFF";
	
	/// <summary>
	/// VIP keys run from here to KEY_VIP_TIER_UP_REWARD, 27 in all. KEY_VIP_MARKET and
	/// KEY_VIP_POWERS are separate from KEY_MARKET and any other power text.
	/// </summary>
	public const string KEY_VIP 											= "KEY_VIP";
	public const string KEY_VIP_MARKET 										= "KEY_VIP_MARKET";
	public const string KEY_VIP_POWERS 										= "KEY_VIP_POWERS";
	public const string KEY_VIP_NEXT_REWARD_TITLE 							= "KEY_VIP_NEXT_REWARD_TITLE";
	public const string KEY_MAX_VIP_TIER 									= "KEY_MAX_VIP_TIER";
	/// <summary>
	/// Six VIP detail keys, one for each of STAMINA, GIFT, SUPPLIES, DAILY_BONUS, OPS and ENERGY; a
	/// new detail line would need its own KEY_VIP_DETAIL_ constant.
	/// </summary>
	public const string KEY_VIP_DETAIL_STAMINA 								= "KEY_VIP_DETAIL_STAMINA";
	public const string KEY_VIP_DETAIL_GIFT 								= "KEY_VIP_DETAIL_GIFT";
	public const string KEY_VIP_DETAIL_SUPPLIES 							= "KEY_VIP_DETAIL_SUPPLIES";
	public const string KEY_VIP_DETAIL_DAILY_BONUS							= "KEY_VIP_DETAIL_DAILY_BONUS";
	public const string KEY_VIP_DETAIL_OPS									= "KEY_VIP_DETAIL_OPS";
	public const string KEY_VIP_DETAIL_ENERGY								= "KEY_VIP_DETAIL_ENERGY";
	/// <summary>
	/// KEY_COMING_SOON is the general form; KEY_WAR_COMING_SOON in the war group is a separate
	/// string.
	/// </summary>
	public const string KEY_COMING_SOON										= "KEY_COMING_SOON";
	public const string KEY_TIER_PROGRESS									= "KEY_TIER_PROGRESS";
	public const string KEY_VIP_FOOTER_DESC									= "KEY_VIP_FOOTER_DESC";
	/// <summary>
	/// KEY_CONGRATULATIONS is the stand-alone word; the many CONGRATS_ keys such as
	/// KEY_CONGRATS_WON are longer, separate entries.
	/// </summary>
	public const string KEY_CONGRATULATIONS									= "KEY_CONGRATULATIONS";
	public const string KEY_REACHED_VIP_TIER								= "KEY_REACHED_VIP_TIER";
	/// <summary>
	/// KEY_GO_TO_GIFTS and KEY_GO_TO_VIP each have a matching _DESC key, giving two
	/// label-and-description pairs.
	/// </summary>
	public const string KEY_GO_TO_GIFTS										= "KEY_GO_TO_GIFTS";
	public const string KEY_GO_TO_VIP										= "KEY_GO_TO_VIP";
	public const string KEY_GO_TO_GIFT_DESC									= "KEY_GO_TO_GIFT_DESC";
	public const string KEY_GO_TO_VIP_DESC									= "KEY_GO_TO_VIP_DESC";
	/// <summary>
	/// Tier wording is spread over several keys: KEY_VIP_TIER, KEY_VIP_TIER_REWARD,
	/// KEY_VIP_TIER_UP_REWARD, KEY_CURRENT_TIER, KEY_NEXT_TIER, KEY_TIER_PROGRESS, and
	/// KEY_TIER_NUMBER in the league group. Each is its own string.
	/// </summary>
	public const string KEY_VIP_TIER										= "KEY_VIP_TIER";
	public const string KEY_AMOUNT											= "KEY_AMOUNT";
	public const string KEY_VIP_TIER_REWARD									= "KEY_VIP_TIER_REWARD";
	public const string KEY_VIP_GIFT										= "KEY_VIP_GIFT";
	public const string KEY_CURRENT_TIER									= "KEY_CURRENT_TIER";
	public const string KEY_NEXT_TIER										= "KEY_NEXT_TIER";
	public const string KEY_VIP_TIER_UP_REWARD								= "KEY_VIP_TIER_UP_REWARD";

	/// <summary>
	/// Twelve grade keys from A_PLUS down to D_MINUS, three per letter for four letters. The list
	/// carries no numeric thresholds; any mapping from a score to one of these keys lives outside
	/// this class.
	/// </summary>
	public const string KEY_GRADE_A_PLUS 								= "KEY_GRADE_A_PLUS";
	public const string KEY_GRADE_A 									= "KEY_GRADE_A";
	public const string KEY_GRADE_A_MINUS 								= "KEY_GRADE_A_MINUS";
	public const string KEY_GRADE_B_PLUS 								= "KEY_GRADE_B_PLUS";
	public const string KEY_GRADE_B 									= "KEY_GRADE_B";
	public const string KEY_GRADE_B_MINUS 								= "KEY_GRADE_B_MINUS";
	public const string KEY_GRADE_C_PLUS 								= "KEY_GRADE_C_PLUS";
	public const string KEY_GRADE_C 									= "KEY_GRADE_C";
	public const string KEY_GRADE_C_MINUS 								= "KEY_GRADE_C_MINUS";
	public const string KEY_GRADE_D_PLUS 								= "KEY_GRADE_D_PLUS";
	public const string KEY_GRADE_D 									= "KEY_GRADE_D";
	public const string KEY_GRADE_D_MINUS 								= "KEY_GRADE_D_MINUS";

	/// <summary>
	/// Recovery email keys. The three numbered subtitles are separate constants, not an array,
	/// unlike the tip keys.
	/// </summary>
	public const string KEY_RECOVERY_EMAIL 								= "KEY_RECOVERY_EMAIL";
	public const string KEY_RECOVERY_EMAIL_SUBTITLE_1 					= "KEY_RECOVERY_EMAIL_SUBTITLE_1";
	public const string KEY_RECOVERY_EMAIL_SUBTITLE_2 					= "KEY_RECOVERY_EMAIL_SUBTITLE_2";
	public const string KEY_RECOVERY_EMAIL_SUBTITLE_3 					= "KEY_RECOVERY_EMAIL_SUBTITLE_3";
	public const string KEY_EMAIL 										= "KEY_EMAIL";
	/// <summary>
	/// KEY_SUCCESS, KEY_FAILED, KEY_ERROR and KEY_OOPS are generic outcome words, separate from
	/// KEY_FAILURE near the language keys.
	/// </summary>
	public const string KEY_SUCCESS 									= "KEY_SUCCESS";
	public const string KEY_FAILED 										= "KEY_FAILED";
	public const string KEY_ERROR 										= "KEY_ERROR";
	public const string KEY_OOPS 										= "KEY_OOPS";
	/// <summary>
	/// Email registration results: already registered, invalid, server error, success, unable to
	/// register, and another email registered. There is one key for each distinct outcome.
	/// </summary>
	public const string KEY_EMAIL_ALREADY_REGISTERED 					= "KEY_EMAIL_ALREADY_REGISTERED";
	public const string KEY_INVALID_EMAIL 								= "KEY_INVALID_EMAIL";
	public const string KEY_INTERNAL_SERVER_ERROR 						= "KEY_INTERNAL_SERVER_ERROR";
	public const string KEY_EMAIL_SUCCESSFULLY_REGISTERED 				= "KEY_EMAIL_SUCCESSFULLY_REGISTERED";
	public const string KEY_UNABLE_TO_REGISTER_EMAIL 					= "KEY_UNABLE_TO_REGISTER_EMAIL";
	public const string KEY_ANOTHER_EMAIL_REGISTERED 					= "KEY_ANOTHER_EMAIL_REGISTERED";
	public const string KEY_CONFIRMATION 								= "KEY_CONFIRMATION";
	public const string KEY_CONTINUE 									= "KEY_CONTINUE";
	/// <summary>
	/// KEY_INVALID_PLAYER_NAME differs from KEY_INVALID_NAME and KEY_INVALID_NAME_ALL_NUMERIC in
	/// the name-entry group; all three are separate strings.
	/// </summary>
	public const string KEY_INVALID_PLAYER_NAME 						= "KEY_INVALID_PLAYER_NAME";
	public const string KEY_ACCOUNT_RECOVERED 							= "KEY_ACCOUNT_RECOVERED";
	public const string KEY_RESTART_GAME 								= "KEY_RESTART_GAME";
	public const string KEY_QUIT_CONFIRMATION 							= "KEY_QUIT_CONFIRMATION";
	/// <summary>
	/// Connection problems have several keys spread through the class: KEY_INTERNET_ERROR and
	/// KEY_UNABLE_TO_CONNECT here, and KEY_CANNOT_CONNECT_SRVR, KEY_CHECK_INTERNET and
	/// KEY_INTERNET_UNAVAILABLE further down.
	/// </summary>
	public const string KEY_INTERNET_ERROR 								= "KEY_INTERNET_ERROR";
	public const string KEY_UNABLE_TO_CONNECT 							= "KEY_UNABLE_TO_CONNECT";
	public const string KEY_RECOVERY_PIN_EMAILED 						= "KEY_RECOVERY_PIN_EMAILED";
	public const string KEY_EMAIL_NOT_SET 								= "KEY_EMAIL_NOT_SET";
	public const string KEY_EMAIL_NOT_SET_MESSAGE 						= "KEY_EMAIL_NOT_SET_MESSAGE";
	public const string KEY_PLAYER_DOES_NOT_EXIST 						= "KEY_PLAYER_DOES_NOT_EXIST";
	/// <summary>
	/// KEY_ENERGY_REQUIRED and KEY_HIRE_MORE_SOLDIERS each pair with a _MESSAGE key for the longer
	/// text.
	/// </summary>
	public const string KEY_ENERGY_REQUIRED 							= "KEY_ENERGY_REQUIRED";
	public const string KEY_ENERGY_REQUIRED_MESSAGE 					= "KEY_ENERGY_REQUIRED_MESSAGE";
	public const string KEY_HIRE_MORE_SOLDIERS 							= "KEY_HIRE_MORE_SOLDIERS";
	public const string KEY_HIRE_MORE_SOLDIERS_MESSAGE 					= "KEY_HIRE_MORE_SOLDIERS_MESSAGE";
	public const string KEY_PREP_MODE_DESC 								= "KEY_PREP_MODE_DESC";
	public const string KEY_EMAIL_NOT_REGISTERED 						= "KEY_EMAIL_NOT_REGISTERED";
	public const string KEY_RECOVER_ACCOUNT 							= "KEY_RECOVER_ACCOUNT";
	public const string KEY_OTHER_ACCOUNT 								= "KEY_OTHER_ACCOUNT";
	public const string KEY_SHOW 										= "KEY_SHOW";
	/// <summary>
	/// KEY_FREE_CHANGES_LEFT is a key only; no count of free changes is held in this class.
	/// </summary>
	public const string KEY_FREE_CHANGES_LEFT 							= "KEY_FREE_CHANGES_LEFT";
	public const string KEY_REGISTER 									= "KEY_REGISTER";
	public const string KEY_RENAME 										= "KEY_RENAME";
	/// <summary>
	/// Settings toggles and links: sound effects, notifications, music, chat, feedback and help,
	/// each with its own key.
	/// </summary>
	public const string KEY_SOUNDFX 									= "KEY_SOUNDFX";
	public const string KEY_NOTIFICATIONS 								= "KEY_NOTIFICATIONS";
	public const string KEY_MUSIC 										= "KEY_MUSIC";
	public const string KEY_CHAT 										= "KEY_CHAT";
	public const string KEY_FEEDBACK 									= "KEY_FEEDBACK";
	public const string KEY_HELP 										= "KEY_HELP";
	/// <summary>
	/// KEY_IGNORED_PLAYERS and KEY_UNIGNORE sit here, while KEY_IGNORE, KEY_CONFIRM_IGNORE and
	/// KEY_UNIGNORE_AND_SEND are declared with the chat and inbox groups.
	/// </summary>
	public const string KEY_IGNORED_PLAYERS 							= "KEY_IGNORED_PLAYERS";
	public const string KEY_UNIGNORE 									= "KEY_UNIGNORE";
	public const string KEY_LANGUAGE 									= "KEY_LANGUAGE";
	public const string KEY_SELECT_LANGUAGE 							= "KEY_SELECT_LANGUAGE";
	/// <summary>
	/// Two language-name keys. The languages that LANG_COLUMNS knows come from Gateway_Login
	/// values, not from these strings.
	/// </summary>
	public const string KEY_ENGLISH 									= "KEY_ENGLISH";
	public const string KEY_CHINESE 									= "KEY_CHINESE";
	/// <summary>
	/// Recovery PIN flow: a recover-another-account label, player-name and PIN labels, and the get,
	/// recover and are-you-sure steps, each its own key.
	/// </summary>
	public const string KEY_RECOVER_ANOTHER_ACCOUNT 					= "KEY_RECOVER_ANOTHER_ACCOUNT";
	public const string KEY_PLAYERNAME 									= "KEY_PLAYERNAME";
	public const string KEY_RECOVERY_PIN 								= "KEY_RECOVERY_PIN";
	public const string KEY_GET_RECOVERY_PIN 							= "KEY_GET_RECOVERY_PIN";
	public const string KEY_RECOVER 									= "KEY_RECOVER";
	public const string KEY_ARE_YOU_SURE_TO_RECOVER 					= "KEY_ARE_YOU_SURE_TO_RECOVER";
	/// <summary>
	/// The two PIN subtitles are numbered 1 and 2, separate from the three recovery-email subtitles
	/// above.
	/// </summary>
	public const string KEY_GET_RECOVERY_PIN_SUBTITLE_1 				= "KEY_GET_RECOVERY_PIN_SUBTITLE_1";
	public const string KEY_GET_RECOVERY_PIN_SUBTITLE_2 				= "KEY_GET_RECOVERY_PIN_SUBTITLE_2";
	public const string KEY_EMAIL_MY_PIN 								= "KEY_EMAIL_MY_PIN";
	/// <summary>
	/// Input hints for email and player name. KEY_ENTER_NAME, KEY_ENTER_TEXT and KEY_ENTER_MESSAGE
	/// elsewhere are further separate hints.
	/// </summary>
	public const string KEY_ENTER_EMAIL_HERE 							= "KEY_ENTER_EMAIL_HERE";
	public const string KEY_ENTER_PLAYERNAME_HERE 						= "KEY_ENTER_PLAYERNAME_HERE";
	public const string KEY_CHANGE_PLAYERNAME 							= "KEY_CHANGE_PLAYERNAME";
	public const string KEY_SELECT_YOUR_AVATAR 							= "KEY_SELECT_YOUR_AVATAR";
	public const string KEY_PLAYERNAME_NOT_ENTERED 						= "KEY_PLAYERNAME_NOT_ENTERED";
	/// <summary>
	/// KEY_PLAYERNAME_CHARACTER_LIMIT is one of three limit-related strings with
	/// FMT_PLAYERNAME_LOWER_LIMIT and FMT_PLAYERNAME_UPPER_LIMIT; no actual limit value is stored
	/// here.
	/// </summary>
	public const string KEY_PLAYERNAME_CHARACTER_LIMIT 					= "KEY_PLAYERNAME_CHARACTER_LIMIT";
	public const string KEY_AVATAR_NOT_SELECTED 						= "KEY_AVATAR_NOT_SELECTED";
	/// <summary>
	/// Name-taken text has three keys in this class: KEY_NAME_ALREADY_TAKEN here, and
	/// KEY_NAME_TAKEN and KEY_THIS_NAME_IS_TAKEN in the alliance group.
	/// </summary>
	public const string KEY_NAME_ALREADY_TAKEN 							= "KEY_NAME_ALREADY_TAKEN";
	public const string KEY_INVALID_NAME 								= "KEY_INVALID_NAME";
	public const string KEY_INVALID_NAME_ALL_NUMERIC 					= "KEY_INVALID_NAME_ALL_NUMERIC";

	/// <summary>
	/// Chat channel labels KEY_WORLD and KEY_ALLIES, then the send button with its _CAPITALIZED
	/// twin.
	/// </summary>
	public const string KEY_WORLD 										= "KEY_WORLD";
	public const string KEY_ALLIES 										= "KEY_ALLIES";
	public const string KEY_SEND 										= "KEY_SEND";
	public const string KEY_SEND_CAPITALIZED 							= "KEY_SEND_CAPITALIZED";
	/// <summary>
	/// KEY_SPAM_DETECTED and KEY_PLEASE_DONT_SPAM are a title-and-body pair.
	/// </summary>
	public const string KEY_SPAM_DETECTED 								= "KEY_SPAM_DETECTED";
	public const string KEY_PLEASE_DONT_SPAM 							= "KEY_PLEASE_DONT_SPAM";
	public const string KEY_CHAT_UNAVAILABLE 							= "KEY_CHAT_UNAVAILABLE";
	public const string KEY_CANNOT_ACTIVATE_ALLIANCE_CHAT 				= "KEY_CANNOT_ACTIVATE_ALLIANCE_CHAT";
	public const string KEY_NEED_HIGHER_LEVEL 							= "KEY_NEED_HIGHER_LEVEL";
	/// <summary>
	/// Player actions from chat. KEY_CONFIRM_IGNORE is here, while KEY_CONFIRM_REPORT sits in the
	/// inbox group.
	/// </summary>
	public const string KEY_PRIVATEMESSAGE 								= "KEY_PRIVATEMESSAGE";
	public const string KEY_SEND_GIFT 									= "KEY_SEND_GIFT";
	public const string KEY_REPORT 										= "KEY_REPORT";
	public const string KEY_IGNORE 										= "KEY_IGNORE";
	public const string KEY_CONFIRM_IGNORE								= "KEY_CONFIRM_IGNORE";
	/// <summary>
	/// Gift errors from chat. KEY_GIFT_LIMIT_REACHED and KEY_CHAT_GIFT_LIMIT_REACHED are separate
	/// strings.
	/// </summary>
	public const string KEY_UNABLE_TO_SEND_GIFT 						= "KEY_UNABLE_TO_SEND_GIFT";
	public const string KEY_CHAT_GIFT_LIMIT_REACHED 					= "KEY_CHAT_GIFT_LIMIT_REACHED";
	/// <summary>
	/// Ignore confirmations come in an hours form and a minutes form; the caller decides which unit
	/// applies.
	/// </summary>
	public const string KEY_IGNORE_COMFIRM_HOURS 						= "KEY_IGNORE_COMFIRM_HOURS";
	public const string KEY_IGNORE_COMFIRM_MINUTES 						= "KEY_IGNORE_COMFIRM_MINUTES";
	public const string KEY_TAP_HERE_TO_CHAT 							= "KEY_TAP_HERE_TO_CHAT";
	public const string KEY_NOT_FEELING_CHATTY 							= "KEY_NOT_FEELING_CHATTY";
	public const string KEY_ENABLE_CHAT_FROM_SETTINGS 					= "KEY_ENABLE_CHAT_FROM_SETTINGS";

	/// <summary>
	/// Goals screen keys, with KEY_NO_GOALS and KEY_ALL_GOALS_COMPLETED for the empty cases.
	/// </summary>
	public const string KEY_LEFT 										= "KEY_LEFT";
	public const string KEY_GOAL_CHARACTER_TEXT 						= "KEY_GOAL_CHARACTER_TEXT";
	public const string KEY_GOALS 										= "KEY_GOALS";
	public const string KEY_PROGRESS 									= "KEY_PROGRESS";
	public const string KEY_REWARD 										= "KEY_REWARD";
	public const string KEY_ACTIVE 										= "KEY_ACTIVE";
	public const string KEY_COMPLETED 									= "KEY_COMPLETED";
	public const string KEY_NO_GOALS 									= "KEY_NO_GOALS";
	public const string KEY_ALL_GOALS_COMPLETED 						= "KEY_ALL_GOALS_COMPLETED";
	public const string KEY_RAISE_LEVEL 								= "KEY_RAISE_LEVEL";

	public const string KEY_TIPS 										= "KEY_TIPS";
	public const string KEY_DESCRIPTION 								= "KEY_DESCRIPTION";
	public const string KEY_NEW 										= "KEY_NEW";

	/// <summary>
	/// Gift and supply keys run side by side throughout this group, for example KEY_GIFTS_UNOPENED
	/// beside KEY_SUPPLY_UNOPENED and KEY_GIFT_FROM_NAME beside KEY_SUPPLY_FROM_NAME.
	/// </summary>
	public const string KEY_GIFTS_TITLE 								= "KEY_GIFTS_TITLE";
	public const string KEY_GIFTS_UNOPENED 								= "KEY_GIFTS_UNOPENED";
	public const string KEY_SUPPLY_UNOPENED 							= "KEY_SUPPLY_UNOPENED";
	public const string KEY_GIFT_FROM_NAME 								= "KEY_GIFT_FROM_NAME";
	public const string KEY_GIFT_EXPIRES_IN 							= "KEY_GIFT_EXPIRES_IN";
	public const string KEY_SUPPLY_FROM_NAME 							= "KEY_SUPPLY_FROM_NAME";
	/// <summary>
	/// Limit messages: gift limit, supply limit with its own header, per-person limit, no more
	/// today, and gift open limit. KEY_SUPPLY_LIMIT_REACHED_INFO further down adds one more.
	/// </summary>
	public const string KEY_GIFT_LIMIT_REACHED 							= "KEY_GIFT_LIMIT_REACHED";
	public const string KEY_SUPPLY_LIMIT_REACHED 						= "KEY_SUPPLY_LIMIT_REACHED";
	public const string KEY_SUPPLY_LIMIT_REACHED_HEADER					= "KEY_SUPPLY_LIMIT_REACHED_HEADER";
	public const string KEY_GIFT_LIMIT_CURRENT_PERSON_REACHED 			= "KEY_GIFT_LIMIT_CURRENT_PERSON_REACHED";
	public const string KEY_GIFT_NO_MORE_TO_CURRENT_TODAY 				= "KEY_GIFT_NO_MORE_TO_CURRENT_TODAY";
	public const string KEY_GIFT_SUCCESSFULLY_SENT 						= "KEY_GIFT_SUCCESSFULLY_SENT";
	public const string KEY_GIFT_OPEN_LIMIT_REACHED 					= "KEY_GIFT_OPEN_LIMIT_REACHED";
	/// <summary>
	/// Expiry keys: days, day, hours with minutes, hours, minutes, minute and seconds. There is no
	/// singular hour or second form in this set.
	/// </summary>
	public const string KEY_EXPIRES_IN_DAYS 							= "KEY_EXPIRES_IN_DAYS";
	public const string KEY_EXPIRES_IN_DAY 								= "KEY_EXPIRES_IN_DAY";
	public const string KEY_EXPIRES_IN_HOURS_MINUTES 					= "KEY_EXPIRES_IN_HOURS_MINUTES";
	public const string KEY_EXPIRES_IN_HOURS 							= "KEY_EXPIRES_IN_HOURS";
	public const string KEY_EXPIRES_IN_MINUTES 							= "KEY_EXPIRES_IN_MINUTES";
	public const string KEY_EXPIRES_IN_MINUTE 							= "KEY_EXPIRES_IN_MINUTE";
	public const string KEY_EXPIRES_IN_SECONDS 							= "KEY_EXPIRES_IN_SECONDS";
	/// <summary>
	/// KEY_PACKAGE_EXPIRED and KEY_EXPIRED are distinct from KEY_ITEM_PACK_TIME_EXPIRED near the
	/// top of the class.
	/// </summary>
	public const string KEY_PACKAGE_EXPIRED 							= "KEY_PACKAGE_EXPIRED";
	public const string KEY_EXPIRED	 									= "KEY_EXPIRED";
	/// <summary>
	/// Not-in-alliance wording appears under several keys: these two, plus KEY_NO_ALLIANCE,
	/// KEY_YOU_NOT_MEMBER_ANY_ALLIANCE and KEY_NOT_IN_ANY_ALLIANCE2 elsewhere.
	/// </summary>
	public const string KEY_MEMBER_NOT_IN_ALLIANCE 						= "KEY_MEMBER_NOT_IN_ALLIANCE";
	public const string KEY_NOT_IN_ALLIANCE 							= "KEY_NOT_IN_ALLIANCE";
	/// <summary>
	/// From and send-back keys come in gift/supply pairs.
	/// </summary>
	public const string KEY_GIFT_FROM 									= "KEY_GIFT_FROM";
	public const string KEY_SUPPLY_FROM 								= "KEY_SUPPLY_FROM";
	public const string KEY_SEND_BACK_GIFT 	 							= "KEY_SEND_BACK_GIFT";
	public const string KEY_SEND_BACK_SUPPLY 							= "KEY_SEND_BACK_SUPPLY";
	public const string KEY_NUMBER_GOLD 								= "KEY_NUMBER_GOLD";
	public const string KEY_NUMBER_GEMS 								= "KEY_NUMBER_GEMS";
	/// <summary>
	/// KEY_GIFTS_SUPPLIES_REMAINING, the supply-limit info, a duplicate-supply message and a
	/// supply-sent message. The alliance group has KEY_SENT_SUPPLY_SUCCESSFULLY as another sent
	/// message.
	/// </summary>
	public const string KEY_GIFTS_SUPPLIES_REMAINING 					= "KEY_GIFTS_SUPPLIES_REMAINING";
	public const string KEY_SUPPLY_LIMIT_REACHED_INFO 					= "KEY_SUPPLY_LIMIT_REACHED_INFO";
	public const string KEY_DUPLICATE_SUPPLY 							= "KEY_DUPLICATE_SUPPLY";
	public const string KEY_SUPPLY_SUCCESSFULLY_SENT 					= "KEY_SUPPLY_SUCCESSFULLY_SENT";

	/// <summary>
	/// Tier and league reward keys. KEY_REWARD_ADDED and KEY_LEAGUE_REWARD_ADDED are separate.
	/// </summary>
	public const string KEY_TIER_NUMBER 								= "KEY_TIER_NUMBER";
	public const string KEY_CLAIM 										= "KEY_CLAIM";
	public const string KEY_REWARD_ADDED 								= "KEY_REWARD_ADDED";
	public const string KEY_LEAGUE_WON_JALVONOR 								= "KEY_LEAGUE_WON_JALVONOR";
	public const string KEY_LEAGUE_REWARD_ADDED 						= "KEY_LEAGUE_REWARD_ADDED";
	/// <summary>
	/// The two league descriptions are numbered constants but are not gathered into an array, so
	/// each is named directly.
	/// </summary>
	public const string KEY_LEAGUES_DESC_1 								= "KEY_LEAGUES_DESC_1";
	public const string KEY_LEAGUES_DESC_2 								= "KEY_LEAGUES_DESC_2";
	public const string KEY_BONUS_LOOT 									= "KEY_BONUS_LOOT";
	/// <summary>
	/// KEY_DIVISION is a separate string from KEY_DIV declared near the hero keys.
	/// </summary>
	public const string KEY_DIVISION	 								= "KEY_DIVISION";

	/// <summary>
	/// Inbox tabs and compose labels.
	/// </summary>
	public const string KEY_INBOX 										= "KEY_INBOX";
	public const string KEY_NEWS 										= "KEY_NEWS";
	public const string KEY_BATTLE_LOG 									= "KEY_BATTLE_LOG";
	public const string KEY_WHATS_NEW 									= "KEY_WHATS_NEW";
	public const string KEY_NO_MESSAGES 								= "KEY_NO_MESSAGES";
	public const string KEY_NO_NEWS 									= "KEY_NO_NEWS";
	public const string KEY_NEW_MESSAGE 								= "KEY_NEW_MESSAGE";
	public const string KEY_FROM 										= "KEY_FROM";
	public const string KEY_SUBJECT 									= "KEY_SUBJECT";
	public const string KEY_TO 											= "KEY_TO";
	public const string KEY_VIEW 										= "KEY_VIEW";
	/// <summary>
	/// Relative-time keys. Days, hours, minutes and months each have singular and plural forms,
	/// seconds only a plural. KEY_JUST_NOW, in the next group, covers the case below seconds.
	/// </summary>
	public const string KEY_DAYS_AGO 									= "KEY_DAYS_AGO";
	public const string KEY_DAY_AGO 									= "KEY_DAY_AGO";
	public const string KEY_HOUR_AGO 									= "KEY_HOUR_AGO";
	public const string KEY_HOURS_AGO 									= "KEY_HOURS_AGO";
	public const string KEY_MINUTES_AGO 								= "KEY_MINUTES_AGO";
	public const string KEY_MINUTE_AGO 									= "KEY_MINUTE_AGO";
	public const string KEY_SECONDS_AGO 								= "KEY_SECONDS_AGO";
	public const string KEY_MONTH_AGO 									= "KEY_MONTH_AGO";
	public const string KEY_MONTHS_AGO 									= "KEY_MONTHS_AGO";
	public const string KEY_REPLY 										= "KEY_REPLY";
	public const string KEY_ENTER_MESSAGE 								= "KEY_ENTER_MESSAGE";
	public const string KEY_SORRY 										= "KEY_SORRY";
	public const string KEY_PLAYERNAME_NOT_FOUND 						= "KEY_PLAYERNAME_NOT_FOUND";
	public const string KEY_MESSAGE_SENT 								= "KEY_MESSAGE_SENT";
	public const string KEY_DELETE_CONFIRM 								= "KEY_DELETE_CONFIRM";
	public const string KEY_USER_IGNORED 								= "KEY_USER_IGNORED";
	/// <summary>
	/// Attack notices: attacked you, lost, won and revenge, each its own key.
	/// </summary>
	public const string KEY_ATTACKED_YOU 								= "KEY_ATTACKED_YOU";
	public const string KEY_LOST_THE_FIGHT 								= "KEY_LOST_THE_FIGHT";
	public const string KEY_WON_THE_FIGHT 								= "KEY_WON_THE_FIGHT";
	public const string KEY_REVENGE 									= "KEY_REVENGE";
	public const string KEY_CONFIRM_REPORT 								= "KEY_CONFIRM_REPORT";

	/// <summary>
	/// Alliance join failures: full, already a member here or in another alliance, cancelled,
	/// permission failed, and not found.
	/// </summary>
	public const string KEY_ALLIANCE_FULL 								= "KEY_ALLIANCE_FULL";
	public const string KEY_ALREADY_MEMBER 								= "KEY_ALREADY_MEMBER";
	public const string KEY_ALREADY_MEMBER_ANOTHER 						= "KEY_ALREADY_MEMBER_ANOTHER";
	public const string KEY_REQUEST_CANCELLED 							= "KEY_REQUEST_CANCELLED";
	public const string KEY_PERMISSION_FAILED 							= "KEY_PERMISSION_FAILED";
	public const string KEY_ALLIANCE_DOES_NOT_EXIST 					= "KEY_ALLIANCE_DOES_NOT_EXIST";
	/// <summary>
	/// KEY_YOU and KEY_ENEMY are stand-alone words. They are not combined with the _YOUR and _ENEMY
	/// suffixes of the skill keys; those are complete strings of their own.
	/// </summary>
	public const string KEY_YOU 										= "KEY_YOU";
	public const string KEY_ENEMY 										= "KEY_ENEMY";
	public const string KEY_MESSAGE_NOT_SENT 							= "KEY_MESSAGE_NOT_SENT";
	public const string KEY_MESSAGING_IGNORED_PLAYER 					= "KEY_MESSAGING_IGNORED_PLAYER";
	public const string KEY_UNIGNORE_AND_SEND 							= "KEY_UNIGNORE_AND_SEND";
	public const string KEY_JUST_NOW 									= "KEY_JUST_NOW";
	public const string KEY_ENTER_TEXT 									= "KEY_ENTER_TEXT";
	public const string KEY_ENTER_RECIPIENT 							= "KEY_ENTER_RECIPIENT";

	/// <summary>
	/// Lock code keys for changing, entering and setting a code, with messages for a wrong,
	/// mismatched or invalid code.
	/// </summary>
	public const string KEY_CHANGE_LOCK_CODE 							= "KEY_CHANGE_LOCK_CODE";
	public const string KEY_OLD_LOCK_CODE 								= "KEY_OLD_LOCK_CODE";
	public const string KEY_NEW_LOCK_CODE 								= "KEY_NEW_LOCK_CODE";
	public const string KEY_CONFIRM_CODE 								= "KEY_CONFIRM_CODE";
	public const string KEY_WRONG_LOCK_CODE 							= "KEY_WRONG_LOCK_CODE";
	public const string KEY_LOCK_CODE_NOT_MATCHING 						= "KEY_LOCK_CODE_NOT_MATCHING";
	public const string KEY_INVALID_LOCK_CODE 							= "KEY_INVALID_LOCK_CODE";
	/// <summary>
	/// Unlike its neighbours, this key's value is not its own identifier but the string
	/// LockcodeChanged. Text for it has to be stored under that exact string, not under
	/// KEY_LOCK_CODE_CHANGED.
	/// </summary>
	public const string KEY_LOCK_CODE_CHANGED 							= "LockcodeChanged";
	public const string KEY_PARENTAL_LOCK 								= "KEY_PARENTAL_LOCK";
	public const string KEY_ENTER_LOCK_CODE_SUBTITLE 					= "KEY_ENTER_LOCK_CODE_SUBTITLE";
	public const string KEY_LOCK_CODE 									= "KEY_LOCK_CODE";
	public const string KEY_SET_LOCK_CODE_TITLE 						= "KEY_SET_LOCK_CODE_TITLE";
	public const string KEY_SET_LOCK_CODE_SUBTITLE 						= "KEY_SET_LOCK_CODE_SUBTITLE";
	public const string KEY_LOCK_CODE_SET 								= "KEY_LOCK_CODE_SET";
	/// <summary>
	/// KEY_EMAIL_SUBJECT and KEY_DONT_REMOVE_TEXT_BELOW are two separate strings.
	/// </summary>
	public const string KEY_EMAIL_SUBJECT 								= "KEY_EMAIL_SUBJECT";
	public const string KEY_DONT_REMOVE_TEXT_BELOW 						= "KEY_DONT_REMOVE_TEXT_BELOW";

	/// <summary>
	/// Stats and skill points. Several labels exist both bare and with _COLON, such as KEY_LEVEL
	/// and KEY_LEVEL_COLON, and the colon form is a separate entry, not the bare key plus a
	/// character.
	/// </summary>
	public const string KEY_SAVE_SKILL_POINTS_ON_EXIT 					= "KEY_SAVE_SKILL_POINTS_ON_EXIT";
	public const string KEY_ARE_YOU_SURE_REALLOCATION 					= "KEY_ARE_YOU_SURE_REALLOCATION";
	/// <summary>
	/// Fight and bounty counters, all colon-ended labels; KEY_DEATH_BY_BOUNTY_COLON and
	/// KEY_DEFENSE_SCORE_COLON below follow the same form.
	/// </summary>
	public const string KEY_FIGHTS_WON_COLON 							= "KEY_FIGHTS_WON_COLON";
	public const string KEY_BOUNTIES_CLAIMED_COLON 						= "KEY_BOUNTIES_CLAIMED_COLON";
	public const string KEY_FIGHTS_LOST_COLON 							= "KEY_FIGHTS_LOST_COLON";
	public const string KEY_WAR_POINTS_COLON 							= "KEY_WAR_POINTS_COLON";
	public const string KEY_STATS 										= "KEY_STATS";
	public const string KEY_ATTACK 										= "KEY_ATTACK";
	public const string KEY_DEFENSE 									= "KEY_DEFENSE";
	public const string KEY_BASE_DEFENSE 								= "KEY_BASE_DEFENSE";
	public const string KEY_HEALTH 										= "KEY_HEALTH";
	public const string KEY_ATTACK_BONUS 								= "KEY_ATTACK_BONUS";
	public const string KEY_DEFENSE_BONUS  								= "KEY_DEFENSE_BONUS";
	/// <summary>
	/// Totals for energy, stamina and health; the KEY_MAX_ forms a little further down are separate
	/// strings.
	/// </summary>
	public const string KEY_TOTAL_ENERGY  								= "KEY_TOTAL_ENERGY";
	public const string KEY_TOTAL_STAMINA  								= "KEY_TOTAL_STAMINA";
	public const string KEY_TOTAL_HEALTH  								= "KEY_TOTAL_HEALTH";
	/// <summary>
	/// KEY_REALLOCATE_SKILL_POINTS, KEY_REALLOCATE and KEY_ALLOCATE are distinct.
	/// KEY_REALLOCATION_SUCCESFULL and KEY_ARE_YOU_SURE_REALLOCATION are the result and
	/// confirmation texts.
	/// </summary>
	public const string KEY_REALLOCATE_SKILL_POINTS  					= "KEY_REALLOCATE_SKILL_POINTS";
	public const string KEY_ALLOCATE 									= "KEY_ALLOCATE";
	public const string KEY_COSTS 										= "KEY_COSTS";
	public const string KEY_MY_STATS 									= "KEY_MY_STATS";
	public const string KEY_HEROES 										= "KEY_HEROES";
	public const string KEY_DONE 										= "KEY_DONE";
	public const string KEY_VIEW_HEROES 								= "KEY_VIEW_HEROES";
	/// <summary>
	/// KEY_CHAMPIONS, KEY_HONOR_POINTS and KEY_REPUTATION. KEY_HONOR and KEY_ALLIANCE_HONOR
	/// elsewhere are separate strings.
	/// </summary>
	public const string KEY_CHAMPIONS 									= "KEY_CHAMPIONS";
	public const string KEY_HONOR_POINTS 								= "KEY_HONOR_POINTS";
	public const string KEY_REPUTATION 									= "KEY_REPUTATION";
	public const string KEY_REALLOCATION_SUCCESFULL 					= "KEY_REALLOCATION_SUCCESFULL";
	public const string KEY_NOT_ENOUGH_CRYSTALS 						= "KEY_NOT_ENOUGH_CRYSTALS";
	public const string KEY_GET_MORE_CRYSTALS_NOW 						= "KEY_GET_MORE_CRYSTALS_NOW";
	public const string KEY_ARMY_BONUS_PERCENT 							= "KEY_ARMY_BONUS_PERCENT";
	public const string KEY_DEATH_BY_BOUNTY_COLON 						= "KEY_DEATH_BY_BOUNTY_COLON";
	public const string KEY_SKILL_POINTS_SUCC_ALLOC 					= "KEY_SKILL_POINTS_SUCC_ALLOC";
	public const string KEY_DEFENSE_SCORE_COLON 						= "KEY_DEFENSE_SCORE_COLON";
	public const string KEY_ARMY_SIZE_COLON 							= "KEY_ARMY_SIZE_COLON";
	public const string KEY_REJECT 										= "KEY_REJECT";
	public const string KEY_ACCEPT 										= "KEY_ACCEPT";
	public const string KEY_LEVEL_COLON 								= "KEY_LEVEL_COLON";
	public const string KEY_SKILLS 										= "KEY_SKILLS";
	public const string KEY_ARMORY 										= "KEY_ARMORY";
	public const string KEY_CURRENT 									= "KEY_CURRENT";
	public const string KEY_MAX_HEALTH 									= "KEY_MAX_HEALTH";
	public const string KEY_MAX_ENERGY 									= "KEY_MAX_ENERGY";
	public const string KEY_MAX_STAMINA 								= "KEY_MAX_STAMINA";
	public const string KEY_RECOMMENDED 								= "KEY_RECOMMENDED";
	public const string KEY_STAMINA_SP_COST 							= "KEY_STAMINA_SP_COST";
	public const string KEY_SKILL_POINTS 								= "KEY_SKILL_POINTS";
	public const string KEY_REALLOCATE 									= "KEY_REALLOCATE";
	public const string KEY_SKILL_POINTS_AVAILABLE 						= "KEY_SKILL_POINTS_AVAILABLE";
	/// <summary>
	/// The _COUNT keys are separate from KEY_ARMY_SIZE and KEY_EQUIPMENT_USED.
	/// </summary>
	public const string KEY_ARMY_SIZE_COUNT 							= "KEY_ARMY_SIZE_COUNT";
	public const string KEY_EQUIPMENT_USED_COUNT 						= "KEY_EQUIPMENT_USED_COUNT";
	/// <summary>
	/// Short equipment labels ending in _EQ. The long forms, such as
	/// KEY_EQUIPMENT_USED_DURING_ATTACK, sit a few lines below.
	/// </summary>
	public const string KEY_ATTACK_EQ 									= "KEY_ATTACK_EQ";
	public const string KEY_DEFENSE_EQ 									= "KEY_DEFENSE_EQ";
	public const string KEY_SPARE_EQ 									= "KEY_SPARE_EQ";
	public const string KEY_REPUTATION_GRADE 							= "KEY_REPUTATION_GRADE";
	public const string KEY_REPUTATION_DESC 							= "KEY_REPUTATION_DESC";
	public const string KEY_BASE_BONUS 									= "KEY_BASE_BONUS";
	public const string KEY_BASE_BONUS_DESC 							= "KEY_BASE_BONUS_DESC";
	public const string KEY_VIEW_EQUIPMENT_BY 							= "KEY_VIEW_EQUIPMENT_BY";
	public const string KEY_EQUIPMENT_USED_DURING_ATTACK 				= "KEY_EQUIPMENT_USED_DURING_ATTACK";
	public const string KEY_EQUIPMENT_USED_DURING_DEFENCE 				= "KEY_EQUIPMENT_USED_DURING_DEFENCE";
	public const string KEY_SPARE_EQUIPMENT 							= "KEY_SPARE_EQUIPMENT";
	public const string KEY_MOUNTS 										= "KEY_MOUNTS";
	public const string KEY_SPARE 										= "KEY_SPARE";
	public const string KEY_SKILLS_BOTTOM_DESC 							= "KEY_SKILLS_BOTTOM_DESC";
	public const string KEY_ARMORY_BOTTOM_DESC 							= "KEY_ARMORY_BOTTOM_DESC";
	/// <summary>
	/// Empty-slot keys for weapon, armor and mount. KEY_MAXED_OUT is here, while KEY_MAX_ENHANCED
	/// and KEY_MAX_MASTERY are in the hero group.
	/// </summary>
	public const string KEY_NO_WEAPON 									= "KEY_NO_WEAPON";
	public const string KEY_NO_ARMOR 									= "KEY_NO_ARMOR";
	public const string KEY_NO_MOUNT 									= "KEY_NO_MOUNT";
	public const string KEY_MAXED_OUT 									= "KEY_MAXED_OUT";

	/// <summary>
	/// Six loading-screen keys. Nothing here sets their order or how they are cycled.
	/// </summary>
	public const string KEY_LOADING_KINGDOM 							= "KEY_LOADING_KINGDOM";
	public const string KEY_AWAKENING_DENIZENS 							= "KEY_AWAKENING_DENIZENS";
	public const string KEY_RECRUITING_ARMY 							= "KEY_RECRUITING_ARMY";
	public const string KEY_SUMMONING_HEROES 							= "KEY_SUMMONING_HEROES";
	public const string KEY_THIS_WORLD_HAS_CHANGED 						= "KEY_THIS_WORLD_HAS_CHANGED";
	public const string KEY_OPENING_MARKETS 							= "KEY_OPENING_MARKETS";

	/// <summary>
	/// Update prompts: optional and mandatory are separate keys, followed by KEY_UPDATE and the
	/// download message.
	/// </summary>
	public const string KEY_OPTIONAL_UPDATE_AVAILABLE 					= "KEY_OPTIONAL_UPDATE_AVAILABLE";
	public const string KEY_MANDATORY_UPDATE_AVAILABLE 					= "KEY_MANDATORY_UPDATE_AVAILABLE";
	public const string KEY_UPDATE 										= "KEY_UPDATE";
	public const string KEY_DOWNLOADING_NEW_CONTENTS 					= "KEY_DOWNLOADING_NEW_CONTENTS";
	
	public const string KEY_UNDER_MAINTENANCE 							= "KEY_UNDER_MAINTENANCE";
	public const string KEY_MEMBERS 									= "KEY_MEMBERS";
	public const string KEY_NO_ALLIANCES_FOUND 							= "KEY_NO_ALLIANCES_FOUND";
	public const string KEY_SEARCH_ALLIANCE_TITLE2 						= "KEY_SEARCH_ALLIANCE_TITLE2";

	/// <summary>
	/// Championship keys. KEY_LEAGUE, KEY_YOUR_LEAGUE and KEY_LEAGUE_STARS are separate from the
	/// LEAGUE_ reward keys in the tier group.
	/// </summary>
	public const string KEY_CHAMPIONSHIP_STARTS_IN 						= "KEY_CHAMPIONSHIP_STARTS_IN";
	public const string KEY_CHAMPIONSHIP_STARTING_SOON 					= "KEY_CHAMPIONSHIP_STARTING_SOON";
	public const string KEY_CHAMPIONSHIP_INTRO_1 						= "KEY_CHAMPIONSHIP_INTRO_1";
	public const string KEY_CHAMPIONSHIP_INTRO_2 						= "KEY_CHAMPIONSHIP_INTRO_2";
	public const string KEY_LEAGUE 										= "KEY_LEAGUE";
	public const string KEY_YOUR_LEAGUE 								= "KEY_YOUR_LEAGUE";
	public const string KEY_CHAMPIONSHIP 								= "KEY_CHAMPIONSHIP";
	public const string KEY_LEAGUE_STARS 								= "KEY_LEAGUE_STARS";
	public const string KEY_LEAGUE_STARS_TITLE 							= "KEY_LEAGUE_STARS_TITLE";
	public const string KEY_TOP_PLAYERS 								= "KEY_TOP_PLAYERS";
	public const string KEY_TOP_ALLIANCES 								= "KEY_TOP_ALLIANCES";
	public const string KEY_ENDS_IN 									= "KEY_ENDS_IN";
	public const string KEY_PREVIOUS_WINNERS 							= "KEY_PREVIOUS_WINNERS";
	/// <summary>
	/// Three placing keys, 1ST to 3RD; there is no fourth, so any other placing has to be built
	/// another way.
	/// </summary>
	public const string KEY_1ST 										= "KEY_1ST";
	public const string KEY_2ND 										= "KEY_2ND";
	public const string KEY_3RD 										= "KEY_3RD";
	public const string KEY_CHAMPIONSHIP_ENDED 							= "KEY_CHAMPIONSHIP_ENDED";
	public const string KEY_PUBLISHING_RESULTS 							= "KEY_PUBLISHING_RESULTS";
	public const string KEY_LEAGUE_STARS_INTRO 							= "KEY_LEAGUE_STARS_INTRO";
	public const string KEY_YOU_HAVE 									= "KEY_YOU_HAVE";
	public const string KEY_TO_BATTLE 									= "KEY_TO_BATTLE";
	public const string KEY_NO_ALLIANCE 								= "KEY_NO_ALLIANCE";
	public const string KEY_RANK 										= "KEY_RANK";
	public const string KEY_LEAVE_TO_JOIN 								= "KEY_LEAVE_TO_JOIN";
	public const string KEY_NUMBER_SIGN									= "KEY_NUMBER_SIGN";

	/// <summary>
	/// Eight title keys from KEY_WARLORD to KEY_GENERAL. Nothing here ties them to numbers or an
	/// order, so code that needs an order has to define it.
	/// </summary>
	public const string KEY_WARLORD 									= "KEY_WARLORD";
	public const string KEY_WARCHIEF 									= "KEY_WARCHIEF";
	public const string KEY_GUARDIAN 									= "KEY_GUARDIAqN";
	public const string KEY_CENTURIAN 									= "KEY_CENTURIAN";
	public const string KEY_WARRIOR 									= "KEY_WARRIOR";
	public const string KEY_KNIGHT 										= "KEY_KNIGHT";
	public const string KEY_COMMANDER 									= "KEY_COMMANDER";
	public const string KEY_GENERAL 									= "KEY_GENERAL";
	
	/// <summary>
	/// Join and request flow: open, close, join, by request, and the accepted, rejected, sent and
	/// duplicate outcomes.
	/// </summary>
	public const string KEY_NO_GUILD_FOUND 								= "KEY_NO_GUILD_FOUND";
	public const string KEY_OPEN 										= "KEY_OPEN";
	public const string KEY_CLOSE 										= "KEY_CLOSE";
	public const string KEY_JOIN 										= "KEY_JOIN";
	public const string KEY_JOIN_BY_REQUEST 							= "KEY_JOIN_BY_REQUEST";
	public const string KEY_BY_REQUEST 									= "KEY_BY_REQUEST";
	public const string KEY_REQUEST 									= "KEY_REQUEST";
	public const string KEY_SEND_REQUEST 								= "KEY_SEND_REQUEST";
	public const string KEY_CONGRATS_JOIN_REQUEST_ACCEPTED 				= "KEY_CONGRATS_JOIN_REQUEST_ACCEPTED";
	public const string KEY_REQUEST_ACCEPTED 							= "KEY_REQUEST_ACCEPTED";
	public const string KEY_SORRY_JOIN_REQUEST_REJECTED 				= "KEY_SORRY_JOIN_REQUEST_REJECTED";
	public const string KEY_REQUEST_SENT 								= "KEY_REQUEST_SENT";
	public const string KEY_ALREADY_THIS_ALLIANCE_MEMBER 				= "KEY_ALREADY_THIS_ALLIANCE_MEMBER";
	public const string KEY_DUPLICATED_JOIN_REQUEST 					= "KEY_DUPLICATED_JOIN_REQUEST";
	/// <summary>
	/// KEY_SERVER_BUSY_LONG and KEY_SERVER_BUSY are two lengths of one message, each its own key.
	/// </summary>
	public const string KEY_SERVER_BUSY_LONG 							= "KEY_SERVER_BUSY_LONG";
	public const string KEY_SERVER_BUSY 								= "KEY_SERVER_BUSY";
	
	public const string KEY_ALLIANCE_DESCRIPTION 						= "KEY_ALLIANCE_DESCRIPTION";

	/// <summary>
	/// Responses to alliance management actions, such as already a member, vice-president slots,
	/// kick, authorisation and actions blocked during war.
	/// </summary>
	public const string KEY_ALREADY_AN_ALLIANCE_MEMBER 					= "KEY_ALREADY_AN_ALLIANCE_MEMBER";
	public const string KEY_JOIN_ALLIANCE_SUBJECT 						= "KEY_JOIN_ALLIANCE_SUBJECT";
	public const string KEY_REQUEST_REJECTED 							= "KEY_REQUEST_REJECTED";
	public const string KEY_ALREADY_VP 									= "KEY_ALREADY_VP";
	public const string KEY_VP_FULL 									= "KEY_VP_FULL";
	public const string KEY_KICK_DONE 									= "KEY_KICK_DONE";
	public const string KEY_NOT_AUTHORISED 								= "KEY_NOT_AUTHORISED";
	public const string KEY_ACTION_DISALLOWED_DURING_WAR 				= "KEY_ACTION_DISALLOWED_DURING_WAR";
	public const string KEY_YOUR_MESSAGE_SENT 							= "KEY_YOUR_MESSAGE_SENT";
	public const string KEY_ANNOUNCEMENT_MADE 							= "KEY_ANNOUNCEMENT_MADE";
	/// <summary>
	/// Leave and disband messages. KEY_WARLORD_LEAVE_TEXT is separate from
	/// KEY_APPOINT_LEADER_TO_LEAVE in the next group.
	/// </summary>
	public const string KEY_LEAVE_SUCCESSFUL 							= "KEY_LEAVE_SUCCESSFUL";
	public const string KEY_LEAVE_ALLIANCE 								= "KEY_LEAVE_ALLIANCE";
	public const string KEY_SURE_WANT_TO_LEAVE 							= "KEY_SURE_WANT_TO_LEAVE";
	public const string KEY_WARLORD_LEAVE_TEXT 							= "KEY_WARLORD_LEAVE_TEXT";
	public const string KEY_DISBAND_SUCCESSFUL 							= "KEY_DISBAND_SUCCESSFUL";

	/// <summary>
	/// Alliance editing: new name and description prompts, change confirmations, and the
	/// short-input messages for name and description.
	/// </summary>
	public const string KEY_SEARCH_NOT_FOUND 							= "KEY_SEARCH_NOT_FOUND";
	public const string KEY_APPOINT_LEADER_TO_LEAVE						= "KEY_APPOINT_LEADER_TO_LEAVE";
	public const string KEY_ENTER_NEW_ALLIANCE_NAME 					= "KEY_ENTER_NEW_ALLIANCE_NAME";
	public const string KEY_ENTER_NEW_ALLIANCE_DESC 					= "KEY_ENTER_NEW_ALLIANCE_DESC";
	public const string KEY_ALLIANCE_DESC_CHANGED_SUCCESSFULLY 			= "KEY_ALLIANCE_DESC_CHANGED_SUCCESSFULLY";
	public const string KEY_ALLIANCE_NAME_CHANGED 						= "KEY_ALLIANCE_NAME_CHANGED";
	public const string KEY_ALLIANCE_INFO_UPDATED 						= "KEY_ALLIANCE_INFO_UPDATED";
	public const string KEY_SURE_CHANGE_ALLIANCE_NAME 					= "KEY_SURE_CHANGE_ALLIANCE_NAME";
	public const string KEY_ALLIANCE_DESCRIPTION_SHORT 					= "KEY_ALLIANCE_DESCRIPTION_SHORT";
	public const string KEY_ALLIANCE_NAME_SHORT 						= "KEY_ALLIANCE_NAME_SHORT";
	public const string KEY_SAVE 										= "KEY_SAVE";
	/// <summary>
	/// KEY_PROFANE_NAME and KEY_PROFANE_DESCRIPTION name the field that failed, and
	/// KEY_PROFANITY_ALERT is the general alert.
	/// </summary>
	public const string KEY_NAME_TAKEN 									= "KEY_NAME_TAKEN";
	public const string KEY_THIS_NAME_IS_TAKEN 							= "KEY_THIS_NAME_IS_TAKEN";
	public const string KEY_PROFANE_NAME 								= "KEY_PROFANE_NAME";
	public const string KEY_PROFANE_DESCRIPTION 						= "KEY_PROFANE_DESCRIPTION";
	/// <summary>
	/// KEY_ALLIANCE_CREATED and KEY_ALLIANCE_JOINED have longer partners,
	/// KEY_ALLIANCE_CREATED_SUCCESFULLY and KEY_ALLIANCE_SUCCESFULLY_JOINED, with the words in
	/// different orders.
	/// </summary>
	public const string KEY_ALLIANCE_CREATED 							= "KEY_ALLIANCE_CREATED";
	public const string KEY_ALLIANCE_JOINED 							= "KEY_ALLIANCE_JOINED";
	public const string KEY_ALLIANCE_CREATED_SUCCESFULLY 				= "KEY_ALLIANCE_CREATED_SUCCESFULLY";	
	public const string KEY_ALLIANCE_SUCCESFULLY_JOINED 				= "KEY_ALLIANCE_SUCCESFULLY_JOINED";
	public const string KEY_PROFANITY_ALERT 							= "KEY_PROFANITY_ALERT";
	/// <summary>
	/// Supply sending within an alliance. The _TO_NAME forms are separate keys from the plain forms
	/// above them.
	/// </summary>
	public const string KEY_CANNOT_SEND_MORE_SUPPLIES 					= "KEY_CANNOT_SEND_MORE_SUPPLIES";
	public const string KEY_SENT_SUPPLY_SUCCESSFULLY 					= "KEY_SENT_SUPPLY_SUCCESSFULLY";
	public const string KEY_NO_MORE_SUPPLIES_LEFT 						= "KEY_NO_MORE_SUPPLIES_LEFT";
	public const string KEY_SUPPLY_LIMITS 								= "KEY_SUPPLY_LIMITS";
	public const string KEY_SUPPLY 										= "KEY_SUPPLY";
	public const string KEY_NUM_OF_SUPPLIES 							= "KEY_NUM_OF_SUPPLIES";
	public const string KEY_SUPPLY_QUALITY 								= "KEY_SUPPLY_QUALITY";
	public const string KEY_CANNOT_SEND_SUPPLIES_TO_NAME 				= "KEY_CANNOT_SEND_SUPPLIES_TO_NAME";
	public const string KEY_SENT_SUPPLY_SUCCESSFULLY_TO_NAME 			= "KEY_SENT_SUPPLY_SUCCESSFULLY_TO_NAME";

	/// <summary>
	/// Alliance lists and search. KEY_SEARCH_ALLIANCE and KEY_SEARCH_ALLIANCES differ by one letter
	/// and are distinct.
	/// </summary>
	public const string KEY_MEMBER_COUNT 								= "KEY_MEMBER_COUNT";
	public const string KEY_ALLIANCES 									= "KEY_ALLIANCES";
	public const string KEY_ALLIANCE 									= "KEY_ALLIANCE";
	public const string KEY_GLOBAL 										= "KEY_GLOBAL";
	public const string KEY_SEARCH_ALLIANCE 							= "KEY_SEARCH_ALLIANCE";
	public const string KEY_SEARCH_ALLIANCES 							= "KEY_SEARCH_ALLIANCES";
	public const string KEY_SEARCH 										= "KEY_SEARCH";
	public const string KEY_CREATE 										= "KEY_CREATE";
	public const string KEY_YOUR_TITLE 									= "KEY_YOUR_TITLE";
	public const string KEY_NEXT_TITLE 									= "KEY_NEXT_TITLE";
	public const string KEY_SUPPLY_LIMIT_NUMBER_ALLOWED 				= "KEY_SUPPLY_LIMIT_NUMBER_ALLOWED";
	public const string KEY_TITLE 										= "KEY_TITLE";
	
	public const string KEY_MANAGE 										= "KEY_MANAGE";
	public const string KEY_MESSAGE_ALL 								= "KEY_MESSAGE_ALL";
	public const string KEY_NUMBER_OF_SUPPLIES 							= "KEY_NUMBER_OF_SUPPLIES";

	/// <summary>
	/// Member actions: promote, demote, kick, leave and disband, each with its own key.
	/// </summary>
	public const string KEY_PROMOTE 									= "KEY_PROMOTE";
	public const string KEY_PROMOTION 									= "KEY_PROMOTION";
	public const string KEY_DEMOTE 										= "KEY_DEMOTE";
	public const string KEY_KICK 										= "KEY_KICK";
	public const string KEY_LEAVE 										= "KEY_LEAVE";
	public const string KEY_DISBAND_ALLIANCE 							= "KEY_DISBAND_ALLIANCE";
	public const string KEY_DISBAND 									= "KEY_DISBAND";
	public const string KEY_DISBAND_CONFIRMATION 						= "KEY_DISBAND_CONFIRMATION";
	public const string KEY_MY_ALLIANCE 								= "KEY_MY_ALLIANCE";
	public const string KEY_THE_EMBASSY 								= "KEY_THE_EMBASSY";
	public const string KEY_SUPPLY_LIMIT 								= "KEY_SUPPLY_LIMIT";
	public const string KEY_STATUS 										= "KEY_STATUS";
	public const string KEY_ALLIANCE_HONOR 								= "KEY_ALLIANCE_HONOR";
	public const string KEY_JOIN_ALLIANCE 								= "KEY_JOIN_ALLIANCE";
	public const string KEY_CREATE_ALLIANCE 							= "KEY_CREATE_ALLIANCE";
	/// <summary>
	/// Three numbered phrases, ONE to TWO to THREE, spelled out rather than stored in an array.
	/// </summary>
	public const string KEY_CREATE_OR_JOIN_MENU_PHRASE_ONE 				= "KEY_CREATE_OR_JOIN_MENU_PHRASE_ONE";
	public const string KEY_CREATE_OR_JOIN_MENU_PHRASE_TWO 				= "KEY_CREATE_OR_JOIN_MENU_PHRASE_TWO";
	public const string KEY_CREATE_OR_JOIN_MENU_PHRASE_THREE 			= "KEY_CREATE_OR_JOIN_MENU_PHRASE_THREE";
	/// <summary>
	/// Level gates for joining and creating an alliance; no required level is held in this class.
	/// </summary>
	public const string KEY_LEVEL_TOO_LOW_TO_JOIN_ALLIANCE 				= "KEY_LEVEL_TOO_LOW_TO_JOIN_ALLIANCE";
	public const string KEY_LEVEL_TOO_LOW_TO_CREATE_ALLIANCE 			= "KEY_LEVEL_TOO_LOW_TO_CREATE_ALLIANCE";
	public const string KEY_APPOINT_AND_LEAVE 							= "KEY_APPOINT_AND_LEAVE";
	public const string KEY_ASSIGN_NEW_ALLIANCE_LEADER 					= "KEY_ASSIGN_NEW_ALLIANCE_LEADER";
	public const string KEY_NAME 										= "KEY_NAME";
	public const string KEY_ATTACK_SCORE 								= "KEY_ATTACK_SCORE";
	public const string KEY_MEMBER 										= "KEY_MEMBER";
	public const string KEY_DEFENSE_SCORE 								= "KEY_DEFENSE_SCORE";
	public const string KEY_REQUIREMENTS 								= "KEY_REQUIREMENTS";
	public const string KEY_MAX_NUMBER 									= "KEY_MAX_NUMBER";
	public const string KEY_ALLIANCE_CREATION 							= "KEY_ALLIANCE_CREATION";
	public const string KEY_APPOINTMENT 								= "KEY_APPOINTMENT";
	/// <summary>
	/// KEY_HIGH, KEY_GOOD and KEY_NORMAL sit beside KEY_ALLIANCE_TITLES_GUIDE; as with the title
	/// keys, no numeric order is attached.
	/// </summary>
	public const string KEY_ALLIANCE_TITLES_GUIDE 						= "KEY_ALLIANCE_TITLES_GUIDE";
	public const string KEY_HIGH 										= "KEY_HIGH";
	public const string KEY_GOOD 										= "KEY_GOOD";
	public const string KEY_NORMAL 										= "KEY_NORMAL";
	public const string KEY_ALLIANCE_HELP_TEXT 							= "KEY_ALLIANCE_HELP_TEXT";
	public const string KEY_REQUEST_TO_JOIN_ALLIANCE_REJECTED 			= "KEY_REQUEST_TO_JOIN_ALLIANCE_REJECTED";
	/// <summary>
	/// Short past-tense outcomes: kicked, demoted, promoted and appointed leader.
	/// </summary>
	public const string KEY_KICKED 										= "KEY_KICKED";
	public const string KEY_DEMOTED 									= "KEY_DEMOTED";
	public const string KEY_PROMOTED 									= "KEY_PROMOTED";
	public const string KEY_APPIIONTED_LEADER 							= "KEY_APPIIONTED_LEADER";
	/// <summary>
	/// Keys whose identifiers contain FMT_NAME or FMT_TITLE. These are fixed key strings; this
	/// class does not combine them with the FMT_NAME constant at the top.
	/// </summary>
	public const string KEY_FMT_NAME_HAS_BEEN_PROMOTED 					= "KEY_FMT_NAME_HAS_BEEN_PROMOTED";
	public const string KEY_FMT_NAME_HAS_BEEN_APPOINTED 				= "KEY_FMT_NAME_HAS_BEEN_APPOINTED";
	public const string KEY_FMT_NAME_HAS_BEEN_DEMOTED 					= "KEY_FMT_NAME_HAS_BEEN_DEMOTED";
	public const string KEY_PROMOTED_AS_FMT_TITLE_OF_ALLIANCE 			= "KEY_PROMOTED_AS_FMT_TITLE_OF_ALLIANCE";
	public const string KEY_PROMOTED_TO_WARCHIEF 						= "KEY_PROMOTED_TO_WARCHIEF";
	public const string KEY_DEMOTED_FROM_WARCHIEF 						= "KEY_DEMOTED_FROM_WARCHIEF";
	public const string KEY_PROMOTION_IN_ALLIANCE 						= "KEY_PROMOTION_IN_ALLIANCE";
	public const string KEY_DEMOTION_IN_ALLIANCE 						= "KEY_DEMOTION_IN_ALLIANCE";
	public const string KEY_DEMOTED_TO_REGULAR_MEMBER 					= "KEY_DEMOTED_TO_REGULAR_MEMBER";
	public const string KEY_YOU_HAVE_BEEN_KICKED 						= "KEY_YOU_HAVE_BEEN_KICKED";
	public const string KEY_FMT_NAME_HAS_BEEN_KICKED 					= "KEY_FMT_NAME_HAS_BEEN_KICKED";
	public const string KEY_FMT_NAME_HAS_LEFT_ALLIANCE 					= "KEY_FMT_NAME_HAS_LEFT_ALLIANCE";
	/// <summary>
	/// Disband and leadership notices. KEY_ALLIANCE_HAS_BEEN_DISBANDED, KEY_ALLIANCE_DISBANDED and
	/// KEY_ALLIANCE_DISBANDED_DESC are three separate entries.
	/// </summary>
	public const string KEY_ALLIANCE_HAS_BEEN_DISBANDED 				= "KEY_ALLIANCE_HAS_BEEN_DISBANDED";
	public const string KEY_ALLIANCE_DISBANDED 							= "KEY_ALLIANCE_DISBANDED";
	public const string KEY_APPOINTED_AS_NEW_ALLIANCE_LEADER 			= "KEY_APPOINTED_AS_NEW_ALLIANCE_LEADER";
	public const string KEY_ALLIANCE_LEADER_APPOINTMENT 				= "KEY_ALLIANCE_LEADER_APPOINTMENT";
	public const string KEY_FMT_NAME_IS_NEW_OWNER_ALLIANCE 				= "KEY_FMT_NAME_IS_NEW_OWNER_ALLIANCE";
	public const string KEY_CONGRATS_ACCEPTED_TO_ALLIANCE 				= "KEY_CONGRATS_ACCEPTED_TO_ALLIANCE";
	public const string KEY_WELCOME_TO_ALLIANCE 						= "KEY_WELCOME_TO_ALLIANCE";
	public const string KEY_FMT_NAME_HAS_JOINED_ALLIANCE 				= "KEY_FMT_NAME_HAS_JOINED_ALLIANCE";
	public const string KEY_YOU_NOT_MEMBER_ANY_ALLIANCE 				= "KEY_YOU_NOT_MEMBER_ANY_ALLIANCE";
	public const string KEY_JOIN_AN_ALLIANCE 							= "KEY_JOIN_AN_ALLIANCE";
	public const string KEY_NOT_IN_ANY_ALLIANCE2 						= "KEY_NOT_IN_ANY_ALLIANCE2";
	public const string KEY_ENTER_ALLIANCE_NAME 						= "KEY_ENTER_ALLIANCE_NAME";
	public const string KEY_ENTER_NAME 									= "KEY_ENTER_NAME";
	public const string KEY_ENTER_ALLIANCE_DESCRIPTION 					= "KEY_ENTER_ALLIANCE_DESCRIPTION";
	public const string KEY_ACTION 										= "KEY_ACTION";
	public const string KEY_PAGE 										= "KEY_PAGE";
	public const string KEY_MESSAGE 									= "KEY_MESSAGE";
	public const string KEY_GO_TO_ALLIANCE 								= "KEY_GO_TO_ALLIANCE";
	public const string KEY_REQUEST_TO_JOIN_ALLIANCE 					= "KEY_REQUEST_TO_JOIN_ALLIANCE";
	public const string KEY_ALLIANCE_DISBANDED_DESC 					= "KEY_ALLIANCE_DISBANDED_DESC";
	public const string KEY_ACCEPTED_IN_ALLIANCE 						= "KEY_ACCEPTED_IN_ALLIANCE";
	public const string KEY_ACCEPTED_IN_ALLIANCE_DESC 					= "KEY_ACCEPTED_IN_ALLIANCE_DESC";
	public const string KEY_APPOINTED_WARLORD_DESC 						= "KEY_APPOINTED_WARLORD_DESC";

	/// <summary>
	/// KEY_INFO is separate from the KEY_INFO_ entries in the building info group.
	/// </summary>
	public const string KEY_INFO 										= "KEY_INFO";
	public const string KEY_ABOUT 										= "KEY_ABOUT";
	public const string KEY_HONOR 										= "KEY_HONOR";

	public const string KEY_DIV 										= "KEY_DIV";

	/// <summary>
	/// Hero altar actions: assign, enhance, evolve and summon, with evolution guide and result
	/// texts.
	/// </summary>
	public const string KEY_ALTAR_OF_HEROES 							= "KEY_ALTAR_OF_HEROES";
	public const string KEY_ASSIGN 										= "KEY_ASSIGN";
	public const string KEY_ENHANCE 									= "KEY_ENHANCE";
	public const string KEY_EVOLVE 										= "KEY_EVOLVE";
	public const string KEY_SUMMON 										= "KEY_SUMMON";
	public const string KEY_SELECT_IDENTICAL_HERO 						= "KEY_SELECT_IDENTICAL_HERO";
	public const string KEY_EVOLUTION_GUIDING_TEXT 						= "KEY_EVOLUTION_GUIDING_TEXT";
	public const string KEY_EVOLUTION_RESULT 							= "KEY_EVOLUTION_RESULT";
	public const string KEY_EVOLUTION_RESULT_GUIDING_TEXT 				= "KEY_EVOLUTION_RESULT_GUIDING_TEXT";
	public const string KEY_MASTERY 									= "KEY_MASTERY";
	public const string KEY_EVOLUTION_STAR 								= "KEY_EVOLUTION_STAR";

	/// <summary>
	/// Enhancement screen. KEY_CARDS and KEY_FEEDER_CARDS are separate, as are KEY_SELECT_FEEDER
	/// and KEY_SELECT_FEEDERS further down.
	/// </summary>
	public const string KEY_SELECT_HERO_TO_ENHANCE 						= "KEY_SELECT_HERO_TO_ENHANCE";
	public const string KEY_SELECT_ENHANCEMENT_FEEDERS					= "KEY_SELECT_ENHANCEMENT_FEEDERS";
	public const string KEY_RESET 										= "KEY_RESET";
	public const string KEY_ENHANCEMENT_COST 							= "KEY_ENHANCEMENT_COST";
	public const string KEY_FEEDER_CARDS 								= "KEY_FEEDER_CARDS";
	public const string KEY_CARDS 										= "KEY_CARDS";
	public const string KEY_ENHANCEMENT_RESULT 							= "KEY_ENHANCEMENT_RESULT";
	public const string KEY_EVO_GRADE 									= "KEY_EVO_GRADE";
	public const string KEY_SKILL 										= "KEY_SKILL";
	public const string KEY_STORY 										= "KEY_STORY";
	public const string KEY_UNLOCK_AT_LEVEL 							= "KEY_UNLOCK_AT_LEVEL";
	public const string KEY_STATS_RETAINED 								= "KEY_STATS_RETAINED";
	public const string KEY_PREFERRED 									= "KEY_PREFERRED";
	public const string KEY_PURE 										= "KEY_PURE";
	public const string KEY_SUMMON_AGAIN 								= "KEY_SUMMON_AGAIN";

	/// <summary>
	/// Empty-case keys when picking heroes: none at all, none of a rarity, and none identical.
	/// </summary>
	public const string KEY_NO_HEROES_AVAILABLE 						= "KEY_NO_HEROES_AVAILABLE";
	public const string KEY_NO_RARITY_TYPE_HEROES_AVAILABLE 			= "KEY_NO_RARITY_TYPE_HEROES_AVAILABLE";
	public const string KEY_NO_IDENTICAL_HEROES_AVAILABLE				= "KEY_NO_IDENTICAL_HEROES_AVAILABLE";
	public const string KEY_MAX_ENHANCED 								= "KEY_MAX_ENHANCED";
	public const string KEY_MASTER 										= "KEY_MASTER";

	/// <summary>
	/// Five slot names, each with an _S twin, ten keys in all. The _S form is a separate string,
	/// the same suffix rule as FMT_HERO_SLOT_S.
	/// </summary>
	public const string KEY_LEFT_GUARDIAN 								= "KEY_LEFT_GUARDIAN";
	public const string KEY_LEFT_HAND 									= "KEY_LEFT_HAND";
	public const string KEY_LEADER 										= "KEY_LEADER";
	public const string KEY_RIGHT_HAND 									= "KEY_RIGHT_HAND";
	public const string KEY_RIGHT_GUARDIAN 								= "KEY_RIGHT_GUARDIAN";
	public const string KEY_LEFT_GUARDIAN_S 							= "KEY_LEFT_GUARDIAN_S";
	public const string KEY_LEFT_HAND_S 								= "KEY_LEFT_HAND_S";
	public const string KEY_LEADER_S 									= "KEY_LEADER_S";
	public const string KEY_RIGHT_HAND_S 								= "KEY_RIGHT_HAND_S";
	public const string KEY_RIGHT_GUARDIAN_S 							= "KEY_RIGHT_GUARDIAN_S";

	/// <summary>
	/// Five rarity keys from COMMON to LEGENDARY. FMT_RARITY is a different string.
	/// </summary>
	public const string KEY_COMMON 										= "KEY_COMMON";
	public const string KEY_UNCOMMON 									= "KEY_UNCOMMON";
	public const string KEY_RARE 										= "KEY_RARE";
	public const string KEY_EPIC 										= "KEY_EPIC";
	public const string KEY_LEGENDARY 									= "KEY_LEGENDARY";

	/// <summary>
	/// KEY_ALL followed by four type keys, FIRE, ICE, ARCANE and STRENGTH.
	/// </summary>
	public const string KEY_ALL 										= "KEY_ALL";
	public const string KEY_FIRE 										= "KEY_FIRE";
	public const string KEY_ICE 										= "KEY_ICE";
	public const string KEY_ARCANE 										= "KEY_ARCANE";
	public const string KEY_STRENGTH 									= "KEY_STRENGTH";

	/// <summary>
	/// Hero result texts, including two numbered enhancement hints and one evolution hint.
	/// </summary>
	public const string KEY_MY_HEROES 									= "KEY_MY_HEROES";
	public const string KEY_HERO_ENHANCED 								= "KEY_HERO_ENHANCED";
	public const string KEY_PURE_ENHANCEMENT 							= "KEY_PURE_ENHANCEMENT";
	public const string KEY_ORDER_ALIGNMENT 							= "KEY_ORDER_ALIGNMENT";
	public const string KEY_HERO_EVOLVED 								= "KEY_HERO_EVOLVED";
	public const string KEY_BONUSES 									= "KEY_BONUSES";
	public const string KEY_FEEDER_MAX_ENHANCED 						= "KEY_FEEDER_MAX_ENHANCED";
	public const string KEY_TARGET_MAX_ENHANCED 						= "KEY_TARGET_MAX_ENHANCED";
	public const string KEY_STARTING_ATTACK 							= "KEY_STARTING_ATTACK";
	public const string KEY_STARTING_DEFENSE 							= "KEY_STARTING_DEFENSE";
	public const string KEY_MAX_MASTERY 								= "KEY_MAX_MASTERY";
	public const string KEY_ENHANCEMENT_RESULT_HINT_1 					= "KEY_ENHANCEMENT_RESULT_HINT_1";
	public const string KEY_ENHANCEMENT_RESULT_HINT_2 					= "KEY_ENHANCEMENT_RESULT_HINT_2";
	public const string KEY_EVOLUTION_RESULT_HINT 						= "KEY_EVOLUTION_RESULT_HINT";

	/// <summary>
	/// Three chest keys and KEY_FREE_SUMMON. KEY_DAILY_SUMMON and the summon notifications are near
	/// the end of the class.
	/// </summary>
	public const string KEY_RARE_CHEST 									= "KEY_RARE_CHEST";
	public const string KEY_EPIC_CHEST 									= "KEY_EPIC_CHEST";
	public const string KEY_LEGENDARY_CHEST 							= "KEY_LEGENDARY_CHEST";
	public const string KEY_FREE_SUMMON 								= "KEY_FREE_SUMMON";

	public const string KEY_ASSIGN_CHAMPION 							= "KEY_ASSIGN_CHAMPION";	
	
	/// <summary>
	/// Hero selection prompts; KEY_SELECT_FEEDER and KEY_SELECT_FEEDERS are a singular and plural
	/// pair.
	/// </summary>
	public const string KEY_SELECT_HERO 								= "KEY_SELECT_HERO";
	public const string KEY_SELECT_FEEDER 								= "KEY_SELECT_FEEDER";
	public const string KEY_SELECT_FEEDERS 								= "KEY_SELECT_FEEDERS";
	
	#region ENHANCEMENT_TIPS

	/// <summary>
	/// Enhancement tip keys numbered 1 to 12.
	/// </summary>
	public const string KEY_ENHANCEMENT_TIP_1 							= "KEY_ENHANCEMENT_TIP_1";
	public const string KEY_ENHANCEMENT_TIP_2 							= "KEY_ENHANCEMENT_TIP_2";
	public const string KEY_ENHANCEMENT_TIP_3 							= "KEY_ENHANCEMENT_TIP_3";
	public const string KEY_ENHANCEMENT_TIP_4 							= "KEY_ENHANCEMENT_TIP_4";
	public const string KEY_ENHANCEMENT_TIP_5 							= "KEY_ENHANCEMENT_TIP_5";
	public const string KEY_ENHANCEMENT_TIP_6 							= "KEY_ENHANCEMENT_TIP_6";
	public const string KEY_ENHANCEMENT_TIP_7 							= "KEY_ENHANCEMENT_TIP_7";
	public const string KEY_ENHANCEMENT_TIP_8 							= "KEY_ENHANCEMENT_TIP_8";
	public const string KEY_ENHANCEMENT_TIP_9 							= "KEY_ENHANCEMENT_TIP_9";
	public const string KEY_ENHANCEMENT_TIP_10 							= "KEY_ENHANCEMENT_TIP_10";
	public const string KEY_ENHANCEMENT_TIP_11 							= "KEY_ENHANCEMENT_TIP_11";
	public const string KEY_ENHANCEMENT_TIP_12 							= "KEY_ENHANCEMENT_TIP_12";

	/// <summary>
	/// Holds the 12 enhancement tips in order, index 0 for tip 1 up to index 11 for tip 12. With
	/// UnityEngine's int Random.Range, whose upper bound is exclusive, Random.Range(0,
	/// KEY_ENHANCEMENT_TIP.Length) covers exactly 0 to 11. Elements can be overwritten by any
	/// caller, because readonly protects only the reference.
	/// </summary>
	public static readonly string[] KEY_ENHANCEMENT_TIP 				= { KEY_ENHANCEMENT_TIP_1,
																		KEY_ENHANCEMENT_TIP_2,
																		KEY_ENHANCEMENT_TIP_3,
																		KEY_ENHANCEMENT_TIP_4,
																		KEY_ENHANCEMENT_TIP_5,
																		KEY_ENHANCEMENT_TIP_6,
																		KEY_ENHANCEMENT_TIP_7,
																		KEY_ENHANCEMENT_TIP_8,
																		KEY_ENHANCEMENT_TIP_9,
																		KEY_ENHANCEMENT_TIP_10,
																		KEY_ENHANCEMENT_TIP_11,
																		KEY_ENHANCEMENT_TIP_12
																	  };

	#endregion // ENHANCEMENT_TIPS

	/// <summary>
	/// Event keys. KEY_STARTS_IN is separate from KEY_CHAMPIONSHIP_STARTS_IN, and KEY_EVENT_ENDED
	/// from KEY_CHAMPIONSHIP_ENDED.
	/// </summary>
	public const string KEY_STARTS_IN 									= "KEY_STARTS_IN";
	public const string KEY_DISCUSS 									= "KEY_DISCUSS";
	public const string KEY_EVENTS 										= "KEY_EVENTS";
	public const string KEY_POINTS 										= "KEY_POINTS";
	public const string KEY_PLAYERS 									= "KEY_PLAYERS";
	public const string KEY_TOP_PRIZES 									= "KEY_TOP_PRIZES";
	public const string KEY_EVENT_ENDED 								= "KEY_EVENT_ENDED";

	#region EVOLUTION TIPS
	/// <summary>
	/// Only two evolution tips exist.
	/// </summary>
	public const string KEY_EVOLUTION_TIP_1 							= "KEY_EVOLUTION_TIP_1";
	public const string KEY_EVOLUTION_TIP_2 							= "KEY_EVOLUTION_TIP_2";

	/// <summary>
	/// Two entries, so valid indexes are 0 and 1 and Length is 2. A random index over Length gives
	/// one tip or the other.
	/// </summary>
	public static readonly string[] KEY_EVOLUTION_TIP 					= { 	KEY_EVOLUTION_TIP_1,
																				KEY_EVOLUTION_TIP_2
																	  };
	#endregion EVOLUTION TIPS

	/// <summary>
	/// KEY_ROTATE and KEY_STORE are separate from KEY_ISO_ROTATE and KEY_ISO_STORE in the placement
	/// set further down.
	/// </summary>
	public const string KEY_ROTATE 										= "KEY_ROTATE";
	public const string KEY_STORE 										= "KEY_STORE";

	/// <summary>
	/// Five place-name keys, used here only as strings.
	/// </summary>
	public const string KEY_ALDSHORE 									= "KEY_ALDSHORE";
	public const string KEY_FAIRWOODS 									= "KEY_FAIRWOODS";
	public const string KEY_NEWCREST 									= "KEY_NEWCREST";
	public const string KEY_STONELAND 									= "KEY_STONELAND";
	public const string KEY_WINTERMOTH 									= "KEY_WINTERMOTH";

	/// <summary>
	/// KEY_DOMINION and KEY_UNLOCK_DOMINION, then the energy and stamina refill keys, where
	/// KEY_REFILL_ENERGY_BY and KEY_REFILL_STAMINA_BY form another energy/stamina pair.
	/// </summary>
	public const string KEY_DOMINION 									= "KEY_DOMINION";
	public const string KEY_UNLOCK_DOMINION 							= "KEY_UNLOCK_DOMINION";
	public const string KEY_UNLOCK 										= "KEY_UNLOCK";
	public const string KEY_REFILL_ENERGY_BY 							= "KEY_REFILL_ENERGY_BY";	
	public const string KEY_REFILL_STAMINA_BY 							= "KEY_REFILL_STAMINA_BY";	
	public const string KEY_REFILL 										= "KEY_REFILL";
	public const string KEY_BUY_AND_REFILL 								= "KEY_BUY_AND_REFILL";
	public const string KEY_GET_MORE_ENERGY 							= "KEY_GET_MORE_ENERGY";
	public const string KEY_GET_MORE_STAMINA 							= "KEY_GET_MORE_STAMINA";

	/// <summary>
	/// Potion drinking: KEY_DRINK_FROM_FLASK, KEY_DRINK and KEY_AUTO_DRINK, with the auto-drink
	/// confirmation and hint below.
	/// </summary>
	public const string KEY_DRINK_FROM_FLASK 							= "KEY_DRINK_FROM_FLASK";
	public const string KEY_DRINK 										= "KEY_DRINK";
	public const string KEY_AUTO_DRINK 									= "KEY_AUTO_DRINK";

	public const string KEY_AUTO_DRINK_OFF_CONFIRMATION 				= "KEY_AUTO_DRINK_OFF_CONFIRMATION";
	public const string KEY_AUTO_DRINK_HINT 							= "KEY_AUTO_DRINK_HINT";
	/// <summary>
	/// Startup and connection problems: welcome back, create account, error detected, server,
	/// profile, maintenance and internet messages.
	/// </summary>
	public const string KEY_WELCOME_BACK 								= "KEY_WELCOME_BACK";
	public const string KEY_CREATE_NEW_ACNT 							= "KEY_CREATE_NEW_ACNT";
	public const string KEY_DETECTED_AN_ERROR 							= "KEY_DETECTED_AN_ERROR";
	public const string KEY_CANNOT_CONNECT_SRVR 						= "KEY_CANNOT_CONNECT_SRVR";
	public const string KEY_CANNOT_LOAD_PROFILE 						= "KEY_CANNOT_LOAD_PROFILE";
	public const string KEY_AFTER_MAINTENANCE_BREAK 					= "KEY_AFTER_MAINTENANCE_BREAK";
	public const string KEY_CHECK_INTERNET 								= "KEY_CHECK_INTERNET";
	/// <summary>
	/// KEY_RECVRD_ON_ANOTHER_DEVICE and KEY_MULTIPLE_LOGINS are separate messages.
	/// KEY_MAINTENANCE_BREAK and KEY_AFTER_MAINTENANCE_BREAK are also distinct, as is
	/// KEY_UNDER_MAINTENANCE further up.
	/// </summary>
	public const string KEY_RECVRD_ON_ANOTHER_DEVICE 					= "KEY_RECVRD_ON_ANOTHER_DEVICE";
	public const string KEY_CODE 										= "KEY_CODE";
	public const string KEY_QUIT 										= "KEY_QUIT";
	public const string KEY_SERVER_PROBLEM 								= "KEY_SERVER_PROBLEM";
	public const string KEY_MULTIPLE_LOGINS 							= "KEY_MULTIPLE_LOGINS";
	public const string KEY_PROFILE_PROBLEM 							= "KEY_PROFILE_PROBLEM";
	public const string KEY_MAINTENANCE_BREAK 							= "KEY_MAINTENANCE_BREAK";
	public const string KEY_INTERNET_UNAVAILABLE 						= "KEY_INTERNET_UNAVAILABLE";

	/// <summary>
	/// Eleven progress-bar keys, one for each action verb, purchasing through stacking. Each ends
	/// in _BAR, which keeps it apart from the plain verb keys such as KEY_HARVEST.
	/// </summary>
	public const string KEY_PURCHASING_BAR 								= "KEY_PURCHASING_BAR";
	public const string KEY_STORING_BAR 								= "KEY_STORING_BAR";
	public const string KEY_SELLING_BAR 								= "KEY_SELLING_BAR";
	public const string KEY_UPGRADING_BAR 								= "KEY_UPGRADING_BAR";
	public const string KEY_PLANTING_BAR 								= "KEY_PLANTING_BAR";
	public const string KEY_HARVESTING_BAR 								= "KEY_HARVESTING_BAR";
	public const string KEY_REVIVING_BAR								= "KEY_REVIVING_BAR";
	public const string KEY_CLEANING_BAR 								= "KEY_CLEANING_BAR";
	public const string KEY_COLLECTING_BAR 								= "KEY_COLLECTING_BAR";
	public const string KEY_RESTORING_BAR 								= "KEY_RESTORING_BAR";
	public const string KEY_STACKING_BAR 								= "KEY_STACKING_BAR";
	/// <summary>
	/// Seven placement-mode keys with the ISO_ prefix. KEY_ISO_SELL and KEY_ISO_INFO are separate
	/// from KEY_SELL and KEY_INFO.
	/// </summary>
	public const string KEY_ISO_ROTATE 									= "KEY_ISO_ROTATE";
	public const string KEY_ISO_STORE 									= "KEY_ISO_STORE";
	public const string KEY_ISO_PLACE 									= "KEY_ISO_PLACE";
	public const string KEY_ISO_CANCEL 									= "KEY_ISO_CANCEL";
	public const string KEY_ISO_INFO 									= "KEY_ISO_INFO";
	public const string KEY_ISO_SELL 									= "KEY_ISO_SELL";
	public const string KEY_ISO_PLANT 									= "KEY_ISO_PLANT";

	public const string KEY_MAX_ARMY 									= "KEY_MAX_ARMY";

	public const string KEY_SELL_PRICE 									= "KEY_SELL_PRICE";

	/// <summary>
	/// Building info keys with the INFO_ prefix. KEY_INFO_DECOR here and KEY_DECORE in the market
	/// group are different strings.
	/// </summary>
	public const string KEY_INFO_VEHICLE 								= "KEY_INFO_VEHICLE";
	public const string KEY_INFO_ARMY_HOUSING 							= "KEY_INFO_ARMY_HOUSING";
	public const string KEY_INFO_ENERGY 								= "KEY_INFO_ENERGY";
	public const string KEY_INFO_STAMINA 								= "KEY_INFO_STAMINA";
	public const string KEY_INFO_GENERAL_DEFENSE 						= "KEY_INFO_GENERAL_DEFENSE";
	public const string KEY_INFO_DECOR 									= "KEY_INFO_DECOR";
	public const string KEY_INFO_FLOOR 									= "KEY_INFO_FLOOR";
	public const string KEY_INFO_CROPS 									= "KEY_INFO_CROPS";
	/// <summary>
	/// Crop collection texts. KEY_THIS_CROP and KEY_ALL_CROPS are separate from KEY_CROPS near the
	/// notification keys.
	/// </summary>
	public const string KEY_TO_COLLECT 									= "KEY_TO_COLLECT";
	public const string KEY_INFO_INCOME 								= "KEY_INFO_INCOME";
	public const string KEY_THIS_CROP 									= "KEY_THIS_CROP";
	public const string KEY_ALL_CROPS 									= "KEY_ALL_CROPS";
	public const string KEY_COLLECT_COINS_FOR_DAYS 						= "KEY_COLLECT_COINS_FOR_DAYS";

	/// <summary>
	/// Quest and unlock keys. KEY_ITEMS_REQUIRED and KEY_REQUIRED_ITEMS hold the same two words in
	/// opposite order and are different strings, as are KEY_REQUIRES_LEVEL, KEY_REQUIRES and
	/// KEY_REQUIRED.
	/// </summary>
	public const string KEY_UNLOCK_HUB_NOTIFICATION 					= "KEY_UNLOCK_HUB_NOTIFICATION";
	public const string KEY_REQUIRES_LEVEL 								= "KEY_REQUIRES_LEVEL";
	public const string KEY_DO_QUEST 									= "KEY_DO_QUEST";
	public const string KEY_ITEMS_REQUIRED 								= "KEY_ITEMS_REQUIRED";
	public const string KEY_ITEMS_PLACED_IN_INVENTORY 					= "KEY_ITEMS_PLACED_IN_INVENTORY";
	public const string KEY_GOLD_EARNED 								= "KEY_GOLD_EARNED";
	public const string KEY_EXP_GAINED 									= "KEY_EXP_GAINED";
	public const string KEY_REQUIRED_ITEMS 								= "KEY_REQUIRED_ITEMS";
	public const string KEY_REWARDS 									= "KEY_REWARDS";
	public const string KEY_GO_TO_ALTAR 								= "KEY_GO_TO_ALTAR";
	public const string KEY_BUY_SOLDIERS 								= "KEY_BUY_SOLDIERS";
	public const string KEY_CROP_MARKET 								= "KEY_CROP_MARKET";
	public const string KEY_CLEAN 										= "KEY_CLEAN";
	public const string KEY_BUY_POTIONS 								= "KEY_BUY_POTIONS";

	/// <summary>
	/// Revive, potion and planting texts. KEY_REVIVE is separate from KEY_REVIVE_CROP_INSTANTLY and
	/// KEY_REVIVING_BAR.
	/// </summary>
	public const string KEY_REVIVE_GUIDE 								= "KEY_REVIVE_GUIDE";
	public const string KEY_REVIVE 										= "KEY_REVIVE";
	public const string KEY_OUT_OF_POTIONS 								= "KEY_OUT_OF_POTIONS";
	public const string KEY_OUT_OF_POTIONS_DETAIL 						= "KEY_OUT_OF_POTIONS_DETAIL";
	public const string KEY_INCOME 										= "KEY_INCOME";
	public const string KEY_PLANT_INSTRUCTIONS 							= "KEY_PLANT_INSTRUCTIONS";
	public const string KEY_SEEDS_IN_STOCK 								= "KEY_SEEDS_IN_STOCK";

	public const string KEY_ALREADY_HAVE_ACCOUNT 						= "KEY_ALREADY_HAVE_ACCOUNT";

	/// <summary>
	/// Tutorial keys, 32 of them from KEY_TUTORIAL_INTRODUCTION to
	/// KEY_TUTORIAL_FIND_ME_IN_THE_GOAL. This class does not sequence them; any step order lives
	/// elsewhere.
	/// </summary>
	public const string KEY_TUTORIAL_INTRODUCTION 						= "KEY_TUTORIAL_INTRODUCTION";
	public const string KEY_TUTORIAL_BUILD_CAMP 						= "KEY_TUTORIAL_BUILD_CAMP";
	public const string KEY_TUTORIAL_VISIT_MARKET 						= "KEY_TUTORIAL_VISIT_MARKET";
	public const string KEY_TUTORIAL_BUY_TENT 							= "KEY_TUTORIAL_BUY_TENT";
	public const string KEY_TUTORIAL_TAP_TO_PLACE_TENT 					= "KEY_TUTORIAL_TAP_TO_PLACE_TENT";
	public const string KEY_TUTORIAL_READY_TO_RECRUIT_SOLDIER 			= "KEY_TUTORIAL_READY_TO_RECRUIT_SOLDIER";
	public const string KEY_TUTORIAL_BUY_SOLDIER 						= "KEY_TUTORIAL_BUY_SOLDIER";
	public const string KEY_TUTORIAL_BUY_EQUIPMENT 						= "KEY_TUTORIAL_BUY_EQUIPMENT";
	public const string KEY_TUTORIAL_BUY_WEAPON 						= "KEY_TUTORIAL_BUY_WEAPON";
	public const string KEY_TUTORIAL_BUY_ARMOUR 						= "KEY_TUTORIAL_BUY_ARMOUR";
	public const string KEY_TUTORIAL_BUY_MOUNT 							= "KEY_TUTORIAL_BUY_MOUNT";
	public const string KEY_TUTORIAL_TAP_TO_PLACE_MOUNT 				= "KEY_TUTORIAL_TAP_TO_PLACE_MOUNT";
	public const string KEY_TUTORIAL_SOLDIER_EQUIPPED 					= "KEY_TUTORIAL_SOLDIER_EQUIPPED";
	public const string KEY_TUTORIAL_FIND_A_HERO 						= "KEY_TUTORIAL_FIND_A_HERO";
	public const string KEY_TUTORIAL_GO_TO_QUEST 						= "KEY_TUTORIAL_GO_TO_QUEST";
	public const string KEY_TUTORIAL_WELCOME_TO_BORDERLANDS 			= "KEY_TUTORIAL_WELCOME_TO_BORDERLANDS";
	public const string KEY_TUTORIAL_DO_QUEST 							= "KEY_TUTORIAL_DO_QUEST";
	public const string KEY_TUTORIAL_HERO_FOUND 						= "KEY_TUTORIAL_HERO_FOUND";
	public const string KEY_TUTORIAL_LETS_RETURN_TO_CAMP 				= "KEY_TUTORIAL_LETS_RETURN_TO_CAMP";
	public const string KEY_TUTORIAL_READY_TO_FIGHT 					= "KEY_TUTORIAL_READY_TO_FIGHT";
	public const string KEY_TUTORIAL_GO_TO_BATTLE 						= "KEY_TUTORIAL_GO_TO_BATTLE";
	public const string KEY_TUTORIAL_FOUND_AN_ENEMY 					= "KEY_TUTORIAL_FOUND_AN_ENEMY";
	public const string KEY_TUTORIAL_TAP_TO_ATTACK 						= "KEY_TUTORIAL_TAP_TO_ATTACK";
	public const string KEY_TUTORIAL_TAP_AGAIN 							= "KEY_TUTORIAL_TAP_AGAIN";
	public const string KEY_TUTORIAL_AND_ONCE_MORE 						= "KEY_TUTORIAL_AND_ONCE_MORE";
	public const string KEY_TUTORIAL_EXCELLENT 							= "KEY_TUTORIAL_EXCELLENT";
	public const string KEY_TUTORIAL_BECAME_MORE_POWERFUL 				= "KEY_TUTORIAL_BECAME_MORE_POWERFUL";
	public const string KEY_TUTORIAL_TIME_TO_SPEND 						= "KEY_TUTORIAL_TIME_TO_SPEND";
	public const string KEY_TUTORIAL_ASSIGN_SKILL_POINTS 				= "KEY_TUTORIAL_ASSIGN_SKILL_POINTS";
	public const string KEY_TUTORIAL_SAVE_SKILLS_POINTS 				= "KEY_TUTORIAL_SAVE_SKILLS_POINTS";
	public const string KEY_TUTORIAL_REGISTER_NAME 						= "KEY_TUTORIAL_REGISTER_NAME";
	public const string KEY_TUTORIAL_FIND_ME_IN_THE_GOAL 				= "KEY_TUTORIAL_FIND_ME_IN_THE_GOAL";

	/// <summary>
	/// Daily bonus keys. KEY_TODAY and KEY_BONUS_TODAY are separate.
	/// </summary>
	public const string KEY_DAILY_BONUS 								= "KEY_DAILY_BONUS";
	public const string KEY_COMEBACK_EVERYDAY 							= "KEY_COMEBACK_EVERYDAY";
	public const string KEY_BONUS_TODAY 								= "KEY_BONUS_TODAY";
	public const string KEY_TODAY 										= "KEY_TODAY";
	public const string KEY_MEMORY_FULL 								= "KEY_MEMORY_FULL";

	public const string KEY_UNITY_CRASH 								= "KEY_UNITY_CRASH";

	/// <summary>
	/// Notification texts, mostly as a body key with a _TITLE partner. The energy and stamina
	/// refill notifications also have a _TEXT key, and stamina has an extra SINGLE_ title.
	/// </summary>
	public const string KEY_REALSTATE_NOTIFICATION 						= "KEY_REALSTATE_NOTIFICATION";
	public const string KEY_REALSTATE_NOTIFICATION_TITLE 				= "KEY_REALSTATE_NOTIFICATION_TITLE";
	public const string KEY_ENERGYREFIL_NOTIFICATION 					= "KEY_ENERGYREFIL_NOTIFICATION";
	public const string KEY_ENERGYREFIL_NOTIFICATION_TITLE 				= "KEY_ENERGYREFIL_NOTIFICATION_TITLE";
	public const string KEY_ENERGYREFIL_NOTIFICATION_TEXT 				= "KEY_ENERGYREFIL_NOTIFICATION_TEXT";
	public const string KEY_STAMINAREFIL_NOTIFICATION 					= "KEY_STAMINAREFIL_NOTIFICATION";
	public const string KEY_STAMINAREFIL_NOTIFICATION_TITLE 			= "KEY_STAMINAREFIL_NOTIFICATION_TITLE";
	public const string KEY_SINGLE_STAMINAREFIL_NOTIFICATION_TITLE 		= "KEY_SINGLE_STAMINAREFIL_NOTIFICATION_TITLE";
	public const string KEY_STAMINAREFIL_NOTIFICATION_TEXT 				= "KEY_STAMINAREFIL_NOTIFICATION_TEXT";
	/// <summary>
	/// Three inactivity notifications, FIRST to THIRD, each with its own title; they are separate
	/// constants, not an array.
	/// </summary>
	public const string KEY_FIRST_INACTIVITY_NOTIFICATION 				= "KEY_FIRST_INACTIVITY_NOTIFICATION";
	public const string KEY_SECOND_INACTIVITY_NOTIFICATION 				= "KEY_SECOND_INACTIVITY_NOTIFICATION";
	public const string KEY_THIRD_INACTIVITY_NOTIFICATION 				= "KEY_THIRD_INACTIVITY_NOTIFICATION";
	public const string KEY_FIRST_INACTIVITY_NOTIFICATION_TITLE 		= "KEY_FIRST_INACTIVITY_NOTIFICATION_TITLE";
	public const string KEY_SECOND_INACTIVITY_NOTIFICATION_TITLE 		= "KEY_SECOND_INACTIVITY_NOTIFICATION_TITLE";
	public const string KEY_THIRD_INACTIVITY_NOTIFICATION_TITLE 		= "KEY_THIRD_INACTIVITY_NOTIFICATION_TITLE";
	/// <summary>
	/// Wilted and harvest crop notifications and summon notifications, each as a title and body
	/// pair.
	/// </summary>
	public const string KEY_WILTED_CROP_NOTIFICATION_TITLE 				= "KEY_WILTED_CROP_NOTIFICATION_TITLE";
	public const string KEY_WILTED_CROP_NOTIFICATION 					= "KEY_WILTED_CROP_NOTIFICATION";
	public const string KEY_HARVEST_CROP_NOTIFICATION_TITLE 			= "KEY_HARVEST_CROP_NOTIFICATION_TITLE";
	public const string KEY_HARVEST_CROP_NOTIFICATION 					= "KEY_HARVEST_CROP_NOTIFICATION";
	public const string KEY_SUMMON_NOTIFICATION 						= "KEY_SUMMON_NOTIFICATION";
	public const string KEY_SUMMON_NOTIFICATION_TITLE 					= "KEY_SUMMON_NOTIFICATION_TITLE";
	public const string KEY_SNS 										= "KEY_SNS";
	public const string KEY_WELCOME_BACK_GIFT 							= "KEY_WELCOME_BACK_GIFT";
	public const string KEY_CROPS 										= "KEY_CROPS";
	public const string KEY_DAILY_SUMMON 								= "KEY_DAILY_SUMMON";
	/// <summary>
	/// KEY_DONOT_DISTURB_AT_NIGHT and its _TIME key are a label and a detail. No hours are defined
	/// in this class.
	/// </summary>
	public const string KEY_DONOT_DISTURB_AT_NIGHT 						= "KEY_DONOT_DISTURB_AT_NIGHT";
	public const string KEY_DONOT_DISTURB_AT_NIGHT_TIME 				= "KEY_DONOT_DISTURB_AT_NIGHT_TIME";
	public const string KEY_LOST_COINS 									= "KEY_LOST_COINS";
	/// <summary>
	/// Strength warnings: KEY_NEED_MORE_ATTACK, KEY_NEED_MORE_DEFENSE and
	/// KEY_NEED_MORE_ATTACK_DEFENSE for both, so the caller picks one of three by which stat falls
	/// short.
	/// </summary>
	public const string KEY_NOT_STRONG_ENOUGH 							= "KEY_NOT_STRONG_ENOUGH";
	public const string KEY_REQUIRED 									= "KEY_REQUIRED";
	public const string KEY_NEED_MORE_ATTACK 							= "KEY_NEED_MORE_ATTACK";
	public const string KEY_NEED_MORE_DEFENSE 							= "KEY_NEED_MORE_DEFENSE";
	public const string KEY_NEED_MORE_ATTACK_DEFENSE 					= "KEY_NEED_MORE_ATTACK_DEFENSE";
	public const string KEY_GO_TO_MARKET 								= "KEY_GO_TO_MARKET";
	public const string KEY_DO_NOT_SHOW_AGAIN 							= "KEY_DO_NOT_SHOW_AGAIN";
	/// <summary>
	/// KEY_UPGRADE and KEY_UPGRADE_ITEM_TO_LEVEL are separate from KEY_UPGRADING_BAR.
	/// </summary>
	public const string KEY_UPGRADE 									= "KEY_UPGRADE";
	public const string KEY_UPGRADE_ITEM_TO_LEVEL 						= "KEY_UPGRADE_ITEM_TO_LEVEL";

	/// <summary>
	/// Results screen keys. KEY_YOU_WON is separate from KEY_CONGRATS_WON and KEY_WON_THE_FIGHT.
	/// </summary>
	public const string KEY_YOU_RANKED 									= "KEY_YOU_RANKED";
	public const string KEY_RESULTS 									= "KEY_RESULTS";
	public const string KEY_QUALIFIED 									= "KEY_QUALIFIED";
	public const string KEY_GETTING_RESULTS 							= "KEY_GETTING_RESULTS";
	public const string KEY_YOU_WON 									= "KEY_YOU_WON";


	#region LANGUAGE_COLUMNS_POSITION
	/// <summary>
	/// Maps a language value, cast to int, to a column number:
	/// LANG_COLUMNS[(int)Gateway_Login.LANG_ENGLISH] gives 2, simplified Chinese gives 0 and
	/// traditional Chinese gives 4. A lookup must use the same int cast. The indexer throws
	/// KeyNotFoundException for a value not listed, while TryGetValue returns false. If two of the
	/// three values ever convert to the same int, the initializer's Add throws ArgumentException
	/// and the type initializer fails. Only the reference is readonly, so entries can still be
	/// added or removed at run time.
	/// </summary>
	public static readonly Dictionary<int,int> LANG_COLUMNS = new Dictionary<int,int>(){
		{(int)Gateway_Login.LANG_CHINESE_SIMP, 0},
		{(int)Gateway_Login.LANG_ENGLISH, 2},
		{(int)Gateway_Login.LANG_CHINESE_TRAD, 4}
	};
	#endregion

}
