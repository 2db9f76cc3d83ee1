/// <summary>
/// Kinds of denizens that wander the iso map; kDenizen keys its tables on these.
/// </summary>
public enum DenizenType
{
	FemalePeasant1,
	FemalePeasant2,
	FemalePeasant3,
	MalePeasant1,
	MalePeasant2,
	Gentleman,
	Dog,
	Wolf,
	Bot,
	Butterfly,
	Bird,
	Eagle,
	Copter,
	AirShip,
	FrostDragon,
}
