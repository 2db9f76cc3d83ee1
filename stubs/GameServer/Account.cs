// Plain stand-in of the game's server: the account requests of the settings screen.
// POST gu/f/{pin} {player_name, uid}: recovers the account of that name whose recovery PIN matches,
//   answering its unique id (i29) and device id (i3308); an unknown name or a wrong PIN answers i10 "5003".
// GET recover_email/f/{uid}/{email}: mails the PIN of the account registered with that address;
//   an address no account has answers i692 "5002".
// GET register_email/f/{uid}/{email}/{override 5002|5003}/{language}: keeps the recovery address.
//   A malformed address answers i692 "5002", one another account holds i3319 "5002", and a player
//   who has another address, asked without override, i3314 "5002".
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public partial class GameServer
{
	private const string YES = "5002";

	/// <summary>
	/// The PINs mailed through recover_email/f, as "email pin", oldest first.
	/// </summary>
	public readonly List<string> MailedPins = new List<string>();

	private Reply RecoverAccount(string pin, Dictionary<string, string> form)
	{
		string name;
		form.TryGetValue("player_name", out name);
		foreach (GameServerPlayer player in players.Values)
		{
			if (string.Equals(player.Name, name, StringComparison.OrdinalIgnoreCase) && player.RecoveryPin == pin)
			{
				return Success(new Dictionary<string, object>
				{
					{ "i29", player.UniqueId },
					{ "i3308", player.DeviceId },
				});
			}
		}
		return Success(new Dictionary<string, object> { { "i10", "5003" } });
	}

	private Reply EmailPin(string email)
	{
		foreach (GameServerPlayer player in players.Values)
		{
			if (player.RecoveryEmail != null && string.Equals(player.RecoveryEmail, email, StringComparison.OrdinalIgnoreCase))
			{
				MailedPins.Add(email + " " + player.RecoveryPin);
				return Success(new Dictionary<string, object>());
			}
		}
		return Success(new Dictionary<string, object> { { "i692", YES } });
	}

	private Reply RegisterEmail(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		string email = s[3];
		if (!Regex.IsMatch(email, @"^[^@\s/]+@[^@\s/]+\.[A-Za-z]{2,}$"))
		{
			return Success(new Dictionary<string, object> { { "i692", YES } });
		}
		foreach (GameServerPlayer other in players.Values)
		{
			if (other != player && string.Equals(other.RecoveryEmail, email, StringComparison.OrdinalIgnoreCase))
			{
				return Success(new Dictionary<string, object> { { "i3319", YES } });
			}
		}
		if (player.RecoveryEmail != null && !string.Equals(player.RecoveryEmail, email, StringComparison.OrdinalIgnoreCase) && s[4] != YES)
		{
			return Success(new Dictionary<string, object> { { "i3314", YES } });
		}
		player.RecoveryEmail = email;
		return Success(new Dictionary<string, object>());
	}
}
