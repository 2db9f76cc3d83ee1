// Plain stand-in of the game's server: the vault, GET bank/deposit/{uid}/{amount} and
// GET bank/withdraw/{uid}/{amount}. A deposit moves the amount from the gold at hand to the vault, less
// the deposit charge (percent, the i124 EC gives); a withdrawal moves it back whole. Answers the
// player's block (i4), or E-45 when the gold at hand (or in the vault) doesn't cover the amount.
using System.Collections.Generic;

public partial class GameServer
{
	/// <summary>
	/// The share of a deposit (percent) that the vault keeps (i124).
	/// </summary>
	public const int BANK_DEPOSIT_CHARGE = 10;

	private Reply Vault(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		int amount;
		if (!int.TryParse(s[3], out amount) || amount <= 0)
		{
			return Error("E-100");
		}
		bool deposit = s[1] == "deposit";
		if (amount > (deposit ? player.Coins : player.BankCoins))
		{
			return Error("E-45");
		}
		if (deposit)
		{
			player.Coins -= amount;
			player.BankCoins += amount - amount * BANK_DEPOSIT_CHARGE / 100;
		}
		else
		{
			player.BankCoins -= amount;
			player.Coins += amount;
		}
		return Success(new Dictionary<string, object> { { "i4", player.ToDictionary() } });
	}
}
