using UnityEngine;

/// <summary>
/// Widget references for the alliance search view. It covers titles, column headings, the search
/// button with its minimum-length hint, the no-result label, the cancel button, and page controls
/// with number and count labels. It also holds the search input and the grid and scroll view that
/// hold result rows.
/// </summary>
public class rSearchAllianceUpdated : MonoBehaviour {
	public UILabel titleMainLbl;
	public UILabel titleSubLbl;
	public GameObject topCharacter;
	
	public UILabel rankHeadingLbl;
	public UILabel allianceNameHeadingLbl;
	public UILabel membersCountHeadingLbl;
	public UILabel LeaderHeadingLbl;
	public UILabel membershipHeadingLbl;
	
	public UILabel searchBtnLbl;
	public UILabel minimumSearchKeyLengthLbl;
	public UILabel noAllianceFoundLbl;
	public GameObject cancelSearchBtn;
	
	public GameObject pagingGrp;
	public GameObject pageNumber;
	public UILabel pageTextLbl;
	public UILabel pageCountLbl;

	public UIInput searchInput;
	public GameObject nextPageBtn;
	public GameObject previousPageBtn;
	public GameObject firstPageBtn;
	public GameObject lastPageBtn;

	public UIGrid grid;
	public UIScrollView scrollView;
}
