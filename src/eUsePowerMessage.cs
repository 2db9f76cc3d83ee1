/// <summary>
/// Keys of one item entry in a purchased pack: the count the player now owns (GSI_ITEM_COUNT).
/// </summary>
public class eUsePowerMessage
{
	public const string	OWNED                            = "i67";
}
