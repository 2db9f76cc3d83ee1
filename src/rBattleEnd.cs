/*
 * Inspector-wired references for the end-of-battle dialog: won and lost variants with their
 * effects, the league badge with promotion and demotion labels, loot and league bonus rewards, the
 * hero, the done button and three dot sprites. It holds no logic; other code shows these objects
 * and fills in the labels.
 */
using UnityEngine;

public class rBattleEnd : MonoBehaviour {

	public GameObject battleEndDialogParent;
	public GameObject battleEndDialog;
	public GameObject battleEndWonDialog;
	public GameObject battleEndLossDialog;
	public GameObject wonGlow;
	public GameObject loseSmoke;


	public UITexture leagueIcon;
	public UISprite leagueBanner;
	public UILabel leagueLvl;
	public UILabel leagueName;
	public UILabel leagueLvlUnderName;
	public UISprite flagVicotry;
	public UISprite flagDefeat;
	public GameObject lootBonusObj;
	public GameObject leagueBonusObj;
	public UILabel battleEndCoinsLbl;
	public UILabel battleEndXpLbl;
	public UILabel battleEndHonorPointsLbl;
	public UILabel battleEndLeagueBonusCoinsLbl;
	public UILabel battleEndLootTitleLbl;
	public UILabel battleEndLeagueBonusTitleLbl;

	public UILabel battleEndLeaguePromotedLbl;
	public UILabel battleEndLeagueDemotedLbl;
	
	public UITexture battleEndWonTitleText;
	public UITexture battleEndHero;
	public UIButton battleEndDoneBtn;
	public UILabel battleEndDoneBtnLbl;

	public UISprite dot1;
	public UISprite dot2;
	public UISprite dot3;

}
