/*
 * Holds the ignored-users dialog widgets that cIgnoredUserList fills, enables and repositions.
 */
using UnityEngine;

public class rIgnoredUserList : MonoBehaviour 
{	
	public UILabel 			headerLbl;
	
	// bottom view
	public UILabel 			ignoreBtnLbl;
	public UISprite			ignoreBtn;
	
	// ignored list
	public UIScrollView		ignoredUserList;
	public UIGrid			ignoredUserGrid;
}
