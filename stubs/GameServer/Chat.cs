// Plain stand-in of the game's server: the chat. GET chat/get_messages/{uid}/{5002 first | 5003 later}
// answers no messages (i372, i534 empty; i444 on the first request); POST chat/set_message/ (channel,
// jalvonor, uid) keeps the line in the player's state; POST chat/chat_report_user/ (player_name, uid)
// is acknowledged.
using System.Collections.Generic;

public partial class GameServer
{
	private Reply Chat(string[] s, Dictionary<string, string> form)
	{
		string action = s[1];
		if (action == "get_messages" && s.Length >= 4)
		{
			if (!players.ContainsKey(s[2]))
			{
				return Error("E-3");
			}
			Dictionary<string, object> reply = new Dictionary<string, object>
			{
				{ "i372", new List<object>() },
				{ "i534", new List<object>() },
			};
			if (s[3] == "5002")
			{
				reply["i444"] = 0L;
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
			player.ChatSent.Add(text ?? string.Empty);
			return Success(new Dictionary<string, object>());
		}
		if (action == "chat_report_user")
		{
			return Success(new Dictionary<string, object>());
		}
		return Reply.NotFound();
	}
}
