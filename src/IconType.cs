/// <summary>
/// Notification icons shown over objects on the iso map; kIsoIcons gives the image and placement
/// of each type except None.
/// </summary>
public enum IconType
{
	None = 0,
	Plant,
	Harvest,
	Clear,
	Altar,
	Embassy,
	Gift,
}
