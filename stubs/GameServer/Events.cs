// Plain stand-in of the game's server: the live-ops events. The events this server runs are carried in the EC
// reply (i3355, their start and end as seconds from the reply, i5011 and i5012, with their prize tables i3369)
// and the event leaderboards in lb/f (i322 under each event id, the players' scores sorted, and the events the
// player qualified for, i3378). A finished event's reward waits in the player's EventRewards (i3375, carried in EC
// and in each poll); GET claim_reward/f2/{uid}/{eventId} pays it (gems, i3373 and i4) and drops it.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private readonly Dictionary<string, Dictionary<string, object>> liveOpsEvents = new Dictionary<string, Dictionary<string, object>>();

	private struct EventLeaderboard
	{
		public string EventId;
		public List<object> Rows;
	}

	/// <summary>
	/// Runs an event from start to end (seconds since 1970), with its title and a top prize of gems for ranks 1 to 3.
	/// </summary>
	public void AddEvent(string eventId, string title, int startTime, int endTime, int prizeGems)
	{
		lock (gate)
		{
			Dictionary<string, object> prize = new Dictionary<string, object> { { "i727", 2 }, { "i67", prizeGems } };
			liveOpsEvents[eventId] = new Dictionary<string, object>
			{
				{ "i5011", startTime },
				{ "i5012", endTime },
				{ "i3434", new Dictionary<string, object> { { "lang_english", title } } },
				{ "i3435", new Dictionary<string, object> { { "lang_english", title } } },
				{ "i3362", "https://events.example/" + eventId },
				{ "i3356", eventId + "_hud" },
				{ "i3357", eventId + "_title" },
				{ "i3358", eventId + "_banner" },
				{ "i3359", eventId + "_heading" },
				{ "i3360", eventId + "_score" },
				{ "i3369", new Dictionary<string, object>
					{
						{ "i3368", new List<object> { prize } },
						{ "i3375", new Dictionary<string, object>
							{
								{ "1", new Dictionary<string, object> { { "i3366", 1 }, { "i3367", 3 }, { "i3370", prize }, { "i3371", prize }, { "i3372", prize } } },
							}
						},
					}
				},
			};
		}
	}

	// The events this server runs (EC i3355), the times counted from now.
	private Dictionary<string, object> LiveOpsEvents()
	{
		int now = Now();
		Dictionary<string, object> events = new Dictionary<string, object>();
		foreach (KeyValuePair<string, Dictionary<string, object>> e in liveOpsEvents)
		{
			Dictionary<string, object> counted = new Dictionary<string, object>(e.Value);
			counted["i5011"] = (int)e.Value["i5011"] - now;
			counted["i5012"] = (int)e.Value["i5012"] - now;
			events[e.Key] = counted;
		}
		return events;
	}

	// The events the player has a score in (i3378): event id to its score and rank.
	private Dictionary<string, object> QualifiedEvents(GameServerPlayer player)
	{
		return player.EventScores.ToDictionary(e => e.Key, e => (object)new Dictionary<string, object>
		{
			{ "i3379", e.Value },
			{ "i3376", 1 + players.Values.Count(p => p.EventScores.ContainsKey(e.Key) && p.EventScores[e.Key] > e.Value) },
		});
	}

	// Each running event's rows: the players with a score in it, best first.
	private IEnumerable<EventLeaderboard> EventLeaderboards(GameServerPlayer player)
	{
		foreach (string eventId in liveOpsEvents.Keys)
		{
			List<GameServerPlayer> scored = players.Values.Where(p => p.EventScores.ContainsKey(eventId)).OrderByDescending(p => p.EventScores[eventId]).ToList();
			List<object> rows = new List<object>();
			for (int i = 0; i < scored.Count; i++)
			{
				rows.Add(new Dictionary<string, object>
				{
					{ "i31", scored[i].Name },
					{ "i28", scored[i].Level },
					{ "i3471", i + 1 },
					{ "i3379", scored[i].EventScores[eventId] },
					{ "i452", string.Empty },
				});
			}
			yield return new EventLeaderboard { EventId = eventId, Rows = rows };
		}
	}

	// The rewards the player may claim (i3375): event id to the rank and the event's name.
	private static Dictionary<string, object> EventRewards(GameServerPlayer player)
	{
		return player.EventRewards.ToDictionary(e => e.Key, e => e.Value);
	}

	/// <summary>
	/// A finished event's reward for the player: the rank reached and the gems it pays.
	/// </summary>
	public void AddEventReward(string uid, string eventId, string title, int rank, int gems)
	{
		lock (gate)
		{
			players[uid].EventRewards[eventId] = new Dictionary<string, object>
			{
				{ "i3376", rank },
				{ "i3434", new Dictionary<string, object> { { "lang_english", title } } },
				{ "i3356", eventId + "_hud" },
				{ "i3357", eventId + "_title" },
				{ "i17", gems },
			};
		}
	}

	private Reply ClaimEventReward(string[] s)
	{
		GameServerPlayer player;
		if (!players.TryGetValue(s[2], out player))
		{
			return Error("E-3");
		}
		object pending;
		if (!player.EventRewards.TryGetValue(s[3], out pending))
		{
			return Error("E-4");
		}
		int gems = (int)((Dictionary<string, object>)pending)["i17"];
		player.Gems += gems;
		player.EventRewards.Remove(s[3]);
		return Success(new Dictionary<string, object>
		{
			{ "i3373", new Dictionary<string, object> { { "i17", gems } } },
			{ "i4", player.ToDictionary() },
		});
	}
}
