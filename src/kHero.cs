/// <summary>
/// Constants for heroes. They cover string keys for the five champion positions, rarity tiers 1 to
/// 5 plus champion 6, four element types 1 to 4, four upgrade levels 1 to 4, NOT_SET as -1, and GSV
/// slot indices 0 to 4 with the army at 6. Groups reuse the same numbers, so a value only has
/// meaning within its group.
/// </summary>
public class kHero
{
	public const string CHAMPION_LEFT_GUARDIAN = "leftGuardian";
	public const string CHAMPION_LEFT_HAND = "leftHand";
	public const string CHAMPION_LEADER = "leader";
	public const string CHAMPION_RIGHT_HAND = "rightHand";
	public const string CHAMPION_RIGHT_GUARDIAN = "rightGuardian";
		
	public const int COMMON_HERO = 1;
	public const int UNCOMMON_HERO = 2;
	public const int RARE_HERO = 3;
	public const int EPIC_HERO = 4;
    public const int LEGENDARY_HERO = 5;
	
	public const int CHAMPION_HERO = 6;
	
	public const int FIRE_HERO = 1;
	public const int ICE_HERO = 2;
	public const int ARCANE_HERO = 3;
	public const int STRENGTH_HERO = 4;
	
	public const int BASE_LEVEL = 1;
	public const int PLUS_LEVEL = 2;
	public const int PLUS_PLUS_LEVEL = 3;
	public const int MASTER_LEVEL = 4;
	
	public const int NOT_SET = -1;

    public const int GSV_USER_LEFT_GUARDIAN = 0;
    public const int GSV_USER_LEFT_HAND = 1;
    public const int GSV_USER_BATTLE_LEADER = 2;
    public const int GSV_USER_RIGHT_HAND = 3;
    public const int GSV_USER_RIGHT_GUARDIAN = 4;
    public const int GSV_USER_BATTLE_ARMY = 6;
}
