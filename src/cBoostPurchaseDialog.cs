/// <summary>
/// Offered when energy or stamina has run out and no potion of that kind is held: the potion is
/// bought through the market's count dialog, paid in gems.
/// </summary>
public class cBoostPurchaseDialog : Singleton<cBoostPurchaseDialog>
{
	public enum BoostType
	{
		Energy,
		Stamina
	}

	/// <summary>
	/// True when opened from the battle screen, false on the quest map.
	/// </summary>
	private bool isFromBattle;

	protected cBoostPurchaseDialog()
	{
	}

	public void Open(BoostType type, bool isFromBattle = false)
	{
		this.isFromBattle = isFromBattle;
		mIsoObjectExt boost = (type == BoostType.Energy) ? Singleton<cData>.Instance.GameData.BoostEnergyObject : Singleton<cData>.Instance.GameData.BoostStaminaObject;
		if (boost == null)
			return;

		// The quest map's input was switched off for this dialog; the purchase dialogs take over.
		if (!isFromBattle)
		{
			Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		}
		Singleton<cMarketPurchase>.Instance.BeginPurchase(boost.ItemID, boost.ItemType);
	}
}
