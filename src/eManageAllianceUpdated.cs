using UnityEngine;

/// <summary>
/// Forwards disband, sigil selection and status selection from the manage view to
/// cManageAllianceUpdated.
/// </summary>
public class eManageAllianceUpdated : MonoBehaviour {
	public void DisbandAlliance(){
		Singleton<cManageAllianceUpdated>.Instance.DisbandAlliance();
	}
	public void SelectSigil(){
		Singleton<cManageAllianceUpdated>.Instance.SelectSigil();
	}
	public void SelectAllianceStatus(){
		Singleton<cManageAllianceUpdated>.Instance.SelectAllianceStatus();
	}
	public void SaveDesc(){
	}
	public void SubmitDescInput(){
	}
}
