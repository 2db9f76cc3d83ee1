using UnityEngine;

/// <summary>
/// References for the sigil picker: its title, the selection ring and one object per sigil.
/// </summary>
public class rSelectSigil : MonoBehaviour {
	public UILabel allianceSigilTitle;
	public GameObject selectedSigilRing;
	public GameObject[] sigilRefs;
}
