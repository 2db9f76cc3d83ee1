/*
 * Sends vault deposits and withdrawals as GET requests and shows a loader until the reply comes.
 * On success, the handler applies the returned user data, advances the matching goal by the amount
 * and plays a coin sound. On failure, it only hides the loader.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the vault's deposit and withdrawal requests and applies the returned user data.
/// </summary>
public class cVaultGoldServer : Singleton<cVaultGoldServer>
{
	private const string DEPOSIT_URL_STRING = "bank/deposit/";
	private const string WITHDRAW_URL_STRING = "bank/withdraw/";

	/// <summary>
	/// Each request sets this and its completion handler reads it, because the reply does not carry
	/// the amount.
	/// </summary>
	private int amount;

	/// <summary>
	/// Request path is the route, then the unique id, then the amount of gold.
	/// </summary>
	public void Deposit(int depositAmount)
	{
		amount = depositAmount;
		Singleton<SNSLoader>.Instance.Show(false);
		// For example, a deposit of 500 builds "bank/deposit/" + unique id + "/500".
		Singleton<cServer>.Instance.SendGetRequest(DEPOSIT_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + depositAmount, DepositComplete, VaultFailed);
	}

	public void Withdraw(int withdrawAmount)
	{
		amount = withdrawAmount;
		Singleton<SNSLoader>.Instance.Show(false);
		Singleton<cServer>.Instance.SendGetRequest(WITHDRAW_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + withdrawAmount, WithdrawComplete, VaultFailed);
	}

	public void DepositComplete(Dictionary<string, object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict));
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_DEPOSIT(amount);
		Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
	}

	public void WithdrawComplete(Dictionary<string, object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cData>.Instance.UpdateUserData(GenericHelper.GetDictionary(kServer.TAG_RESPONSE_DATA, responseDict));
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_WITHDRAW(amount);
		Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
	}

	/// <summary>
	/// There is no goal update or sound here; only the loader shown by Deposit or Withdraw is
	/// removed.
	/// </summary>
	public void VaultFailed()
	{
		Singleton<SNSLoader>.Instance.Hide();
	}
}
