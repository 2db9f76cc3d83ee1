/// <summary>
/// Keys of one item or hero entry in a purchased pack. ID and BASE_ID are the same key: an item's
/// catalog id and a hero's base id both travel under it.
/// </summary>
public class eProperties
{
	public const string	ID                               = "i57";
	public const string	TIMESTAMP                        = "i59";
	public const string	BASE_ID                          = "i57";
}
