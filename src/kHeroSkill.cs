/// <summary>
/// Integer skill ids 1 to 24 in four blocks of six, each block ending in a "TestOf" skill, plus
/// Purity at 25. The ids are unique across all blocks.
/// </summary>
public class kHeroSkill
{
	public const int FireStrike = 1;
	public const int FlamingWeapons = 2;
	public const int BurningTouch = 3;
	public const int FireLust = 4;
	public const int Hellfire = 5;
    public const int TestOfFire = 6;
	
	public const int FrostArmor = 7;
	public const int FrostShield = 8;
	public const int FrostFrenzy = 9;
	public const int IceStorm = 10;
	public const int Frostbite = 11;
	public const int TestOfFrost = 12;
	
	public const int Fear = 13;
	public const int ShadowWord = 14;
	public const int Cripple = 15;
    public const int Lifesteal = 16;
	public const int FatalWind = 17;
    public const int TestOfMagic = 18;
	
	public const int HeroicStrike = 19;
	public const int BattleShout = 20;
	public const int HealingWave = 21;
	public const int HeroicCall = 22;
	public const int BladeFury = 23;
    public const int TestOfStrength = 24;

    public const int Purity = 25;
}
