/*
 * Requests event leaderboard data from the server, using a path built from a fixed prefix and the
 * game's unique id. On success, two sub-dictionaries of the response are stored on
 * cEventLeaderboard, which then loads the current event.
 */
using UnityEngine;
using System.Collections.Generic;

public class cEventLeaderboardServer : Singleton<cEventLeaderboardServer> {
	const string GET_EVENT_LEADERBOARDS_URL_STRING = "lb/f/";
	/// <summary>
	/// The loader is shown here and hidden on success; on a failure cServer.Close hides it.
	/// </summary>
	public void GetEventLeaderboard ()
	{
		Singleton<SNSLoader>.Instance.Show (false);
		string urlString = GET_EVENT_LEADERBOARDS_URL_STRING+Singleton<cData>.Instance.GameData.UniqueId;
		Singleton<cServer>.Instance.SendGetRequest(urlString, GetEventLeaderboardSuccess, GetEventLeaderboardFailure, kServer.REQUEST_TYPE.None,false);	
	}
	
	public void GetEventLeaderboardSuccess (Dictionary<string,object>responseDict)
	{
		// Both dictionaries are stored before LoadEvent runs, because LoadEvent reads them.
		Singleton<cEventLeaderboard>.Instance.responseDict = GenericHelper.GetDictionary("i322",responseDict);
		Singleton<cEventLeaderboard>.Instance.userQualifiedEventDict = GenericHelper.GetDictionary("i3378",responseDict);
		Singleton<cEventLeaderboard>.Instance.LoadEvent();
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	public void GetEventLeaderboardFailure ()
	{
	}
}
