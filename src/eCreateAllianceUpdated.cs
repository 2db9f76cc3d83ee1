using UnityEngine;

/// <summary>
/// Forwards alliance creation, sigil selection, closing the sigil picker and status selection from
/// the create view to cCreateAllianceUpdated, which carries out each action.
/// </summary>
public class eCreateAllianceUpdated : MonoBehaviour {
	public void CreateAlliance(){
		Singleton<cCreateAllianceUpdated>.Instance.CreateAlliance();
	}
	public void Close(){
	}
	public void SelectSigil(){
		Singleton<cCreateAllianceUpdated>.Instance.SelectSigil();
	}
	public void CloseSigilSelection(){
		Singleton<cCreateAllianceUpdated>.Instance.CloseSigilSelection();
	}
	public void SelectAllianceStatus(){
		Singleton<cCreateAllianceUpdated>.Instance.SelectAllianceStatus();
	}
	
	public void SubmitNameInput(){
	}
	public void SubmitDescInput(){
	}
}
