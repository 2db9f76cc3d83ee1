/*
 * Forwards the back and join actions of the alliance info view to cAllianceInfoUpdated.
 */
using UnityEngine;

public class eAllianceInfoUpdated : MonoBehaviour {
	public void Back () {
		Singleton<cAllianceInfoUpdated>.Instance.Close();
	}
	public void Join(){
		Singleton<cAllianceInfoUpdated>.Instance.JoinAlliance();
	}
}
