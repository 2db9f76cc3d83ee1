using UnityEngine;

/// <summary>
/// Inspector references of the vault dialog (rDialogs.vaultDlg): the gold at hand and the gold
/// kept in the vault.
/// </summary>
public class rVaultGold : MonoBehaviour
{
	public UILabel title;
	public UILabel goldLbl;
	public UILabel goldCount;
	public UILabel vaultedGoldLbl;
	public UILabel vaultedGoldCount;
}
