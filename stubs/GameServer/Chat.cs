// Plain stand-in of the game's server: the chat. POST chat/set_message/ (channel, jalvonor, uid) keeps
// the line, in the global channel (1) or the sender's alliance channel (2), unless the sender is banned;
// GET chat/get_messages/{uid}/{5002 first | 5003 later} hands the player the global lines ("i372") and
// their alliance's lines ("i534") not yet handed (the first request: the latest lines, and the ban
// seconds "i444"); POST chat/chat_report_user/ (player_name, uid) counts the report, one a day per
// reported player ("i3342") up to a daily limit ("i3343"). The chat settings of the EC reply.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public partial class GameServer
{
	private const int CHAT_CHANNEL_GLOBAL = 1;
	private const int CHAT_CHANNEL_ALLIANCE = 2;
	private const int CHAT_HISTORY = 50;
	private const int CHAT_REPORT_LIMIT = 3;

	private class ChatLine
	{
		public int Channel;
		public string AllianceId;
		public Dictionary<string, object> Message;
	}

	private readonly List<ChatLine> chatLines = new List<ChatLine>();
	private readonly Dictionary<string, List<string>> chatReports = new Dictionary<string, List<string>>();

	private static void AddChatSettings(Dictionary<string, object> reply)
	{
		reply["i365"] = 5;
		reply["i366"] = 100;
		reply["i367"] = 140;
		reply["i369"] = 3;
		reply["i513"] = 1;
		reply["i450"] = 60;
	}

	private Reply Chat(string[] s, Dictionary<string, string> form)
	{
		string action = s[1];
		if (action == "get_messages" && s.Length >= 4)
		{
			GameServerPlayer reader;
			if (!players.TryGetValue(s[2], out reader))
			{
				return Error("E-3");
			}
			bool first = s[3] == "5002";
			int from = first ? Math.Max(0, chatLines.Count - CHAT_HISTORY) : reader.ChatLinesSeen;
			List<ChatLine> lines = chatLines.Skip(from).ToList();
			reader.ChatLinesSeen = chatLines.Count;
			Dictionary<string, object> reply = new Dictionary<string, object>
			{
				{ "i372", lines.Where(l => l.Channel == CHAT_CHANNEL_GLOBAL).Select(l => (object)l.Message).ToList() },
				{ "i534", lines.Where(l => l.Channel == CHAT_CHANNEL_ALLIANCE && reader.AllianceId != null && l.AllianceId == reader.AllianceId).Select(l => (object)l.Message).ToList() },
			};
			if (first)
			{
				reply["i444"] = (long)reader.ChatBanSeconds;
			}
			return Success(reply);
		}

		string uid;
		GameServerPlayer player;
		if (!form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out player))
		{
			return Error("E-3");
		}
		if (action == "set_message")
		{
			string text;
			form.TryGetValue("jalvonor", out text);
			int channel;
			int.TryParse(Field(form, "channel"), out channel);
			if (player.ChatBanSeconds <= 0 && !string.IsNullOrEmpty(text) && (channel == CHAT_CHANNEL_GLOBAL || (channel == CHAT_CHANNEL_ALLIANCE && player.AllianceId != null)))
			{
				player.ChatSent.Add(text);
				chatLines.Add(new ChatLine { Channel = channel, AllianceId = player.AllianceId, Message = ChatMessage(player, channel, text) });
			}
			return Success(new Dictionary<string, object>());
		}
		if (action == "chat_report_user")
		{
			List<string> reported;
			if (!chatReports.TryGetValue(uid, out reported))
			{
				chatReports[uid] = reported = new List<string>();
			}
			string name = Field(form, "player_name");
			Dictionary<string, object> reply = new Dictionary<string, object>();
			if (reported.Contains(name))
			{
				reply["i3342"] = TRUE;
			}
			else if (reported.Count >= CHAT_REPORT_LIMIT)
			{
				reply["i3343"] = TRUE;
			}
			else
			{
				reported.Add(name);
			}
			return Success(reply);
		}
		return Reply.NotFound();
	}

	/// <summary>
	/// Another player's line in the global channel (1) or their alliance's (2), kept as chat/set_message/ keeps it.
	/// </summary>
	public void Say(GameServerPlayer sender, int channel, string text)
	{
		lock (gate)
		{
			chatLines.Add(new ChatLine { Channel = channel, AllianceId = sender.AllianceId, Message = ChatMessage(sender, channel, text) });
		}
	}

	// One message as the client reads it: type "i447" (0 global, 1 alliance), the time "i59" in
	// seconds as a double.
	private Dictionary<string, object> ChatMessage(GameServerPlayer sender, int channel, string text)
	{
		GameServerAlliance alliance = MyAlliance(sender);
		double seconds = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
		return new Dictionary<string, object>
		{
			{ "i447", channel == CHAT_CHANNEL_ALLIANCE ? 1L : 0L },
			{ "i780", "chat_" + (chatLines.Count + 1) },
			{ "i31", sender.Name },
			{ "i371", text },
			// Written with a decimal point, so that the client reads a double.
			{ "i59", JsonDocument.Parse(seconds.ToString("0.0##", System.Globalization.CultureInfo.InvariantCulture)).RootElement },
			{ "i28", sender.Level },
			{ "i3290", 0 },
			{ "i452", alliance != null ? alliance.Name : null },
			{ "i3457", alliance != null ? alliance.Sigil : 0 },
			{ "i484", sender.AllianceRank },
			{ "i3245", sender.HonorPoints },
			{ "i3461", sender.League },
		};
	}
}
