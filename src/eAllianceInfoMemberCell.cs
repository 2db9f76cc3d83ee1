/*
 * Caches the member info from the sibling rAllianceInfoMemberCell in Start, then passes that
 * member's player name to the scout action on click.
 */
using UnityEngine;

public class eAllianceInfoMemberCell : MonoBehaviour {
	mAllianceMemberInfo cellInfo;
	
	void Start () {
		cellInfo = this.GetComponent<rAllianceInfoMemberCell>().info;
	}
	public void ScoutClicked(){
		Singleton<cAllianceInfoUpdated>.Instance.ScoutClicked(cellInfo.PlayerName);
	}
}
