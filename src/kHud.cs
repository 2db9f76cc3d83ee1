/*
 * Shared HUD constants: animation timings, the hero's default position, alpha tween bounds, queue
 * names and the icon type keys.
 */
using UnityEngine;

public class kHud {
	
	public const float HUD_POSITION_ANIM_DURATION_DEFAULT = 0.8f;
	public const float HUD_POSITION_ANIM_DELAY_DEFAULT = 0.0f;

	public const float HUD_POSITION_ANIM_DURATION = 1.7f;
	public const float HUD_POSITION_ANIM_DELAY = 1.5f;
	public const float HUD_POSITION_ANIM_SCALE = 5.0f;
	public const string HUD_POSITION_ANIM_NAME = "HUD_POSITION_ANIM";

	/// <summary>
	/// This field is static but not readonly, so other code can change it at runtime.
	/// </summary>
	public static Vector3 HUD_HERO_DEFAULT_POS = new Vector3( -2.6f, -57.97f, 0.0f );

	public const float HUD_ALPHA_ANIM_START_VAL = 0.5f;
	public const float HUD_ALPHA_ANIM_END_VAL = 1.0f;

	public const string SPECIAL_HUD_ICON_PRIORITY_QUEUE="SPECIAL_HUD_ICON_PRIORITY_QUEUE";
	public const string MARKET_BANNER_PRIORITY_QUEUE="MARKET_BANNER_PRIORITY_QUEUE";

	/// <summary>
	/// These values equal the string literals compared in cHUDSpecialIconPriorityQueue and
	/// cMarketBannerPriorityQueue, so renaming one means changing those literals too.
	/// </summary>
	public const string ICON_TYPE_SUMMON="ICON_TYPE_SUMMON";
	public const string ICON_TYPE_FREE_SUMMON="ICON_TYPE_FREE_SUMMON";
	public const string ICON_TYPE_ITEM_PACK="ICON_TYPE_ITEM_PACK";
	public const string ICON_TYPE_GEM_SALE="ICON_TYPE_GEM_SALE";
}
