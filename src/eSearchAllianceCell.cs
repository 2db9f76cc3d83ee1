/*
 * Reads the alliance info from the parent cell in Start and, on click, opens that alliance's info
 * by its ID.
 */
using UnityEngine;

public class eSearchAllianceCell : MonoBehaviour {
	mAllianceInfo info;
	
	// Use this for initialization
	public void Start() {
		info = this.transform.parent.GetComponent<rSearchAllianceCell>().info;
	}
	
	public void OnClick(){
		Singleton<cSearchAllianceUpdated>.Instance.OpenAllianceInfo(info.AllianceID);
	}
}
