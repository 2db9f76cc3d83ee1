using UnityEngine;

/// <summary>
/// Widget references for the my-alliance view. It covers the sigil, name and title background, and
/// the labels and headings for leader, members, honor, status and description. It also holds the
/// player's own title and rank badge, the supply limit, the manage and announcement buttons, and
/// the scroll view and grid.
/// </summary>
public class rMyAlliance : MonoBehaviour {
	public UISprite sigilIcon;
	public UILabel allianceNameLbl;
	public UITexture titleBg;
	
	public UILabel leaderTextLbl;
	public UILabel leaderNameLbl;
	public UILabel membersLbl;
	public UILabel membersCountLbl;
	
	public UILabel honorCountLbl;
	public UILabel honorTextLbl;
	
	public UILabel statusTextLbl;
	public UILabel statusLbl;
	public UILabel descriptionLbl;
	public UILabel aboutLbl;
	public UILabel titleTextLbl;
	public UILabel membersHeadingLbl;
	public UILabel levelTextLbl;
	public UILabel honorHeadingLbl;
	
	
	public UILabel yourTitleLbl;
	public UILabel myRankLbl;
	public UISprite rankBadge;
	
	public UILabel supplyLimitTextLbl;
	public UILabel supplyLimitCountLbl;
	public UISprite supplyIcon;

	public UILabel manageBtnLbl;
	public GameObject manageBtn;
	
	public UILabel announcementBtnLbl;
	public GameObject announcementBtn;
		
	public UIScrollView scroll;
	public  UIGrid grid;
}
