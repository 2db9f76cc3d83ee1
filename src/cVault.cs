/// <summary>
/// The HUD's vault button: opens the vault with the gold kept in it.
/// </summary>
public class cVault : Singleton<cVault>
{
	protected cVault()
	{
	}

	public void Open()
	{
		Singleton<cVaultGold>.Instance.Open();
	}
}
