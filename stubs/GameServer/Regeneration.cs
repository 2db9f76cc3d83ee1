// Plain stand-in of the game's server: energy and stamina come back with time. Below its cap, a point comes
// back for each EnergyRegenSeconds (StaminaRegenSeconds) since the period began, up to the cap; at the cap
// the period begins anew. Every player's points are brought up to now before a request is answered, so each
// answer reads and spends them as they stand. The EC reply and the poll carry the seconds per point (i127
// energy, i125 stamina) and the seconds to the next point (i260, i259; -1 at the cap: no point to come).
using System;
using System.Collections.Generic;

public partial class GameServer
{
	public int EnergyRegenSeconds = 300;
	public int StaminaRegenSeconds = 180;

	private void Regenerate(GameServerPlayer player)
	{
		Regenerate(ref player.Energy, player.EnergyCap, ref player.EnergySince, EnergyRegenSeconds);
		Regenerate(ref player.Stamina, player.StaminaCap, ref player.StaminaSince, StaminaRegenSeconds);
	}

	// Brings the points up to now; answers the seconds to the next point, -1 at the cap.
	private static int Regenerate(ref int points, int cap, ref int since, int seconds)
	{
		int now = Now();
		if (points >= cap || seconds <= 0)
		{
			since = now;
			return -1;
		}
		int gained = (now - since) / seconds;
		points = Math.Min(cap, points + gained);
		since = points < cap ? since + gained * seconds : now;
		return points < cap ? since + seconds - now : -1;
	}

	private void AddRegeneration(Dictionary<string, object> reply, GameServerPlayer player)
	{
		reply["i127"] = EnergyRegenSeconds;
		reply["i125"] = StaminaRegenSeconds;
		reply["i260"] = Regenerate(ref player.Energy, player.EnergyCap, ref player.EnergySince, EnergyRegenSeconds);
		reply["i259"] = Regenerate(ref player.Stamina, player.StaminaCap, ref player.StaminaSince, StaminaRegenSeconds);
	}
}
