/*
 * Forwards housekeeping to cHouseKeepingServer.Instance.HouseKeeping.
 */
using UnityEngine;

public class cHouseKeeping : Singleton<cHouseKeeping> {

	public void HouseKeeping(){
		
		cHouseKeepingServer.Instance.HouseKeeping();
	}
}
