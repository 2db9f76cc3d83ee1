using UnityEngine;

/// <summary>
/// Labels and the alliance icon shown by the welcome popup.
/// </summary>
public class rWelcomeToAlliance : MonoBehaviour {
	public UILabel titleLbl;
	public UILabel allianceNameLbl;
	public UILabel descriptionTextLbl;
	public UILabel okBtnLbl;
	public UISprite allianceIcon;
}
