/// <summary>
/// The five regions of the player's base, in region id order: GameData.CurrentRegion casts
/// straight to this enum.
/// </summary>
public enum Dominion
{
	FairwoodValley = 0,
	AldshoreSprings,
	NewcrestCity,
	StonelandOutpost,
	WintermothPlateau,
}
