using System.Collections.Generic;

/// <summary>
/// Tells the player that a purchase has raised the VIP tier. cInAppServer sets showTierUpDialog
/// when the reply's tier differs from the one held; the dialog is shown once, after the purchase's
/// own dialog has closed.
/// </summary>
public class cVipTierUpDialog : Singleton<cVipTierUpDialog>
{
	public bool showTierUpDialog;

	protected cVipTierUpDialog()
	{
	}

	public void CheckAndShowTierUpDialog()
	{
		if (!showTierUpDialog)
			return;

		showTierUpDialog = false;
		Dictionary<string, string> tier = new Dictionary<string, string>();
		tier.Add("FMT_NUMBER", Singleton<cData>.Instance.PlayerData.VipTier.ToString());
		string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_TIER_NUMBER", tier);
		Singleton<cCommonDialog>.Instance.ShowText(Singleton<cLocale>.Instance.GetString("KEY_VIP_TIER_UP_REWARD"), text, cCommonDialog.dialogButtonType.Ok, TierUpDialogClosed);
	}

	/// <summary>
	/// An open VIP dialog shows the new tier.
	/// </summary>
	public void TierUpDialogClosed()
	{
		if (Singleton<cVip>.Instance.isOpen)
		{
			Singleton<cVip>.Instance.RefreshLabels();
		}
	}
}
