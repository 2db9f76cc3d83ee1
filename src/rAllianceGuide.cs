using UnityEngine;

/// <summary>
/// References for the guide that explains alliance titles and supplies.
/// </summary>
public class rAllianceGuide : MonoBehaviour {
	public UILabel titleLbl;
	public UILabel helpTextLbl;
}
