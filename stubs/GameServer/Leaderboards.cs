// Plain stand-in of the game's server: the leaderboards. GET lb/f/{uid} answers the lists (i322) built from
// the players this server knows: the championship group of the player (i811, same tournament league and
// group), league stars (i812), top players by honour points (i810), the alliances by their members' honour
// (i814, each as the alliance lists give it), the winners the
// last tournament paid (i813), the player's first pending league reward (i3470) and the events the player qualified for
// (i3378). GET claim_reward/f/{uid}/{tournamentId} pays the pending league reward (gems and league stars)
// and answers the player block (i4), which tells whether the player was in the last tournament (i3472).
// The EC reply and the poll carry the championship (i3469).
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private readonly List<object> previousWinners = new List<object>();
	private string previousTournament;

	private Reply Leaderboards(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}

		List<GameServerPlayer> all = players.Values.ToList();
		List<object> group = all
			.Where(p => p.TournamentLeague != "5010" && p.TournamentLeague == player.TournamentLeague && p.TournamentGroup == player.TournamentGroup)
			.OrderByDescending(p => p.HonourPoints)
			.Select(LeaderboardRow).ToList();
		Dictionary<string, object> lists = new Dictionary<string, object>
		{
			{ "i811", group },
			{ "i812", all.OrderByDescending(p => p.LeagueStars).Select(LeaderboardRow).ToList() },
			{ "i810", all.OrderByDescending(p => p.HonourPoints).Select(LeaderboardRow).ToList() },
			{ "i814", alliances.Values.Select(AllianceEntry).OrderByDescending(a => (int)a["i3298"]).ToList<object>() },
			{ "i813", previousWinners },
		};
		Dictionary<string, object> reply = new Dictionary<string, object>
		{
			{ "i322", lists },
			{ "i3378", QualifiedEvents(player) },
		};
		foreach (EventLeaderboard board in EventLeaderboards(player))
		{
			lists[board.EventId] = board.Rows;
		}
		if (player.LeagueRewards.Count > 0)
		{
			KeyValuePair<string, object> first = player.LeagueRewards.First();
			reply["i3470"] = new Dictionary<string, object> { { first.Key, first.Value } };
		}
		return Success(reply);
	}

	/// <summary>
	/// The championship every group plays: it starts with this server and lasts a week.
	/// </summary>
	public const int TournamentSeconds = 7 * 24 * 3600;
	private readonly int tournamentStart = Now();

	// The tournament block (i3469) of the EC reply and the poll: the championship's times and the size of
	// the player's group (the players of its tournament league and group).
	private Dictionary<string, object> Tournament(GameServerPlayer player)
	{
		int left = Math.Max(0, tournamentStart + TournamentSeconds - Now());
		return new Dictionary<string, object>
		{
			{ "i5011", tournamentStart },
			{ "i5013", TournamentSeconds },
			{ "i5015", players.Values.Count(p => p.TournamentLeague != "5010" && p.TournamentLeague == player.TournamentLeague && p.TournamentGroup == player.TournamentGroup) },
			{ "i5016", TournamentSeconds },
			{ "i3473", left },
			{ "i3474", 0 },
		};
	}

	private static object LeaderboardRow(GameServerPlayer p)
	{
		return new Dictionary<string, object>
		{
			{ "i31", p.Name },
			{ "i28", p.Level },
			{ "i3245", p.HonourPoints },
			{ "i3464", p.LeagueStars },
			{ "i3461", p.League },
			{ "i3462", p.TournamentLeague },
			{ "i3463", p.TournamentGroup },
			{ "i452", string.Empty },
		};
	}

	private Reply ClaimLeagueReward(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		object pending;
		if (!player.LeagueRewards.TryGetValue(s[3], out pending))
		{
			// E-4: nothing to claim under this tournament id.
			return Error("E-4");
		}
		Dictionary<string, object> resources = (Dictionary<string, object>)((Dictionary<string, object>)pending)["i3453"];
		player.Gems += (int)resources["i333"];
		player.LeagueStars += (int)resources["i3468"];
		player.LeagueRewards.Remove(s[3]);
		return Success(new Dictionary<string, object> { { "i4", player.ToDictionary() } });
	}

	/// <summary>
	/// A pending league reward for the player: the tournament id, the position won, the gems and stars. The
	/// player was in the last tournament and is among its winners from then on; a reward of another
	/// tournament makes that one the last, with its own winners.
	/// </summary>
	public void AddLeagueReward(string uid, string tournamentId, int position, int gems, int stars)
	{
		lock (gate)
		{
			if (tournamentId != previousTournament)
			{
				previousTournament = tournamentId;
				previousWinners.Clear();
				foreach (GameServerPlayer p in players.Values) p.InPreviousTournament = false;
			}
			GameServerPlayer player = players[uid];
			player.InPreviousTournament = true;
			Dictionary<string, object> reward = new Dictionary<string, object>
			{
				{ "i3471", position },
				{ "i3453", new Dictionary<string, object> { { "i333", gems }, { "i3468", stars } } },
			};
			player.LeagueRewards[tournamentId] = reward;
			Dictionary<string, object> winner = (Dictionary<string, object>)LeaderboardRow(player);
			foreach (KeyValuePair<string, object> entry in reward)
			{
				winner[entry.Key] = entry.Value;
			}
			previousWinners.Add(winner);
		}
	}

	/// <summary>
	/// Registers another player, as RD would, so that lists, messages and gifts have someone else in them.
	/// </summary>
	public GameServerPlayer AddPlayer(string name)
	{
		lock (gate)
		{
			string uid = (nextUid++).ToString();
			GameServerPlayer player = new GameServerPlayer { UniqueId = uid, DeviceId = "other-" + uid, Name = name };
			players[uid] = player;
			return player;
		}
	}
}
