/// <summary>
/// Entry to the iso library that draws the player's base: the view with its map, layers and
/// selection.
/// </summary>
public class IsoLib
{
	public IsoView theIsoView;

	public IsoLib(IsoView isoView)
	{
		theIsoView = isoView;
	}

	/// <summary>
	/// The game object behind the selected iso object, or null when nothing is selected.
	/// </summary>
	public mIsoObjectExt getSelectedObject()
	{
		IsoObject selected = theIsoView.getSelectedObject();
		return selected == null ? null : selected.userData as mIsoObjectExt;
	}
}
