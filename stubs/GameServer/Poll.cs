// Plain stand-in of the game's server: the poll, GET
// pl/f/{uid}/{latestSupplyTimestamp}/{latestGiftTimestamp}/{giftWindowSize}/{latestNewsTimestamp}.
// Answers the player's current resources from its state, the supplies and gifts sent to the player
// since the timestamps the client gives (gifts at most the window's size), the private messages it
// has not cleared (pm/clear, ClearMessages.cs), its news since the news timestamp, the event rewards to
// claim (i3375), the championship (i3469), and the energy and stamina regeneration (Regeneration.cs). SendGift, SendSupply, SendMessage and SendNews put them in a player's state.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private const int GiftLifetime = 7 * 24 * 3600;
	private int nextMessageId = 1;
	private int nextGiftId = 1;

	private Reply Poll(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		int supplyTimestamp = Number(s, 3), giftTimestamp = Number(s, 4), giftWindow = Number(s, 5), newsTimestamp = Number(s, 6);
		Dictionary<string, object> supplies = new Dictionary<string, object>();
		foreach (Dictionary<string, object> supply in player.Supplies.Where(g => Number(g["i59"]) > supplyTimestamp))
		{
			supplies[(string)supply["i562"]] = supply;
		}
		Dictionary<string, object> gifts = new Dictionary<string, object>();
		foreach (Dictionary<string, object> gift in player.Gifts.Where(g => Number(g["i59"]) > giftTimestamp).Take(Math.Max(giftWindow, 0)))
		{
			gifts[(string)gift["i562"]] = gift;
		}
		Dictionary<string, object> messages = new Dictionary<string, object>();
		foreach (KeyValuePair<string, Dictionary<string, object>> message in player.Messages)
		{
			messages[message.Key] = message.Value;
		}
		Dictionary<string, object> reply = new Dictionary<string, object>
		{
			{ "i3375", player.EventRewards },
			{ "i22", player.Coins },
			{ "i17", player.Gems },
			{ "i99", player.Energy },
			{ "i16", player.Stamina },
			{ "i20", player.Health },
			{ "i542", supplies },
			{ "i3325", gifts },
			{ "i441", messages },
			{ "i147", player.News.Where(n => Number(n["i59"]) > newsTimestamp).ToList() },
			{ "i3469", Tournament(player) },
		};
		AddRegeneration(reply, player);
		return Success(reply);
	}

	/// <summary>
	/// A gift (kServer.GSV_SUPPLY_TYPE_GIFT "2") from the named sender, in the player's next poll.
	/// </summary>
	public void SendGift(string uid, string senderName)
	{
		lock (gate)
		{
			players[uid].Gifts.Add(GiftBlock(senderName, "2", null));
		}
	}

	/// <summary>
	/// An alliance supply (kServer.GSV_SUPPLY_TYPE_REGULAR "1") from the named member, in the player's next poll.
	/// </summary>
	public void SendSupply(string uid, string senderName, string allianceId)
	{
		lock (gate)
		{
			players[uid].Supplies.Add(GiftBlock(senderName, "1", allianceId));
		}
	}

	/// <summary>
	/// A private message (type "1", or an alliance message type) from the named sender, in the
	/// player's polls until the client clears it.
	/// </summary>
	public void SendMessage(string uid, string senderName, string subject, string body, string type = "1")
	{
		lock (gate)
		{
			players[uid].Messages[(nextMessageId++).ToString("D10")] = new Dictionary<string, object>
			{
				{ "i31", senderName },
				{ "i435", type },
				{ "i433", subject },
				{ "i431", body },
				{ "i430", Now().ToString() },
			};
		}
	}

	/// <summary>
	/// A news entry about the player (i151 its type, and the keys that type shows), in its next poll.
	/// </summary>
	public void SendNews(string uid, string otherName, int type, Dictionary<string, object> keys = null)
	{
		lock (gate)
		{
			GameServerPlayer player = players[uid];
			Dictionary<string, object> news = keys != null ? new Dictionary<string, object>(keys) : new Dictionary<string, object>();
			news["i163"] = (player.News.Count + 1).ToString();
			news["i31"] = otherName;
			news["i151"] = type;
			news["i59"] = Now().ToString();
			player.News.Add(news);
		}
	}

	private Dictionary<string, object> GiftBlock(string senderName, string type, string allianceId)
	{
		int now = Now();
		Dictionary<string, object> gift = new Dictionary<string, object>
		{
			{ "i562", (nextGiftId++).ToString() },
			{ "i548", senderName },
			{ "i59", now.ToString() },
			{ "i543", type },
			{ "i789", (now + GiftLifetime).ToString() },
		};
		if (allianceId != null) gift["i451"] = allianceId;
		return gift;
	}

	private static int Number(string[] s, int index)
	{
		return s.Length > index ? Number(s[index]) : 0;
	}

	private static int Number(object value)
	{
		int number;
		return int.TryParse(Convert.ToString(value), out number) ? number : 0;
	}
}
