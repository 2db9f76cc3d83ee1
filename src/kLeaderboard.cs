/*
 * Constants for leaderboard leagues: tags, Roman numerals, text-holder and badge names, colors and
 * arrow x positions. The GSV_LEAGUE values run from 1 to 5 in the same bronze-to-imperial order as
 * the five arrays, so league N lines up with index N - 1. For example, GOLD (3) lines up with
 * index 2, giving "III", goldTextHolder, goldLeagueIcon, the GOLD color and the 1.1 arrow
 * position.
 */
using UnityEngine;

/// <summary>
/// Class holding all constants and values for Leaderboard feature
/// </summary>
public class kLeaderboard
{

    public const string CHAMPIONSHIP_REWARD_ANIMATION = "CHAMPIONSHIP_REWARD_ANIMATION";

    //GSV TAGS FOR TOURNAMENT

    public const int GSV_LEAGUE_BRONZE = 1;
    public const int GSV_LEAGUE_SILVER = 2;
    public const int GSV_LEAGUE_GOLD = 3;
    public const int GSV_LEAGUE_DIAMOND = 4;
    public const int GSV_LEAGUE_IMPERIAL = 5;
	
	/// <summary>
	/// Winner tags are strings, unlike the integer league tags.
	/// </summary>
	public const string GSV_TOURNAMENT_WINNER_1 = "1";
    public const string GSV_TOURNAMENT_WINNER_2 = "2";
    public const string GSV_TOURNAMENT_WINNER_3 = "3";

    public const string ROMAN_NUMERAL_1 = "I";
    public const string ROMAN_NUMERAL_2 = "II";
    public const string ROMAN_NUMERAL_3 = "III";
    public const string ROMAN_NUMERAL_4 = "IV";
    public const string ROMAN_NUMERAL_5 = "V";

    /// <summary>
    /// The array reference is readonly, but its elements can still be reassigned.
    /// </summary>
    public static readonly string[] ROMAN_NUMERALS =
    {
        ROMAN_NUMERAL_1,
        ROMAN_NUMERAL_2,
        ROMAN_NUMERAL_3,
        ROMAN_NUMERAL_4,
        ROMAN_NUMERAL_5
    };

    public const string BRONZE_TEXTHOLDER = "bronzeTextHolder";
    public const string SILVER_TEXTHOLDER = "silverTextHolder";
    public const string GOLD_TEXTHOLDER = "goldTextHolder";
    public const string DIAMOND_TEXTHOLDER = "diamondTextHolder";
    public const string IMPERIAL_TEXTHOLDER = "imperialTextHolder";

    public static readonly string[] LEAGUE_TEXTHOLDERS =
    {
        BRONZE_TEXTHOLDER,
        SILVER_TEXTHOLDER,
        GOLD_TEXTHOLDER,
        DIAMOND_TEXTHOLDER,
        IMPERIAL_TEXTHOLDER
    };

    public const string SMALL_BRONZE_BADGE = "bronzeLeagueIcon";
    public const string SMALL_SILVER_BADGE = "silverLeagueIcon";
    public const string SMALL_GOLD_BADGE = "goldLeagueIcon";
    public const string SMALL_DIAMOND_BADGE = "diamondLeagueIcon";
    public const string SMALL_IMPERIAL_BADGE = "imperialLeagueIcon";

    public static readonly string[] LEAGUE_BADGES =
    {
        SMALL_BRONZE_BADGE,
        SMALL_SILVER_BADGE,
        SMALL_GOLD_BADGE,
        SMALL_DIAMOND_BADGE,
        SMALL_IMPERIAL_BADGE
    };


    /// <summary>
    /// Channels are written as 0–255 values divided by 255 to fit Unity's 0–1 range, with alpha 1;
    /// bronze red is 220/255, about 0.863.
    /// </summary>
    public static readonly Color BRONZE = new Color((220f/255f), (169f/255f), (99f/255f));
    public static readonly Color SILVER = new Color((214f/255f), (214f/255f), (213f/255f));
    public static readonly Color GOLD = new Color((255f/255f), (206f/255f), (55f/255f));
    public static readonly Color DIAMOND = new Color((153f/255f), (160f/255f), (255f/255f));
    public static readonly Color IMPERIAL = new Color((77f/255f), (228f/255f), (255f/255f));

    public static readonly Color[] LEAGUE_BADGE_COLORS = new Color[]
    {
        BRONZE,
        SILVER,
        GOLD,
        DIAMOND,
        IMPERIAL
    };

    /// <summary>
    /// Built the same way as the league colors.
    /// </summary>
    public static readonly Color MY_INFO_COLOR = new Color((228f/255f), (89f/255f), (7f/255f));


    /// <summary>
    /// X positions from bronze to imperial, spaced roughly 155 units apart, with gold near 0.
    /// </summary>
    public const float BRONZE_ARROW_POSITION = -309.0f;
    public const float SILVER_ARROW_POSITION = -153.78f;
    public const float GOLD_ARROW_POSITION = 1.1f;
    public const float DIAMOND_ARROW_POSITION = 156.38f;
    public const float IMERIAL_ARROW_POSITION = 310.7f;

    public static readonly float[] ARROW_POSITION = new float[]
    {
        BRONZE_ARROW_POSITION,
        SILVER_ARROW_POSITION,
        GOLD_ARROW_POSITION,
        DIAMOND_ARROW_POSITION,
        IMERIAL_ARROW_POSITION
    };
}
