/*
 * Holds the keys for localised images and a table from each key plus a numeric suffix to a texture
 * name.
 */
using System.Collections.Generic;
using UnityEngine; 

public static class gLocaleImages  
{
	/// <summary>
	/// Plain key for the fallback texture; every other constant appears in the table only with a
	/// suffix.
	/// </summary>
	public const string KEY_IMG_NOT_FOUND = "KEY_IMG_NOT_FOUND";
	public const string KEY_IMG_LEVELUP_TITLE = "KEY_IMG_LEVELUP_TITLE";	
	public const string KEY_IMG_NO_HEROES_AVAILABLE = "KEY_IMG_NO_HEROES_AVAILABLE";
	public const string KEY_IMG_SUMMONED = "KEY_IMG_SUMMONED";
	public const string KEY_IMG_BATTLE_WON = "KEY_IMG_BATTLE_WON";
	public const string KEY_IMG_BATTLE_LOSS = "KEY_IMG_BATTLE_LOSS";
	public const string KEY_IMG_QUEST_COMPLETED = "KEY_IMG_QUEST_COMPLETED";
	public const string KEY_IMG_SUCCESS = "KEY_IMG_SUCCESS";
	public const string KEY_IMG_GAME_NAME = "KEY_IMG_GAME_NAME";

	/// <summary>
	/// Keys are built by string concatenation, e.g. KEY_IMG_SUCCESS+10 is "KEY_IMG_SUCCESS10";
	/// suffix 10 entries name LANG_ENGLISH textures and suffix 6 entries LANG_CHINESE ones. The
	/// initializer uses Add, so a repeated key throws when the class is first used.
	/// </summary>
	public static readonly Dictionary<string, string> textureNames = new Dictionary<string, string>()
	{		
		{ KEY_IMG_NOT_FOUND ,"LANG_IMG_NOT_FOUND" },
		{ KEY_IMG_LEVELUP_TITLE+10 	,"LANG_ENGLISH_IMG_LEVELUP_TITLE" },
		{ KEY_IMG_LEVELUP_TITLE+6 	,"LANG_CHINESE_IMG_LEVELUP_TITLE" },		
		{ KEY_IMG_NO_HEROES_AVAILABLE+10,	"LANG_ENGLISH_IMG_NO_HEROES_AVAILABLE" },
		{ KEY_IMG_NO_HEROES_AVAILABLE+6,	"LANG_CHINESE_IMG_NO_HEROES_AVAILABLE" },
		{ KEY_IMG_SUMMONED+6, 	"LANG_CHINESE_IMG_SUMMONED" },
		{ KEY_IMG_SUMMONED+10, 	"LANG_ENGLISH_IMG_SUMMONED" },
		{ KEY_IMG_BATTLE_WON+6,	"LANG_CHINESE_IMG_TITLE_WON" },
		{ KEY_IMG_BATTLE_WON+10, 	"LANG_ENGLISH_IMG_TITLE_WON" },
		{ KEY_IMG_BATTLE_LOSS+6,	"LANG_CHINESE_IMG_TITLE_LOSS" },
		{ KEY_IMG_BATTLE_LOSS+10, 	"LANG_ENGLISH_IMG_TITLE_LOSS" },		
		{ KEY_IMG_QUEST_COMPLETED+6,	"LANG_CHINESE_IMG_QUEST_COMPLETED" },
		{ KEY_IMG_QUEST_COMPLETED+10, 	"LANG_ENGLISH_IMG_QUEST_COMPLETED" },
		{ KEY_IMG_SUCCESS+6,	"LANG_CHINESE_IMG_SUCCESS" },
		{ KEY_IMG_SUCCESS+10, 	"LANG_ENGLISH_IMG_SUCCESS" },		
		{ KEY_IMG_GAME_NAME+6,	"LANG_CHINESE_GAME_NAME" },
		{ KEY_IMG_GAME_NAME+10, 	"LANG_ENGLISH_GAME_NAME" }
	};  

}  
