// Plain stand-in of the game's server: the alliances. The alliances created, joined, left and disbanded
// stay in the server's state (GameServerAlliance, the players' AllianceId and AllianceRank). It answers
//   GET  guild_info/get_list/{uid}/{page}/0         a page of alliances ("i490", last page "i492")
//   POST guild_info/search (guild_name, uid)         the alliances whose name holds the text ("i490")
//   GET  guild_info/get_guild/{uid}/{id}             the alliance ("i486") and its members ("i487"), or "i530"
//   POST guild_manage/create (guild_desc, guild_sigil_id, guild_name, uid, guild_status)
//   POST guild_manage/edit_alliance (guild_desc, guild_sigil_id, uid, guild_status)
//   POST guild_manage/leave, guild_manage/disband (uid)
//   POST guild_manage/kick, guild_manage/appoint (member_name, uid), guild_manage/promote_vp (+ promote)
//   POST guild_manage/message_all (guild_id, message, subject, uid): to each member's inbox (type "8")
//   POST guild_requests/join (guild_id, message, uid), guild_requests/accept|reject (requester_name, uid, tran_id);
//        an application to an alliance that takes members by request reaches its leaders' inboxes (type "7")
//   POST guild_supplies/send_supply (player_name, uid)
// with the flags the client reads ("5002" true, "5003" false), and the alliance settings of the EC reply.
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// An alliance the server keeps; its members carry their rank (1 warlord, 2 warchief, 3 member).
/// </summary>
public class GameServerAlliance
{
	public string Id;
	public string Name;
	public string Description;
	public string Status;
	public int Sigil;
	public readonly List<GameServerPlayer> Members = new List<GameServerPlayer>();
	/// <summary>
	/// Players who asked to join an alliance that takes members by request.
	/// </summary>
	public readonly List<GameServerPlayer> Applicants = new List<GameServerPlayer>();
}

public partial class GameServer
{
	private const string TRUE = "5002";
	private const string FALSE = "5003";

	// The alliance settings of the EC reply.
	private const int ALLIANCE_NAME_MIN_LENGTH = 3;
	private const int ALLIANCE_NAME_MAX_LENGTH = 20;
	private const int ALLIANCE_DESC_MAX_LENGTH = 200;
	private const int ALLIANCE_CREATE_COST = 10;
	private const int ALLIANCE_MAX_MEMBERS = 50;
	private const int ALLIANCE_MAX_VPS = 2;
	private const int ALLIANCE_PAGE_SIZE = 10;

	private readonly Dictionary<string, GameServerAlliance> alliances = new Dictionary<string, GameServerAlliance>();
	private int nextAllianceId = 7001;

	/// <summary>
	/// Registers another player (no device of its own), e.g. a member for an alliance.
	/// </summary>
	public GameServerPlayer AddPlayer(string name, int level)
	{
		lock (gate)
		{
			GameServerPlayer player = new GameServerPlayer { UniqueId = (nextUid++).ToString(), Name = name, Level = level };
			players[player.UniqueId] = player;
			return player;
		}
	}

	/// <summary>
	/// Founds an alliance led by leader, as guild_manage/create does without the cost.
	/// </summary>
	public GameServerAlliance AddAlliance(GameServerPlayer leader, string name, string status)
	{
		lock (gate)
		{
			return NewAlliance(leader, name, string.Empty, status, 0);
		}
	}

	/// <summary>
	/// Puts player in the alliance at rank.
	/// </summary>
	public void AddMember(GameServerAlliance alliance, GameServerPlayer player, int rank)
	{
		lock (gate)
		{
			Enter(alliance, player, rank);
		}
	}

	/// <summary>
	/// The player asks to join the alliance, as guild_requests/join does.
	/// </summary>
	public void AskToJoin(GameServerPlayer player, GameServerAlliance alliance, string message)
	{
		lock (gate)
		{
			JoinAlliance(player, new Dictionary<string, string> { { "guild_id", alliance.Id }, { "message", message } });
		}
	}

	/// <summary>
	/// The alliance with that id, or null.
	/// </summary>
	public GameServerAlliance Alliance(string id)
	{
		lock (gate)
		{
			GameServerAlliance alliance;
			return id != null && alliances.TryGetValue(id, out alliance) ? alliance : null;
		}
	}

	private static void AddAllianceSettings(Dictionary<string, object> reply)
	{
		reply["i478"] = ALLIANCE_NAME_MAX_LENGTH;
		reply["i479"] = ALLIANCE_DESC_MAX_LENGTH;
		reply["i488"] = ALLIANCE_NAME_MIN_LENGTH;
		reply["i489"] = 0;
		reply["i464"] = ALLIANCE_CREATE_COST;
		reply["i465"] = 1;
		reply["i480"] = ALLIANCE_MAX_MEMBERS;
		reply["i531"] = ALLIANCE_MAX_VPS;
		reply["i491"] = ALLIANCE_PAGE_SIZE;
		reply["i515"] = 1;
		// Ranks: warlord, warchief, and the member titles by war points; "i538" supplies a day.
		reply["i521"] = new Dictionary<string, object>
		{
			{ "1", Rank(1, "warlord", 0, 3, 5) },
			{ "2", Rank(2, "warchief", 0, 2, 4) },
			{ "3", Rank(3, "captain", 100, 2, 3) },
			{ "4", Rank(3, "soldier", 0, 1, 2) },
		};
	}

	// A rank's supplies a day: as many to open (i554) as to send (i538).
	private static Dictionary<string, object> Rank(int rank, string title, int minWarPoints, int quality, int supplies)
	{
		return new Dictionary<string, object> { { "i484", rank }, { "i493", title }, { "i494", minWarPoints }, { "i496", quality }, { "i538", supplies }, { "i554", supplies } };
	}

	private Reply Alliances(string[] s, Dictionary<string, string> form)
	{
		string group = s[0];
		string action = s[1];
		if (group == "guild_info" && (action == "get_list" || action == "get_guild") && s.Length >= 4)
		{
			if (!players.ContainsKey(s[2]))
			{
				return Error("E-3");
			}
			return action == "get_list" ? AllianceList(s[3]) : AllianceInfo(s[3]);
		}

		string uid;
		GameServerPlayer player;
		if (!form.TryGetValue("uid", out uid) || !players.TryGetValue(uid, out player))
		{
			return Error("E-3");
		}
		Dictionary<string, object> reply = new Dictionary<string, object>();
		switch (group + "/" + action)
		{
			case "guild_info/search":
				return Success(new Dictionary<string, object> { { "i490", AllianceEntries(SortedAlliances().Where(a => a.Name.ToLowerInvariant().Contains(Field(form, "guild_name").ToLowerInvariant()))) } });
			case "guild_manage/create":
				return CreateAlliance(player, form);
			case "guild_requests/join":
				return JoinAlliance(player, form);
		}

		GameServerAlliance alliance = MyAlliance(player);
		if (alliance == null)
		{
			reply["i525"] = TRUE;
			return Success(reply);
		}
		switch (group + "/" + action)
		{
			case "guild_manage/edit_alliance":
				if (player.AllianceRank != 1)
				{
					reply["i503"] = TRUE;
					return Success(reply);
				}
				alliance.Description = Field(form, "guild_desc");
				alliance.Status = Field(form, "guild_status");
				int.TryParse(Field(form, "guild_sigil_id"), out alliance.Sigil);
				reply["i454"] = alliance.Description;
				reply["i4"] = PlayerBlock(player);
				return Success(reply);
			case "guild_manage/leave":
				// The warlord leaves only as the last member, which disbands the alliance.
				if (player.AllianceRank == 1 && alliance.Members.Count > 1)
				{
					reply["i526"] = TRUE;
					return Success(reply);
				}
				Leave(alliance, player);
				reply["i497"] = TRUE;
				return Success(reply);
			case "guild_manage/disband":
				if (player.AllianceRank != 1)
				{
					reply["i503"] = TRUE;
					return Success(reply);
				}
				foreach (GameServerPlayer member in alliance.Members.ToArray())
				{
					Leave(alliance, member);
				}
				alliances.Remove(alliance.Id);
				reply["i497"] = TRUE;
				return Success(reply);
			case "guild_manage/kick":
			case "guild_manage/promote_vp":
			case "guild_manage/appoint":
				return ChangeMember(alliance, player, action, form);
			case "guild_manage/message_all":
				if (player.AllianceRank != 1 && player.AllianceRank != 2)
				{
					reply["i503"] = TRUE;
					return Success(reply);
				}
				// Each member finds the announcement in their inbox (type "8").
				foreach (GameServerPlayer member in alliance.Members)
				{
					SendMessage(member.UniqueId, player.Name, Field(form, "subject"), Field(form, "message"), "8");
				}
				return Success(reply);
			case "guild_requests/accept":
			case "guild_requests/reject":
				return AnswerJoinRequest(alliance, player, action == "accept", form);
			case "guild_supplies/send_supply":
				return SendSupply(alliance, player, form);
		}
		return Reply.NotFound();
	}

	private Reply AllianceList(string pageText)
	{
		int page;
		int.TryParse(pageText, out page);
		List<GameServerAlliance> sorted = SortedAlliances().ToList();
		int lastPage = sorted.Count == 0 ? 0 : (sorted.Count - 1) / ALLIANCE_PAGE_SIZE;
		return Success(new Dictionary<string, object>
		{
			{ "i490", AllianceEntries(sorted.Skip(page * ALLIANCE_PAGE_SIZE).Take(ALLIANCE_PAGE_SIZE)) },
			{ "i492", lastPage },
		});
	}

	private Reply AllianceInfo(string id)
	{
		GameServerAlliance alliance;
		if (!alliances.TryGetValue(id, out alliance))
		{
			return Success(new Dictionary<string, object> { { "i530", TRUE } });
		}
		Dictionary<string, object> members = new Dictionary<string, object>();
		foreach (GameServerPlayer member in alliance.Members)
		{
			members[member.UniqueId] = new Dictionary<string, object>
			{
				{ "i31", member.Name }, { "i28", member.Level }, { "i3245", member.HonorPoints }, { "i484", member.AllianceRank },
			};
		}
		Dictionary<string, object> info = AllianceEntry(alliance);
		info["i454"] = alliance.Description;
		info["i455"] = 0;
		info["i532"] = alliance.Members.Count(m => m.AllianceRank == 2);
		return Success(new Dictionary<string, object> { { "i486", info }, { "i487", members } });
	}

	private Reply CreateAlliance(GameServerPlayer player, Dictionary<string, string> form)
	{
		Dictionary<string, object> reply = new Dictionary<string, object>();
		string name = Field(form, "guild_name").Trim();
		if (player.AllianceId != null)
		{
			reply["i506"] = TRUE;
			return Success(reply);
		}
		if (player.Gems < ALLIANCE_CREATE_COST)
		{
			// E-45: not enough money.
			return Error("E-45");
		}
		if (name.Length < ALLIANCE_NAME_MIN_LENGTH || name.Length > ALLIANCE_NAME_MAX_LENGTH)
		{
			reply["i466"] = TRUE;
			return Success(reply);
		}
		if (alliances.Values.Any(a => a.Name.ToLowerInvariant() == name.ToLowerInvariant()))
		{
			reply["i483"] = TRUE;
			return Success(reply);
		}
		int sigil;
		int.TryParse(Field(form, "guild_sigil_id"), out sigil);
		player.Gems -= ALLIANCE_CREATE_COST;
		GameServerAlliance alliance = NewAlliance(player, name, Field(form, "guild_desc"), Field(form, "guild_status"), sigil);
		reply["i452"] = alliance.Name;
		reply["i4"] = PlayerBlock(player);
		return Success(reply);
	}

	private Reply JoinAlliance(GameServerPlayer player, Dictionary<string, string> form)
	{
		Dictionary<string, object> reply = new Dictionary<string, object>();
		GameServerAlliance alliance;
		if (player.AllianceId != null)
		{
			reply["i506"] = TRUE;
		}
		else if (!alliances.TryGetValue(Field(form, "guild_id"), out alliance))
		{
			reply["i497"] = FALSE;
		}
		else if (alliance.Members.Count >= ALLIANCE_MAX_MEMBERS)
		{
			reply["i517"] = TRUE;
		}
		else if (alliance.Applicants.Contains(player))
		{
			reply["i524"] = TRUE;
		}
		else if (alliance.Status == "3")
		{
			reply["i503"] = TRUE;
		}
		else if (alliance.Status == "1")
		{
			Enter(alliance, player, 3);
			reply["i498"] = TRUE;
		}
		else
		{
			alliance.Applicants.Add(player);
			// The warlord and the warchiefs find the application in their inbox (type "7").
			foreach (GameServerPlayer leader in alliance.Members.Where(m => m.AllianceRank == 1 || m.AllianceRank == 2))
			{
				leader.Messages[(nextMessageId++).ToString("D10")] = new Dictionary<string, object>
				{
					{ "i31", player.Name }, { "i435", "7" }, { "i433", string.Empty }, { "i431", Field(form, "message") },
					{ "i430", Now().ToString() }, { "i28", player.Level }, { "i3245", player.HonorPoints },
				};
			}
			reply["i522"] = TRUE;
		}
		return Success(reply);
	}

	// Accept or reject an application: warlords and warchiefs only. "i55" gives back the client's
	// transaction id.
	private Reply AnswerJoinRequest(GameServerAlliance alliance, GameServerPlayer player, bool accept, Dictionary<string, string> form)
	{
		Dictionary<string, object> reply = new Dictionary<string, object>();
		int transaction;
		int.TryParse(Field(form, "tran_id"), out transaction);
		reply["i55"] = transaction;
		GameServerPlayer requester = alliance.Applicants.FirstOrDefault(p => p.Name == Field(form, "requester_name"));
		if (player.AllianceRank != 1 && player.AllianceRank != 2)
		{
			reply["i503"] = TRUE;
		}
		else if (requester == null)
		{
			reply["i523"] = TRUE;
		}
		else if (requester.AllianceId != null)
		{
			alliance.Applicants.Remove(requester);
			reply["i506"] = TRUE;
		}
		else if (accept && alliance.Members.Count >= ALLIANCE_MAX_MEMBERS)
		{
			reply["i517"] = TRUE;
		}
		else
		{
			alliance.Applicants.Remove(requester);
			if (accept)
			{
				Enter(alliance, requester, 3);
			}
			reply["i497"] = TRUE;
		}
		return Success(reply);
	}

	// Kick, promote or demote (promote "5002" / "5003"), appoint a new warlord. The warlord may do
	// all; a warchief may kick plain members.
	private Reply ChangeMember(GameServerAlliance alliance, GameServerPlayer player, string action, Dictionary<string, string> form)
	{
		Dictionary<string, object> reply = new Dictionary<string, object>();
		GameServerPlayer member = alliance.Members.FirstOrDefault(p => p.Name == Field(form, "member_name"));
		bool allowed = player.AllianceRank == 1 || (action == "kick" && player.AllianceRank == 2 && (member == null || member.AllianceRank == 3));
		if (!allowed)
		{
			reply["i503"] = TRUE;
		}
		else if (member == null)
		{
			reply["i499"] = TRUE;
		}
		else if (member == player)
		{
			reply[action == "kick" ? "i527" : "i503"] = TRUE;
		}
		else if (action == "kick")
		{
			Leave(alliance, member);
		}
		else if (action == "appoint")
		{
			member.AllianceRank = 1;
			player.AllianceRank = 3;
			reply["i497"] = TRUE;
		}
		else if (Field(form, "promote") == TRUE)
		{
			if (member.AllianceRank == 2)
			{
				reply["i528"] = TRUE;
			}
			else if (alliance.Members.Count(m => m.AllianceRank == 2) >= ALLIANCE_MAX_VPS)
			{
				reply["i533"] = TRUE;
			}
			else
			{
				member.AllianceRank = 2;
				reply["i497"] = TRUE;
			}
		}
		else if (member.AllianceRank != 2)
		{
			reply["i529"] = TRUE;
		}
		else
		{
			member.AllianceRank = 3;
			reply["i497"] = TRUE;
		}
		return Success(reply);
	}

	// A supply crate a day to each member, up to the sender's rank limit ("i538").
	private Reply SendSupply(GameServerAlliance alliance, GameServerPlayer player, Dictionary<string, string> form)
	{
		Dictionary<string, object> reply = new Dictionary<string, object>();
		GameServerPlayer receiver = alliance.Members.FirstOrDefault(p => p.Name == Field(form, "player_name"));
		if (receiver == null || receiver == player)
		{
			reply["i499"] = TRUE;
		}
		else if (player.SuppliesSent >= SupplyLimit(player))
		{
			reply["i544"] = TRUE;
		}
		else if (player.SuppliedTo.Contains(receiver.Name))
		{
			reply["i545"] = TRUE;
		}
		else
		{
			player.SuppliesSent++;
			player.SuppliedTo.Add(receiver.Name);
			receiver.SuppliesReceived++;
			receiver.Supplies.Add(GiftBlock(player.Name, "1", alliance.Id));
			reply["i4"] = PlayerBlock(player);
		}
		return Success(reply);
	}

	private static int SupplyLimit(GameServerPlayer player)
	{
		switch (player.AllianceRank)
		{
			case 1: return 5;
			case 2: return 4;
			default: return player.HonorPoints >= 100 ? 3 : 2;
		}
	}

	private GameServerAlliance NewAlliance(GameServerPlayer leader, string name, string description, string status, int sigil)
	{
		GameServerAlliance alliance = new GameServerAlliance
		{
			Id = (nextAllianceId++).ToString(),
			Name = name,
			Description = description,
			Status = string.IsNullOrEmpty(status) ? "1" : status,
			Sigil = sigil,
		};
		alliances[alliance.Id] = alliance;
		Enter(alliance, leader, 1);
		return alliance;
	}

	private static void Enter(GameServerAlliance alliance, GameServerPlayer player, int rank)
	{
		alliance.Applicants.Remove(player);
		alliance.Members.Add(player);
		player.AllianceId = alliance.Id;
		player.AllianceRank = rank;
	}

	// The last member to leave takes the alliance with them.
	private void Leave(GameServerAlliance alliance, GameServerPlayer player)
	{
		alliance.Members.Remove(player);
		player.AllianceId = null;
		player.AllianceRank = 0;
		if (alliance.Members.Count == 0)
		{
			alliances.Remove(alliance.Id);
		}
	}

	private GameServerAlliance MyAlliance(GameServerPlayer player)
	{
		GameServerAlliance alliance;
		return player.AllianceId != null && alliances.TryGetValue(player.AllianceId, out alliance) ? alliance : null;
	}

	private IEnumerable<GameServerAlliance> SortedAlliances()
	{
		return alliances.Values.OrderByDescending(a => a.Members.Sum(m => m.HonorPoints)).ThenBy(a => int.Parse(a.Id));
	}

	private static Dictionary<string, object> AllianceEntries(IEnumerable<GameServerAlliance> list)
	{
		Dictionary<string, object> entries = new Dictionary<string, object>();
		foreach (GameServerAlliance alliance in list)
		{
			entries[alliance.Id] = AllianceEntry(alliance);
		}
		return entries;
	}

	private static Dictionary<string, object> AllianceEntry(GameServerAlliance alliance)
	{
		GameServerPlayer leader = alliance.Members.FirstOrDefault(m => m.AllianceRank == 1);
		return new Dictionary<string, object>
		{
			{ "i451", alliance.Id },
			{ "i452", alliance.Name },
			{ "i458", leader != null ? leader.Name : string.Empty },
			{ "i3295", alliance.Status },
			{ "i456", alliance.Members.Count },
			{ "i3298", alliance.Members.Sum(m => m.HonorPoints) },
			{ "i3457", alliance.Sigil },
		};
	}

	// The player block with the alliance keys cData and mPlayer read. A player without an alliance
	// gets no id and name: mPlayer (the EC's block) would keep a "5010" as the id of an alliance.
	private Dictionary<string, object> PlayerBlock(GameServerPlayer player)
	{
		Dictionary<string, object> block = player.ToDictionary();
		GameServerAlliance alliance = MyAlliance(player);
		if (alliance != null)
		{
			block["i451"] = alliance.Id;
			block["i452"] = alliance.Name;
		}
		block["i484"] = player.AllianceRank;
		block["i3457"] = alliance != null ? alliance.Sigil : 0;
		block["i549"] = player.SuppliesSent;
		return block;
	}

	private static string Field(Dictionary<string, string> form, string name)
	{
		string value;
		return form.TryGetValue(name, out value) && value != null ? value : string.Empty;
	}
}
