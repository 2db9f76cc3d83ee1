using UnityEngine;

/// <summary>
/// One member row. info is the member data that the child eMyAllianceMemberCell buttons read from
/// this parent component in Start. The rest are the rank, name, level and honor widgets and the
/// supply and more buttons with their drag-scroll links.
/// </summary>
public class rMyAllianceMemberCell : MonoBehaviour {
	public mAllianceMemberInfo info;
	
	public UILabel rankLbl;
	
	public UISprite rankBadgeImg;
	public UISprite bgGlow;
	public GameObject selfPointer;
	
	public UILabel memberNameLbl;
	public UILabel levelLbl;
	public UILabel honorLbl;
	public UILabel supplyLbl;
	public UILabel moreLbl;
	public GameObject supplyBtnGo;
	public GameObject moreBtnGo;
	public UIButton supplyBtn;
	public UIButton moreBtn;
	

	public UIDragScrollView supplyBtnDragScrollView;
	public UIDragScrollView moreBtnDragScrollView;
}
