/*
 * Holds the fixed vocabulary that the game client shares with its server and its local storage. It
 * covers request timeouts and retry limits, names of cached files, and error code strings. It also
 * holds item command and type numbers, the short keys that name fields in catalog blocks and
 * server replies, the readable keys used when the same data is kept on the device, and the values
 * those fields can take. Preference keys and enums for message, request, gift, error and
 * hero-stage kinds complete it. Every member is a compile-time constant or a nested enum, so
 * nothing here holds state or needs calls in any order. A key's text or number is what crosses the
 * wire or lands on disk: renaming a constant is harmless, but changing its value changes what gets
 * matched.
 */
using UnityEngine;

/// <summary>
/// The class has no instance fields, constructors or methods, so each member is reached through the
/// type name, as in kServer.GSI_COINS. C# copies a const value into the code that reads it when
/// that code is compiled, so a changed value reaches a caller only after the caller is rebuilt.
/// </summary>
public class kServer {

	#region __COMMON__
	// COMMON
	public const int	SERVER_REQUEST_TIMEOUT = 40;

	/// <summary>
	/// One shipping-asset endpoint for each of two server environments, development first and
	/// staging second. DOWNLOAD_SHIPPING_ASSETS below is a const false, so any block under an if on
	/// that flag is unreachable at compile time and fetches nothing.
	/// </summary>
	public const string DEVELOPMENT_DOWNLOAD_SHIPPING_ASSET_URL = "http://assets-host.example:8080/development/cms/i.php/c_shipper/download_shipping_assets";
	public const string STAGING_DOWNLOAD_SHIPPING_ASSET_URL = "http://assets-host.example:8080/staging/cms/i.php/c_shipper/download_shipping_assets";
	/// <summary>
	/// Names of files kept on the device. The live catalog, its backup, the current player record
	/// and the inbox messages are property lists, the downloaded images come as one zip archive,
	/// and the localized strings are a text file. The backup name differs from the live catalog
	/// name only by its _backup suffix, so both files can sit in one folder without clashing.
	/// </summary>
	public const string LIVE_CATALOG_NAME = "LiveCatalog.plist";
	public const string CURRENT_PLAYER_PLIST  = "CurrentPlayer.plist";
	public const string LIVE_CATALOG_BACKUP_NAME = "LiveCatalog_backup.plist";
	public const string INBOX_MESSAGES_PLIST = "InboxMessages.plist";
	public const string LIVE_ASSETS_FILE = "DLImages80.zip";
	public const string LOCALISATION_FILE_NAME = "Localization.txt";
	/// <summary>
	/// These are the keys by which the server names each of the five languages. They are lower-case
	/// strings with a lang_ prefix, and a language key spelled any other way equals none of them.
	/// </summary>
	public const string SERVER_KEY_ENGLISH = "lang_english" ;
	public const string SERVER_KEY_CHINESE = "lang_chinese" ;
	public const string SERVER_KEY_SPANISH = "lang_espaniol" ;
	public const string SERVER_KEY_FRENCH = "lang_french" ;
	public const string SERVER_KEY_GERMAN = "lang_german" ;
	/// <summary>
	/// These build switches are const bool, so a test such as if (kServer.BUILD_FOR_IPAD) is
	/// settled at compile time. With false, the guarded block is unreachable and the compiler warns
	/// about it. Turning a switch on means changing the source and rebuilding; it cannot be set at
	/// run time.
	/// </summary>
	public const bool DOWNLOAD_SHIPPING_ASSETS = false;
	public const bool  BUILD_FOR_IPAD = false;
	/// <summary>
	/// This one is true, so code guarded by it stays live and only its else branch is unreachable.
	/// </summary>
	public const bool SHOULD_SEND_USER_AGENT = true;
	
	/// <summary>
	/// A fixed count of 2500 held as a const int, so it can appear where C# demands a compile-time
	/// constant, such as a case label, an attribute argument or a default parameter value.
	/// </summary>
	public const int	TOTAL_ITEM_COUNT = 2500;
	/// <summary>
	/// Thirty seconds, as its own note says. SERVER_REQUEST_TIMEOUT at the top of this region is a
	/// separate value of 40 with no unit given, so check which of the two a caller reads before
	/// changing either one.
	/// </summary>
	public const int	SERVER_TIME_OUT = 30; // seconds
	#endregion

	// 1.INPUT
	public const string	SERVER_SECURITY_KEY               = "SERVER_SECURITY_KEY_PLACEHOLDER";

	// 2.GUI
	public const int	MASK_TOP_X                       = 170;
	/// <summary>
	/// Together with MASK_TOP_X, these give one rectangle: left 170, top 15, width 160 and height
	/// 210. Its right edge therefore falls at 170 + 160 = 330 and its bottom at 15 + 210 = 225, in
	/// the same units. Changing the width or height moves those edges but leaves the top-left
	/// corner in place.
	/// </summary>
	public const int	MASK_TOP_Y                       = 15;
	public const int	MASK_WIDTH                       = 160;
	public const int	MASK_HEIGHT                      = 210;

	// GUILD STATUS
	public const string	GUILD_STATUS_OPEN                        = "1";
	/// <summary>
	/// Guild join states are strings, not numbers: "1" open, "2" by request, "3" closed. A value
	/// held as an int has to be turned into text before it is compared with these, or string
	/// equality fails even when the digits are the same.
	/// </summary>
	public const string	GUILD_STATUS_BY_REQUEST                  = "2";
	public const string	GUILD_STATUS_CLOSE                       = "3";


	#region __ERROR_CODES__
	// ERROR CODES
	public const string ERR_INVALID_USER = "E-3";
	/// <summary>
	/// Server error codes are strings made of an E- prefix and a number. As strings, "E-3" and
	/// "E-38" are different values even though one starts with the other, so equality is the only
	/// match that keeps them apart. ErrorType further down has one S_ member for each of the eight
	/// server codes in this block, tied to them by name; their numbers are unrelated.
	/// </summary>
	public const string ERR_USER_BANNED = "E-121";
	public const string ERR_INVALID_HASH = "E-166";
	public const string ERR_SERVER_OFFLINE = "E-187";
	public const string ERR_NOT_ENOUGH_MONEY = "E-45";
	public const string ERR_INVALID_SESSIONID = "E-238";
	public const string ERR_INVALID_DEVICEID = "E-239";
	/// <summary>
	/// This code is bare digits, without the E- prefix the other server codes carry. It is still
	/// text and equals only the exact string "5023".
	/// </summary>
	public const string ERR_SMART_ERROR = "5023";

	// ERROR CODES
	public const string ERR_INVALID_CLIENT_HASH = "C-1";
	/// <summary>
	/// Client-side codes use a C- prefix, which keeps them apart from server codes with the same
	/// number after the dash, such as "C-3" and "E-3". There are eight, from "C-1" to "C-8" with no
	/// gaps, and each has a C_ member in ErrorType named after it.
	/// </summary>
	public const string ERR_INVALID_JASON = "C-2";
	public const string ERR_WWW_NULL = "C-3";
	public const string ERR_HTTP = "C-4";
	public const string ERR_TEXT_NULL = "C-5";
	public const string ERR_DOWNLOAD_IMAGE = "C-6";
	public const string ERR_TIMEOUT = "C-7";
	public const string ERR_INVALID_TRANSACTIONAL = "C-8";
	#endregion

	#region __COMMANDS__
	/// <summary>
	/// Item commands are numbered 1 to 3 with no gaps. They are ints, while every COM_ key in this
	/// class is a string, so a command value moving between the two forms needs a conversion.
	/// </summary>
	public const int	CMD_ADD_ITEM                     = 1;
	public const int	CMD_EDIT_ITEM                    = 2;
	public const int	CMD_DESTROY_ITEM                 = 3;
    #endregion
    #region __TYPES__

    // TYPES
    public const int    TYPE_DECOR                       = 1;
	/// <summary>
	/// Item type numbers are not consecutive. 4, 8, 9, 10, 16 and 25 are skipped, and after 26 the
	/// values jump to 39, 58, 63, 65, 67, 68 and 666. An array indexed by type would be mostly
	/// empty slots, so a switch or a map keyed by these values fits them better.
	/// </summary>
	public const int	TYPE_DEFENSE                     = 2;
	public const int	TYPE_GROUNDS                     = 3;
	public const int	TYPE_REAL_ESTATE                 = 5;
	public const int	TYPE_WEAPONS                     = 6;
	public const int	TYPE_ARMOR                       = 7;
	public const int	TYPE_EXPAND                      = 11;
	public const int	TYPE_BOOSTS                      = 12;
	public const int	TYPE_DIAMONDS                    = 13;
	public const int	TYPE_LAUNDERING                  = 14;
	public const int	TYPE_CROPS                       = 15;
	public const int	TYPE_SPLASH                      = 17;
	public const int	TYPE_SOLDIERS                    = 18;
	public const int	TYPE_FARM_PLOTS                  = 19;
	public const int	TYPE_VEHICLE                     = 20;
	public const int	TYPE_THUG_UNIT                   = 21;
	public const int	TYPE_CITY                        = 22;
	public const int	TYPE_JOB                         = 23;
	public const int	TYPE_ZONE                        = 24;
	public const int	TYPE_REGION                      = 26;
	public const int	TYPE_HERO                       = 39;
	public const int	TYPE_CRATE                       = 58; 
	public const int	TYPE_SKILL						 = 63;
	public const int	TYPE_HUB                         = 65;
	public const int	TYPE_STARTER_PACK                = 67;
	public const int	TYPE_ITEM_PACK_SEGMENTED          = 68;
	public const int	TYPE_DENIZENS                    = 666;
	#endregion
	#region __WEB_CONSTANTS__
	#region __DEF_COM__
	/// <summary>
	/// Item command blocks are keyed by numbers written as strings. "1" carries the command and "2"
	/// the item id, while data fields begin at "100". Because the keys are text, "2" and "02" are
	/// different keys.
	/// </summary>
	public const string	COM_COMMAND_TYPE                 = "1";
	public const string	COM_ITEM_ID                      = "2";

	// DATA FIELDS IN ITEM COMMAND BLOCKS
	public const string	COM_MARKET                       = "100";
	/// <summary>
	/// Data field keys mostly rise from "100", but not every number in that run is used. Some keys
	/// that read as part of this set are declared further down among the hero fields, such as
	/// COM_ZONE_ID "146" and COM_CONTINENT_ID "154", and COM_IS_THEMED here uses "1020". Search the
	/// whole class before picking a number for a new key.
	/// </summary>
	public const string	COM_CATEGORY                     = "101";
	public const string	COM_ITEM_TYPE                    = "102";
	public const string	COM_ITEM_NAME                    = "103";
	public const string	COM_UNLOCK_LEVEL                 = "104";
	public const string	COM_WORLD_IMAGE                   = "105";
	public const string	COM_GUI_IMAGE                     = "107";
	public const string	COM_SPRITE_SHEET                  = "108"; //SERVER SPRITE SHEET 
	public const string	COM_ANIMATION_FILE                = "109";
	public const string	COM_SHORT_DESC                    = "110";
	public const string	COM_LONG_DESC                     = "111";
	/// <summary>
	/// Prices come in two currencies: coins at "112" and diamonds at "113". The reward keys further
	/// down keep both currencies but reverse the order, with diamonds at "181" and coins at "182".
	/// </summary>
	public const string	COM_COINS                        = "112";
	public const string	COM_DIAMONDS                     = "113";
	public const string	COM_ATTACK                       = "114";
	public const string	COM_DEFENSE                      = "115";
	public const string	COM_REPUTATION                   = "116";
	public const string	COM_ABILITY_CODE                 = "117";
	public const string	COM_APPLE_PRODUCT_ID             = "118";
	public const string	COM_PAPAYA_PRODUCT_ID            = "119";
	public const string	COM_MAP_SIZE                      = "120";
	public const string	COM_BOOST_COUNT                   = "121";
	public const string	COM_BOOST_CODE                    = "122";
	public const string	COM_PIVOT_MAP                     = "123";
	public const string	COM_SPRITE_OFFSET_X               = "124";
	public const string	COM_SPRITE_OFFSET_Y               = "125";
	public const string	COM_LOOT_PROBABILITY              = "126";
	public const string	COM_MATURITY_TIME                 = "127";
	public const string	COM_INCOME                       = "128";
	public const string	COM_EXPERIENCE                   = "129";
	public const string COM_IS_PROP                      = "132";
	public const string COM_IS_VISIBLE                   = "133";
	public const string COM_IMAGE                        = "134";
	public const string COM_SPRITE_SHEET_HD              = "136"; // SERVER SPRITE SHEET HD
	public const string COM_ANIMATION_FILE_HD            = "137";
	public const string COM_CROP_HALF_GROWN_IMAGE        = "138";
	public const string COM_CROP_FULL_GROWN_IMAGE        = "139";
	public const string COM_IS_THEMED                    = "1020";
	public const string COM_WILT_TIME                    = "141";
	public const string	COM_CRATE_CODE                    = "142";
	public const string	COM_OFFER_MAIN_PAGE_IMAGE         = "144";
	public const string	COM_IS_WATER_ENABLED              = "145";
	/// <summary>
	/// Attempt counts are not numbered in a row: the first is "147", then "158" and "159".
	/// COM_ATTEMPT_COUNT_SET at "198" is a separate key for the whole set. Mastery skills follow
	/// the same split, with slots at "160" to "162" and their set at "197".
	/// </summary>
	public const string	COM_ATTEMPT_COUNT_1               = "147";
	public const string	COM_LOOT_ITEM_ID                  = "148";
	/// <summary>
	/// Each required item pairs with its count six numbers higher: item 1 at "149" goes with count
	/// "155", item 2 "150" with "156", and item 3 "151" with "157". Mob size "152" and energy "153"
	/// sit between the two runs, and "154" belongs to COM_CONTINENT_ID.
	/// </summary>
	public const string	COM_REQ_ITEM_1                    = "149";
	public const string	COM_REQ_ITEM_2                    = "150";
	public const string	COM_REQ_ITEM_3                    = "151";
	public const string	COM_REQ_MOB_SIZE                  = "152";
	public const string	COM_REQ_ENERGY                    = "153";
	public const string	COM_REQ_ITEM_1_COUNT              = "155";
	public const string	COM_REQ_ITEM_2_COUNT              = "156";
	public const string	COM_REQ_ITEM_3_COUNT              = "157";
	public const string	COM_ATTEMPT_COUNT_2               = "158";
	public const string	COM_ATTEMPT_COUNT_3               = "159";
	public const string	COM_MASTERY_SKILL_1               = "160";
	public const string	COM_MASTERY_SKILL_2               = "161";
	public const string	COM_MASTERY_SKILL_3               = "162";
	public const string	COM_IS_OVERLAP_ALLOWED            = "163";
	public const string	COM_DEV_STRING                    = "164";
	public const string	COM_SORT_ORDER                    = "165";
	public const string	COM_MAX_COUNT                     = "166";
	public const string	COM_REGION_ID                     = "177";
	public const string	COM_TARGET_ITEM                   = "179";
	public const string	COM_COMPLETION_COUNT              = "180";
	public const string	COM_REWARD_DIAMONDS               = "181";
	public const string	COM_REWARD_COINS                  = "182";
	public const string	COM_REWARD_ITEM                   = "183";
	public const string	COM_TARGET_VALUE                  = "184";
	public const string	COM_TARGET_LEVEL                  = "185";
	public const string	COM_ITEM_SET                      = "186";
	public const string	COM_CATEGORY_CODE                 = "188";
	public const string	COM_CYLEFEN_APPLE_PRODUCT_ID       = "189";
	/// <summary>
	/// Quest-style targets and rewards take "179" to "186" in one run, skipping nothing. "178" and
	/// "187" are not used by any COM_ key here.
	/// </summary>
	public const string	COM_ATTACK_SET                    = "190";
	public const string	COM_DEFENSE_SET                   = "191";
	public const string	COM_ISO_LAYER                     = "192";
	public const string	COM_ARMY_CAPACITY                 = "193";
	public const string	COM_ENERGY                        = "194";
	public const string	COM_CYLEFEN_APPLE_PRODUCT_ID_HD    = "195";
	public const string	COM_QUANTITY                      = "196";
	public const string	COM_MASTERY_SKILL_SET             = "197";
	public const string	COM_ATTEMPT_COUNT_SET             = "198";
	public const string	COM_SPAWNABLE                     = "199";
	/// <summary>
	/// Four probability keys, "200" to "203", are followed by three reward item keys, "204" to
	/// "206". Code that pairs them by index is left with a fourth probability that has no reward
	/// item key.
	/// </summary>
	public const string	COM_PROBABLITY_1                  = "200";
	public const string	COM_PROBABLITY_2                  = "201";
	public const string	COM_PROBABLITY_3                  = "202";
	public const string	COM_PROBABLITY_4                  = "203";
	public const string	COM_REWARD_ITEM_1                 = "204";
	public const string	COM_REWARD_ITEM_2                 = "205";
	public const string	COM_REWARD_ITEM_3                 = "206";

	// Hero data fields
	public const string COM_HERO_ORDER						= "1005";
	/// <summary>
	/// Hero fields use four-digit keys from "1005" upward, but values do not follow file order.
	/// COM_HERO_1 is "1029" and COM_HERO_DROP_PCT is "1024". The hub keys "1060" to "1062" come
	/// before the portrait offsets by value yet after them in the file.
	/// </summary>
	public const string COM_HERO_GRADE						= "1006";
	public const string COM_HERO_LEVEL						= "1007";
	public const string COM_HERO_XP							= "1008";
	public const string COM_HERO_EVOLUTION					= "1009";
	public const string COM_HERO_MASTERY					= "1010";
	public const string COM_DESCRIPTION						= "1012";
	/// <summary>
	/// One image key per hero stage, "1014" to "1017" in a row, so stage n (1 to 4) uses 1013 + n.
	/// For example, stage 3 is 1013 + 3 = "1016".
	/// </summary>
	public const string COM_HERO_IMAGE_STAGE1				= "1014";
	public const string COM_HERO_IMAGE_STAGE2				= "1015";
	public const string COM_HERO_IMAGE_STAGE3				= "1016";
	public const string COM_HERO_IMAGE_STAGE4				= "1017";
	public const string COM_HERO_1   						= "1029";
	/// <summary>
	/// Portrait offsets follow the same pattern one run later: portrait n uses 1062 + n, so
	/// portrait 4 is "1066". The summonable flag takes the next number, "1067".
	/// </summary>
	public const string COM_FULLPORTRAIT1_OFFSET			= "1063";
	public const string COM_FULLPORTRAIT2_OFFSET			= "1064";
	public const string COM_FULLPORTRAIT3_OFFSET			= "1065";
	public const string COM_FULLPORTRAIT4_OFFSET			= "1066";
	public const string COM_HERO_IS_SUMMONABLE				= "1067";
	public const string COM_CONTINENT_ID					= "154";
	public const string COM_HERO_DROP_PCT					= "1024";
	public const string COM_HUB_ID							= "1060";
	public const string COM_PARENT_HUB						= "1061";
	public const string COM_JOB_CHEST						= "1062";
	public const string COM_ZONE_ID                      	= "146";

	// COM_CRATE_TYPE codes
	public const string COM_CRATE_TYPE                      = "1070";
	/// <summary>
	/// Crates have six item slots for each of four rarities, keyed without gaps from "1071" to
	/// "1094". Slot n of rarity r, counting uncommon as 0 up to legendary as 3, is 1070 + 6r + n.
	/// For example, epic slot 2 is 1070 + 12 + 2 = "1084", and legendary slot 6 is 1070 + 18 + 6 =
	/// "1094". The crate type key "1070" sits just below the first slot.
	/// </summary>
	public const string COM_CRATE_UNCOMMON_ITEM_1			= "1071";
	public const string COM_CRATE_UNCOMMON_ITEM_2			= "1072";
	public const string COM_CRATE_UNCOMMON_ITEM_3           = "1073";
	public const string COM_CRATE_UNCOMMON_ITEM_4           = "1074";
	public const string COM_CRATE_UNCOMMON_ITEM_5           = "1075";
	public const string COM_CRATE_UNCOMMON_ITEM_6           = "1076";
	public const string COM_CRATE_RARE_ITEM_1 				= "1077";
	public const string COM_CRATE_RARE_ITEM_2 				= "1078";
	public const string COM_CRATE_RARE_ITEM_3 				= "1079";
	public const string COM_CRATE_RARE_ITEM_4 				= "1080";
	public const string COM_CRATE_RARE_ITEM_5               = "1081";
	public const string COM_CRATE_RARE_ITEM_6               = "1082";
	public const string COM_CRATE_EPIC_ITEM_1				= "1083";
	public const string COM_CRATE_EPIC_ITEM_2               = "1084";
	public const string COM_CRATE_EPIC_ITEM_3               = "1085";
	public const string COM_CRATE_EPIC_ITEM_4               = "1086";
	public const string COM_CRATE_EPIC_ITEM_5               = "1087";
	public const string COM_CRATE_EPIC_ITEM_6               = "1088";
	public const string COM_CRATE_LEGENDARY_ITEM_1			= "1089";
	public const string COM_CRATE_LEGENDARY_ITEM_2          = "1090";
	public const string COM_CRATE_LEGENDARY_ITEM_3          = "1091";
	public const string COM_CRATE_LEGENDARY_ITEM_4          = "1092";
	public const string COM_CRATE_LEGENDARY_ITEM_5          = "1093";
	public const string COM_CRATE_LEGENDARY_ITEM_6          = "1094";

	// COM_SKILL DATA
	public const string COM_HERO_SKILL                      = "1011";
	/// <summary>
	/// A hero's skill and the skill's type use separate keys. "1011" falls inside the hero run
	/// above, and "1095" comes right after the last crate slot.
	/// </summary>
	public const string COM_SKILL_TYPE                      = "1095";

	/// <summary>
	/// Multi-lingual versions of the name, short description, long description and description use
	/// "1096" to "1099". Each is separate from the single-language key for the same text, such as
	/// "103" for the item name, so a block can carry both.
	/// </summary>
	public const string COM_ITEM_NAME_MULTI_LINGUAL  = "1096";
	public const string COM_SHORT_DESC_MULTI_LINGUAL = "1097";
	public const string COM_LONG_DESC_MULTI_LINGUAL  = "1098";
	public const string COM_DESCRIPTION_MULTI_LINGUAL= "1099";
	public const string COM_CRATE_BANNER_IMAGE       = "1100";
	public const string COM_IS_VIP_ITEM				 = "1114";

	public const string COM_STAMINA                  = "1101";

	/// <summary>
	/// Offers list up to five items, each followed by its count, from "1117" to "1126". Item n is
	/// 1115 + 2n and its count is one higher; item 3 is "1121" with count "1122". The product id
	/// "1116" comes just before item 1.
	/// </summary>
	public const string COM_PRODUCT_ID				= "1116";
	public const string COM_ITEM_1					= "1117";
    public const string COM_ITEM_1_COUNT            = "1118";
    public const string COM_ITEM_2                  = "1119";
    public const string COM_ITEM_2_COUNT            = "1120";
    public const string COM_ITEM_3                  = "1121";
    public const string COM_ITEM_3_COUNT            = "1122";
    public const string COM_ITEM_4                  = "1123";
    public const string COM_ITEM_4_COUNT            = "1124";
    public const string COM_ITEM_5                  = "1125";
    public const string COM_ITEM_5_COUNT            = "1126";
    /// <summary>
    /// Offer life time and bonus text take "1127" and "1128", right after the fifth item count.
    /// </summary>
    public const string COM_OFFER_LIFE_TIME         = "1127";
    public const string COM_BONUS_TEXT				= "1128";
	public const string COM_REGEN_INTERVAL			= "1129";
    public const string COM_CURRENT_UPGRADE_LEVEL	= "1129";
    /// <summary>
    /// A range is sent as two keys, minimum "1130" and maximum "1131". The stored forms CW_MIN and
    /// CW_MAX further down are just "min" and "max".
    /// </summary>
    public const string COM_MIN						= "1130";
    public const string COM_MAX						= "1131";
    public const string COM_SELECTED_TYPE			= "1132";
    public const string COM_SELECTED_FEILD			= "1133";
    public const string COM_CHAMPION_TYPE			= "1134";
    /// <summary>
    /// Two attack ranges are keyed from set 2 down to set 1: "1050" is the set 2 maximum, "1051"
    /// its minimum, "1052" the set 1 maximum and "1053" its minimum. Their stored keys are att2Max,
    /// att2Min, att1Max and att1Min, so pair them by name, not by the order of the numbers.
    /// </summary>
    public const string COM_MAX_ATTACK_2			= "1050";
    public const string COM_MIN_ATTACK_2			= "1051";
    public const string COM_MAX_ATTACK_1			= "1052";
    public const string COM_MIN_ATTACK_1			= "1053";
    /// <summary>
    /// Chance bounds and the mastery ceiling take "1046" to "1048", just below the attack ranges.
    /// </summary>
    public const string COM_MINCHANCEPCT			= "1046";
    public const string COM_MAXCHANCEPCT			= "1047";
    public const string COM_MAXMASTERY				= "1048";
    public const string COM_FEED_XP					= "1135";
    public const string COM_REQUIRED_ATTACK			= "1136";
    public const string COM_REQUIRED_DEFENSE		= "1137";
    public const string COM_MAX_UPGRADE_LEVEL		= "1138";
    public const string COM_IMAGE_SPRITE 			= "1140";
    #endregion --__DEF_COM__

   
    

	
	#region __DEF_SYS__
	// DATA FIELDS IN ITEM SYSTEM BLOCKS
	public const string	SYS_SPLASH                       = "splash";
	/// <summary>
	/// System block keys are plain words, not numbers. The high-resolution splash has its own key,
	/// splashHD, so one block can carry both splash images at once.
	/// </summary>
	public const string	SYS_COMIC                        = "comic";
	public const string	SYS_SPLASH_HD                        = "splashHD";
	#endregion --__DEF_SYS__

	#region __CW__CR__

	// DATA FIELDS IN CATALOG WORLD BLOCKS
	public const string	CW_MARKET                        = "market";
	/// <summary>
	/// Catalog rows kept on the device use readable camelCase keys instead of numbered ones. Most
	/// of these constants share a suffix with a COM_ constant, such as COM_COINS "112" and CW_COINS
	/// "coins", but the texts of the two keys are unrelated, so neither can be derived from the
	/// other.
	/// </summary>
	public const string	CW_CATEGORY                      = "category";
	public const string	CW_ITEM_TYPE                     = "itemType";
	public const string	CW_UNLOCK_LEVEL                  = "unlockLevel";
	public const string	CW_COINS                         = "coins";
	public const string	CW_DIAMONDS                      = "diamonds";
	public const string	CW_ATTACK                        = "attack";
	public const string	CW_DEFENSE                       = "defense";
	/// <summary>
	/// Current attack and defense have keys of their own beside the base values, so one row can
	/// hold both the base and the current number. These two keys are snake case, "attack_current"
	/// and "defense_current".
	/// </summary>
	public const string	CW_CURRENT_ATTACK                = "attack_current";
	public const string	CW_CURRENT_DEFENSE               = "defense_current";
	public const string	CW_REPUTATION                    = "reputation";
	public const string	CW_ABILITY_CODE                  = "abilityCode";
	public const string	CW_APPLE_PRODUCT_ID              = "appleProductId";
	public const string	CW_PAPAYA_PRODUCT_ID             = "papayaProductId";
	public const string	CW_MAP_SIZE                      = "mapSize";
	public const string	CW_BOOST_COUNT                   = "boostCount";
	public const string	CW_BOOST_CODE                    = "boostCode";
	public const string	CW_SPRITE_OFFSET_X               = "spriteOffsetX";
	public const string	CW_SPRITE_OFFSET_Y               = "spriteOffsetY";
	public const string	CW_LOOT_PROBABILITY              = "lootProbability";
	public const string	CW_MATURITY_TIME                 = "maturityTime";
	public const string	CW_INCOME                        = "income";
	public const string	CW_EXPERIENCE                    = "experience";
	public const string	CW_ANIMATION_TYPE                = "animationType";
	public const string	CW_WILT_TIME                     = "wiltTime"; 
	public const string	CW_IS_PROP                       = "isProp";
	public const string	CW_IS_VISIBLE                    = "isVisible";
	public const string	CW_IS_WATER_ENABLED              = "isWaterEnabled";


	/// <summary>
	/// CW_HERO_NAME further down has the same text, "itemName", so a hero's name and an item's name
	/// go into the same entry of a row.
	/// </summary>
	public const string	CW_ITEM_NAME                     = "itemName";
	public const string	CW_SPRITE_SHEET                  = "spriteSheet";
	public const string	CW_SHORT_DESC                    = "shortDesc";
	public const string	CW_MULTI_LINGUAL_SHORT_DESC      = "shortDescMultiLingual";
	public const string	CW_LONG_DESC                     = "longDesc";
	public const string	CW_MULTI_LINGUAL_LONG_DESC       = "longDescMultiLingual";
	public const string	CW_PIVOT_MAP                     = "pivotMap";
	public const string	CW_CRATE_CODE                    = "crateCode" ;
	public const string	JALVONOR_READ                        = "JALVONOR_READ";
	public const string	JALVONOR_SHOWN                       = "JALVONOR_SHOWN";
    /// <summary>
    /// Server sprite sheets have their own keys, serverSpriteSheet and serverSpriteSheetHD, apart
    /// from CW_SPRITE_SHEET, so a row can hold both sheet names at once.
    /// </summary>
    public const string	CW_SPRITE_SHEET_SERVER           = "serverSpriteSheet" ;
    public const string	CW_IMAGE                         = "image" ;
    public const string CW_IMAGE_SPRITE 				 = "imageSprite";
	public const string	CW_CROP_HALF_GROWN_IMAGE         = "cropHalfGrownImage";
	public const string	CW_CROP_FULL_GROWN_IMAGE         = "cropFullGrownImage";
	/// <summary>
	/// These two keys are snake case, bundle_name and prefab_name, unlike the camelCase keys around
	/// them. Reading stored rows requires exactly this spelling.
	/// </summary>
	public const string	CW_BUNDLE_NAME                         = "bundle_name" ;
	public const string	CW_PREFAB_NAME                         = "prefab_name" ;
	/// <summary>
	/// Stage image keys heroImageStage1 to heroImageStage4 give one stored entry per stage, in the
	/// same order as COM_HERO_IMAGE_STAGE1 to 4.
	/// </summary>
	public const string	CW_HERO_IMAGE_STAGE1             = "heroImageStage1" ;
	public const string	CW_HERO_IMAGE_STAGE2             = "heroImageStage2" ;
	public const string	CW_HERO_IMAGE_STAGE3             = "heroImageStage3" ;
	public const string	CW_HERO_IMAGE_STAGE4             = "heroImageStage4" ;
	public const string	CW_CRATE_BANNER_IMAGE            = "crateBannerImage";
	public const string	CW_OFFER_MAIN_PAGE_IMAGE         = "offerImage" ;
	public const string	CW_SPRITE_SHEET_HD_SERVER        = "serverSpriteSheetHD";
	public const string	CW_ZONE_ID                       = "zoneId";
	/// <summary>
	/// The stored text here is "cityId", though the constant's name says continent. Saved rows hold
	/// this field under "cityId", so search for that text when inspecting data.
	/// </summary>
	public const string	CW_CONTINENT_ID                  = "cityId";
	public const string	CW_LOOT_ITEM_ID                  = "lootItemId";
	public const string	CW_REQ_MOB_SIZE                  = "reqMobSize";
	public const string	CW_REQ_ENERGY                    = "reqEnergy";
	/// <summary>
	/// Required items use reqItem1 to reqItem3, and their counts use reqCountItem1 to
	/// reqCountItem3. The count keys put Count before Item, so the two sets do not share a prefix.
	/// </summary>
	public const string	CW_REQ_ITEM_1                    = "reqItem1";
	public const string	CW_REQ_ITEM_2                    = "reqItem2";
	public const string	CW_REQ_ITEM_3                    = "reqItem3";
	public const string	CW_REQ_ITEM_1_COUNT              = "reqCountItem1";
	public const string	CW_REQ_ITEM_2_COUNT              = "reqCountItem2";
	public const string	CW_REQ_ITEM_3_COUNT              = "reqCountItem3";
	public const string	CW_ATTEMPT_COUNT_1               = "attemptCount1";
	public const string	CW_ATTEMPT_COUNT_2               = "attemptCount2";
	public const string	CW_ATTEMPT_COUNT_3               = "attemptCount3";
	/// <summary>
	/// Mastery skill keys shorten the word to master, as in masterSkill1 to masterSkill3, and the
	/// set key is masterSkillSet.
	/// </summary>
	public const string	CW_MASTERY_SKILL_1               = "masterSkill1";
	public const string	CW_MASTERY_SKILL_2               = "masterSkill2";
	public const string	CW_MASTERY_SKILL_3               = "masterSkill3";
	public const string	CW_IS_OVERLAP_ALLOWED            = "isOverlapAllowed";
	public const string	CW_DEV_STRING                    = "devString";
	public const string	CW_SORT_ORDER                    = "sortOrder";
	public const string	CW_MAX_COUNT                     = "maxCount";
	public const string	CW_REGION_ID                     = "regionId";
	/// <summary>
	/// CW_HARVEST_ITEM_ID has no COM_ constant with the same suffix in this class. Its value
	/// arrives under some other key or is set on the device.
	/// </summary>
	public const string	CW_HARVEST_ITEM_ID               = "harvestItemId";
	public const string	CW_TARGET_ITEM                   = "targetItem";
	public const string	CW_COMPLETION_COUNT              = "completionCount";
	public const string	CW_REWARD_DIAMONDS               = "rewardDiamonds";
	public const string	CW_REWARD_COINS                  = "rewardCoins";
	public const string	CW_REWARD_ITEM                   = "rewardItem";
	public const string	CW_TARGET_VALUE                  = "targetValue";
	public const string	CW_TARGET_LEVEL                  = "targetLevel";
	public const string	CW_ITEM_SET                      = "itemSet";
	public const string	CW_CATEGORY_CODE                 = "categoryCode";
	/// <summary>
	/// The stored text of these two keys does not repeat the constant's wording. The HD key is the
	/// same text with HD added at the end, so the two differ only in that ending.
	/// </summary>
	public const string	CW_CYLEFEN_APPLE_PRODUCT_ID       = "dranoNexAppleProductId";
	public const string	CW_ATTACK_SET                    = "attackSet";
	public const string	CW_DEFENSE_SET                   = "defenseSet";
	public const string	CW_ISO_LAYER                     = "isoLayer" ;
	public const string	CW_ARMY_CAPACITY                 = "armyCapacity";
	public const string	CW_ENERGY                        = "energy";
	public const string	CW_STAMINA                       = "stamina";
	public const string	CW_CYLEFEN_APPLE_PRODUCT_ID_HD    = "dranoNexAppleProductIdHD";
	public const string	CW_QUANTITY                      = "quantity";
	public const string	CW_ATTEMPT_COUNT_SET             = "attemptCountSet";
	public const string	CW_MASTERY_SKILL_SET             = "masterSkillSet";
	/// <summary>
	/// Four probability keys are followed by three reward item keys, the same four-to-three layout
	/// as the COM_ keys for these fields.
	/// </summary>
	public const string	CW_PROBABLITY_1                  = "probability_1";
	public const string	CW_PROBABLITY_2                  = "probability_2";
	public const string	CW_PROBABLITY_3                  = "probability_3";
	public const string	CW_PROBABLITY_4                  = "probability_4";
	public const string	CW_REWARD_ITEM_1                 = "rewqrd_item_1";
	public const string	CW_REWARD_ITEM_2                 = "rewqrd_item_2";
	public const string	CW_REWARD_ITEM_3                 = "rewqrd_item_3";

	// HERO
	public const string CW_HERO_LEVEL			= "level";
	/// <summary>
	/// Hero keys are short common words such as level, grade, xp, mastery and skill. If a single
	/// row holds both hero and item fields, a new item field must not take any of these words or it
	/// will overwrite the hero value.
	/// </summary>
	public const string CW_HERO_ORDER			= "cardOrder";
	public const string CW_HERO_GRADE			= "grade";
	public const string CW_HERO_XP				= "xp";
	public const string CW_HERO_MASTERY			= "mastery";
	/// <summary>
	/// The same text as CW_ITEM_NAME, so the hero name is the row's item name entry and not a
	/// separate field.
	/// </summary>
	public const string CW_HERO_NAME            = "itemName";
	public const string CW_HERO_EVOLUTION		= "evolution";
	public const string CW_FULLPORTRAIT1_OFFSET	= "fullPortrait1Offset";
	public const string CW_FULLPORTRAIT2_OFFSET	= "fullPortrait2Offset";
	public const string CW_FULLPORTRAIT3_OFFSET	= "fullPortrait3Offset";
	public const string CW_FULLPORTRAIT4_OFFSET	= "fullPortrait4Offset";
	public const string CW_HERO_IS_SUMMONABLE	= "isSummonable";
	public const string CW_HERO_SKILL			= "skill";
	public const string CW_SKILL_TYPE			= "skillType";
	public const string CW_DESCRIPTION			= "description";
	/// <summary>
	/// Server-side portrait keys serverFullPortrait1 to 4 sit beside the offset keys
	/// fullPortrait1Offset to 4, so a row can hold both the image name and the offset for each
	/// portrait.
	/// </summary>
	public const string CW_PORTRAIT_1_SERVER	= "serverFullPortrait1" ;
	public const string CW_PORTRAIT_2_SERVER	= "serverFullPortrait2" ;
	public const string CW_PORTRAIT_3_SERVER	= "serverFullPortrait3" ;
    public const string CW_PORTRAIT_4_SERVER    = "serverFullPortrait4";


    // ITEM PACK
    public const string CW_PARENT_HUB = "parentHub";

    /// <summary>
    /// Hub id and parent hub are distinct keys, hubId and parentHub, so one row can name its own
    /// hub and the hub above it.
    /// </summary>
    public const string CW_HUB_ID = "hubId";

    public const string CW_JOB_CHEST = "jobChest";

	public const string	CW_HERO_DROP_PCT				 = "heroDropPct";

	// CRATE ROW
	public const string CW_CRATE_TYPE                      = "crateType";
	/// <summary>
	/// Crate slot keys follow one pattern: crate, then the rarity word, then Item, then the slot
	/// number 1 to 6. Four rarities times six slots gives 24 keys, one for each COM_CRATE_ slot.
	/// </summary>
	public const string CW_CRATE_UNCOMMON_ITEM_1			= "crateUncommonItem1";
	public const string CW_CRATE_UNCOMMON_ITEM_2			= "crateUncommonItem2";
	public const string CW_CRATE_UNCOMMON_ITEM_3           = "crateUncommonItem3";
	public const string CW_CRATE_UNCOMMON_ITEM_4           = "crateUncommonItem4";
	public const string CW_CRATE_UNCOMMON_ITEM_5           = "crateUncommonItem5";
	public const string CW_CRATE_UNCOMMON_ITEM_6           = "crateUncommonItem6";
	public const string CW_CRATE_RARE_ITEM_1 				= "crateRareItem1";
	public const string CW_CRATE_RARE_ITEM_2 				= "crateRareItem2";
	public const string CW_CRATE_RARE_ITEM_3 				= "crateRareItem3";
	public const string CW_CRATE_RARE_ITEM_4 				= "crateRareItem4";
	public const string CW_CRATE_RARE_ITEM_5               = "crateRareItem5";
	public const string CW_CRATE_RARE_ITEM_6               = "crateRareItem6";
	public const string CW_CRATE_EPIC_ITEM_1				= "crateEpicItem1";
	public const string CW_CRATE_EPIC_ITEM_2               = "crateEpicItem2";
	public const string CW_CRATE_EPIC_ITEM_3               = "crateEpicItem3";
	public const string CW_CRATE_EPIC_ITEM_4               = "crateEpicItem4";
	public const string CW_CRATE_EPIC_ITEM_5               = "crateEpicItem5";
	public const string CW_CRATE_EPIC_ITEM_6               = "crateEpicItem6";
	public const string CW_CRATE_LEGENDARY_ITEM_1			= "crateLegendaryItem1";
	public const string CW_CRATE_LEGENDARY_ITEM_2          = "crateLegendaryItem2";
	public const string CW_CRATE_LEGENDARY_ITEM_3          = "crateLegendaryItem3";
	public const string CW_CRATE_LEGENDARY_ITEM_4          = "crateLegendaryItem4";
	public const string CW_CRATE_LEGENDARY_ITEM_5          = "crateLegendaryItem5";
	public const string CW_CRATE_LEGENDARY_ITEM_6          = "crateLegendaryItem6";

	/// <summary>
	/// Multi-lingual name and description keys, stored beside the single-language keys so a row can
	/// keep both.
	/// </summary>
	public const string CW_ITEM_NAME_MULTI_LINGUAL   = "itemNameMultiLingual";
	/// <summary>
	/// These two have the same text as CW_MULTI_LINGUAL_SHORT_DESC and CW_MULTI_LINGUAL_LONG_DESC
	/// above, so either name reads and writes the same entry.
	/// </summary>
	public const string CW_SHORT_DESC_MULTI_LINGUAL  = "shortDescMultiLingual";
	public const string CW_LONG_DESC_MULTI_LINGUAL   = "longDescMultiLingual";
	public const string CW_DESCRIPTION_MULTI_LINGUAL = "descriptionMultiLingual";
	/// <summary>
	/// The same text as CW_IS_VIPITEM in the inbox keys near the end of the class, so both names
	/// reach one entry.
	/// </summary>
	public const string CW_IS_VIP_ITEM 				 = "isVIPItem";
	public const string	CW_BONUS_TEXT				 = "bonusText";

	public const string	CW_PRODUCT_ID				 = "productId";
	/// <summary>
	/// Offer items repeat the COM_ layout with readable keys: item1 to item5, each followed by its
	/// count, item1Count to item5Count.
	/// </summary>
	public const string	CW_ITEM_1					 = "item1";
	public const string	CW_ITEM_1_COUNT				 = "item1Count";
	public const string	CW_ITEM_2					 = "item2";
	public const string	CW_ITEM_2_COUNT				 = "item2Count";
	public const string	CW_ITEM_3					 = "item3";
	public const string	CW_ITEM_3_COUNT				 = "item3Count";
	public const string	CW_ITEM_4					 = "item4";
	public const string	CW_ITEM_4_COUNT				 = "item4Count";
	public const string	CW_ITEM_5					 = "item5";
	public const string	CW_ITEM_5_COUNT				 = "item5Count";
	public const string CW_OFFER_LIFE_TIME           = "offerLifeTime";
	public const string CW_CHAMPION_TYPE 			 = "championType";
    public const string CW_SELECTED_TYPE 			 = "selectedType";
    public const string CW_MIN 			             = "min";
    public const string CW_MAX 			             = "max";
    public const string CW_SELECTED_FEILD 			 = "selectedField";
    public const string CW_REGEN_INTERVAL            = "regenInterval";

	/// <summary>
	/// Maximum and current upgrade level are stored side by side. isDownloadedImage is a separate
	/// flag. DownloadedItems starts with a capital letter, unlike the other keys in this block, and
	/// has to be matched with that case.
	/// </summary>
	public const string	CW_MAX_UPGRADE_LEVEL	= "maxUpgradeLevel";
	public const string	CW_CURRENT_UPGRADE_LEVEL	= "currentUpgradeLevel";
	public const string	CW_IS_DOWNLOADED_IMAGE	    = "isDownloadedImage";
    public const string CW_DOWNLOADED_ITEMS     = "DownloadedItems";
    /// <summary>
    /// Attack range keys put the set number first and the bound last, as in att2Max and att1Min.
    /// The chance and mastery keys below spell out their words in camelCase.
    /// </summary>
    public const string CW_MAX_ATTACK_2         = "att2Max";
    public const string CW_MIN_ATTACK_2         = "att2Min";
    public const string CW_MAX_ATTACK_1         = "att1Max";
    public const string CW_MIN_ATTACK_1         = "att1Min";
    public const string CW_MINCHANCEPCT         = "minChancePct";
    public const string CW_MAXCHANCEPCT         = "maxChancePct";
    public const string CW_MAXMASTERY           = "maxMastery";
    public const string CW_FEED_XP              = "feedXp";
    public const string CW_REQUIRED_ATTACK      = "requiredAttackScore";
    public const string CW_REQUIRED_DEFENSE     = "requiredDefenseScore";
    public const string CW_HERO_1               = "hero1";
	#endregion --__CW


	#region __CATALOG_INDICES__
	// PLAYER CATALOG UI FIELD INDICES
	public const string	UI_ITEM_NAME                     = "f5";
	/// <summary>
	/// UI field indices are the letter f followed by a number, so they cannot equal a numbered COM_
	/// key or an i-prefixed reply key. Attack is "f13" and defense "f12", one below the other.
	/// </summary>
	public const string	UI_DEFENSE                       = "f12";
	public const string	UI_ATTACK                        = "f13";
	/// <summary>
	/// Current attack and defense take "f200" and "f201", far from the base values "f13" and "f12",
	/// so both kinds can sit in one row of indices.
	/// </summary>
	public const string	UI_ATTACK_CURRENT                = "f200";
	public const string	UI_DEFENSE_CURRENT               = "f201";
    /// <summary>
    /// Seven hero fields run "f131" to "f137" in a row: level, order, grade, xp, evolution, mastery
    /// and skill.
    /// </summary>
    public const string UI_LEVEL                         = "f131";
    public const string UI_ORDER                         = "f132";
    public const string UI_GRADE                         = "f133";
    public const string UI_XP                            = "f134";
    public const string UI_EVOLUTION                     = "f135";
    public const string UI_MASTERY                       = "f136";
    public const string UI_SKILL                         = "f137";
	#endregion


	#region __RESPONSES__
	// RESPONSE PARAMETER INDICES

	//GENERAL
	public const string	GSI_PROCESS_UPDATES              = "i1";
	/// <summary>
	/// Reply keys are the letter i followed by a number. As strings, "i1" and "i10" are unrelated
	/// keys even though one begins with the other. Values mostly rise through this block, but not
	/// strictly, and later sections reach into four digits.
	/// </summary>
	public const string	GSI_PROCESS_TEST_UPDATES         = "i2";
	public const string	GSI_COMMANDS_LIST                = "i3";
	public const string	GSI_USER_DATA                    = "i4";
	public const string	GSI_LIVE_CATALOG_VERSION         = "i5";
	public const string	GSI_TEST_CATALOG_VERSION         = "i6";
	public const string	GSI_DOWNLOAD_URL                 = "i7";
	/// <summary>
	/// This key uses a four-digit number, "i3426", although it is declared among the first dozen
	/// low keys.
	/// </summary>
	public const string	GSI_ELASTIC_URL                  = "i3426";
	/// <summary>
	/// TAG_RETURN_CODE and TAG_MESSAGE_STATUS in the tags region hold this same text, "i8". All
	/// three names therefore read one entry of a reply.
	/// </summary>
	public const string	GSI_TRAN_RESULT                  = "i8";
	public const string	GSI_ERROR_DETAILS                = "i9";
	public const string	GSI_USER_EXISTS                  = "i10";
	public const string	GSI_DEFAULT_USER                 = "i11";
	public const string	GSI_FIGHTS_LOST                  = "i12";
	public const string	GSI_SKILL_ATTACK                 = "i13";
	public const string	GSI_SKILL_STAMINA                = "i14";
    public const string GSI_MOB_SIZE                     = "i15";
    public const string GSI_STAMINA                      = "i16";
    public const string GSI_DIAMONDS                     = "i17";
    public const string GSI_SKILL_HEALTH                 = "i18";
    public const string GSI_SKILL_FARMING                = "i19";
    public const string GSI_HEALTH                       = "i20";
    public const string GSI_SKILL_POINTS                 = "i21";
    public const string GSI_COINS                        = "i22";
    public const string GSI_SKILL_DEFENSE                = "i23";
    public const string GSI_HIT_KILLS                    = "i24";
    public const string GSI_HIT_DEATHS                   = "i25";
    public const string GSI_REPUTATION                   = "i26";
    public const string GSI_FIGHTS_WON                   = "i27";
    public const string GSI_LEVEL                        = "i28";
    public const string GSI_UID                          = "i29";
    public const string GSI_DEVICE_ID                    = "i30";
    public const string GSI_USERNAME                     = "i31";
    public const string GSI_EXP_CURRENT_LEVEL            = "i32";
    public const string GSI_EXP_NEXT_LEVEL               = "i33";
    public const string GSI_EXPERIENCE                   = "i34";
    public const string GSI_DEVICE_TYPE                  = "i35";
    public const string GSI_MUST_UPGRADE                 = "i36";
    public const string GSI_OPTIONAL_UPGRADE             = "i37";
    public const string GSI_IS_TEST_DEVICE               = "i38";
    public const string GSI_REG_IP                       = "i39";
    public const string GSI_DEVICE_EXISTS                = "i40";
    public const string GSI_RECOVER_NAME                 = "i41";
    public const string GSI_REG_TIME                     = "i42";
    public const string GSI_LC_USERNAME                  = "i43";
    public const string GSI_SYNCH_TIME                   = "i44";
    /// <summary>
    /// Version and upgrade data come once per platform: current version, mandatory version and
    /// upgrade address, "i45" to "i50". The three keys after them, "i51" to "i53", carry the same
    /// three fields without a platform in the name.
    /// </summary>
    public const string GSI_IPHONE_CURRENT_VERSION		 = "i45";
    public const string GSI_IPHONE_MANDATORY_VERSION     = "i46";
    public const string GSI_ANDROID_CURRENT_VERSION      = "i47";
    public const string GSI_ANDROID_MANDATORY_VERSION    = "i48";
    public const string GSI_IPHONE_UPGRADE_URL           = "i49";
    public const string GSI_ANDROID_UPGRADE_URL          = "i50";
    public const string GSI_CURRENT_VERSION              = "i51";
    public const string GSI_MANDATORY_VERSION            = "i52";
    public const string GSI_UPGRADE_URL                  = "i53";
    public const string GSI_MAP_LEVEL                    = "i54";
    /// <summary>
    /// Several keys here also appear under other names in the tags region: "i55" as
    /// TAG_TRANSACTION_ID, "i57" as TAG_HERO_BASE_ID, "i59" as TAG_TIMESTAMP and "i67" as
    /// TAG_OWNED_COUNT and TAG_NEW_OWNED_COUNT.
    /// </summary>
    public const string GSI_TRAN_ID                      = "i55";
    public const string GSI_ITEM_DATA                    = "i56";
    public const string GSI_ITEM_ID                      = "i57";
    public const string GSI_INSTANCE_ID                  = "i58";
    public const string GSI_TIME_STAMP                   = "i59";
    /// <summary>
    /// Placement data is one display-info key, "i60", with its parts under "i63" for x, "i64" for y
    /// and "i65" for flipped. The stored-flag and inventory keys "i61" and "i62" sit between them.
    /// </summary>
    public const string GSI_DISPLAY_INFO                 = "i60";
    public const string GSI_STORED                       = "i61";
    public const string GSI_INVENTORY_DATA               = "i62";
    public const string GSI_DISP_X                       = "i63";
    public const string GSI_DISP_Y                       = "i64";
    public const string GSI_DISP_FLIPPED                 = "i65";
    public const string GSI_USER_MARKET_DATA             = "i66";
    public const string GSI_ITEM_COUNT                   = "i67";
	/// <summary>
	/// This key uses a four-digit number, "i3478", although it sits among the two-digit item keys.
	/// "i67" is the plain item count.
	/// </summary>
	public const string GSI_REWARD_ITEM_COUNT            = "i3478";
    public const string GSI_SERVER_TIME                  = "i68";
    public const string GSI_SERVER_STAMP                 = "i69";
    public const string GSI_TEST_NOTICE                  = "i70";
    /// <summary>
    /// Five raid lists, "i71" to "i75". Only the online and active lists have size keys, "i107" and
    /// "i108", while online, active and passive each have a threshold, "i104" to "i106".
    /// </summary>
    public const string GSI_ONLINE_RAID_LIST			 = "i71";
    public const string GSI_ACTIVE_RAID_LIST			 = "i72";
    public const string GSI_PASSIVE_RAID_LIST			 = "i73";
    public const string GSI_RAID_LIST			         = "i74";
    public const string GSI_BUFFER_RAID_LIST			 = "i75";
    public const string GSI_SKILL_ENERGY			     = "i76";
    public const string GSI_SAVE_PIN				     = "i187";
	public const string GSI_EMAIL				     = "i188";

    /// <summary>
    /// Energy, health and stamina each have a current-value key, a cap key ("i100" to "i102") and a
    /// regen key ("i125" to "i127"). Seconds until the next point of each come later, at "i258" to
    /// "i260".
    /// </summary>
    public const string GSI_ENERGY                       = "i99";
	public const string GSI_HEALTH_CAP					 = "i100";
	public const string GSI_STAMINA_CAP					 = "i101";
	public const string GSI_ENERGY_CAP					 = "i102";
    public const string GSI_PVP_DIRTY                    = "i103";
	public const string GSI_ONLINE_THRESHOLD             = "i104";
	public const string GSI_ACTIVE_THRESHOLD             = "i105";
	public const string GSI_PASSIVE_THRESHOLD            = "i106";
	public const string GSI_ONLINE_RAID_LIST_SIZE        = "i107";
	public const string GSI_ACTIVE_RAID_LIST_SIZE        = "i108";
	public const string GSI_LEVEL_VARIANCE     			 = "i109";
	public const string GSI_MOB_SIZE_VARIANCE      		 = "i110";
	public const string GSI_WOUNDED_THRESHOLD        	 = "i111";
	public const string GSI_RAID_INDEX_LIMIT          	 = "i112";
	/// <summary>
	/// Loser and winner health bounds are two floor and ceiling pairs, "i113" to "i116", in the
	/// order loser floor, loser ceiling, winner floor, winner ceiling.
	/// </summary>
	public const string GSI_LOSER_HEALTH_FLOOR           = "i113";
	public const string GSI_LOSER_HEALTH_CEILING          = "i114";
	public const string GSI_WINNER_HEALTH_FLOOR           = "i115";
	public const string GSI_WINNER_HEALTH_CEILING          = "i116";
	public const string GSI_RAZING_CROPS_CHANCE          = "i117";
	public const string GSI_LOOTING_ESTATE_CHANCE        = "i118";
	public const string GSI_ITEM_LOOT_CHANCE            = "i119";
	public const string GSI_MAX_REPUTATION_BONUS            = "i120";
	public const string GSI_HIT_LIST_FEES            	 = "i121";
	public const string GSI_MINIMUM_BOUNTY            	 = "i122";
	public const string GSI_BUY_SELL_RATIO            	 = "i123";
	public const string GSI_BANK_DEPOSIT_CHARGE        	 = "i124";
	public const string GSI_STAMINA_REGEN        	 = "i125";
	public const string GSI_HEALTH_REGEN        		 = "i126";
	public const string GSI_ENERGY_REGEN            	 = "i127";
	public const string GSI_SKILL_PER_LEVEL              = "i128";
	/// <summary>
	/// Skill units and their bonuses come in pairs, one stat after another: attack "i129" and
	/// "i130", defense "i131" and "i132", stamina "i133" and "i134", health "i135" and "i136". The
	/// energy pair is declared later, at "i173" and "i174".
	/// </summary>
	public const string GSI_ATTACK_SKILL_UNIT            = "i129";
	public const string GSI_ATTACK_UNIT_BONUS            = "i130";
	public const string GSI_DEFENSE_SKILL_UNIT           = "i131";
	public const string GSI_DEFENSE_UNIT_BONUS           = "i132";
	public const string GSI_STAMINA_SKILL_UNIT           = "i133";
	public const string GSI_STAMINA_UNIT_BONUS           = "i134";
	public const string GSI_HEALTH_SKILL_UNIT           = "i135";
	public const string GSI_HEALTH_UNIT_BONUS           = "i136";
	/// <summary>
	/// Player-versus-player scores "i137" and "i138" sit apart from the matching eq keys "i143" and
	/// "i144", with dampening and wounded flags between them.
	/// </summary>
	public const string GSI_PVP_ATTACK_SCORE            = "i137";
	public const string GSI_PVP_DEFENSE_SCORE           = "i138";
	public const string GSI_ATTDEF_DAMPENING            = "i139";
	public const string GSI_NO_STAMINA            		= "i140";
	public const string GSI_ATTACKER_WOUNDED            = "i141";
	public const string GSI_DEFENDER_WOUNDED            = "i142";
	public const string GSI_PVP_ATTACK_EQ           	 = "i143";
	public const string GSI_PVP_DEFENSE_EQ            	 = "i144";
	public const string GSI_DEFXP_DAMPENING            	 = "i145";
	public const string GSI_ATTACKER_WINS            	 = "i146";
	public const string GSI_NEWS            			 = "i147";
	public const string GSI_CROPS_RAZED            		 = "i148";
	public const string GSI_ESTATE_VANDALIZED            = "i149";
	public const string GSI_DAMAGED            			 = "i150";
	public const string GSI_NEWS_TYPE            		 = "i151";
	public const string GSI_LEVEL_CASH_MULT            	 = "i152";
	public const string GSI_LEVEL_UP            		 = "i153";
	public const string GSI_LEVEL_UP_DIAMONDS            = "i154";
	public const string GSI_LEVEL_UP_SKILL               = "i155";
	public const string GSI_KO_THRESHOLD            	 = "i156";
	public const string GSI_ON_HIT_LIST            		 = "i157";
	public const string GSI_BOUNTY            			 = "i158";
	public const string GSI_HIT_LIST_SIZE            	 = "i159";
	public const string GSI_HIT_LIST            		 = "i160";
	public const string GSI_NOT_ENOUGH_DELTA_COINS       = "i161";
	public const string GSI_BOUNTY_EXISTS       		 = "i162";
	public const string GSI_NEWS_ID       				 = "i163";
	public const string GSI_ATTACK_DAMAGE       		 = "i164";
	public const string GSI_DEFENSE_DAMAGE       		 = "i165";
	public const string GSI_PVP_REP_MULT       			 = "i166";
	public const string GSI_PVP_VILLAIN_DEF       		 = "i167";
	public const string GSI_PVP_VILLAIN_ATT       		 = "i168";
	public const string GSI_PVP_BUILDING_DEF       		 = "i169";
	public const string GSI_PVP_ATTACKER_DAT       		 = "i170";
	public const string GSI_PVP_DEFENDER_DAT       		 = "i171";
	public const string GSI_BANK_COINS       			 = "i172";
	public const string GSI_ENERGY_SKILL_UNIT            = "i173";
	public const string GSI_ENERGY_UNIT_BONUS            = "i174";
	public const string GSI_REP_CAP                      = "i180";
	public const string GSI_NEWS_AVAILABLE               = "i181";
	public const string GSI_POLL_INTERVAL                = "i182";
	public const string GSI_FARM_PLOT_LIMIT              = "i183";
	public const string GSI_FARM_PLOT_NEXT_LEVEL         = "i184";
	public const string GSI_BOOST_CODE                   = "i185";
	public const string GSI_SKILL_RESET_COST             = "i186";
	/// <summary>
	/// "i179" is declared after "i180" to "i186", so the file order here does not follow the
	/// numbers.
	/// </summary>
	public const string GSI_HIT_LIST_KO                  = "i179";

	public const string GSI_SOLDIER_LIMIT                = "i198";
	public const string GSI_SOLDIER_PRICE                = "i199";

    // PVE
    public const string GSI_ZONE_DATA                    = "i201";
    /// <summary>
    /// Job and zone reply keys run "i201" to "i215" without gaps.
    /// </summary>
    public const string GSI_JOB_ID                       = "i202";
    public const string GSI_ATTEMPTS                     = "i203";
    public const string GSI_JOB_EXP_VARIANCE             = "i204";
    public const string GSI_JOB_COINS_VARIANCE           = "i205";
    public const string GSI_ZONE_ID                      = "i206";
    public const string GSI_REWARD_ITEM                  = "i207";
    public const string GSI_REWARD_COINS                 = "i208";
    public const string GSI_REWARD_EXP                   = "i209";
    public const string GSI_MASTERY_LEVEL                = "i210";
    public const string GSI_JOB_COUNT                    = "i211";
    public const string GSI_JOB_NEW_MASTERY              = "i212";
    public const string GSI_ZONE_NEW_MASTERY             = "i213";
    public const string GSI_LOOT_SUCCESS                 = "i214";
    public const string GSI_REWARD_SKILL                 = "i215";


    // CRATE
    public const string GSI_BULK_DATA                    = "i216";

    // DIAMOND TO COIN
    public const string GSI_DIAMONDS_TO_COIN_RATIO       = "i217";
    /// <summary>
    /// Five daily bonus keys run "i218" to "i222", so bonus n is "i" + (217 + n); bonus 3 is
    /// "i220". The ratio key "i217" comes just before them, and the bonus data key jumps to "i230".
    /// </summary>
    public const string GSI_DAILY_BONUS_1                 = "i218";
    public const string GSI_DAILY_BONUS_2                 = "i219";
    public const string GSI_DAILY_BONUS_3                 = "i220";
    public const string GSI_DAILY_BONUS_4                 = "i221";
    public const string GSI_DAILY_BONUS_5                 = "i222";
    public const string GSI_DAILY_BONUS_DATA               = "i230";

    //SUMMON HERO
    public const string GSI_DAILY_SUMMON_REMAINING_TIME = "i3440";
    /// <summary>
    /// Summon state keys sit in the high thousands: "i3438" for the user's summon data, "i3440" for
    /// the daily remaining time, and "i3442" and "i3443" for the current tier and its remaining
    /// time.
    /// </summary>
    public const string GSI_USER_SUMMON_DATA = "i3438";
    public const string GSI_SUMMON_CURRENT_TIER = "i3442";
    public const string GSI_SUMMON_CURRENT_TIER_REMAINING_TIME = "i3443";

    /// <summary>
    /// Tier details are numbered in reverse of their declaration: cost "i5006", time "i5007", tier
    /// "i5008", title "i5009" and description "i5010".
    /// </summary>
    public const string GSI_SUMMON_TIER= "i5008";
    public const string GSI_SUMMON_TIER_TIME = "i5007";
    public const string GSI_SUMMON_TIER_COST = "i5006";
    public const string GSI_SUMMON_TIER_TITLE  = "i5009";
    public const string GSI_SUMMON_TIER_DESC = "i5010";


	//DAILY BONUS
	public const string GSI_CURRENT_BONUS_DAY             = "i805";
	/// <summary>
	/// The bonus type key "i355" is far from the day "i805" and amount "i806" keys, although all
	/// three are declared together.
	/// </summary>
	public const string GSI_DAILY_BONUS_TYPE             = "i355";
	public const string GSI_DAILY_BONUS_AMOUNT             = "i806";

	public const string GSI_STAMINA_MAX_SKILL_POINTS      = "i808";
	public const string GSI_HEALTH_MAX_SKILL_POINTS      = "i809";

	public const string GSI_HEALTH_COINS                   = "i232";
	public const string GSI_HEALTH_COINS_MULT              = "i233";

	public const string GSI_MARKET_LOCKED_LEVELS           = "i235";

	/// <summary>
	/// Economy keys for jobs use "i238" and "i239" and for farming "i241" and "i242", each as a
	/// coins and experience pair. "i240" is not used between them.
	/// </summary>
	public const string GSI_ECON_JOB_COINS           		= "i238";
	public const string GSI_ECON_JOB_EXP           		 	= "i239";
	public const string GSI_ECON_FARM_COINS           		= "i241";
	public const string GSI_ECON_FARM_EXP           		= "i242";
    public const string GSI_MAX_CASH_PROPERTY_DAYS           = "i269";
	public const string GSI_PUSH_DAYS           		    = "i277";

    public const string GSI_PUSH_LAUNCH_COUNT                = "i278";

    /// <summary>
    /// The weather center key is "i315". The four corners run "i3227" to "i3230" in the order top
    /// left, bottom left, top right, bottom right.
    /// </summary>
    public const string GSI_WEATHER_CENTER                = "i315";
	public const string GSI_WEATHER_TOP_LEFT                = "i3227";
	public const string GSI_WEATHER_BOTTOM_LEFT                = "i3228";
	public const string GSI_WEATHER_TOP_RIGHT                = "i3229";
	public const string GSI_WEATHER_BOTTOM_RIGHT                = "i3230";

	// OFFERS
	public const string      GSI_FAD_CODE = "i296";
	/// <summary>
	/// These offer keys are not numbered in declaration order: reward "i284", period "i283", stamp
	/// "i289", on "i305", client interval "i306", cancel fee "i308" and code "i296". GSV_OFFER_FAD
	/// and GSV_OFFER_MCLICK further down number the two offer kinds 1 and 2.
	/// </summary>
	public const string      GSI_FAD_REWARD = "i284";
	public const string      GSI_FAD_ON = "i305";
	public const string      GSI_FAD_CANCEL_FEE = "i308";
	public const string      GSI_FAD_PERIOD = "i283";
	public const string      GSI_FAD_CLIENT_INTERVAL = "i306";
	public const string      GSI_FAD_STAMP = "i289";

	/// <summary>
	/// The second offer kind has its own on flag, code, client interval and stamp, plus separate
	/// coin and diamond rewards, a randomization key and a diamond chance.
	/// </summary>
	public const string      GSI_MCLICK_ON = "i313";
	public const string      GSI_MCLICK_CODE = "i311";
	public const string      GSI_MCLICK_CLIENT_INVERVAL =  "i310";
	public const string      GSI_MCLICK_COINS_REWARD =  "i286";
	public const string      GSI_MCLICK_DIAMONDS_REWARD =  "i288";
	public const string      GSI_MCLICK_RANDOMIZATION  =  "i307";
	public const string      GSI_MCLICK_DIAMOND_CHANCE  =  "i309";
	public const string      GSI_MCLICK_STAMP  =  "i312";

	public const string      GSI_MINIMUM_BOUNTY_2 = "i314";
	public const string      GSI_OFFER_CODE = "i282";

	public const string      GSI_REGION_ID = "i280";
	public const string      GSI_FAD_FLURRY_PCT = "i317";

	public const string      GSI_LEADER_BOARD_DATA = "i322";
	public const string      GSI_FRIENDS_LIST = "i323";
	
	//FACEBOOK
	public const string      GSI_FACEBOOK_ID = "i334";
	/// <summary>
	/// Facebook reply keys run "i334" to "i340". The invite status key "i344" is declared under
	/// news below.
	/// </summary>
	public const string      GSI_FACEBOOK_REGISTER_DIAMONDS = "i335";
	public const string      GSI_FACEBOOK_INVITE_DIAMONDS = "i336";
	public const string      GSI_FACEBOOK_INVITE_DATA = "i337";
	public const string      GSI_FACEBOOK_FRIEND_ID = "i338";
	public const string      GSI_FACEBOOK_CONNECT_COMPLETE = "i339";
	public const string      GSI_FACEBOOK_CONNECT_DATA = "i340";

	// NEWS
	public const string      GSI_SOCIAL_NEWS = "i341";
	/// <summary>
	/// Social news content and its availability flag are "i341" and "i342". The earlier general
	/// news keys are "i147" and "i181".
	/// </summary>
	public const string      GSI_SOCIAL_NEWS_AVAILABLE = "i342";
	public const string      GSI_FACEBOOK_INVITE_STATUS = "i344";


	public const string      GSI_MIN_RAID_REP = "i256";
	public const string      GSI_ALLOW_WOUNDED = "i257";
	/// <summary>
	/// Seconds until the next health, stamina and energy point, "i258" to "i260", in that order.
	/// </summary>
	public const string      GSI_NEXT_HEALTH_SECONDS = "i258";
	public const string      GSI_NEXT_STAMINA_SECONDS = "i259";
	public const string      GSI_NEXT_ENERGY_SECONDS = "i260";
	public const string      GSI_INVALID_ACCOUNT = "i266";
	public const string      GSI_CLIENT_TIMEOUT = "i270";
	public const string	GSI_REVIEW_URL             = "i273";
	public const string	GSI_BOUNTY_DEFENDER_NAME    = "i275";
	public const string GSI_NEXT_SOLDIER_LEVEL	   = "i300";
	public const string	GSI_CLAIM_SELF_BOUNTY    = "i301";
	public const string	GSI_HITLIST_TOO_EARLY    = "i304";

    // QUEST
    public const string GSI_QUEST_LOG                  = "i330";
    /// <summary>
    /// The quest log and quest data are "i330" and "i331". The gift data and gift day keys jump to
    /// "i711" and "i712".
    /// </summary>
    public const string GSI_QUEST_DATA                 = "i331";

    public const string	GSI_QUEST_GIFT_DATA           = "i711";
    public const string	GSI_QUEST_GIFT_DAY           = "i712";

    public const string GSI_IS_COMPLETE                  = "i332";
    public const string GSI_REWARD_DIAMONDS              = "i333";
	public const string      GSI_PVP_HERO_DEF = "i345";
	public const string      GSI_PVP_HERO_ATT = "i346";
	public const string      GSI_HERO_LEVEL = "i347";

	public const string      GSI_HERO_INFO = "i348";
	public const string GSI_ARMY_CAPACITY				 = "i349";
	public const string      GSI_BUILDING_ENERGY_CAP = "i350";
	public const string      GSI_MAX_ANIM_CHARACTER_I = "i353";

	public const string      GSI_HELP_URL            = "i356";
	public const string      GSI_NEWS_URL            = "i357";

	public const string GSI_FACEBOOK_PERM = "i358";
	public const string GSI_SYSTEM_NEWS_CONTENTS = "i359";
	public const string GSI_SYSTEM_NEWS_COUNTER = "i360";

	//Chat
	public const string GSI_BAN = "i363";
	/// <summary>
	/// Chat reply keys run "i363" to "i373" with no gaps. Later chat keys continue at "i442" to
	/// "i450".
	/// </summary>
	public const string GSI_CHAT_TIME_STAMP = "i364";
	public const string GSI_CHAT_SPAM_LIMIT = "i365";
	public const string GSI_CHAT_BUFFER_SIZE = "i366";
	public const string GSI_CHAT_MAX_LENGTH = "i367";
	public const string GSI_CHAT_SPAM_DETECTED = "i368";
	public const string GSI_CHAT_DISPLAY_TIME = "i369";
	public const string GSI_CHAT_CHANNEL = "i370";
	public const string GSI_CHAT_MESSAGE = "i371";
	public const string GSI_CHAT_BLOCK = "i372";
	public const string GSI_CHAT_POLL_INTERVAL = "i373";


	/// <summary>
	/// Three operation kinds each carry their own tuning keys: energy cost, a maximum level
	/// difference, and a minimum and maximum level factor. These are ASN at "i376" to "i381", HST
	/// at "i382" to "i390" and SAB at "i391" to "i401". The unrelated GSI_PROFANITY_FLAG "i397" is
	/// declared inside the SAB run.
	/// </summary>
	public const string	GSI_OPS_ENERGY_TO_XP_RATIO = "i375";
	public const string	GSI_ASN_ENERGY_COST = "i376";
	public const string	GSI_ASN_MIN_MOB_SIZE = "i377";
	public const string	GSI_ASN_LEVEL_TO_MOB_RATIO = "i378";
	public const string	GSI_ASN_LEVEL_DIFF_MAX = "i379";
	public const string	GSI_ASN_LEVEL_FACTOR_MIN = "i380";
	public const string	GSI_ASN_LEVEL_FACTOR_MAX = "i381";
	public const string	GSI_HST_ENERGY_COST = "i382";
	public const string	GSI_HST_INCOME_STEAL_RATIO = "i383";
	public const string	GSI_HST_BLD_SIZE_MIN = "i384";
	public const string	GSI_HST_BLD_SIZE_MAX = "i385";
	public const string	GSI_HST_SIZE_FACTOR_MIN = "i386";
	public const string	GSI_HST_SIZE_FACTOR_MAX = "i387";
	public const string	GSI_HST_LEVEL_DIFF_MAX = "i388";
	public const string	GSI_HST_LEVEL_FACTOR_MIN = "i389";
	public const string	GSI_HST_LEVEL_FACTOR_MAX = "i390";
	public const string	GSI_SAB_ENERGY_COST = "i391";
	public const string	GSI_SAB_REPAIR_COST_RATIO = "i392";
	public const string	GSI_SAB_SIZE_FACTOR_MIN = "i393";
	public const string	GSI_SAB_SIZE_FACTOR_MAX = "i394";
	public const string	GSI_SAB_DEFENSE_MAX = "i395";
	public const string	GSI_SAB_DEFENSE_FACTOR_MIN = "i396";
	public const string	GSI_PROFANITY_FLAG = "i397";
	public const string	GSI_SAB_DEFENSE_FACTOR_MAX = "i398";
	public const string	GSI_SAB_LEVEL_DIFF_MAX = "i399";
	public const string	GSI_SAB_LEVEL_FACTOR_MIN = "i400";
	public const string	GSI_SAB_LEVEL_FACTOR_MAX = "i401";
	public const string	GSI_PUBLIC_INV_KEY = "i402";
	public const string	GSI_OPS_SUCCESS = "i403";
	public const string	GSI_ASN_MOB_SIZE_PROTECTION = "i404";
	public const string	GSI_HST_INCOME_RECOVERY_RATIO = "i405";
	public const string	GSI_SAB_BUILDING_SIZE_MAX = "i406";
	public const string GSI_DUPLICATE_OP                = "i407";
	public const string GSI_OP_FLAG                     = "i408";
	public const string GSI_OPS_LIST                    = "i409";

	public const string GSI_OP_VALUE                    = "i411";

	public const string GSI_DELTA_MOB_SIZE                    = "i414";
	public const string GSI_ASN_DISCOUNT                    = "i415";
	public const string GSI_ASN_COUNT                    = "i416";
	public const string GSI_OPS_ENABLED                    = "i420";

	/// <summary>
	/// Private message keys run "i430" to "i441". There is no "i438" or "i440", and the receiver id
	/// is declared much later at "i509".
	/// </summary>
	public const string GSI_PM_TIME_STAMP                    = "i430";
	public const string GSI_PM_MESSAGE                    = "i431";
	public const string GSI_PM_MESSAGE_MAX_LENGTH                    = "i432";
	public const string GSI_PM_SUBJECT                    = "i433";
	public const string GSI_PM_SUBJECT_MAX_LENGTH                    = "i434";
	public const string GSI_PM_TYPE                    = "i435";
	public const string GSI_PM_SPAM_LIMIT                    = "i436";
	public const string GSI_PM_SPAM_DETECTED                    = "i437";
	public const string GSI_PM_DISPLAY_TIME                    = "i439";
	public const string	GSI_PM_DATA                    = "i441";
	public const string GSI_CHAT_BAN_VOTING_TIME                    = "i442";
	public const string GSI_CHAT_BAN_VOTE_LIMIT                    = "i443";
	public const string GSI_CHAT_BAN_INTERVAL                    = "i444";
	public const string GSI_CHAT_SYSTEM_USER_NAME                    = "i445";
	public const string GSI_CHAT_SYSTEM_MESSAGE                    = "i446";
	public const string GSI_CHAT_MESSAGE_TYPE                    = "i447";
	public const string GSI_CHAT_ANNOUNCE_INTERVAL                    = "i448";
	public const string GSI_CHAT_BANNED_TIME                    = "i449";
	public const string GSI_CHAT_IGNORE_TIME                    = "i450";

	/// <summary>
	/// Guild keys run from "i451" onward. Name limits come as maximum lengths "i478" and "i479"
	/// and, further down, minimum lengths "i488" and "i489", for name then description.
	/// </summary>
	public const string GSI_GUILD_ID                    = "i451";
	public const string GSI_GUILD_NAME                    = "i452";
	public const string GSI_GUILD_NAME_LC                    = "i453";
	public const string GSI_GUILD_DESC                    = "i454";
	public const string GSI_GUILD_WAR_POINTS                    = "i455";
	public const string GSI_GUILD_MEMBER_COUNT                    = "i456";
	public const string GSI_GUILD_LEADER_ID                    = "i457";
	public const string GSI_GUILD_LEADER_NAME                    = "i458";
	public const string GSI_GUILD_VP_ID                    = "i459";
	public const string GSI_GUILD_VP_NAME                    = "i460";
	public const string GSI_GUILD_WAR_WINS                    = "i461";
	public const string GSI_GUILD_CREATE_TIME                    = "i463";
	public const string GSI_GUILD_CREATE_COST                    = "i464";
	public const string GSI_GUILD_MIN_CREATE_LEVEL                    = "i465";
	public const string GSI_GUILD_INVALID_NAME                    = "i466";
	public const string GSI_GUILD_INVALID_DESC                    = "i477";
	public const string GSI_GUILD_NAME_MAX_LENGTH                    = "i478";
	public const string GSI_GUILD_DESC_MAX_LENGTH                    = "i479";
	public const string GSI_GUILD_MAX_MEMBERS                    = "i480";
	public const string GSI_GUILD_NAME_PROFANE                    = "i481";
	public const string GSI_GUILD_DESC_PROFANE                    = "i482";
	public const string GSI_GUILD_NAME_TAKEN                    = "i483";
	public const string GSI_GUILD_RANK                    = "i484";
	public const string GSI_GUILD_JOIN_TIME                    = "i485";
	public const string GSI_GUILD_INFO                    = "i486";
	public const string GSI_GUILD_MEMBERS_INFO                    = "i487";
	public const string GSI_GUILD_NAME_MIN_LENGTH                    = "i488";
	public const string GSI_GUILD_DESC_MIN_LENGTH                    = "i489";
	public const string GSI_GUILD_LIST                    = "i490";
	/// <summary>
	/// Guild lists are sent in pages: page size "i491" and a last-page flag "i492".
	/// </summary>
	public const string GSI_GUILD_PAGE_SIZE                    = "i491";
	public const string GSI_GUILD_LAST_PAGE			                    = "i492";
	public const string GSI_GUILD_RANK_TITLE			                    = "i493";
	public const string GSI_GUILD_RANK_MIN_WPS			                    = "i494";
	public const string GSI_GUILD_RANK_SUPPLY_COUNT			                    = "i495";
	public const string GSI_GUILD_RANK_SUPPLY_QUALITY			                    = "i496";
	public const string GSI_GUILD_FOUND			                    = "i497";
	public const string GSI_GUILD_MEMBER_FOUND			                    = "i498";
	public const string GSI_GUILD_NOT_VALID_MEMBER			                    = "i499";
	public const string GSI_GUILD_MEMBER_INFO			                    = "i500";
	public const string GSI_GUILD_VP_PERMISSIONS			                    = "i501";
	public const string GSI_GUILD_RENAME_COST			                    = "i502";
	public const string GSI_GUILD_PERMISSION_FAIL			                    = "i503";
	public const string GSI_GUILD_REQUEST_SPAM_LIMIT			                    = "i504";
	public const string GSI_GUILD_REQUESTER_ID			                    = "i505";
	public const string GSI_GUILD_ALREADY_MEMBER			                    = "i506";
	public const string GSI_GUILD_REQUESTS			                    = "i507";
	public const string GSI_GUILD_REQUEST_TOO_EARLY			                    = "i508";
	public const string GSI_PM_RECEIVER_ID			                    = "i509";
	public const string GSI_GUILD_ALREADY_REJECTED			                    = "i510";
	public const string GSI_GUILD_REQUEST_MISMATCH			                    = "i511";
	public const string GSI_CACHE_BUSY			                    = "i512";
	public const string GSI_CHAT_MIN_LEVEL			                    = "i513";
	public const string GSI_GUILD_MEMBER_IDS			                    = "i514";
	public const string GSI_GUILD_MIN_JOIN_LEVEL			                    = "i515";
	public const string GSI_GUILD_IS_FULL			                    = "i517";
	public const string GSI_GUILD_REQUEST_ID			                    = "i520";
	public const string GSI_GUILD_RANK_SETTINGS			                    = "i521";
	public const string GSI_GUILD_APPLICATION			                    = "i522";
	public const string GSI_GUILD_REQUEST_CANCELED 			            = "i523";
	public const string GSI_GUILD_DUPLICATE_APPLICATION 			            = "i524";
	public const string GSI_USER_NOT_IN_GUILD 			            = "i525";
	public const string GSI_GUILD_OWNER_KICK_ATTEMPT			            = "i526";
	public const string GSI_GUILD_SELF_KICK_ATTEMPT			            = "i527";
	public const string GSI_GUILD_ALREADY_VP			            = "i528";
	public const string GSI_GUILD_NOT_VP			            = "i529";
	public const string GSI_GUILD_DISBANDED			            = "i530";
	public const string GSI_GUILD_MAX_VPS			            = "i531";
	public const string GSI_GUILD_VP_COUNT			            = "i532";
	public const string GSI_GUILD_VPS_FULL			            = "i533";
	public const string GSI_ALLIANCE_CHAT_BLOCK    = "i534";
	/// <summary>
	/// Supply and gift settings use two multiplier keys, "i536" and "i537". Each kind, supply or
	/// gift, then has its own send, display and open maxima and counts, "i538" to "i557".
	/// </summary>
	public const string GSI_SUPPLY_SETTINGS    = "i535";
	public const string GSI_SUPPLY_SETTINGS_MULT_1    = "i536";
	public const string GSI_SUPPLY_SETTINGS_MULT_2    = "i537";
	public const string GSI_SUPPLY_SEND_MAX    = "i538";
	public const string GSI_GIFT_SEND_MAX    			= "i539";
	public const string GSI_SUPPLY_LIST ="i542";
	public const string GSI_SUPPLY_TYPE ="i543";
	public const string GSI_SUPPLY_LIMIT_EXCEEDED ="i544";
	public const string GSI_SUPPLY_DUPLICATE ="i545";
	public const string GSI_GIFT_LIMIT_EXCEEDED ="i546";
	public const string GSI_RECEIVER_NAME ="i547";
	public const string GSI_SENDER_NAME ="i548";
	public const string GSI_SUPPLY_SEND_COUNT ="i549";
	public const string GSI_GIFT_SEND_COUNT ="i550";
	public const string GSI_DAY_COUNTER ="i551";
	public const string GSI_SUPPLY_DISPLAY_MAX ="i552";
	public const string GSI_GIFT_DISPLAY_MAX ="i553";
	public const string GSI_SUPPLY_OPEN_MAX ="i554";
	public const string GSI_GIFT_OPEN_MAX ="i555";
	public const string GSI_SUPPLY_OPEN_COUNT ="i556";
	public const string GSI_GIFT_OPEN_COUNT ="i557";
	public const string GSI_GIFT_DUPLICATE ="i558";
	public const string GSI_OPEN_LIMIT_EXCEEDED ="i559";
	public const string GSI_OPEN_EXPIRED ="i560";
	public const string GSI_ITEM_LIST ="i561";
	public const string GSI_RETURN_ID ="i562";
//WAR
	public const string GSI_WAR_CHALLENGE_EXPIRY    = "i564";
	/// <summary>
	/// War timing is sent as separate challenge-expiry, prepare, battle and history periods, "i564"
	/// to "i567". Another prepare and battle pair, "i706" and "i707", comes later.
	/// </summary>
	public const string GSI_WAR_PREPARE_PERIOD    = "i565";
	public const string GSI_WAR_BATTLE_PERIOD    = "i566";
	public const string GSI_WAR_HISTORY_PERIOD    = "i567";

	/// <summary>
	/// War chest and coin shares are percent keys "i568" to "i570". The three split percents "i571"
	/// to "i573" are for even, level and war points.
	/// </summary>
	public const string GSI_WAR_CHEST_PCT    = "i568";
	public const string GSI_WAR_WINNER_COINS_PCT    = "i569";
	public const string GSI_WAR_LOSER_COINS_PCT    = "i570";
	public const string GSI_WAR_SPLIT_EVEN_PCT    = "i571";
	public const string GSI_WAR_SPLIT_LEVEL_PCT    = "i572";
	public const string GSI_WAR_SPLIT_WP_PCT    = "i573";

	public const string GSI_WAR_COINS_FOR_BONUS_DIAMOND    = "i574";
	public const string GSI_WAR_POINTS_LEVEL_MULT    = "i575";
	public const string GSI_WAR_MIN_MEMBERS    = "i576";
	public const string GSI_ENEMY_GUILD_FOUND =  "i577";
	public const string GSI_ENEMY_ALREADY_AT_WAR    = "i578";

	public const string GSI_NOT_ENOUGH_MEMBERS = "i579";
	public const string GSI_WAR_ID 			= "i589";
	public const string GSI_WAR_TARGET_NAME = "i590";
	public const string GSI_WAR_TARGET_GUILD_ID = "i591";
	public const string GSI_WAR_DUPLICATE_CHALLENGE = "i592";
	public const string GSI_WAR_IDS = "i593";
	public const string GSI_WAR_STATUS = "i594";
	public const string GSI_WAR_PREP_START_TIME = "i595";
	/// <summary>
	/// War start and end times use "i651" and "i652", far from the prep start time "i595" declared
	/// just above them.
	/// </summary>
	public const string GSI_WAR_START_TIME = "i651";
	public const string GSI_WAR_END_TIME = "i652";
	public const string GSI_WAR_DATA = "i596";
	public const string GSI_GUILD_VP_IDS = "i597";
	public const string GSI_ENEMY_NOT_ENOUGH_MEMBERS = "i598";
	public const string GSI_WAR_CHALLENGE_EXPIRED = "i599";
	public const string GSI_WAR_PLAYERS = "i600";
	public const string GSI_WAR_LIST = "i601";
	public const string GSI_WAR_GLOBAL_PAGE_SIZE = "i602";
	public const string GSI_WAR_CHEST_COINS = "i603";
	public const string GSI_WAR_CHEST_DIAMONDS = "i604";
	public const string GSI_WAR_ALREADY_ACCEPTED = "i605";
	/// <summary>
	/// Battles won and lost are kept for the starter and the target guild separately, with plain
	/// won and lost keys "i610" and "i611" in between.
	/// </summary>
	public const string GSI_WAR_STARTER_BATTLES_WON = "i606";
	public const string GSI_WAR_TARGET_BATTLES_WON = "i607";
	public const string GSI_WAR_STARTER_WAR_POINTS = "i608";
	public const string GSI_WAR_TARGET_WAR_POINTS = "i609";
	public const string GSI_WAR_BATTLES_WON = "i610";
	public const string GSI_WAR_BATTLES_LOST = "i611";
	public const string GSI_WAR_STARTER_BATTLES_LOST = "i612";
	public const string GSI_WAR_TARGET_BATTLES_LOST = "i613";
	public const string GSI_WAR_WINNER_GUILD = "i614";
	public const string GSI_WAR_TARGET_GUILD_NAME = "i615";


	public const string GSI_WPEQ_POTENTIAL = "i623";
	public const string GSI_WAR_TARGET_LEADER_NAME = "i624";
	public const string GSI_WAR_COMPLETED = "i625";
	public const string GSI_BETA_FLAG = "i785";
	/// <summary>
	/// Username length limits are a minimum "i786" and a maximum "i787", right after the beta flag
	/// "i785".
	/// </summary>
	public const string GSI_USERNAME_MIN_LENGTH = "i786";
	public const string GSI_USERNAME_MAX_LENGTH = "i787";


	public const string GSI_CROP_ITEM_ID 			= "i628";
	public const string GSI_ILLEGAL_OPERATION = "i629";
	public const string GSI_CROP_TIMESTAMP = "i667";
	public const string GSI_WAR_TYPE = "i677";
	public const string GSI_WAR_STAMINA_CHECK = "i679";
	public const string GSI_WAR_TYPE_DD = "i684";
	public const string GSI_WAR_SKILL_RESET_LIMIT = "i691";

	/// <summary>
	/// Crop operation results are flags "i698" to "i704": already planted, planted, the item id
	/// list, empty, immature, wilted and processed. The email and internal error keys below use
	/// lower numbers, "i692" and "i693".
	/// </summary>
	public const string GSI_ALREADY_PLANTED = "i698";
	public const string GSI_PLANTED = "i699";
	public const string GSI_CROP_ITEM_IDS = "i700";
	public const string GSI_EMPTY = "i701";
	public const string GSI_IMATURE = "i702";
	public const string GSI_WILTED = "i703";
	public const string GSI_PROCESSED = "i704";
	public const string GSI_INVALID_EMAIL_ADDRESS = "i692";
	public const string GSI_INTERNAL_SERVER_ERROR = "i693";

	public const string GSI_WAR_PREP_LOCK_FLAG = "i644";
	/// <summary>
	/// Forced wars carry a cooldown, a cost and a protection duration, "i645" to "i647". The last
	/// sent and last received stamps follow at "i648" and "i649".
	/// </summary>
	public const string GSI_FORCE_WAR_COOLDOWN_DURATION = "i645";
	public const string GSI_FORCE_WAR_COST = "i646";
	public const string GSI_FORCE_WAR_PROTECTION_DURATION = "i647";
	public const string GSI_FW_LAST_SENT_TIMESTAMP = "i648";
	public const string GSI_FW_LAST_RECEIVED_TIMESTAMP = "i649";
	public const string GSI_OBVEBEX_POPUP_TIME = "i660";


	public const string GSI_WAR_STAMINA_LIMIT = "i678";
	public const string GSI_QUEST_EMAIL = "i695";

	public const string GSI_WIN_COUNT = "i705";
	public const string GSI_WAR_DD_PREPARE_PERIOD    = "i706";	
	public const string GSI_WAR_DD_BATTLE_PERIOD    = "i707";
	public const string GSI_ATTACK_COUNT    = "i709";
	public const string GSI_ATTACK_CAP    = "i713";

	public const string GSI_MAX_LEVEL_CAP    = "i715";
	public const string GSI_ZONE_MASTERY_MAX_LEVEL    = "i717";
	public const string GSI_SDB_PREDICATE_LIMIT    = "i720";

	public const string GSI_CRATE_ID    = "i722";

	public const string GSI_ITEM_TYPE    = "i727";

	public const string GSI_APPLE_PRODUCT_CONFIGURATION    = "i756";
	public const string GSI_USER_APP_LANGUAGE    = "i773";

	public const string GSI_BATTLE_DURATION    = "i757";
    public const string GSI_CONFIRM_ITEM    = "i759";
    public const string GSI_BONUS_ITEM    = "i760";

    /// <summary>
    /// A forced catalog update flag and the catalog items list are "i766" and "i767". Enabled
    /// languages use "i3226".
    /// </summary>
    public const string GSI_FORCED_CATALOG_UPDATE   	= "i766";
    public const string GSI_CATALOG_ITEMS   			= "i767";
	public const string GSI_ENABLED_LANGUAGES 				= "i3226";
	public const string GSI_SPLASH_IMAGE 				= "i772";
	public const string GSI_PRIVATE_CHAT_BLOCK 			= "i788";

	public const string GSI_MESSAGE_ID 				= "i780";
    public const string GSI_SERVER_LB_IP			= "i781";
    public const string GSI_TUTORIAL_BATTLE_EXPIRY	= "i784";
	public const string GSI_EXPIRY_TIME	= "i789";

	public const string GSI_USER_RENAME_COST	= "i776";

	// LEAGUE BOARD
	public const string GSI_LB_HONOR_POINTS = "i810";
	/// <summary>
	/// League board fields run "i810" to "i814" with no gaps.
	/// </summary>
	public const string GSI_LB_LEAGUE_TOURNAMENT = "i811";
	public const string GSI_LB_LEAGUE_STARS = "i812";
	public const string GSI_LB_PREVIOUS_TOURNAMENT = "i813";
	public const string GSI_LB_ALLIANCE = "i814";

	// HERO
	public const string GSI_HERO_DATA					= "i2000";
	/// <summary>
	/// Hero slots are the left and right hands, left and right guardians, and the battle leader,
	/// "i2001" to "i2005". GSV_USER_LEFT_GUARDIAN and its siblings further down number the same
	/// five slots 0 to 4.
	/// </summary>
	public const string GSI_USER_LEFT_HAND				= "i2001";
	public const string GSI_USER_RIGHT_HAND				= "i2002";
	public const string GSI_USER_LEFT_GUARDIAN			= "i2003";
	public const string GSI_USER_RIGHT_GUARDIAN			= "i2004";
	public const string GSI_USER_BATTLE_LEADER			= "i2005";
	public const string GSI_CHAMPION_ASSIGNMENT_RESULT	= "i2006";
	public const string GSI_USER_CHAMPIONS				= "i2007";
	public const string GSI_USER_HEROES					= "i2008";
	public const string GSI_ENHANCE_SETTINGS			= "i2011";
	public const string GSI_EVOLUTION_SETTINGS			= "i2012";
	public const string GSI_ALTAROFHERO_SETTINGS		= "i2013";
	public const string GSI_SUMMON_SETTINGS				= "i2014";
	public const string GSI_ENHANCEMENT_TABLE			= "i2015";
	public const string GSI_NEW_HEROES					= "i2016";
	public const string GSI_HERO_EVOLUTION				= "i2017";
	public const string GSI_PURE_ENHANCEMENT			= "i2018";
	public const string GSI_ORDER_MATCH_COUNT			= "i2019";
	public const string GSI_FEEDER_MAX_ENHANCED			= "i2020";
	public const string GSI_TARGET_MAX_ENHANCED			= "i2021";
	/// <summary>
	/// Enhancement settings start at "i3001". The keys after it give the share of current XP
	/// salvaged, then one XP percent per rarity from common to legendary, "i3003" to "i3007".
	/// </summary>
	public const string GSI_DEFAULT_XP							= "i3001";
	public const string GSI_CURRENT_XP_SALVAGE_PCT				= "i3002";
	public const string GSI_RARITY_XP_COMMON_PCT				= "i3003";
	public const string GSI_RARITY_XP_UNCOMMON_PCT				= "i3004";
	public const string GSI_RARITYXPRAREPCT						= "i3005";
	public const string GSI_RARITYXPEPICPCT						= "i3006";
	public const string GSI_RARITYXPLEGENDARYPCT				= "i3007";
	/// <summary>
	/// Evolution XP percents follow the four stages base, plus, plus plus and master, "i3008" to
	/// "i3011", matching the four HERO_STAGES values in count.
	/// </summary>
	public const string GSI_EVOLUTIONXPBASEPCT					= "i3008";
	public const string GSI_EVOLUTIONXPPLUSPCT					= "i3009";
	public const string GSI_EVOLUTIONXPPLUSPLUSPCT				= "i3010";
	public const string GSI_EVOLUTIONXPMASTERPCT				= "i3011";
	public const string GSI_PUREENHANCEMENTBONUSCHANCEPCT		= "i3012";
	public const string GSI_PUREENHANCEMENTBONUSXPPCT			= "i3013";
	public const string GSI_ORDERMATCHBONUSXPPCT				= "i3014";
	/// <summary>
	/// Mastery salvage percents, one per rarity from common to legendary, "i3015" to "i3019".
	/// </summary>
	public const string GSI_COMMONMASTERYSALVAGEPCT				= "i3015";
	public const string GSI_UNCOMMONMASTERYSALVAGEPCT			= "i3016";
	public const string GSI_RAREMASTERYSALVAGEPCT				= "i3017";
	public const string GSI_EPICMASTERYSALVAGEPCT				= "i3018";
	public const string GSI_LEGENDARYMASTERYSALVAGEPCT			= "i3019";
	public const string GSI_BASECOST							= "i3020";
	public const string GSI_COSTPERLEVELTIMESFEEDERS			= "i3021";
	public const string GSI_FEEDERSALVAGEAVAILABLEPCT			= "i3022";
	/// <summary>
	/// Maximum levels per rarity are "i3023" to "i3027" and XP per rarity is "i3029" to "i3033",
	/// both running from common to legendary. XP for rarity r, counting common as 0, is "i" + (3029
	/// + r), so legendary is "i3033". "i3028" is not used between them.
	/// </summary>
	public const string GSI_MAXLEVELCOMMON						= "i3023";
	public const string GSI_MAXLEVELUNCOMMON					= "i3024";
	public const string GSI_MAXLEVELRARE						= "i3025";
	public const string GSI_MAXLEVELEPIC						= "i3026";
	public const string GSI_MAXLEVELLEGENDARY					= "i3027";
	public const string GSI_COMMONXP							= "i3029";
	public const string GSI_UNCOMMONXP							= "i3030";
	public const string GSI_RAREXP								= "i3031";
	public const string GSI_EPICXP								= "i3032";
	public const string GSI_LEGENDARYXP							= "i3033";
	/// <summary>
	/// Mastery caps form a grid of five rarities by four stages, "i3045" to "i3064". The key for
	/// rarity r (common 0 to legendary 4) and stage s (base 0 to master 3) is 3045 + 4r + s. For
	/// example, rare plus is 3045 + 8 + 1 = "i3054", and legendary master is 3045 + 16 + 3 =
	/// "i3064".
	/// </summary>
	public const string GSI_COMMONMASTERYCAPBASE				= "i3045";
	public const string GSI_COMMONMASTERYCAPPLUS				= "i3046";
	public const string GSI_COMMONMASTERYCAPPLUSPLUS			= "i3047";
	public const string GSI_COMMONMASTERYCAPMASTER				= "i3048";
	public const string GSI_UNCOMMONMASTERYCAPBASE				= "i3049";
	public const string GSI_UNCOMMONMASTERYCAPPLUS				= "i3050";
	public const string GSI_UNCOMMONMASTERYCAPPLUSPLUS			= "i3051";
	public const string GSI_UNCOMMONMASTERYCAPMASTER			= "i3052";
	public const string GSI_RAREMASTERYCAPBASE					= "i3053";
	public const string GSI_RAREMASTERYCAPPLUS					= "i3054";
	public const string GSI_RAREMASTERYCAPPLUSPLUS				= "i3055";
	public const string GSI_RAREMASTERYCAPMASTER				= "i3056";
	public const string GSI_EPICMASTERYCAPBASE					= "i3057";
	public const string GSI_EPICMASTERYCAPPLUS					= "i3058";
	public const string GSI_EPICMASTERYCAPPLUSPLUS				= "i3059";
	public const string GSI_EPICMASTERYCAPMASTER				= "i3060";
	public const string GSI_LEGENDARYMASTERYCAPBASE				= "i3061";
	public const string GSI_LEGENDARYMASTERYCAPPLUS				= "i3062";
	public const string GSI_LEGENDARYMASTERYCAPPLUSPLUS			= "i3063";
	public const string GSI_LEGENDARYMASTERYCAPMASTER			= "i3064";
	/// <summary>
	/// Unlock levels for the four side slots run "i3065" to "i3068" in the order left hand, right
	/// hand, left guardian, right guardian. The battle leader has no unlock key here.
	/// </summary>
	public const string GSI_LEFTHANDUNLOCKLEVEL					= "i3065";
	public const string GSI_RIGHTHANDUNLOCKLEVEL				= "i3066";
	public const string GSI_LEFTGUARDIANUNLOCKLEVEL				= "i3067";
	public const string GSI_RIGHTGUARDIANUNLOCKLEVEL			= "i3068";
	/// <summary>
	/// Evolution costs per rarity are "i3039" to "i3043", common to legendary. A separate cost per
	/// card level, "i3044", sits just before the mastery cap grid.
	/// </summary>
	public const string GSI_COMMON_EVO_COST                     = "i3039";
	public const string GSI_UNCOMMON_EVO_COST                   = "i3040";
	public const string GSI_RARE_EVO_COST                       = "i3041";
	public const string GSI_EPIC_EVO_COST                       = "i3042";
	public const string GSI_LEGENDARY_EVO_COST                  = "i3043";
	public const string GSI_COST_PER_CARD_LEVEL                  = "i3044";
	
	// ITEM PACK
	public const string GSI_JOB_ATTEMPT_COUNT = "i3137";
	/// <summary>
	/// Job progress keys are the attempt count, completed count and user jobs, "i3137" to "i3139".
	/// Hub completion and the completed and attempted lists follow at "i3150" to "i3152".
	/// </summary>
	public const string GSI_COMPLETED_JOB_COUNT = "i3138";
	public const string GSI_USER_JOBS = "i3139";
	public const string GSI_HUB_COMPLETE = "i3150";
	public const string GSI_COMPLETED_HUBS = "i3151";
	public const string GSI_ATTEMPTED_JOBS = "i3152";
	public const string GSI_RECEIVED_HEROES = "i3160";

	/// <summary>
	/// Before-and-after views of a hero use separate keys for the pre-enhancement hero, the
	/// pre-evolution hero and the pre-evolution feeder, "i3199" to "i3201".
	/// </summary>
	public const string GSI_PRE_ENHANCEMENT_HERO				= "i3199";
	public const string	GSI_PRE_EVOLUTION_HERO					= "i3200";
	public const string	GSI_PRE_EVOLUTION_FEEDER					= "i3201";

	public const string GSI_ATTACKER_HEALTH_DAMAGE  = "i3212";
	public const string GSI_DEFENDER_HEALTH_DAMAGE  = "i3213"; 

	// new Hero
	public const string GSI_SUMMON_UNCOMMON_PROBABILITY		= "i3078";
	/// <summary>
	/// Summon probabilities are not keyed in rarity order: uncommon "i3078", epic "i3079", rare
	/// "i3080", legendary "i3081". Read each by its own constant, not by position.
	/// </summary>
	public const string GSI_SUMMON_EPIC_PROBABILITY			= "i3079";
	public const string GSI_SUMMON_RARE_PROBABILITY			= "i3080";
	public const string GSI_SUMMON_LEGENDARY_PROBABILITY	= "i3081";
	public const string	GSI_SUMMON_COST						= "i3132";
	public const string GSI_SECURITY_ENABLED				= "i3203";
	public const string GSI_BATTLE_EXPIRED				= "i3218";
	public const string GSI_USER_PIN_VALID				= "i3219";
	public const string GSI_SERVER_OFFLINE				= "i3216";

	public const string GSI_ALREADY_AT_WAR 					= "i580";
	public const string GSI_ALLOW_ONLY_FOR_WAR_OPPONENT		= "i3240";
	public const string GSI_WAR_IN_PREP 					= "i3241";
	public const string GSI_ALREADY_AT_WAR_ONLY_FOR_WAR_OPPONENT	= "i3242";
	public const string GSI_ONLY_FOR_WAR_OPPONENT_DURING_WAR	= "i3243";
	public const string GSI_BATTLE_EXPIRE = "i3244";
	
	/// <summary>
	/// Each VIP tier is described by a run of keys from "i3248" to "i3259": threshold, timer
	/// speedups, discounts, bonus quantities, a one-time gift and badge color. The two badge
	/// display flags come later, at "i3288" and "i3289".
	/// </summary>
	public const string	GSI_VIP_TIER_NUMBER					= "i3248";
	public const string	GSI_VIP_DOLLAR_THRESHOLD			= "i3249";
	public const string	GSI_VIP_ENERGY_TIMER_SPEEDUP		= "i3250";
	public const string GSI_VIP_STAMINA_TIMER_SPEEDUP 		= "i3251";
	public const string GSI_VIP_OPS_COST_DISCOUNT 	= "i3252";
	public const string GSI_VIP_BONUS_GIFTS_RECEIVABLE_QUANTITY 	= "i3253";
	public const string GSI_VIP_BONUS_SUPPLIES_RECEIVABLE_QUANTITY 	= "i3254";
	public const string GSI_VIP_DAILY_BONUS_MULTIPLIER 	= "i3255";
	public const string GSI_VIP_ONE_TIME_GIFT_ITEM_TYPE 	= "i3256";
	public const string GSI_VIP_ONE_TIME_GIFT_ITEM_ID 	= "i3257";
	public const string GSI_VIP_ONE_TIME_GIFT_ITEM_QUANTITY 	= "i3258";
	public const string GSI_VIP_BADGE_COLOR 	= "i3259";
	public const string GSI_VIP_SHOW_BADGE_ON_CHAT 	= "i3288";
	public const string GSI_VIP_SHOW_BADGE_ON_SPY 	= "i3289";
	/// <summary>
	/// The user's own VIP tier and cumulative spending are "i3290" and "i3291", kept apart from the
	/// per-tier settings above. The tier-attained key is "i3293".
	/// </summary>
	public const string GSI_USER_VIP_TIER 				= "i3290";
	public const string GSI_USER_CUMMULATIVE_USD_SPENDING 	= "i3291";
	public const string GSI_VIP_TIERS_CLIENT_SPECIFIC_DETAILS = "i3292";
	public const string GSI_CURRENCY 				= "i3323";
    public const string GSI_VIP_TIER_NUMBER_ATTAINED = "i3293";
	
	public const string GSI_HONOUR_PT = "i3245";
	public const string GSI_BUILDING_STAMINA_CAP				 = "i3246";

	public const string GSI_OFFERS = "i3260";
	public const string GSI_OFFER_EXPIRE = "i3272";
	
	/// <summary>
	/// Honour data for each side of a battle uses "i3281" and "i3282". Points for a win, a loss or
	/// fleeing are "i3283" to "i3285", and points during battle are "i3287".
	/// </summary>
	public const string GSI_ATTACKER_HONOUR_DATA 			 = "i3281";
	public const string GSI_DEFENDER_HONOUR_DATA 			 = "i3282";
	public const string GSI_HONOUR_PT_WIN = "i3283";
	public const string GSI_HONOUR_PT_LOSE = "i3284";
	public const string GSI_HONOUR_PT_FLEE = "i3285";
	public const string GSI_HONOUR_PT_DURING_BATTLE = "i3287";
	
	public const string GSI_USER_ALREADY_REPORTED		 		= "i3342";
	public const string GSI_USER_VOTES_END = "i3343";

	public const string GSI_CROP_LAST_FARMED_TIME		 		= "i3300";
	public const string GSI_USER_CROPS_STOCK = "i3306";

	/// <summary>
	/// The GUILD_STATUS_ strings near the top of this class share this key's name. The join flag is
	/// "i3296".
	/// </summary>
	public const string GSI_GUILD_STATUS = "i3295";
	public const string GSI_GUILD_JOIN_FLAG = "i3296";
	
	public const string GSI_GUILD_HONOUR_PT = "i3298";
	public const string GSI_GUILD_SIGIL_ID			 	= "i3457";

	public const string GSI_FLEE_STAMINA_COST		 = "i3305";

    // GENDER
    public const string GSI_GENDER                   = "i3311";

    // NEW SERVER SECURITY
    public const string GSI_DID = "i3308";
    /// <summary>
    /// Device and session checks are separate: "i3308" and "i3310" for the device id and its
    /// validity, "i3312" and "i3313" for the session id and its validity. The session data key
    /// "i3309" sits between them.
    /// </summary>
    public const string GSI_USER_SESSION_DATA = "i3309";
    public const string GSI_USER_VALID_DID = "i3310";
    public const string GSI_SESSION_ID = "i3312";
    public const string GSI_USER_VALID_SESSION = "i3313";

    // QA
    public const string GSI_EMAIL_EXISTS				= "i3314";
    public const string GSI_REGISTERED_WITH_SAME_EMAIL	= "i3319";

    public const string GSI_CHEST_REWARD_GOLD = "i3328";


	public const string GSI_GIFT_LIMIT_EXCEEDED_PER_PERSON = "i3400";

	public const string GSI_INVALID_USERNAME = "i3401";

	/// <summary>
	/// Battle completion is an int, 1 complete and 2 incomplete, so 0 matches neither.
	/// </summary>
	public const int BATTLE_COMPLETE=1;
	public const int BATTLE_INCOMPLETE=2;

	//Battle

	public const string GSI_ATTACK_SCORE   = "i3082";

	/// <summary>
	/// Attack and defense scores are "i3082" and "i3083". The raw scores before adjustment have
	/// their own keys, "i3333" and "i3334", further down.
	/// </summary>
	public const string GSI_DEFENSE_SCORE   = "i3083";

	/// <summary>
	/// Proc results name each part of a side: hero "i3085", leader "i3087", hands "i3088",
	/// guardians "i3089" and army "i3090". The health shield key "i3086" sits between the hero and
	/// the leader.
	/// </summary>
	public const string GSI_PROC_HERO   = "i3085";

	public const string GSI_HEALTH_SHIELD   = "i3086";


	public const string GSI_PROC_LEADER   = "i3087";

	public const string GSI_PROC_HANDS   = "i3088";

	public const string GSI_PROC_GUARDIANS   = "i3089";

	public const string GSI_PROC_ARMY   = "i3090";

	public const string GSI_ARMY_TYPE   = "i3091";

	public const string GSI_HERO_TYPE   = "i3093";

	public const string GSI_MODIFIER   = "i3094";

	public const string GSI_NUMBER_INSTANCE   = "i3095";

	public const string GSI_ADDITION_BUFF   = "i3096";

	public const string GSI_DEDUCTION_BUFF   = "i3097";


	public const string GSI_ATTACKER= "i3098";

	public const string GSI_DEFENDER= "i3099";
	public const string GSI_SKILL_ID= "i3100";

	/// <summary>
	/// Health and damage come from the current player's side and the enemy's side, one key each,
	/// "i3102" to "i3105".
	/// </summary>
	public const string GSI_CURRENT_PLAYER_HEALTH= "i3102";
	public const string GSI_ENEMY_PLAYER_HEALTH= "i3103";
	public const string GSI_CURRENT_PLAYER_DAMAGE= "i3104";
	public const string GSI_ENEMY_PLAYER_DAMAGE= "i3105";

	public const string GSI_PROC_RESULT= "i3110";
	public const string GSI_ATTACKER_BUFF= "i3112";
	public const string GSI_DEFENDER_BUFF= "i3113";

	/// <summary>
	/// Each buff is described by a count, a type and an id, "i3114" to "i3116". Buffs for attacker
	/// and defender are grouped under "i3112" and "i3113".
	/// </summary>
	public const string GSI_BUFF_COUNT= "i3114";
	public const string GSI_BUFF_TYPE= "i3115";
	public const string GSI_BUFF_ID= "i3116";

	public const string GSI_CURRENT_PLAYER_SKILL= "i3117";
	public const string GSI_ENEMY_PLAYER_SKILL= "i3118";
	
	public const string GSI_PLAYER_HERO_INSTANCE= "i3121";
	public const string GSI_ENEMY_HERO_INSTANCE= "i3122";

	public const string GSI_ATTACKER_CHAMPIONS= "i3124";
	public const string GSI_DEFENDER_CHAMPIONS= "i3125";
	public const string GSI_BATTLE_END_RESULT= "i3126";
	/// <summary>
	/// A battle is replayed in steps: "i3128" holds a step and "i3129" marks the last one.
	/// </summary>
	public const string GSI_BATTLE_STEP= "i3128";

	public const string GSI_BATTLE_LAST_STEP= "i3129";

	/// <summary>
	/// Battle data and the attacker, defender and battle ids run "i3133" to "i3136" in a row.
	/// </summary>
	public const string GSI_BATTLE_DATA	= "i3133";
	public const string GSI_ATTACKER_ID	= "i3134";
	public const string GSI_DEFENDER_ID	= "i3135";
	public const string GSI_BATTLE_ID	= "i3136";
	
	public const string GSI_BATTLE_ATTACKER_WINS= "i3155";
	public const string GSI_BATTLE_START_TIME= "i3156";
	public const string GSI_BATTLE_END_TIME= "i3157";

	public const string GSI_BASE_HP_PER_LOSS= "i3158";
	public const string GSI_RAND_HEALTH_DELTA= "i3159";
	public const string GSI_SKILL_APPLY= "i3175";
	public const string GSI_ORIGNAL_INSTANCE= "i3177";
	public const string	GSI_REWARDS	= "i3182";
	/// <summary>
	/// Rewards for a single winning attack and for winning a whole battle come in pairs for XP,
	/// coins and war points, "i3183" to "i3188", each single-attack key one below its battle key.
	/// </summary>
	public const string	GSI_SINGLE_ATTACK_WIN_XP	= "i3183";
	public const string	GSI_BATTLE_WIN_XP	= "i3184";
	public const string	GSI_SINGLE_ATTACK_WIN_COINS	= "i3185";
	public const string	GSI_BATTLE_WIN_COINS	= "i3186";
	public const string	GSI_SINGLE_ATTACK_WIN_WP	= "i3187";
	public const string	GSI_BATTLE_WIN_WP	= "i3188";
	public const string	GSI_STATS	= "i3189";
	/// <summary>
	/// Amounts earned during battle and their bonuses alternate for XP, coins and war points,
	/// "i3190" to "i3195". The bounty bonus follows at "i3196".
	/// </summary>
	public const string	GSI_XP_DURING_BATTLE	= "i3190";
	
	public const string	GSI_XP_BONUS	= "i3191";
	public const string	GSI_COINS_DURING_BATTLE	= "i3192";
	public const string	GSI_COINS_BONUS	= "i3193";
	public const string	GSI_WP_DURING_BATTLE	= "i3194";
	public const string	GSI_WP_BONUS	= "i3195";
	public const string	GSI_BOUNTY_BONUS	= "i3196";
	/// <summary>
	/// Reasons a battle request can fail: bounty already claimed, not a valid war attack, not
	/// enough health, not enough mob size and not enough champions, "i3197" and "i3206" to "i3209".
	/// </summary>
	public const string GSI_BOUNTY_ALREADY_CLAIMED			 	= "i3197";
	public const string GSI_NOT_VALID_WAR_ATTACK			 	= "i3206";
	public const string GSI_NOT_ENOUGH_HEALTH			 		= "i3207";
	public const string GSI_NOT_ENOUGH_MOB_SIZE			 		= "i3208";
	public const string GSI_NOT_ENOUGH_CHAMPION					= "i3209";

	public const string GSI_WAR_ATTACK			 				= "i3205";
	/// <summary>
	/// Denizen counts come one per expansion, numbered 0 to 3, under "i3235" to "i3238"; expansion
	/// n uses "i" + (3235 + n).
	/// </summary>
	public const string GSI_DENIZENS_COUNT_EXPANSION_0 			= "i3235";
	public const string GSI_DENIZENS_COUNT_EXPANSION_1 			= "i3236";
	public const string GSI_DENIZENS_COUNT_EXPANSION_2 			= "i3237";
	public const string GSI_DENIZENS_COUNT_EXPANSION_3 			= "i3238";
	/// <summary>
	/// Removed feeder cards use "i3317". The removed and stacked instance keys "i3423" and "i3424"
	/// also appear in the tags region as TAG_UNSTACKED_VEHICLE_DATA, TAG_STACK_DATA and
	/// TAG_UNSTACKED_UNIQUE_ID.
	/// </summary>
	public const string GSI_REMOVED_FEEDER_CARDS 		= "i3317";
	public const string GSI_REMOVED_INSTANCES 			= "i3423";
	public const string GSI_STACKED_INSTANCE 			= "i3424";

	public const string GSI_DATA 			= "i3181";

	public const string GSI_VIP_GIFT_LIST = "i3324";
	public const string GSI_GIFT_LIST = "i3325";

	public const string GSI_IN_APP_IMAGE					= "i3406";

	public const string GSI_RAW_ATTACK_SCORE = "i3333";
	public const string GSI_RAW_DEFENSE_SCORE = "i3334";
	/// <summary>
	/// Sale data is a list, an enable flag, a sale id and asset details, "i3349" to "i3352". Shop
	/// and HUD images use "i3353" and "i3354".
	/// </summary>
	public const string GSI_SALES_LIST = "i3349";
	public const string GSI_ENABLE_SALE = "i3350";
	public const string GSI_SALE_ID = "i3351";
	public const string GSI_ASSET_DETAILS = "i3352";
	public const string GSI_SALE_SHOP_IMAGE = "i3353";
	public const string GSI_SALE_HUD_IMAGE = "i3354";

	/// <summary>
	/// In-app product fields describe each product: id, name, localized name and its text, image,
	/// short description, localized description and its text, type, product id, price and discount.
	/// The enable flag, sale variants and product lists follow, up to "i3419".
	/// </summary>
	public const string	GSI_ID                                     = "i3402";
	public const string	GSI_NAME                                   = "i3403";
	public const string	GSI_NAME_MULTI_LINGUAL                     = "i3404";
	public const string	GSI_NAME_MULTI_LINGUAL_TEXT                = "i3405";
	public const string	GSI_GUI_IMAGE_1                            = "i3406";
	public const string	GSI_SHORT_DESCRIPTION                      = "i3408";
	public const string	GSI_SHORT_DESCRIPTION_MULTI_LINGUAL        = "i3409";
	public const string	GSI_SHORT_DESCRIPTION_MULTI_LINGUAL_TEXT  = "i3410";
	public const string	GSI_PRODUCT_TYPE                           = "i3411";
	public const string	GSI_PRODUCT_ID                            = "i3412";
	public const string	GSI_PRICE                                  = "i3413";
	public const string	GSI_DISCOUNT                               = "i3415";
	public const string	GSI_ENABLE                                 = "i3416";
	public const string	GSI_IN_APP_SALE_VARIANTS                   = "i3417";
	public const string	GSI_IN_APP_PRODUCTS                        = "i3418";
	public const string	GSI_OFFER_PRODUCTS                         = "i3419";

	// new bracket system
	public const string GSI_MIN_BRACKET_SIZE = "i3427";
	/// <summary>
	/// Bracket size limits are a minimum "i3427" and a maximum "i3428". The crop count and hub
	/// reward keys declared with them use unrelated numbers.
	/// </summary>
	public const string GSI_MAX_BRACKET_SIZE = "i3428";
	public const string GSI_CROP_AVAILABLE_COUNT = "i3299";
	public const string GSI_HUB_COMPLETE_REWARDS = "i3430";
	public const string GSI_ALL_STORES_MAINTENANCE_PREP_MODE = "i3431";
	public const string GSI_DUPLICATE_RECEIPT = "i3432";

	
	// league system
	public const string GSI_LEAGUE_BONUS = "i3449";
	/// <summary>
	/// League keys run from "i3449" to "i3474". User league state (current league, tournament
	/// league, group and stars) is "i3461" to "i3464", and tournament timing is "i3473" and
	/// "i3474".
	/// </summary>
	public const string GSI_LEAGUE_STATUS = "i3450";
	public const string GSI_LEAGUE_TOURNAMENT_REWARD = "i3453";

	public const string GSI_LEAGUE_CATEGORY = "i3454";
	public const string GSI_LEAGUE_CATEGORY_SORT_ORDER = "i3455";
	public const string GSI_LEAGUE_IMAGE = "i3456";
	public const string GSI_LEAGUE_STATUS_IN_FLEE = "i3458";
	public const string GSI_USER_CURRENT_LEAGUE = "i3461";
	public const string GSI_USER_TOURNAMENT_LEAGUE = "i3462";
	public const string GSI_USER_TOURNAMENT_GROUP = "i3463";
	public const string GSI_USER_LEAGUE_STARS = "i3464";
	public const string GSI_LEAGUE_SETTINGS = "i3465";
	public const string GSI_REWARD_LEAGUE_STARS = "i3468";
	public const string GSI_LEAGUE_TOURNAMENT_SETTINGS = "i3469";
	public const string GSI_TOURNAMENT_PENDING_REWARDS = "i3470";
	public const string GSI_USER_POSITION = "i3471";
	public const string GSI_IS_IN_PREVIOUS_TOURNAMENT = "i3472";
	public const string GSI_TOURNAMENT_REMAINING_TIME = "i3473";
	public const string GSI_TIME_TO_NEXT_TOURNAMENT = "i3474";

	public const string GSI_ITEM_PACK_MIN_LEVEL = "i3502";
	public const string GSI_ITEM_PACK_MAX_LEVEL = "i3503";

	//TOURNAMENT
	public const int GSV_TOURNAMENT_WINNER_1					= 1;
	/// <summary>
	/// Tournament winner places are 1 to 3. No place uses 0, so a default int matches no place.
	/// </summary>
	public const int GSV_TOURNAMENT_WINNER_2					= 2;
	public const int GSV_TOURNAMENT_WINNER_3					= 3;

	/// <summary>
	/// League movement after a tournament: 0 no change, 1 promoted, 2 demoted. A default int reads
	/// as no change.
	/// </summary>
	public const int GSV_NO_CHANGE					= 0;
	public const int GSV_PROMOTED					= 1;
	public const int GSV_DEMOTED					= 2;


	#endregion --RESPONSES__

	// SERVER ERROR INDICIES
	public const string GSI_SERVER_ERROR             = "s1";
	/// <summary>
	/// Server error fields use an s prefix, not i: "s1" for the error, "s2" for its code, "s3" for
	/// the detail, "s4" for retry and "s6" for the client action. No "s5" is declared.
	/// </summary>
	public const string GSI_SERVER_ERROR_CODE        = "s2";
	public const string GSI_SERVER_ERROR_DETAIL      = "s3";

	/// <summary>
	/// The client action key carries one of GSV_ACTION_CONTINUE, GSV_ACTION_QUIT or
	/// GSV_ACTION_RECONNECT further down, if it holds those values.
	/// </summary>
	public const string GSI_SERVER_RETRY    = "s4";
	public const string GSI_CLIENT_ACTION    = "s6";
	public const string	GSI_APP_BACKGROUND_RUNTIME        = "i803";
	public const string	GSI_MESSAGE        = "i3331";
	public const string	GSI_ARGS        = "i3332";

	/// <summary>
	/// Announcements carry an announcement key, a time, a title and a description. The numbers run
	/// "i3433" to "i3436", but the announcement key itself is the highest.
	/// </summary>
	public const string	GSI_ANNOUNCEMENT        = "i3436";
	public const string	GSI_ANNOUNCEMENT_TIME        = "i3433";
	public const string	GSI_TITLE        = "i3434";
	public const string	GSI_DESC        = "i3435";
	public const string GSI_CURRENT_UPGRADE_LEVEL	= "i3437";


	/// <summary>
	/// Cycle timing keys run "i5011" to "i5016" without "i5014", followed by the localization
	/// version "i5017".
	/// </summary>
	public const string GSI_START_TIME= "i5011";
	public const string GSI_END_TIME= "i5012";
	public const string GSI_DURATION= "i5013";
	public const string GSI_GROUP_MEMBERS= "i5015";
	public const string GSI_NEXT_CYCLE_DURATION= "i5016";
	public const string GSI_LOCALIZATION_VERSION ="i5017";

	// Event leaderboard

	public const string GSI_EVENT_LIST					=	"i3355";
	/// <summary>
	/// Event images (HUD, title, banner, heading design and score) are "i3356" to "i3360". Rewards
	/// 1 to 3 and the package are "i3370" to "i3373".
	/// </summary>
	public const string GSI_EVENT_HUD_IMAGE				=	"i3356";
	public const string GSI_EVENT_TITLE_IMAGE			=	"i3357";
	public const string GSI_EVENT_BANNER_IMAGE			=	"i3358";
	public const string GSI_EVENT_HEADING_DESIGN_IMAGE	=	"i3359";
	public const string GSI_EVENT_LEADERBOARD_SCORE_IMAGE =	"i3360";
	public const string GSI_FACEBOOK_URL				=	"i3362";
	public const string GSI_TOP_PRIZES					=	"i3368";
	public const string GSI_REWARD_INFO					=	"i3369";
	public const string GSI_EVENT_REWARD_1				=	"i3370";
	public const string GSI_EVENT_REWARD_2				=	"i3371";
	public const string GSI_EVENT_REWARD_3				=	"i3372";
	public const string GSI_EVENT_REWARD_PACKAGE		=	"i3373";
	public const string GSI_EVENT_COLOR					=	"i3374";
	public const string GSI_EVENT_REWARD_LIST			=	"i3375";
	/// <summary>
	/// A reward's rank range is a minimum "i3366" and a maximum "i3367". The user's rank and score
	/// are "i3376" and "i3379".
	/// </summary>
	public const string GSI_REWARD_MIN_RANK				=	"i3366";
	public const string GSI_REWARD_MAX_RANK				=	"i3367";
	public const string GSI_EVENT_USER_RANK				=	"i3376";
	public const string GSI_USER_EVENT_LIST				=	"i3378";
	public const string GSI_USER_EVENT_SCORE				=	"i3379";



	#region __RESPONSE_VALUES__
	//GENERAL
	public const string	GSV_ACTION_CONTINUE               = "continue";
	/// <summary>
	/// Client actions are lower-case words, matched as exact text: continue, quit and reconnect.
	/// </summary>
	public const string	GSV_ACTION_QUIT                   = "quit";
	public const string	GSV_ACTION_RECONNECT              = "reconnect";

	// BOOST CODES
	public const int	GSV_BOOST_INSTA_GROWTH            = 1;
	/// <summary>
	/// Boost codes run 1 to 5 without gaps. No boost code is 0, so a default int matches none.
	/// </summary>
	public const int	GSV_BOOST_RE_GROW                 = 2;
	public const int	GSV_BOOST_ENERGY                  = 3;
	public const int	GSV_BOOST_STAMINA                 = 4;
	public const int	GSV_BOOST_HEALTH                  = 5;

	// BATTLE

	public const int	GSV_USER_LEFT_GUARDIAN                  = 0;
	/// <summary>
	/// Battle positions run left to right with the leader in the middle: left guardian 0, left hand
	/// 1, leader 2, right hand 3, right guardian 4. The army is 6, and no position here uses 5.
	/// </summary>
	public const int	GSV_USER_LEFT_HAND                  = 1;
	public const int	GSV_USER_BATTLE_LEADER                  = 2;
	public const int	GSV_USER_RIGHT_HAND                  = 3;
	public const int	GSV_USER_RIGHT_GUARDIAN                  = 4;
	public const int	GSV_USER_BATTLE_ARMY                  = 6;

	// OFFER CODES
	public const int	GSV_OFFER_FAD                     = 1;
	/// <summary>
	/// Offer kinds are 1 for the first offer set and 2 for the MCLICK set above.
	/// </summary>
	public const int	GSV_OFFER_MCLICK                  = 2;

	// WAR STATUS
	public const int	GSV_WAR_STATUS_NONE                     = 1;
	/// <summary>
	/// War status starts at 1, not 0: none 1, prep 2, started 3, completed 4. An unset int of 0 is
	/// therefore not read as none.
	/// </summary>
	public const int	GSV_WAR_STATUS_PREP                     = 2;
	public const int	GSV_WAR_STATUS_STARTED                  = 3;
	public const int	GSV_WAR_STATUS_COMPLETED                = 4;

	//WAR TYPE
	public const int	GSV_WAR_TYPE_UNLIMITED                     = 0;
	/// <summary>
	/// War type starts at 0 for unlimited, so a default int reads as unlimited, and 1 is limited.
	/// </summary>
	public const int	GSV_WAR_TYPE_LIMITED                     = 1;

	// DEVICE
	public const string	GSV_DEVICE_IPHONE                = "5000";
	/// <summary>
	/// Device codes are strings in a run of values from "5000" that also covers results, news and
	/// invite states. Each value is distinct across those groups, so one string never names two of
	/// them.
	/// </summary>
	public const string	GSV_DEVICE_ANDROID               = "5001";

	// RESULTS
	public const string	GSV_RESULT_TRUE                  = "5002";
	/// <summary>
	/// Results are "5002" true, "5003" false, "5004" error and "5005" OK. S_REPLY_SUCCESS,
	/// STATUS_SUCCESS and RETURN_CODE_STRING_TRANSACTION_COMPLETE also hold "5005", and
	/// ATTACKER_LOST holds "5003".
	/// </summary>
	public const string	GSV_RESULT_FALSE                 = "5003";
	public const string	GSV_RESULT_ERROR                 = "5004";
	public const string	GSV_RESULT_OK                    = "5005";

	/// <summary>
	/// The SDB error value "5006" is also named RETURN_CODE_STRING_DB_ERROR in the tags region.
	/// </summary>
	public const string	GSV_SDB_ERR                      = "5006";

	// MISC
	public const string	GSV_DATA_ERR                       = "5007";

	// NEWS ITEM TYPES
	public const string	GSV_NEWS_PVP                     = "5008";
	/// <summary>
	/// News item types are "5008" to "5012". The operation news types come later at "5018" to
	/// "5020", and "5017" is not used by any constant here.
	/// </summary>
	public const string	GSV_NEWS_HIT_LIST                = "5009";
	public const string	GSV_NONE                         = "5010";
	public const string	GSV_NEWS_BOUNTY_CLAIMED           = "5011";
	public const string	GSV_SOCIAL_NEWS_FB_INVITE            = "5012";

    // GUILD
    public const string GSV_GUILD_PERMISSION_KICK       = "kick";
    /// <summary>
    /// Guild permissions are lower-case words matched as exact text. Accept and reject use the
    /// short words "accept" and "reject", not the constant names.
    /// </summary>
    public const string GSV_GUILD_PERMISSION_SET_NAME   = "set_name";
    public const string GSV_GUILD_PERMISSION_SET_DESC   = "set_desc";
    public const string GSV_GUILD_PERMISSION_MESSAGE_ALL= "message_all";
    public const string GSV_GUILD_PERMISSION_DISBAND    = "disband";
    public const string GSV_GUILD_PERMISSION_ACCEPT_REQUEST = "accept";
    public const string GSV_GUILD_PERMISSION_REJECT_REQUEST = "reject";
    /// <summary>
    /// Guild ranks are 1 owner, 2 VP and 3 dynamic; no rank is 0.
    /// </summary>
    public const int GSV_GUILD_RANK_OWNER               = 1;
    public const int GSV_GUILD_RANK_VP                  = 2;
    public const int GSV_GUILD_RANK_DYNAMIC             = 3;

	//SUPPLY
	public const int GSV_SUPPLY_TYPE_REGULAR = 1;
	/// <summary>
	/// Supply types run 1 to 5. GIFT_TYPE further down takes its values from these, though it has
	/// no member for the tutorial type 3.
	/// </summary>
	public const int GSV_SUPPLY_TYPE_GIFT =			2;
	public const int GSV_SUPPLY_TYPE_TUTORIAL =			3;
	public const int GSV_SUPPLY_TYPE_GIFT_FOR_VIP =			4;
	public const int GSV_SUPPLY_TYPE_GIFT_RETENTION_INCENTIVE =			5;


	/// <summary>
	/// Supply quality runs 1 to 3 for medium, good and high, and 4 marks a gift.
	/// </summary>
	public const int GSV_GUILD_SUPPLY_MEDIUM = 1;
	public const int GSV_GUILD_SUPPLY_GOOD = 2;
	public const int GSV_GUILD_SUPPLY_HIGH = 3;
	public const int GSV_SUPPLY_QUALITY_GIFT = 4;

	// CHAT
	public const int GSV_CHAT_CHANNEL_GLOBAL = 1;
	public const int GSV_CHAT_CHANNEL_GUILD = 2;
	/// <summary>
	/// This value belongs with the invite states below, though it is declared under chat: open
	/// "5013", accepted "5014", playing "5015", none "5016".
	/// </summary>
	public const string	GSV_FACEBOOK_INVITE_OPEN               = "5013";

	// FACEBOOK _INVITE
	public const string	GSV_FACEBOOK_INVITE_ACCEPTED            = "5014";
	public const string	GSV_FACEBOOK_INVITE_PLAYING             = "5015";
	public const string	GSV_FACEBOOK_INVITE_NONE                = "5016";

	/// <summary>
	/// News types for the three operations are "5018" to "5020". GSV_OP_ further down gives the
	/// same three operations separate codes "1" to "3".
	/// </summary>
	public const string	GSV_NEWS_ASSASSINATION            = "5018";
	public const string	GSV_NEWS_HEIST            = "5019";
	public const string	GSV_NEWS_SABOTAGE            = "5020";
	public const string	GSV_ILLEGAL_OPERATION            = "5021";



	/// <summary>
	/// Private message types are strings from "1" to "19", and "6" is not among them. They share
	/// digits with other string codes, such as GSV_OP_ values, which is harmless only as long as
	/// each field is compared with its own set.
	/// </summary>
	public const string	GSV_PM_EMAIL                     = "1";
	public const string	GSV_PM_PAPAYA_INVITE              = "2";
	public const string	GSV_PM_PAPAYA_INVITE_REWARD       = "3";
	public const string	GSV_PM_FACEBOOK_INVITE            = "4";
	public const string	GSV_PM_FACEBOOK_INVITE_REWARD     = "5";

	public const string	GSV_PM_GUILD_JOIN_REQUEST        = "7";	
	public const string	GSV_PM_GUILD_JOIN_REQUEST_DENIED = "8";	
	public const string	GSV_PM_GUILD_JOIN_REQUEST_ACCEPTED = "9";
	public const string	GSV_PM_GUILD_MEMBER_KICKED = "10";
	public const string	GSV_PM_GUILD_MEMBER_PROMOTED = "11";
	public const string	GSV_PM_GUILD_MEMBER_DEMOTED = "12";
	public const string	GSV_PM_GUILD_OWNER_APPOINTED = "13";
	public const string	GSV_PM_GUILD_ANNOUNCEMENT = "14";
	public const string	GSV_PM_GUILD_DISBANDED = "15";
	public const string	GSV_PM_GUILD_WAR_CHALLENGE = "16";
	public const string	GSV_PM_ADMIN = "17";
	public const string	GSV_PM_GUILD_WAR_CHALLENGE_ACCEPTED = "18";
	public const string	GSV_PM_WAR_CHEST_LOOT = "19";
	
	/// <summary>
	/// Chat message types are "0" general, "2" system and "3" announce. No type here is "1".
	/// </summary>
	public const string	GSV_CHAT_MESSAGE_TYPE_GENERAL               = "0";
	public const string	GSV_CHAT_MESSAGE_TYPE_SYSTEM                = "2";
	public const string	GSV_CHAT_MESSAGE_TYPE_ANNOUNCE                = "3";
	/// <summary>
	/// Operation kinds are "1" heist, "2" sabotage and "3" assassinate, in a different order from
	/// the GSI_ tuning keys above, which run ASN, HST, SAB.
	/// </summary>
	public const string	GSV_OP_HEIST                = "1";
	public const string	GSV_OP_SABOTAGE                = "2";
	public const string	GSV_OP_ASSASSINATE                = "3";

	//WAR
	public const string	GSV_PREVIOUS                = "previous";

	/// <summary>
	/// War lists are selected with the words previous and current, matched as exact text.
	/// </summary>
	public const string	GSV_CURRENT                = "current";

    // GENDER
	public const int GSV_GENDER_NONE               = 0;
	/// <summary>
	/// Gender starts at 0 for none, so a default int reads as none.
	/// </summary>
	public const int GSV_GENDER_MALE               = 1;
	public const int GSV_GENDER_FEMALE               = 2;

    // REWARD
    public const int GSV_COIN               = 1;
    /// <summary>
    /// Reward kinds are 1 coin, 2 gem, 3 item and 4 hero, with 0 for no reward, so a default int
    /// means no reward.
    /// </summary>
    public const int GSV_GEM				= 2;
    public const int  GSV_ITEM              = 3;
    public const int GSV_HERO              = 4;
    public const int GSV_NO_REWARD              = 0;
	#endregion --__RESPONSE_VALUES__
	#endregion

	#region __TAGS__
	// RESPONSE TAGS: other names for response keys above, used by the sell, store, restore, edit,
	// upgrade and hero purchase replies. Each holds the same text as its GSI_ key.
	public const string TAG_RETURN_CODE                 = "i8";		// GSI_TRAN_RESULT
	public const string TAG_MESSAGE_STATUS              = "i8";		// GSI_TRAN_RESULT
	public const string TAG_TRANSACTION_ID              = "i55";	// GSI_TRAN_ID
	public const string TAG_HERO_BASE_ID                = "i57";	// GSI_ITEM_ID
	public const string TAG_TIMESTAMP                   = "i59";	// GSI_TIME_STAMP
	public const string TAG_OWNED_COUNT                 = "i67";	// GSI_ITEM_COUNT
	/// <summary>
	/// Both count tags read "i67", so a reply carries a single count under either name.
	/// </summary>
	public const string TAG_NEW_OWNED_COUNT             = "i67";	// GSI_ITEM_COUNT
	public const string TAG_RESPONSE_DATA               = "i4";		// GSI_USER_DATA
	public const string TAG_PLAYER_DATA                 = "i4";		// GSI_USER_DATA
	public const string TAG_HERO_DICTIONARY             = "i3160";	// GSI_RECEIVED_HEROES
	public const string TAG_NEW_UPGRADE_LEVEL           = "i3437";	// GSI_CURRENT_UPGRADE_LEVEL
	public const string TAG_UNSTACKED_VEHICLE_DATA      = "i3423";	// GSI_REMOVED_INSTANCES
	public const string TAG_STACK_DATA                  = "i3424";	// GSI_STACKED_INSTANCE
	/// <summary>
	/// TAG_STACK_DATA and TAG_UNSTACKED_UNIQUE_ID both read "i3424", so they cannot hold two
	/// different values in one reply.
	/// </summary>
	public const string TAG_UNSTACKED_UNIQUE_ID         = "i3424";	// GSI_STACKED_INSTANCE

	// RESPONSE TAG VALUES: other names for GSV_ values above.
	public const string S_REPLY_SUCCESS                 = "5005";	// GSV_RESULT_OK
	public const string STATUS_SUCCESS                  = "5005";	// GSV_RESULT_OK
	public const string RETURN_CODE_STRING_TRANSACTION_COMPLETE = "5005";	// GSV_RESULT_OK
	public const string RETURN_CODE_STRING_DB_ERROR     = "5006";	// GSV_SDB_ERR
	/// <summary>
	/// News "attacker won" value when the attacker lost; "5002" means the attacker won.
	/// </summary>
	public const string ATTACKER_LOST                   = "5003";	// GSV_RESULT_FALSE
	#endregion --__TAGS__

    //USER DEFAULTS KEYS

	public const string	UDK_APP_VERISON                   = "appVersion";
	/// <summary>
	/// Preference keys are stored by exact text. Changing a key's string leaves the value saved
	/// under the old text unreachable, so an installed game would behave as if the preference had
	/// never been set.
	/// </summary>
	public const string	UDK_PLIST_DIRTY                   = "plistDirty";
	public const string	UDK_SETUP_COMPLETE                = "setupComplete";
	public const string	UDK_CATALOG_VERSION               = "catalogVersion";
	public const string	UDK_REVIEW_URL               = "ReviewURL";
	public const string	UDK_GAME_LAUNCH_COUNT               = "GameLaunchCount";
	public const string	UDK_ENABLE_TEST_MODE               = "enableTestMode";
	/// <summary>
	/// A preference key like the UDK_ ones, though its constant lacks the UDK_ prefix.
	/// </summary>
	public const string	DOWNLOAD_ASSETS_COMPLETE               = "DownloadAssets";
	public const string	UDK_SYSTEM_NEWS_COUNT               = "systemNewCount";
	public const string	UDK_NEW_MAIL_COUNT               = "newMailCount";
	public const string	UDK_UNREAD_NEWS_COUNT               = "unreadNewsCount";
	public const string	UDK_LATEST_TIME_STAMP               = "LatestTimeStamp";
	/// <summary>
	/// These keys mix styles: dotted upper case, underscored upper case and snake case. Each must
	/// be kept exactly as written to reach values already saved.
	/// </summary>
	public const string	UDK_SHOW_GUIDING_KNIGHT               = "SHOW.GUIDING.KNIGHT";
	public const string	UDK_FIRST_QUEST_DONE               = "FIRST_QUEST_DONE";
	public const string	UDK_RAIDS_NEWS_IDS_TRACK               = "raids_news_ids";
	public const string	UDK_SAVED_TUTORIAL_STEP               = "saved_tutorial_step";
    /// <summary>
    /// The local copy of the load-balancer address. The reply key with the same name is
    /// GSI_SERVER_LB_IP, "i781".
    /// </summary>
    public const string UDK_SERVER_LB_IP = "serverLbIP";
	public const string UDK_DONOT_REMIND_EMAIL_REG = "donotRemindEmailReg";

    // GAME VALUES
    public const string UDK_CURRENT_CONTINENT = "currentContinent";
    /// <summary>
    /// Position in the world is kept as three separate preferences: continent, zone and hub.
    /// </summary>
    public const string UDK_CURRENT_ZONE = "currentZone";

    public const string UDK_CURRENT_HUB = "currentHub";

    public const string UDK_ARE_JOBS_OPENED_PREVIOUSLY = "areJobsOpenedPreviously";
    public const string UDK_PURCHASING_OFFER_ID = "purchasingOfferID";
    // HUD
    public const string UDK_CHARACTER_POSITION_HUB_ARRAY = "characterPositionHubArray";

    public const string UDK_WECHAT_QUEST_COMPLETE = "wechatQuestComplete";

    public const string UDK_DEVICE_ID = "deviceID";

    // CONTEXT
    public const int MUSIC_TYPE_GAME_LOADER = 1;
    /// <summary>
    /// Music contexts are numbered 1 to 6 with no gaps; none uses 0.
    /// </summary>
    public const int MUSIC_TYPE_FARM_BG = 2;
    public const int MUSIC_TYPE_RAIDS_BG = 3;
    public const int MUSIC_TYPE_JOBS_BG = 4;
    public const int MUSIC_TYPE_ALTAR_BG = 5;
    public const int MUSIC_TYPE_BATTLE_BG = 6;

    // LOADING STRINGS
    public const string LOADING_STRING_0 = "Loading Kingdom...";
	/// <summary>
	/// Each English loading line has a Chinese counterpart. The two English strings are identical,
	/// while the two Chinese strings differ only in the number of trailing dots, two for _0 and
	/// three for _3.
	/// </summary>
	public const string LOADING_STRING_CHINA_0 = "大地正在伸展..";
    public const string LOADING_STRING_3 = "Loading Kingdom...";
	public const string LOADING_CHINA_STRING_3 = "大地正在伸展...";

	/// <summary>
	/// Guild dialog ids count up from 1 to 52 in file order, apart from
	/// GUILD_DIALOG_NO_OPS_IN_SAME_WAR. INVALID_EMAIL and the ids after it continue the same
	/// numbering up to 59, so a new dialog id must be checked against all of them.
	/// </summary>
	public const int GUILD_DIALOG_SHORT_NAME = 1;
	public const int GUILD_DIALOG_SHORT_DESC = 2;
	public const int GUILD_DIALOG_MIN_CREATE_LEVEL = 3;
	public const int GUILD_DIALOG_INVALID_MEMBER = 4;
	public const int GUILD_DIALOG_NAME_CHANGED = 5;
	public const int GUILD_DIALOG_DESC_CHANGED = 6;
	public const int GUILD_DIALOG_INVALID_MEMBER2 = 7;
	public const int GUILD_DIALOG_NOT_AUTHORISED = 8;
	public const int GUILD_DIALOG_GUILD_CREATED = 9;
	public const int GUILD_DIALOG_ALREADY_MEMBER = 10;
	public const int GUILD_DIALOG_DUPLICATED_REQUEST = 11;
	public const int GUILD_DIALOG_REQUEST_SEND = 12;
	public const int GUILD_DIALOG_NO_GUILD_FOUND = 13;
	public const int GUILD_DIALOG_REQUEST_ACCEPTED = 14;
	public const int GUILD_DIALOG_REQUEST_REJECTED = 15;
	public const int GUILD_DIALOG_SERVER_BUSY = 16;
	public const int GUILD_DIALOG_REQUEST_CANCELED = 17;
	public const int GUILD_DIALOG_LEAVE_SUCCESSFUL = 18;
	public const int GUILD_DIALOG_KICKED = 19;
	public const int GUILD_DIALOG_PROMOTED = 20;
	public const int GUILD_DIALOG_DEMOTED = 21;	
	public const int GUILD_DIALOG_APPOINT_OWNER = 22;	
	public const int GUILD_DIALOG_ACCEPT_DONE = 23;	
	public const int GUILD_DIALOG_REJECT_DONE = 24;	
	public const int GUILD_DIALOG_NOT_IN_GUILD = 25;
	public const int GUILD_DIALOG_KICK_DONE = 26;
	public const int GUILD_DIALOG_VP_FULL = 27;
	public const int GUILD_DIALOG_ALREADY_VP = 28;
	public const int GUILD_DIALOG_MAX_MEMBER_COUNT = 29;
	public const int GUILD_DIALOG_DISBAND_SUCCESSFULL = 30;
	public const int GUILD_DIALOG_GUILD_DISBAND = 31;
	public const int GUILD_DIALOG_EXCEEDED_SUPPLY_LIMIT = 32;
	public const int GUILD_DIALOG_SUCCESS_SUPPLY_SENT = 33;
	public const int GUILD_DIALOG_SUPPLY_DUPLICATE = 34;
	public const int GUILD_DIALOG_GIFT_DUPLICATE = 35;
	public const int GUILD_DIALOG_GIFT_LIMIT_EXCEEDED = 36;
	public const int GUILD_DIALOG_GIFT_SENT_SUCCESS = 37;
	public const int GUILD_DIALOG_NOT_ENOUGH_MEMBERS = 38;
	public const int GUILD_DIALOG_ALREADY_AT_WAR = 39;
	public const int GUILD_DIALOG_WAR_DUPLICATE_CHALLENGE = 40;
	public const int GUILD_DIALOG_SEND_CHALLENGE_SUCCESS = 41;
	public const int GUILD_DIALOG_WAR_CHALLENGE_EXPIRED = 42;
	public const int GUILD_DIALOG_WAR_ALREADY_ACCEPTED = 43;
	public const int GUILD_DIALOG_ENEMY_ALREADY_AT_WAR = 44;
	public const int GUILD_DIALOG_ACCEPT_CHALLENGE_SUCCESS = 45;
	public const int GUILD_DIALOG_WAR_IN_PREP_STATE = 46;
	public const int GUILD_DIALOG_NOT_AT_WAR = 47;		
	public const int GUILD_DIALOG_NO_OPS_IN_WAR = 48;	
	public const int GUILD_DIALOG_NO_OPS_IN_SAME_WAR = 56;	
	public const int GUILD_DIALOG_NO_ASSASSINATION = 49;	
	public const int GUILD_DIALOG_YOUR_ALLIANCE_AT_WAR = 50;
	public const int GUILD_DIALOG_WAR_DECLARED = 51;
	public const int GUILD_DIALOG_STAIMINA_LIMIT_REACHED = 52;

	public const int	INVALID_EMAIL                    = 53;
	public const int	INTERNAL_ERROR                   = 54;
	public const int	INVALID_USERNAME               	 = 55;

	public const int GUILD_DIALOG_LEVEL_REQUIRED = 56;

	public const int EMAIL_ID_ALREADY_EXISTS_DIALOG = 57;

	public const int GUILD_DIALOG_GIFT_LIMIT_EXCEEDED_PER_PERSON = 58;


	public const int REGISTERED_WITH_SAME_EMAIL = 59;

	/// <summary>
	/// Skill ids 1 to 24 fall in four groups of six: five skills followed by a test. The group
	/// index is (id - 1) / 6 with integer division; KIceStorm 10 gives 9 / 6 = 1, the second group.
	/// Each test id is a multiple of 6, and KPurity at 25 stands after all four groups.
	/// </summary>
	public const int KFireStrike		=	1;
    public const int KFlamingWeapons	=	2;
    public const int KBurningTouch		=	3;
    public const int KFireLust			=	4;
    public const int KHellfire			=	5;
    
    public const int KTestOfFire		=	6;
    
    public const int KFrostArmor		=	7;
    public const int KFrostShield		=	8;
    public const int KFrostFrenzy		=	9;
    public const int KIceStorm			=	10;
    public const int KFrostbite		    =	11;
    
    public const int KTestOfFrost		=	12;

    
    public const int KFear				=	13;
    public const int KShadowWord		=	14;
    public const int KCripple			=	15;
    public const int KLifesteal		    =	16;
    public const int KFatalWind		    =	17;
    
    public const int KTestOfMagic		=	18;
    
    public const int KHeroicStrike		=	19;
    public const int KBattleShout		=	20;
    public const int KHealingWave		=	21;
    public const int KHeroicCall		=	22;
    public const int KBladeFury		    =	23;
    
    public const int KTestOfStrength    =	24;
    
    public const int KPurity		    =	25;
    /// <summary>
    /// Crate kinds are 1 special and 2 hero; no kind is 0.
    /// </summary>
    public const int CRATE_SPECIAL      =	1;
    public const int CRATE_HERO         =	2;
	#region __INBOX__

	// Inbox
	public const string CW_IS_VIPITEM               = "isVIPItem";
	/// <summary>
	/// Inbox keys use mixed case as written, itemId, spawnAble and themed, and must be matched with
	/// that exact spelling.
	/// </summary>
	public const string CW_Item_Id                  = "itemId";
	public const string CW_SPAWNABLE                = "spawnAble";
	public const string CW_IS_THEMED                = "themed";
    /// <summary>
    /// Owned count, timestamp and crop keys are readable words, stored next to the numbered reply
    /// keys they come from.
    /// </summary>
    public const string CW_ITEM_OWNED_COUNT         = "ownedCount";

    public const string CW_TIME_STAMP				= "timeStamp";

    public const string CW_CROP_ITEM_ID				= "cropItemID";

    public const string CW_CROP_TIME_STAMP			= "cropTimeStamp";

    public const string CW_HEROLEVEL                = "heroLevel";
	/// <summary>
	/// Display info, stored flag and flipped flag are stored under readable keys, matching the
	/// numbered reply keys "i60", "i61" and "i65".
	/// </summary>
	public const string CW_DISPLAY_INFO				= "displayInfo";
	public const string CW_IS_STORED				= "isStored";
	public const string CW_OPS_APPLIED				= "opsApplied";
	public const string CW_ATTACKER_NAME			= "attackerName";
	public const string CW_STEAL_AMOUNT				= "stealAmount";
	public const string CW_CATALOG_NAME	            = "catalogName";
	public const string CW_FLIPPED	                = "flipped";
	public const string	GSI_IPAD_REVIEW_URL             = "i359";
	#endregion --__INBOX

	/// <summary>
	/// A single retry for a pending purchase, as a const int.
	/// </summary>
	public const int PENDING_PURCHASE_RETRY_COUNT = 1;

	//## ENUMS ##
	public enum MESSAGE_TYPE
	{
		/// <summary>
		/// No explicit values are given, so NONE is 0, NEW 1, PM 2 and ALLIANCE_JOIN_REQUEST 3.
		/// default(MESSAGE_TYPE) is NONE. Inserting a member shifts every member after it, which
		/// changes what any stored int means.
		/// </summary>
		NONE,
		NEW,
		PM,
		ALLIANCE_JOIN_REQUEST
	};
	
	/// <summary>
	/// Values follow declaration order: None 0, Poller 1, Chat 2, EC 3, RD 4. A fresh field of this
	/// type starts as None.
	/// </summary>
	public enum REQUEST_TYPE
	{
		None,
		Poller,
		Chat,
		EC,
		RD
	};

    /// <summary>
    /// Gift types as the server sends them in GSI_SUPPLY_TYPE (mGiftSupply.Type): the same codes as
    /// the GSV_SUPPLY_TYPE_* values, so supply is 1, gift 2, VIP gift 4 and comeback gift 5.
    /// </summary>
    public enum GIFT_TYPE
    {
        /// <summary>
        /// Here the declaration order does not set the values: GIFT is listed first but equals 2.
        /// The tutorial code 3 has no member, so casting 3 gives an unnamed GIFT_TYPE that no case
        /// on these names catches.
        /// </summary>
        GIFT = GSV_SUPPLY_TYPE_GIFT,
        SUPPLY = GSV_SUPPLY_TYPE_REGULAR,
        VIP_GIFT = GSV_SUPPLY_TYPE_GIFT_FOR_VIP,
        COMEBACK_GIFT = GSV_SUPPLY_TYPE_GIFT_RETENTION_INCENTIVE
    };
   	/// <summary>
   	/// A coarse error kind numbered 0 to 9 in declaration order, with None at 0. It is separate
   	/// from ErrorType below, and C# gives no conversion between the two enums; a cast between them
   	/// only carries the number across.
   	/// </summary>
   	public enum SERVER_ERROR
	{
		None,
		InternetError,
		RequestTimeOut,
		InvalidSignature,
		InvalidUser,
		InvalidDictionary,
		InvalidDeviceId,
		InvalidSessionId,
		InvalidJson,
		ServerDown
	};

		/// <summary>
		/// The members have no explicit values, so the number of each follows its position. None is
		/// 0, the server members S_ are 1 to 8, the client members C_ are 9 to 16, U_Exception is
		/// 17 and W_BattleHealth is 18. Each S_ and C_ member has one E- or C- code string above,
		/// tied by name only.
		/// </summary>
		public enum ErrorType
	{
		None,		//Error string held by SERVER_ERROR
		
		//Server errors
		S_HashError,
		/// <summary>
		/// The server members are not in the same order as the E- codes above; S_HashError is 1,
		/// though its code "E-166" is declared third.
		/// </summary>
		S_InvalidDevice,
		S_InvalidSession,
		S_UserBanned,
		S_ServerOffline,
		S_NotEnoughMoney,
		S_SmartError,
		S_InvalidUser,
		
		//Client errors
		C_HashError,
		/// <summary>
		/// The client members run from C_HashError at 9 to C_InvalidTransaction at 16. The C- codes
		/// above follow a different order, so "C-3" belongs to C_WWWIsNull at 10, not to the
		/// ninth-plus-two position.
		/// </summary>
		C_WWWIsNull,
		C_HttpError,
		C_InvalidJason,
		C_TimeOut,
		C_TextNull,
		C_DownloadImageError,
		C_InvalidTransaction,

		/// <summary>
		/// The two entries after the client members, 17 and 18, sit outside the server and client
		/// groups, and neither has a code string in this class.
		/// </summary>
		U_Exception,	//Unity Exepction, Bug!
		
		W_BattleHealth	//No Battle health
	};

	/// <summary>
	/// Stages start at 1, so default(HERO_STAGES) is 0, which names no stage. A hero stage read as
	/// an int must be between 1 and 4 to match a member.
	/// </summary>
	public enum HERO_STAGES
	{
		BASIC						= 1,
		EVOLVE						= 2,
		EVOLVE_PLUS					= 3,
		MASTER						= 4
	};
	/// <summary>
	/// A const int of 20.
	/// </summary>
	public const int KEY_MAX_NEWS_COUNT                   = 20;
	/// <summary>
	/// Quest email states are strings from "0" to "3": none, registered, verified and completed.
	/// The numbers rise along that sequence, but as text they still have to be compared for
	/// equality, not with less-than.
	/// </summary>
	public const string GSV_QUEST_EMAIL_NONE                = "0";
	public const string GSV_QUEST_EMAIL_REG                = "1";
	public const string GSV_QUEST_EMAIL_VERIFIED           = "2";
	public const string GSV_QUEST_EMAIL_COMPLETED                = "3";

	/// <summary>
	/// Two late reply keys with four-digit numbers, a free rename flag "i3475" and a retention gift
	/// list "i3476". The retention gift list holds the supply type that GIFT_TYPE.COMEBACK_GIFT
	/// names.
	/// </summary>
	public const string	GSI_IS_FREE_RENAME_AVAILABLE        = "i3475";
	public const string	GSI_RETENTION_INCENTIVE_GIFT_LIST        = "i3476";
	//RETRY CONSTANTS
	public const int retryAttemptsLimit	= 4;
	/// <summary>
	/// A float of 2, next to a retry limit of 4. If a caller waits this long before each of the
	/// four attempts, the waits add up to 8 in that same unit.
	/// </summary>
	public const float internetRetryTime	= 2f;
}
