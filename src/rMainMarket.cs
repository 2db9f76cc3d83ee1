/*
 * Inspector-set references for the main market dialog: section menus and labels, blockers, and
 * item cell objects. It also holds the sprites and labels of the sales, gem glow and item pack
 * displays.
 */
using UnityEngine;
using System.Collections.Generic;
public class rMainMarket : MonoBehaviour {

	/// <summary>
	/// eMarketClick turns this off before opening the altar panel.
	/// </summary>
	public GameObject blocker;
	public GameObject marketMenu ;
	public GameObject baseMenu ;
	public GameObject expansionMenu ;
	public GameObject armyMenu ;

	public UILabel marketMainDlgTitle ;
	public UILabel marketMainDlgAltarLabel;
	public UILabel marketMainDlgArmyLabel ;
	public UILabel marketMainDlgBaseLabel ;
	public UILabel marketMainDlgDiamondsLabel;
	public UILabel marketMainDlgBoostsLabel;
	public UILabel marketMainDlgVIPLabel;


	public GameObject tutorialBlocker;

	public GameObject marketBaseItem ;
	public GameObject marketDecoreFloorItem;
	public GameObject SoldierCell;
	public UISprite soldierTab;
	public UILabel soldierTabLbl;

	public UISprite gemGoldGlow;
	public List<UISprite> gemTwinkleList;

	public UISprite salesBorder;
	public UISprite salesBanner;
	public UISprite salesTimerBackground;
	public UILabel salesLabel;
	public UILabel salesTimerLabel;

	public UISprite itemPackIcon;
	public UITexture itemPackImage;
	public UILabel itemPackTimerLabel;
	public UILabel limitedLabel;
	public List<UISprite> itemPackSparkleList;
}
