/// <summary>
/// The "championType" of a champion assignment goal: a slot index kHero.GSV_USER_LEFT_GUARDIAN to
/// kHero.GSV_USER_RIGHT_GUARDIAN, or Any when the catalog names none.
/// </summary>
public enum ChampionSlot
{
	Any = kHero.NOT_SET
}
