/// <summary>
/// Boost codes of the catalog's boost items (COM_BOOST_CODE): instant growth, regrowth of wilted
/// crops, the energy potion and the stamina potion. cLoading keeps one catalog object for each.
/// </summary>
public class kBoostType
{
	public const int	INSTASAB                         = 1;
	public const int	REGROW                           = 2;
	public const int	RECHARGE                         = 3;
	public const int	CHARGE                           = 4;
}
