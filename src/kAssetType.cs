/// <summary>
/// Catalog item types of the entries that are not iso objects. The values are kServer's TYPE_ ids
/// for the same rows (continents are the "city" rows, quests the "job" rows), compared with the
/// entry's "itemType".
/// </summary>
public class kAssetType
{
	public const int	CONTINENT                        = 22;
	public const int	QUEST                            = 23;
	public const int	ZONE                             = 24;
	public const int	HERO_BASE                        = 39;
	public const int	CRATES                           = 58;
	public const int	SKILLS                           = 63;
	public const int	HUB                              = 65;
}
