/// <summary>
/// Keys of the user block that a purchased pack returns: the gems (GSI_DIAMONDS).
/// </summary>
public class eInventoryMessage
{
	public const string	GEMS                             = "i17";
}
