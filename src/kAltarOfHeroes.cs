/*
 * Constants for the altar of heroes screens: string keys for hero selector modes and animations,
 * rarity colours, feeder slot positions and champion card scales. Rarity arrays run from common to
 * legendary. Champion arrays run from left guardian to right guardian.
 */
using UnityEngine;

public class kAltarOfHeroes 
{
	public const string HERO_SELECTOR_FOR_CHAMPION_ASSIGNMENT = "HERO_SELECTOR_FOR_CHAMPION_ASSIGNMENT";
	public const string HERO_SELECTOR_FOR_EVOLVE_HERO = "HERO_SELECTOR_FOR_EVOLVE_HERO";
	public const string HERO_SELECTOR_FOR_EVOLUTION_FEEDER = "HERO_SELECTOR_FOR_EVOLUTION_FEEDER";
	public const string HERO_SELECTOR_FOR_ENHANCE_HERO = "HERO_SELECTOR_FOR_ENHANCE_HERO";
	public const string HERO_TO_BE_ENHANCED_ANIMATION = "HERO_TO_BE_ENHANCED_ANIMATION";
	public const string ENHANCEMENT_FEEDER_ANIMATION = "ENHANCEMENT_FEEDER_ANIMATION";
	public const string ENHANCE_BUTTON_ANIMATION = "ENHANCE_BUTTON_ANIMATION";
	public const string HERO_TO_BE_EVOLVED_ANIMATION = "HERO_TO_BE_EVOLVED_ANIMATION";
	public const string EVOLUTION_FEEDER_ANIMATION = "EVOLUTION_FEEDER_ANIMATION";
	public const string EVOLVE_BUTTON_ANIMATION = "EVOLVE_BUTTON_ANIMATION";
	
	/// <summary>
	/// Each channel is divided by 255 because Unity's Color takes values from 0 to 1, so 249/255 is
	/// about 0.976.
	/// </summary>
	public static readonly Color LEGENDARY_GLOW = new Color(249f/255f, 106f/255f, 28f/255f);
	public static readonly Color LEGENDARY_BASE = new Color(163f/255f, 81f/255f, 36f/255f);
	public static readonly Color EPIC_GLOW = new Color(136f/255f, 38f/255f, 131f/255f);
	public static readonly Color EPIC_BASE = new Color(97f/255f, 33f/255f, 93f/255f);
	public static readonly Color RARE_GLOW = new Color(8f/255f, 106f/255f, 163f/255f);
	public static readonly Color RARE_BASE = new Color(27f/255f, 66f/255f, 91f/255f);
	public static readonly Color UNCOMMON_GLOW = new Color(76f/255f, 126f/255f, 56f/255f);
	public static readonly Color UNCOMMON_BASE = new Color(53f/255f, 83f/255f, 41f/255f);
	public static readonly Color COMMON_GLOW = new Color(177f/255f, 177f/255f, 177f/255f);
	public static readonly Color COMMON_BASE = new Color(109f/255f, 110f/255f, 113f/255f);
	
	/// <summary>
	/// The two arrays share one order, so the same index gives a rarity's glow and base colours.
	/// </summary>
	public static readonly Color[] GLOW_COLORS = new Color[] {COMMON_GLOW, UNCOMMON_GLOW, RARE_GLOW, EPIC_GLOW, LEGENDARY_GLOW};
	public static readonly Color[] BASE_COLORS = new Color[] {COMMON_BASE, UNCOMMON_BASE, RARE_BASE, EPIC_BASE, LEGENDARY_BASE};

	/// <summary>
	/// Feeder cards sit 314 units to either side of centre.
	/// </summary>
	public const float RIGHT_FEEDERS_X_POSITION = 314f;
	public const float LEFT_FEEDERS_X_POSITION = -314f;
	public const float EVEN_POSITION_1_Y = 64f;
	public const float EVEN_POSITION_2_Y = -63f;
	public const float EVEN_POSITION_3_Y = 191f;
	public const float EVEN_POSITION_4_Y = -190f;
	/// <summary>
	/// The odd set starts at centre and steps out by 127 per pair. The even set is offset by half a
	/// step, about 63.5.
	/// </summary>
	public const float ODD_POSITION_1_Y = 0f;
	public const float ODD_POSITION_2_Y = 127f;
	public const float ODD_POSITION_3_Y = -127f;
	public const float ODD_POSITION_4_Y = 254f;
	public const float ODD_POSITION_5_Y = -254f;

	public static readonly float[] EVEN_POSITIONS_Y = new float[] {EVEN_POSITION_1_Y, EVEN_POSITION_2_Y, EVEN_POSITION_3_Y, EVEN_POSITION_4_Y};
	public static readonly float[] ODD_POSITIONS_Y = new float[] {ODD_POSITION_1_Y, ODD_POSITION_2_Y, ODD_POSITION_3_Y, ODD_POSITION_4_Y, ODD_POSITION_5_Y};
	
	/// <summary>
	/// These vectors are static but not readonly. Vector3 is a struct, so the array below copies
	/// their values, and later assignments here do not change it.
	/// </summary>
	public static Vector3 LEFT_GUARDIAN_SCALE_VALUE = new Vector3(0.4f, 0.4f, 1f);
	public static Vector3 LEFT_HAND_SCALE_VALUE = new Vector3(0.55f, 0.55f, 1f);
	public static Vector3 LEADER_SCALE_VALUE = new Vector3(0.65f, 0.65f, 1f);
	public static Vector3 RIGHT_HAND_SCALE_VALUE = new Vector3(0.55f, 0.55f, 1f);
	public static Vector3 RIGHT_GUARDIAN_SCALE_VALUE = new Vector3(0.4f, 0.4f, 1f);

	/// <summary>
	/// The leader at index 2 is largest at 0.65, the hands are 0.55 and the outer guardians are
	/// smallest at 0.4.
	/// </summary>
	public static readonly Vector3[] CHAMPIONS_SCALE_VALUE = new Vector3[] {LEFT_GUARDIAN_SCALE_VALUE, LEFT_HAND_SCALE_VALUE,
		LEADER_SCALE_VALUE, RIGHT_HAND_SCALE_VALUE, RIGHT_GUARDIAN_SCALE_VALUE};
}
