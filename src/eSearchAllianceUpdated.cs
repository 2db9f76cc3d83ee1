/*
 * Forwards search, cancel search and the four page moves (next, previous, first and last) from the
 * alliance search view to cSearchAllianceUpdated.
 */
using UnityEngine;

public class eSearchAllianceUpdated : MonoBehaviour {
	public void Search(){
		Singleton<cSearchAllianceUpdated>.Instance.SearchAlliance();
	}
	public void CancelSearch(){
		Singleton<cSearchAllianceUpdated>.Instance.CancelSearch();
	}
	
	public void OpenNextPage(){
		Singleton<cSearchAllianceUpdated>.Instance.GoToNextPage();
	}
	
	public void OpenPreviousPage(){
		Singleton<cSearchAllianceUpdated>.Instance.GoToPreviousPage();
	}
	public void OpenFirstPage(){
		Singleton<cSearchAllianceUpdated>.Instance.GoToFirtPage();
	}
	
	public void OpenLastPage(){
		Singleton<cSearchAllianceUpdated>.Instance.GoToLastPage();
	}
}
