/// <summary>
/// Declares protected item fields for subclasses of mCMSItem; the empty constructor leaves each at
/// its type's default value.
/// </summary>
public class mLandAirSeaItem : mCMSItem
{
	#region Private_Members
	protected int defense;
	protected int attack;
	protected int lootProbability;
	protected int crateCode;
	protected bool isBlackItem;
	protected string guiImage;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	protected string devString;
	#endregion
	#region Constructors
	public mLandAirSeaItem ()
	{
	}
	#endregion
}
