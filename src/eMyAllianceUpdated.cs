/*
 * Forwards the leave, announce and help clicks of the my-alliance view to cMyAllianceUpdated.
 */
using UnityEngine;

public class eMyAllianceUpdated : MonoBehaviour {
	public void Leave(){
		Singleton<cMyAllianceUpdated>.Instance.LeaveAllianceClicked();
	}
	public void Announce(){
		Singleton<cMyAllianceUpdated>.Instance.AnnounceClicked();
	}
	public void Help(){
		Singleton<cMyAllianceUpdated>.Instance.HelpClicked();
	}
}
