/*
 * Receives zone-view button taps and forwards them to cZone.
 */
using UnityEngine;

public class eZone : MonoBehaviour {

	public void CloseButtonTapped() {
		Singleton<cZone>.Instance.Close();
	}
	
	public void BackButtonTapped() {
		Singleton<cZone>.Instance.Back();
	}
	
	public void HubTapped(GameObject button) {
		string prefix = button.name;
		string toRemove = "Button";
       	int index = prefix.IndexOf(toRemove);
       	// Only the first "Button" is removed, so "Button4" becomes "4" and opens hub 3. Any
       	// leftover non-digit makes Convert.ToInt32 throw.
       	prefix = (index < 0) ? prefix : prefix.Remove(index, toRemove.Length);
	
		int hubTapped = System.Convert.ToInt32(prefix);
		Singleton<cZone>.Instance.OpenHub(hubTapped - 1); //We are decreasing by 1 because tapped hub buttons start from 1 till 10
	}
}
