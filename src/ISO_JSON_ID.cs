/// <summary>
/// Keys of one item entry, as the player inventory sends them: catalog id, time stamp and owned
/// count.
/// </summary>
public class ISO_JSON_ID
{
	public const string	ITEM_ID                          = "i57";
	public const string	TIMESTAMP                        = "i59";
	public const string	ITEM_COUNT                       = "i67";
}
