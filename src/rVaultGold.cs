using UnityEngine;

/// <summary>
/// Inspector references of the vault dialog (rDialogs.vaultDlg): the gold at hand and the gold
/// kept in the vault, the amount the player sets, the deposit fee and the dialog's buttons.
/// </summary>
public class rVaultGold : MonoBehaviour
{
	public UILabel title;
	public UILabel goldLbl;
	public UILabel goldCount;
	public UILabel vaultedGoldLbl;
	public UILabel vaultedGoldCount;
	public UIInput amountInput;
	public UILabel depositFeeLbl;
	public UILabel depositBtnLbl;
	public UILabel withdrawBtnLbl;
	public UIButton depositBtn;
	public UIButton withdrawBtn;
	public UIButton closeBtn;
}
