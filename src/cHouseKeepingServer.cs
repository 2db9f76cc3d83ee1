/*
 * Builds the housekeeping request as a POST field dictionary holding the player's unique id under
 * "uid". It passes that dictionary, together with a relative path, to ExecuteRequest.
 */
using UnityEngine;
using System.Xml;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;

public class cHouseKeepingServer : Singleton<cHouseKeepingServer> {

	public void HouseKeeping(){

		string url = "hk/f/";
		
		Dictionary<string, string> postValueDict = new Dictionary<string, string>();

		postValueDict.Add( "uid", cData.Instance.GameData.UniqueId );
        ExecuteRequest( url, postValueDict );
	}     


    public void ExecuteRequest(string url,Dictionary<string, string> postValueDict)
    {
    }
	
}
