using UnityEngine;

/// <summary>
/// The vault dialog: shows the gold at hand and the gold kept in the vault (BankCoins). cData
/// refreshes it through RefreshLabels whenever the player's data changes while it is open.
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
		RefreshLabels();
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
