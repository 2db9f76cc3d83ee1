/// <summary>
/// The skill a feeder card must have for an enhancement goal; the values are kHeroSkill's ids.
/// </summary>
public enum HeroSkill
{
	Any = kHero.NOT_SET,
	Purity = kHeroSkill.Purity
}
