/// <summary>
/// Keys of the item and hero blocks of a purchased pack: the items the player now holds and the
/// heroes just received, each keyed by instance id.
/// </summary>
public class eBalanceMappings
{
	public const string	itemBalance                      = "i62";
	public const string	characterBalance                 = "i3160";
}
