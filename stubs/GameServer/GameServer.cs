// Plain stand-in of the game's server (not the server itself): an HttpListener on 127.0.0.1, on a free
// port, that answers the requests the client sends with the JSON object each callback reads, followed by
// the signature suffix the client checks ("…}signature=<md5 of the text up to the marker + key>").
// The answers are computed from the request and a small in-memory state per player (GameServerPlayer).
// Each request group is answered in its own file (RegisterDevice.cs, EstablishConnection.cs, Poll.cs,
// Chat.cs, ErrorLog.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public partial class GameServer : IDisposable
{
	private const string SIGNATURE_MARKER = "signature=";
	private const string DEVICE_ID_PARAMETER = "i3308";
	private const string SESSION_ID_PARAMETER = "i3312";

	private readonly string securityKey;
	private readonly object gate = new object();
	private readonly List<string> requests = new List<string>();
	private readonly Dictionary<string, GameServerPlayer> players = new Dictionary<string, GameServerPlayer>();
	private HttpListener listener;
	private Thread thread;
	private int nextUid = 100001;

	/// <summary>
	/// securityKey is the key the client signs with (kServer.SERVER_SECURITY_KEY).
	/// </summary>
	public GameServer(string securityKey)
	{
		this.securityKey = securityKey ?? string.Empty;
	}

	/// <summary>
	/// The base address the client's server setting points at, e.g. "http://127.0.0.1:40123/".
	/// </summary>
	public string Url { get; private set; }

	/// <summary>
	/// Each request answered, oldest first, as "GET rd/f/5001" (path without the added parameters).
	/// </summary>
	public IList<string> Requests
	{
		get { lock (gate) return requests.ToArray(); }
	}

	/// <summary>
	/// Listens on 127.0.0.1 at a free port and answers on a thread of its own.
	/// </summary>
	public void Start()
	{
		for (int attempt = 0; listener == null; attempt++)
		{
			int port = FreePort();
			HttpListener candidate = new HttpListener();
			candidate.Prefixes.Add("http://127.0.0.1:" + port + "/");
			try
			{
				candidate.Start();
				listener = candidate;
				Url = "http://127.0.0.1:" + port + "/";
			}
			catch (HttpListenerException)
			{
				candidate.Close();
				if (attempt >= 10) throw;
			}
		}
		thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
		thread.Start();
	}

	public void Dispose()
	{
		if (listener == null) return;
		try { listener.Close(); } catch (ObjectDisposedException) { }
		listener = null;
	}

	/// <summary>
	/// The player registered under uid, or null.
	/// </summary>
	public GameServerPlayer Player(string uid)
	{
		lock (gate)
		{
			GameServerPlayer player;
			return uid != null && players.TryGetValue(uid, out player) ? player : null;
		}
	}

	private static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	private void Serve()
	{
		HttpListener current = listener;
		while (current != null && current.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = current.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				Answer(context);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("GameServer: " + e);
				try { context.Response.StatusCode = 500; context.Response.Close(); } catch (Exception) { }
			}
		}
	}

	private void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		string body = string.Empty;
		if (request.HasEntityBody)
		{
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}
		}

		string rawUrl = request.RawUrl ?? "/";
		string relative = rawUrl.TrimStart('/');
		int queryStart = relative.IndexOf('?');
		string path = queryStart < 0 ? relative : relative.Substring(0, queryStart);
		string[] segments = path.Split('/');
		for (int i = 0; i < segments.Length; i++)
		{
			segments[i] = Uri.UnescapeDataString(segments[i]);
		}

		lock (gate)
		{
			requests.Add(request.HttpMethod + " " + path);
		}

		Reply reply;
		string group = segments[0];
		if (group == ErrorLogPath)
		{
			reply = ErrorLog(body);
		}
		else if (group == DownloadPath)
		{
			reply = Download(segments);
		}
		else if (!SignatureMatches(relative, body))
		{
			// E-166: the request's hash does not match.
			reply = Error("E-166");
		}
		else
		{
			lock (gate)
			{
				reply = Route(segments, Form(body), Parameter(relative, DEVICE_ID_PARAMETER), body);
			}
		}

		byte[] bytes = Encoding.UTF8.GetBytes(reply.Text);
		context.Response.StatusCode = reply.Status;
		context.Response.ContentType = reply.ContentType;
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	private Reply Route(string[] s, Dictionary<string, string> form, string deviceId, string body)
	{
		// Energy and stamina come back with time (Regeneration.cs) before the request reads or spends them.
		foreach (GameServerPlayer player in players.Values)
		{
			Regenerate(player);
		}
		Reply failed;
		if (FailedReply(s, out failed))
		{
			return failed;
		}
		if (s.Length >= 3 && s[0] == "rd" && s[1] == "f")
		{
			return RegisterDevice(s[2]);
		}
		if (s.Length >= 8 && s[0] == "ec" && s[1] == "f")
		{
			return EstablishConnection(s);
		}
		if (s.Length >= 3 && s[0] == "pl" && s[1] == "f")
		{
			return Poll(s);
		}
		if (s.Length >= 3 && s[0] == "rn" && s[1] == "f")
		{
			return RegisterName(form);
		}
		if (s.Length >= 4 && s[0] == "pm" && s[1] == "clear")
		{
			return ClearMessages(s);
		}
		if (s.Length >= 2 && s[0] == "chat")
		{
			return Chat(s, form);
		}
		if (s.Length >= 3 && s[1] == "f" && (s[0] == "dbpc103" || s[0] == "dbsc103" || s[0] == "cnc103" || s[0] == "revive_crop"))
		{
			return Farming(s[0], form);
		}
		if (s.Length >= 3 && ((s[0] == "hero_summon" && (s[1] == "summon_tier" || s[1] == "summon_daily")) || (s[0] == "altar_of_heroes" && s[1] == "assign_champion") || (s[0] == "hero_evolution" && s[1] == "evolve") || (s[0] == "hero_enhancement" && s[1] == "enhance")))
		{
			return Heroes(s, body);
		}
		if (s.Length >= 3 && s[0] == "gu" && s[1] == "f")
		{
			return RecoverAccount(s[2], form);
		}
		if (s.Length >= 4 && s[0] == "recover_email" && s[1] == "f")
		{
			return EmailPin(s[3]);
		}
		if (s.Length >= 5 && s[0] == "register_email" && s[1] == "f")
		{
			return RegisterEmail(s);
		}
		if (s.Length >= 7 && s[0] == "sq" && s[1] == "f")
		{
			return SaveGoal(s);
		}
		if (s.Length >= 11 && s[0] == "dp" && s[1] == "f")
		{
			return Purchase(s);
		}
		if (s.Length >= 5 && s[0] == "cp" && s[1] == "f")
		{
			return CollectIncome(s);
		}
		if (s.Length >= 7 && s[0] == "ugi" && s[1] == "f")
		{
			return UpgradeItem(s);
		}
		if (s.Length >= 7 && s[0] == "ds" && s[1] == "f")
		{
			return SellObject(s);
		}
		if (s.Length >= 5 && s[0] == "si" && s[1] == "f")
		{
			return StoreObject(s);
		}
		if (s.Length >= 10 && s[0] == "ui" && s[1] == "f")
		{
			return RestoreObject(s);
		}
		if (s.Length >= 3 && s[0] == "eib" && s[1] == "f")
		{
			return EditObjects(s, body);
		}
		if (s.Length >= 2 && s[0] == "gi" && s[1] == "f")
		{
			return PlayerInventory(form);
		}
		if (s.Length >= 3 && s[0] == "lu" && s[1] == "f")
		{
			return LevelUp(s);
		}
		if (s.Length >= 8 && s[0] == "sk" && s[1] == "f")
		{
			return AssignSkillPoints(s);
		}
		if (s.Length >= 3 && s[0] == "sr" && s[1] == "f")
		{
			return ReallocateSkillPoints(s);
		}
		if (s.Length >= 6 && s[0] == "job" && s[1] == "do_job")
		{
			return PerformQuest(s);
		}
		if (s.Length >= 5 && s[0] == "gr" && s[1] == "f" && s[4] == "5002")
		{
			return TutorialRaidList(s);
		}
		if (s.Length >= 5 && s[0] == "gr" && s[1] == "f")
		{
			return RaidList(s);
		}
		if (s.Length >= 2 && (s[0] == "battle" || s[0] == "battle_tutorial") && s[1] == "perform_battle")
		{
			return PerformBattle(form);
		}
		if (s.Length >= 5 && s[0] == "battle" && s[1] == "submit_battle")
		{
			return SubmitBattle(s);
		}
		if (s.Length >= 2 && s[0] == "dap" && s[1] == "f")
		{
			return InAppPurchase(form);
		}
		if (s.Length >= 4 && s[0] == "lc" && s[1] == "f")
		{
			return Laundering(s);
		}
		if (s.Length >= 4 && s[0] == "bank" && (s[1] == "deposit" || s[1] == "withdraw"))
		{
			return Vault(s);
		}
		if (s.Length >= 5 && s[0] == "dph" && s[1] == "f")
		{
			return PurchaseVipHero(s);
		}
		if (s.Length >= 2 && (s[0] == "guild_info" || s[0] == "guild_manage" || s[0] == "guild_requests" || (s[0] == "guild_supplies" && s[1] == "send_supply")))
		{
			return Alliances(s, form);
		}
		if (s.Length >= 3 && s[0] == "lb" && s[1] == "f")
		{
			return Leaderboards(s);
		}
		if (s.Length >= 4 && s[0] == "claim_reward" && s[1] == "f")
		{
			return ClaimLeagueReward(s);
		}
		if (s.Length >= 4 && s[0] == "claim_reward" && s[1] == "f2")
		{
			return ClaimEventReward(s);
		}
		if (s.Length >= 2 && s[0] == "pm")
		{
			return Inbox(s, form);
		}
		if (s.Length >= 2 && s[0] == "guild_supplies")
		{
			return GuildSupplies(s, form);
		}
		if (s.Length >= 4 && s[0] == "altar_of_heroes" && s[1] == "hero_buyer")
		{
			return BuyHero(s);
		}
		if (s.Length >= 2 && s[0] == "opponent" && s[1] == "opponent_champions")
		{
			return OpponentChampions(form);
		}
		return Reply.NotFound();
	}

	#region Signatures

	// The client signs "path?i3308=..&i3312=..&signature=" followed by the body and the key.
	private bool SignatureMatches(string relative, string body)
	{
		int marker = relative.LastIndexOf(SIGNATURE_MARKER, StringComparison.Ordinal);
		if (marker < 0)
		{
			return false;
		}
		int end = marker + SIGNATURE_MARKER.Length;
		string given = Uri.UnescapeDataString(relative.Substring(end));
		string signed = relative.Substring(0, end);
		return given == Hash(signed + body + securityKey)
			|| given == Hash(Uri.UnescapeDataString(signed) + body + securityKey);
	}

	private static string Parameter(string relative, string name)
	{
		int queryStart = relative.IndexOf('?');
		if (queryStart < 0) return null;
		foreach (string pair in relative.Substring(queryStart + 1).Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0 && pair.Substring(0, eq) == name)
			{
				return Uri.UnescapeDataString(pair.Substring(eq + 1));
			}
		}
		return null;
	}

	private static Dictionary<string, string> Form(string body)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(body) || body.TrimStart().StartsWith("[") || body.TrimStart().StartsWith("{"))
		{
			return form;
		}
		foreach (string pair in body.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq <= 0) continue;
			form[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
		}
		return form;
	}

	private static string Hash(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
			{
				hex.Append(b.ToString("x2"));
			}
			return hex.ToString();
		}
	}

	#endregion

	#region Replies

	/// <summary>
	/// A success reply: the keys given, with "i8":"5005", signed.
	/// </summary>
	private Reply Success(Dictionary<string, object> keys)
	{
		keys["i8"] = "5005";
		return Signed(keys);
	}

	/// <summary>
	/// A failed reply with the error code in "s2" (E-3 user not found, E-166 hash, E-239 device, ...).
	/// </summary>
	private Reply Error(string code)
	{
		return Signed(new Dictionary<string, object> { { "i8", "5004" }, { "s2", code } });
	}

	private Reply Signed(Dictionary<string, object> keys)
	{
		string text = JsonSerializer.Serialize(keys) + SIGNATURE_MARKER;
		return new Reply(200, "text/plain; charset=utf-8", text + Hash(text + securityKey));
	}

	private struct Reply
	{
		public readonly int Status;
		public readonly string ContentType;
		public readonly string Text;

		public Reply(int status, string contentType, string text)
		{
			Status = status;
			ContentType = contentType;
			Text = text;
		}

		public static Reply NotFound()
		{
			return new Reply(404, "text/plain", "not found");
		}
	}

	#endregion
}
