// Plain stand-in of the game's server: private messages and gifts. POST pm/send_pm (message, subject, uid,
// uname) puts the message in the named player's Messages (i266 "5002" when no player has that name);
// GET pm/clear/{uid}/{latestId} drops the player's messages up to that id. POST
// guild_supplies/send_gift/{0|1}/{5003|5002} (player_name, uid) puts a gift of gold in the named player's Gifts,
// within MaxGiftSendAllowed a day (i546 "5002" past it); GET guild_supplies/open_package/{uid}/{giftId} opens a
// gift of the player's within MaxGiftOpenAllowed (i559 "5002" past it, i560 "5002" when it is gone) and pays its
// contents. The player's next poll carries what is left in Messages and Gifts. The EC reply carries the
// announcement (i3436, with its time i3433) and the daily bonus (i230), paid on the first connection of a new day.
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
	/// The gold a gift sent through send_gift holds.
	/// </summary>
	public const int GiftGold = 50;

	/// <summary>
	/// The daily bonus is this many coins times the run of days in a row.
	/// </summary>
	public const int DailyBonusCoins = 100;

	private long lastMessageKey;
	private Dictionary<string, object> announcement;

	/// <summary>
	/// Puts up an announcement for every player's next start; each one has a time of its own.
	/// </summary>
	public void Announce(string title, string message)
	{
		lock (gate)
		{
			long time = Math.Max(long.Parse(Now()), announcement == null ? 0 : (long)announcement["i3433"] + 1);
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

	private static string Now()
	{
		return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
	}

	/// <summary>
	/// Puts a private message from sender in the player's Messages, under a fixed-width increasing key.
	/// </summary>
	public void DeliverMessage(GameServerPlayer to, string sender, string subject, string body)
	{
		lock (gate)
		{
			long key = Math.Max(lastMessageKey + 1, (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds);
			lastMessageKey = key;
			to.Messages[key.ToString("D15")] = new Dictionary<string, object>
			{
				{ "i31", sender },
				{ "i435", "1" },
				{ "i433", subject },
				{ "i431", body },
				{ "i430", Now() },
			};
		}
	}

	/// <summary>
	/// Puts a gift (type 2) from sender holding gold in the player's Gifts; it expires a day later.
	/// </summary>
	public string DeliverGift(GameServerPlayer to, string sender, int gold)
	{
		lock (gate)
		{
			long key = ++lastMessageKey;
			string giftId = "g" + key;
			long now = long.Parse(Now());
			to.Gifts[giftId] = new Dictionary<string, object>
			{
				{ "i562", giftId },
				{ "i548", sender },
				{ "i59", now.ToString() },
				{ "i543", "2" },
				{ "i496", "1" },
				{ "i789", (now + 86400).ToString() },
				{ "i208", gold },
			};
			return giftId;
		}
	}

	private Reply Inbox(string[] s, Dictionary<string, string> form)
	{
		if (s[1] == "clear" && s.Length >= 4)
		{
			GameServerPlayer reader;
			if (!players.TryGetValue(s[2], out reader))
			{
				return Error("E-3");
			}
			foreach (string key in reader.Messages.Keys.Where(k => string.CompareOrdinal(k, s[3]) <= 0).ToList())
			{
				reader.Messages.Remove(key);
			}
			return Success(new Dictionary<string, object>());
		}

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
			object held;
			if (!opener.Gifts.TryGetValue(s[3], out held))
			{
				return Success(new Dictionary<string, object> { { "i560", "5002" } });
			}
			if (opener.OpenGiftCount >= MaxGiftOpenAllowed)
			{
				return Success(new Dictionary<string, object> { { "i559", "5002" } });
			}
			int gold = (int)((Dictionary<string, object>)held)["i208"];
			opener.Gifts.Remove(s[3]);
			opener.OpenGiftCount++;
			opener.Coins += gold;
			return Success(new Dictionary<string, object>
			{
				{ "i562", s[3] },
				{ "i208", gold },
				{ "i4", new Dictionary<string, object> { { "i22", opener.Coins }, { "i557", opener.OpenGiftCount } } },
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
		DeliverGift(to, player.Name, GiftGold);
		return Success(new Dictionary<string, object>
		{
			{ "i31", to.Name },
			{ "i4", new Dictionary<string, object> { { "i550", player.SendGiftCount } } },
		});
	}
}
