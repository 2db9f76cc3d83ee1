using System.Collections.Generic;

/// <summary>
/// Asks whether the gold missing for a purchase may be taken from the vault. Yes calls the
/// purchase back, which then sends the request with the vault flag set; No leaves everything as
/// it was.
/// </summary>
public class cVaultDialogView : Singleton<cVaultDialogView>
{
	public delegate void PurchaseCallback(mIsoObjectExt item);
	public delegate void BulkPurchaseCallback(mIsoObjectExt item, int count);

	private mIsoObjectExt item;
	private int count;
	private PurchaseCallback purchaseCallback;
	private BulkPurchaseCallback bulkPurchaseCallback;

	protected cVaultDialogView()
	{
	}

	/// <summary>
	/// One of item, paid in coins.
	/// </summary>
	public void Show(mIsoObjectExt item, PurchaseCallback callback)
	{
		this.item = item;
		this.count = 1;
		this.purchaseCallback = callback;
		this.bulkPurchaseCallback = null;
		ShowDialog(item.Coins);
	}

	/// <summary>
	/// count of item, paid in coins.
	/// </summary>
	public void ShowBulkPurchase(mIsoObjectExt item, int count, BulkPurchaseCallback callback)
	{
		this.item = item;
		this.count = count;
		this.purchaseCallback = null;
		this.bulkPurchaseCallback = callback;
		ShowDialog(item.Coins * count);
	}

	/// <summary>
	/// A hero enhancement or evolution costing cost coins; there is no item, so the callback gets
	/// null.
	/// </summary>
	public void ShowEnhanceEvolveVaultDialog(int cost, PurchaseCallback callback)
	{
		this.item = null;
		this.count = 1;
		this.purchaseCallback = callback;
		this.bulkPurchaseCallback = null;
		ShowDialog(cost);
	}

	/// <summary>
	/// The text names the part of the price that the vault pays: the price less the gold at hand.
	/// </summary>
	private void ShowDialog(int price)
	{
		int fromVault = price - Singleton<cData>.Instance.PlayerData.Gold;
		if (fromVault < 0)
			fromVault = 0;

		Dictionary<string, string> fmtDict = new Dictionary<string, string>();
		fmtDict.Add("FMT_GOLD", fromVault.ToString());
		string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CAN_PURCHASE_FROM_VAULT", fmtDict);
		Singleton<cYesNoDialog>.Instance.ShowText("KEY_PURCHASE_FROM_VAULT", text, "KEY_YES", "KEY_NO", PurchaseConfirmed, PurchaseCancelled);
	}

	public void PurchaseConfirmed()
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxVaultTransaction();
		PurchaseCallback callback = purchaseCallback;
		BulkPurchaseCallback bulkCallback = bulkPurchaseCallback;
		mIsoObjectExt purchaseItem = item;
		int purchaseCount = count;
		PurchaseCancelled();

		if (bulkCallback != null)
		{
			bulkCallback(purchaseItem, purchaseCount);
		}
		else if (callback != null)
		{
			callback(purchaseItem);
		}
	}

	public void PurchaseCancelled()
	{
		item = null;
		count = 1;
		purchaseCallback = null;
		bulkPurchaseCallback = null;
	}
}
