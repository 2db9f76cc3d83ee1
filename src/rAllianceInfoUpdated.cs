using UnityEngine;

/// <summary>
/// References for another alliance's info: its header labels, the join button and the member grid.
/// </summary>
public class rAllianceInfoUpdated : MonoBehaviour {
	public UISprite sigilIcon;
	public UILabel allianceNameLbl;
	public UILabel leaderTextLbl;
	public UILabel leaderNameLbl;
	public UILabel membersLbl;
	public UILabel membersCountLbl;
	public UILabel honorTextLbl;
	public UILabel honorCountLbl;
	public UILabel statusTextLbl;
	public UILabel statusLbl;
	public UILabel descriptionLbl;

	public GameObject joinBtn;
	public UILabel joinBtnLbl;

	public UIScrollView scroll;
	public UIGrid grid;
}
