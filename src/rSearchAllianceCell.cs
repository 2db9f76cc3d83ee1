using UnityEngine;

/// <summary>
/// One search-result row. eSearchAllianceCell on a child reads info in Start, and the other widgets
/// show rank, name, sigil, member count, leader and membership.
/// </summary>
public class rSearchAllianceCell : MonoBehaviour {
	public mAllianceInfo info;
	
	public UILabel rankLbl;
	public UILabel allianceNameLbl;
	public UISprite sigilIcon;
	public UISprite bgGlow;
	public GameObject selfPointer;
	public UILabel membersCountLbl;
	public UILabel leaderName;
	public UILabel MemberShipLbl;
	public UILabel InfoBtnLbl;

	public UIDragScrollView infoBtnDragScroll;
	public UIDragScrollView cellDragScroll;
}
