/// <summary>
/// A goal's "categoryCode" in the catalog. The goals panel shows one goal per category, and goals of
/// equal sortOrder are ordered by these values.
/// </summary>
public enum GoalCategory
{
	Farming = 1,
	Quests = 2,
	Raids = 3,
	Market = 4,
	Gui = 5,
	Gifts = 6,
	WarPoints = 7,
	WarRaids = 8,
	Ops = 9,
	Hero = 10
}
