using UnityEngine;

/// <summary>
/// One member row of the alliance info; the scout button reads info from this component.
/// </summary>
public class rAllianceInfoMemberCell : MonoBehaviour {
	public mAllianceMemberInfo info;

	public UILabel rankLbl;
	public UISprite rankBadgeImg;
	public UILabel memberNameLbl;
	public UILabel levelLbl;
	public UILabel honorLbl;
	public UILabel scoutLbl;
}
