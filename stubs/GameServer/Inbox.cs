// Plain stand-in of the game's server: private messages and gifts. POST pm/send_pm (message, subject, uid,
// uname) puts the message in the named player's Messages (i266 "5002" when no player has that name). POST
// guild_supplies/send_gift/{0|1}/{5003|5002} (player_name, uid) puts a gift of gold in the named player's Gifts,
// within MaxGiftSendAllowed a day (i546 "5002" past it); GET guild_supplies/open_package/{uid}/{giftId} opens a
// gift of the player's within MaxGiftOpenAllowed, or an alliance supply within the rank's limit (i559 "5002"
// past it, i560 "5002" when it is gone) and pays its contents. The player's next poll carries what is left in
// Messages and Gifts. The EC reply carries the announcement (i3436, with its time i3433) and the daily bonus
// (i230), paid on the first connection of a new day.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	/// <summary>
	/// The daily limits the EC reply gives the client (i539, i555).
	/// </summary>
	public const int MaxGiftSendAllowed = 3;
	public const int MaxGiftOpenAllowed = 3;

	/// <summary>
	/// The longest private message and subject the EC reply allows (i432, i434).
	/// </summary>
	public const int MessageMaxLength = 300;
	public const int SubjectMaxLength = 50;

	/// <summary>
	/// The gold a gift sent through send_gift holds.
	/// </summary>
	public const int GiftGold = 50;

	/// <summary>
	/// The daily bonus is this many coins times the run of days in a row.
	/// </summary>
	public const int DailyBonusCoins = 100;

	private Dictionary<string, object> announcement;

	/// <summary>
	/// Puts up an announcement for every player's next start; each one has a time of its own.
	/// </summary>
	public void Announce(string title, string message)
	{
		lock (gate)
		{
			long time = Math.Max(Now(), announcement == null ? 0 : (long)announcement["i3433"] + 1);
			announcement = new Dictionary<string, object>
			{
				{ "i3433", time },
				{ "i3434", new Dictionary<string, object> { { "lang_english", title } } },
				{ "i3435", new Dictionary<string, object> { { "lang_english", message } } },
			};
		}
	}

	// The daily bonus (i230): on the first connection of a new day the player is paid; one more day in the run when
	// the last was yesterday, else the run starts again. Later connections that day answer no amount.
	private static Dictionary<string, object> DailyBonus(GameServerPlayer player)
	{
		DateTime today = DateTime.UtcNow.Date;
		int amount = 0;
		if (player.LastBonusDate < today)
		{
			player.BonusDay = player.LastBonusDate == today.AddDays(-1) ? player.BonusDay + 1 : 1;
			player.LastBonusDate = today;
			amount = DailyBonusCoins * player.BonusDay;
			player.Coins += amount;
		}
		return new Dictionary<string, object> { { "i805", player.BonusDay }, { "i806", amount } };
	}

	private GameServerPlayer PlayerNamed(string name)
	{
		return players.Values.FirstOrDefault(p => p.Name == name);
	}

	/// <summary>
	/// Puts a private message from sender in the player's Messages (SendMessage).
	/// </summary>
	public void DeliverMessage(GameServerPlayer to, string sender, string subject, string body)
	{
		SendMessage(to.UniqueId, sender, subject, body);
	}

	/// <summary>
	/// Puts a gift (SendGift) from sender holding gold in the player's Gifts, and answers its id.
	/// </summary>
	public string DeliverGift(GameServerPlayer to, string sender, int gold)
	{
		lock (gate)
		{
			SendGift(to.UniqueId, sender);
			Dictionary<string, object> gift = to.Gifts[to.Gifts.Count - 1];
			gift["i208"] = gold;
			return (string)gift["i562"];
		}
	}

	private Reply Inbox(string[] s, Dictionary<string, string> form)
	{
		string uid;
		GameServerPlayer player;
		if (s[1] != "send_pm" || !form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out player))
		{
			return Error("E-3");
		}
		string name, subject, message;
		form.TryGetValue("uname", out name);
		form.TryGetValue("subject", out subject);
		form.TryGetValue("message", out message);
		GameServerPlayer to = PlayerNamed(name);
		if (to == null)
		{
			return Success(new Dictionary<string, object> { { "i266", "5002" } });
		}
		DeliverMessage(to, player.Name, subject ?? string.Empty, message ?? string.Empty);
		return Success(new Dictionary<string, object>());
	}

	private Reply GuildSupplies(string[] s, Dictionary<string, string> form)
	{
		if (s[1] == "open_package" && s.Length >= 4)
		{
			GameServerPlayer opener;
			if (!players.TryGetValue(s[2], out opener))
			{
				return Error("E-3");
			}
			// A gift, else an alliance supply (within the rank's supplies a day, for a member of an alliance).
			List<Dictionary<string, object>> box = opener.Gifts.Any(g => (string)g["i562"] == s[3]) ? opener.Gifts : opener.Supplies;
			bool supply = box == opener.Supplies;
			Dictionary<string, object> held = box.FirstOrDefault(g => (string)g["i562"] == s[3]);
			if (held == null)
			{
				return Success(new Dictionary<string, object> { { "i560", "5002" } });
			}
			if (supply && opener.AllianceId == null)
			{
				return Success(new Dictionary<string, object> { { "i525", "5002" } });
			}
			if (supply ? opener.SuppliesOpened >= SupplyLimit(opener) : opener.OpenGiftCount >= MaxGiftOpenAllowed)
			{
				return Success(new Dictionary<string, object> { { "i559", "5002" } });
			}
			// A gift holds the gold it was given with, else the gold of a gift sent through send_gift.
			int gold = held.ContainsKey("i208") ? (int)held["i208"] : GiftGold;
			box.Remove(held);
			if (supply) opener.SuppliesOpened++; else opener.OpenGiftCount++;
			opener.Coins += gold;
			return Success(new Dictionary<string, object>
			{
				{ "i562", s[3] },
				{ "i208", gold },
				{ "i4", new Dictionary<string, object> { { "i22", opener.Coins }, { "i557", opener.OpenGiftCount }, { "i556", opener.SuppliesOpened } } },
			});
		}

		string uid, name;
		GameServerPlayer player;
		if (s[1] != "send_gift" || !form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out player))
		{
			return Error("E-3");
		}
		form.TryGetValue("player_name", out name);
		GameServerPlayer to = PlayerNamed(name);
		if (to == null)
		{
			return Error("E-3");
		}
		if (player.SendGiftCount >= MaxGiftSendAllowed)
		{
			return Success(new Dictionary<string, object> { { "i546", "5002" } });
		}
		player.SendGiftCount++;
		SendGift(to.UniqueId, player.Name);
		return Success(new Dictionary<string, object>
		{
			{ "i31", to.Name },
			{ "i4", new Dictionary<string, object> { { "i550", player.SendGiftCount } } },
		});
	}
}
