/*
 * Holds the Inspector-assigned NGUI references for the event leaderboard screen: header labels and
 * textures, league tab objects and their images, qualification markers, the player cell, grids,
 * scroll views, panels and scrollbars, and the prize card widgets. It has no methods, so other
 * code reads and fills these references.
 */
using UnityEngine;

public class rEventLeaderboard : MonoBehaviour 
{
	public UILabel titleLbl;
	public UILabel DescriptionLbl;
	public UILabel timerLbl;
	public UILabel timeDesLbl;
	public UILabel eventLbl;
	public UITexture eventTitleImage;
	public GameObject[] eventLst;
	public GameObject[] eventQualifiedImages;
	public GameObject eventQualifiedTag;
	public UILabel qualifiedLbl;
	public UITexture[] eventLstImages;
	public UISprite titleLeftHeaderBg;
	public UISprite titleRightHeaderBg;
	public UITexture headingDesignLeftTexture;
	public UITexture headingDesignRightTexture;
	public UITexture eventBanner;
	
	public UILabel rankLbl;
	public UILabel playernAllianceLbl;
	public UILabel rewardsLbl;
	public UILabel levelLbl;
	public UILabel pointsLbl;
	public UILabel eventPrizesLbl;
	public GameObject playerCell;
	public UIGrid[] eventLeaderboardGridView;
	
	public rEventLeaderboardCell eventLeaderboardPlayerCell;
	public GameObject[] scrollViewList;
	
	public UISprite paperBg;
	
	public UIWidget scrollCollider;
	
	public UIPanel[] scrollViewPanel;
	
	public UITexture[] eventPrizesImage;
	public UILabel[] eventPrizeAttack;
	public UISprite[] eventPrizeCardBg;
	public UILabel[] eventPrizeDefence;
	public UILabel[] eventPrizeName;
	public UILabel[] eventPrizeCount;
	public GameObject eventPrizePanel;
	/// <summary>
	/// Renaming this serialized public field in code would drop the reference assigned to it in the
	/// Inspector, because Unity stores the value under the field name.
	/// </summary>
	public GameObject eventLeaderboaedPanel;
	
	public UISprite[] scrollbarBackground;
	public UISprite[] scrollbarForeground;
}
