/*
 * Forwards each member sub-menu action to the method of the same name on cAllianceSubMenu:
 * message, scout, kick, demote, WarCheifClicked and leader, plus close. This component only relays
 * the clicks; the handling lives in the singleton.
 */
using UnityEngine;

public class eAllianceSubMenu : MonoBehaviour {
	
	public void MessageClicked() {
		Singleton<cAllianceSubMenu>.Instance.MessageClicked();
	}
	public void ScoutClicked() {
		Singleton<cAllianceSubMenu>.Instance.ScoutClicked();
	}
	public void KickClicked() {
		Singleton<cAllianceSubMenu>.Instance.KickClicked();
	}
	public void DemoteClicked() {
		Singleton<cAllianceSubMenu>.Instance.DemoteClicked();
	}
	public void WarCheifClicked() {
		Singleton<cAllianceSubMenu>.Instance.WarCheifClicked();
	}
	public void LeaderClicked() {
		Singleton<cAllianceSubMenu>.Instance.LeaderClicked();
	}
	public void Close() {
		Singleton<cAllianceSubMenu>.Instance.Close();
	}
}
