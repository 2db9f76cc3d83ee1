using UnityEngine;

/// <summary>
/// Button handlers of the vault dialog, forwarding to the vault controller.
/// </summary>
public class eVaultGold : MonoBehaviour
{
	public void DepositClicked()
	{
		Singleton<cVaultGold>.Instance.Deposit();
	}

	public void WithdrawClicked()
	{
		Singleton<cVaultGold>.Instance.Withdraw();
	}

	public void CloseClicked()
	{
		Singleton<cVaultGold>.Instance.Close();
	}
}
