using UnityEngine;

/// <summary>
/// The vault dialog: shows the gold at hand and the gold kept in the vault (BankCoins), and deposits
/// or withdraws the amount the player sets. cData refreshes it through RefreshLabels whenever the
/// player's data changes while it is open.
/// </summary>
public class cVaultGold : Singleton<cVaultGold>
{
	public bool isOpen;
	private GameObject dialog;
	private rVaultGold refs;

	protected cVaultGold()
	{
	}

	public void Open()
	{
		if (isOpen)
			return;

		isOpen = true;
		Singleton<cIso>.Instance.isUIOpen = true;
		Singleton<cHUD>.Instance.DisableHud();

		dialog = Object.Instantiate(Singleton<rDialogs>.Instance.vaultDlg) as GameObject;
		Singleton<cViewStack>.Instance.PushView(dialog, Close, ViewScreen.Dialog);
		dialog.transform.parent = Singleton<rDialogs>.Instance.gameObject.transform;
		dialog.transform.localPosition = Vector3.zero;
		dialog.transform.localScale = Vector3.one;

		refs = dialog.GetComponent<rVaultGold>();
		Singleton<cLocale>.Instance.SetLabelString("KEY_VAULT", refs.title);
		Singleton<cLocale>.Instance.SetLabelString("KEY_GOLD", refs.goldLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_VAULTED_GOLD", refs.vaultedGoldLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEPOSIT", refs.depositBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_WITHDRAW", refs.withdrawBtnLbl);
		// The fee is the share (percent) of a deposit that the vault keeps.
		refs.depositFeeLbl.text = Singleton<cLocale>.Instance.GetString("KEY_DEPOSIT_FEE") + " " + Singleton<cData>.Instance.GameData.BankDepositCharge + "%";
		RefreshLabels();
	}

	/// <summary>
	/// Deposits the amount set, when the gold at hand covers it; else nothing is sent.
	/// </summary>
	public void Deposit()
	{
		int amount = Amount();
		if (!Refused(amount, Singleton<cData>.Instance.PlayerData.Gold))
			Singleton<cVaultGoldServer>.Instance.Deposit(amount);
	}

	/// <summary>
	/// Withdraws the amount set, when the vault holds it; else nothing is sent.
	/// </summary>
	public void Withdraw()
	{
		int amount = Amount();
		if (!Refused(amount, Singleton<cData>.Instance.PlayerData.BankCoins))
			Singleton<cVaultGoldServer>.Instance.Withdraw(amount);
	}

	// An amount of at least one coin and no more than is held goes on; else the player is told.
	private bool Refused(int amount, int held)
	{
		if (amount > 0 && amount <= held)
			return false;
		Singleton<cCommonDialog>.Instance.Show("KEY_OOPS", "KEY_LOST_COINS", cCommonDialog.dialogButtonType.Ok, null);
		return true;
	}

	private int Amount()
	{
		int amount;
		return int.TryParse(refs.amountInput.value, out amount) ? amount : 0;
	}

	public void RefreshLabels()
	{
		if (refs == null)
			return;

		refs.goldCount.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		refs.vaultedGoldCount.text = Singleton<cData>.Instance.PlayerData.BankCoins.ToString();
	}

	public void Close()
	{
		if (!isOpen)
			return;

		isOpen = false;
		Singleton<cViewStack>.Instance.PopView(dialog);
		Destroy(dialog);
		dialog = null;
		refs = null;
		Singleton<cIso>.Instance.isUIOpen = false;
		Singleton<cHUD>.Instance.EnableHud();
	}
}
