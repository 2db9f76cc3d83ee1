// Plain stand-in of the game's server: the store-update keys of the EC reply. When the app version the
// client sends is below RequiredAppVersion, the update is mandatory (i36 "5002"); below LatestAppVersion,
// it is offered (i37 "5002"). i53 is the store address the update opens (here, on this server). Both versions are unset (no
// update) unless a test sets them.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	public string RequiredAppVersion;
	public string LatestAppVersion;

	private void AppUpdate(Dictionary<string, object> reply, string appVersion)
	{
		reply["i36"] = Older(appVersion, RequiredAppVersion) ? "5002" : "5003";
		reply["i37"] = Older(appVersion, LatestAppVersion) ? "5002" : "5003";
		reply["i53"] = Url + "store";
	}

	private static bool Older(string version, string than)
	{
		Version given, other;
		return than != null && Version.TryParse(version, out given) && Version.TryParse(than, out other) && given < other;
	}
}
