/*
 * Holds shared constants for live-ops UI: HUD banner positions, portrait scales, item list keys,
 * and string ids for tagging tweens so they can be killed later. It also holds layout positions
 * keyed by item count and event fade timings.
 */
using UnityEngine;
using System.Collections.Generic;

public class kLiveOps
{
    /// <summary>
    /// Declaration order gives underlying values 0 to 3, so reordering changes any stored or
    /// compared integer values.
    /// </summary>
    public enum EventState
    {
        None,
        Announced,
        Started,
        Ended
    }

    public const float HUD_SALES_BANNER_FULL_OUT_POSITION = -58.7f;
	public const float HUD_SALES_BANNER_SHOW_POSITION = -57.25f;
	public const float HUD_SALES_BANNER_HIDE_POSITION = -6.14f;

	public static Vector3 LEFT_GUARDIAN_SCALE_VALUE = new Vector3(0.4f, 0.4f, 1f);
	public static Vector3 LEFT_HAND_SCALE_VALUE = new Vector3(0.55f, 0.55f, 1f);
	public static Vector3 LEADER_SCALE_VALUE = new Vector3(0.65f, 0.65f, 1f);
	public static Vector3 RIGHT_HAND_SCALE_VALUE = new Vector3(0.55f, 0.55f, 1f);
	public static Vector3 RIGHT_GUARDIAN_SCALE_VALUE = new Vector3(0.4f, 0.4f, 1f);
	
	public const string REGULAR_INAPP_ITEM_LIST = "REGULAR_INAPP_ITEM_LIST";
	public const string SALES_INAPP_ITEM_LIST = "SALES_INAPP_ITEM_LIST";

	/// <summary>
	/// Each id is set on a DOTween sequence and passed to DOTween.Kill. Every id must stay unique,
	/// or killing one animation stops the other.
	/// </summary>
	public const string GEM_GLOW_ANIMATION = "GEM_GLOW_ANIMATION";
	public const string GEM_SPARKLE_ANIMATION = "GEM_SPARKLE_ANIMATION";
	public const string ITEM_PACK_SPARKLE_ANIMATION = "ITEM_PACK_SPARKLE_ANIMATION";
    public const string CHEST_SCALE_ANIMATION = "CHEST_SCALE_ANIMATION";
    public const string GLOW_ROTATE_ANIMATION = "GLOW_ROTATE_ANIMATION";
    public const string ITEM_PACK_SHAKE_ANIMATION = "ITEM_PACK_SHAKE_ANIMATION";
	/// <summary>
	/// Kept separate from ITEM_PACK_SHAKE_ANIMATION, so killing the market shake leaves tweens
	/// tagged with the other id running.
	/// </summary>
	public const string MARKET_ITEM_PACK_SHAKE_ANIMATION = "MARKET_ITEM_PACK_SHAKE_ANIMATION";
	
	public static readonly Vector3[] TWO_ITEM_POSTIONING_LIST = {new Vector3(-54, -100, 1), new Vector3(111.4f, 4, 1)};
	public static readonly Vector3[] THREE_ITEM_POSTIONING_LIST = {new Vector3(-41.4f, -77.6f, 1), new Vector3(121.7f, 18.2f, 1), new Vector3(276.77f, 8.3f, 1)};
	public static readonly Vector3[] FOUR_ITEM_POSTIONING_LIST = {new Vector3(-159, -112, 1), new Vector3(20.05f, -68f, 1), new Vector3(217, -47, 1), new Vector3(138f, 139f, 1)};
	public static readonly Vector3[] FIVE_ITEM_POSTIONING_LIST = {new Vector3(-206.7f, -119, 1), new Vector3(-24.9f, -74.5f, 1), new Vector3(169f, -53.7f, 1), new Vector3(90f, 132.5f, 1), new Vector3(274.8f, 90, 1)};

	/// <summary>
	/// Keyed by item count from 2 to 5, and each array holds exactly that many positions. Looking
	/// up any other count with the indexer throws KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<int, Vector3[]> ITEM_POSTIONING_DICTIONARY = new Dictionary<int, Vector3[]>()
	{
		{2, TWO_ITEM_POSTIONING_LIST},
		{3, THREE_ITEM_POSTIONING_LIST},
		{4, FOUR_ITEM_POSTIONING_LIST},
		{5, FIVE_ITEM_POSTIONING_LIST}
	};

	public const float EVENT_FADE_ANIMATION_DELAY = 0.255f;
	public const float EVENT_FADE_ANIMATION_DURATION = 0.25f;
	public const int EVENT_CHANGE_ICON_DELAY = 10;
}
