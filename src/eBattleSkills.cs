/// <summary>
/// Skill types of the battle buffs and debuffs that have an icon; the values are kHeroSkill's ids.
/// </summary>
public static class eBattleSkills
{
	public const int FLAMING_WEAPONS = kHeroSkill.FlamingWeapons;
	public const int BURNING_TOUCH = kHeroSkill.BurningTouch;
	public const int FROST_ARMOR = kHeroSkill.FrostArmor;
	public const int FROST_SHIELD = kHeroSkill.FrostShield;
	public const int FEAR = kHeroSkill.Fear;
	public const int SHADOW_WORD = kHeroSkill.ShadowWord;
	public const int BATTLE_SHOUT = kHeroSkill.BattleShout;
	public const int HEROIC_CALL = kHeroSkill.HeroicCall;
}
