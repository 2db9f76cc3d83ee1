/*
 * Inspector-wired references for the main battle screen: names, health bars, rewards, timer and
 * buttons, the ten card frame textures, slash and hit sprites for each element, the army objects,
 * the two flee dialogs, the buff icon parents and the skill labels. It has no logic; other code
 * reads these fields to update the screen. Most groups repeat once per side with attacker and
 * defender prefixes.
 */
using UnityEngine;

public class rBattle : MonoBehaviour {

		//Army_Info
	public GameObject armyInfo;

	// Main controlls
	public UITexture bg;
	public UIButton attackBtn;
	public UILabel attackerNameLbl;
	public UILabel defenderNameLbl;
	public UILabel attackerHealthLbl;
	public UILabel defenderHealthLbl;
	public UISprite attackerhealthBarRed;
	public UISprite defenderhealthBarRed;
	public UISprite attackerHealthBarGlow;
	public UISprite defenderHealthBarGlow;
	public UISprite tigerEyes;
	public UILabel coinsLbl;
	public UILabel xpLbl;
	public UILabel honorPointsGainTitleLbl;
	public UILabel honorPointsLoseTitleLbl;
	public UILabel honorPointsGainLbl;
	public UILabel honorPointsLoseLbl;
	public UILabel timerLbl;
	public UILabel attackBtnLbl;
	public UILabel armyInfoBtnLbl;
	public UILabel fleeBtnLbl;
	public UILabel fleeCostLbl;
	public UIGrid attackerGrid;
	public UIGrid defenderGrid;
	public UITexture mask;
	public UITexture maskSquare;
	public Shader shader;
	public Shader grayScaleMask;
	public Shader greyScaleShader;
	/// <summary>
	/// The five attacker and five defender frame textures follow the same slot order as the FrameID
	/// handlers in eFrame.
	/// </summary>
	public UITexture attackerLGuard;
	public UITexture attackerLHand;
	public UITexture attackerLeader;
	public UITexture attackerRHand;
	public UITexture attackerRGuard;
	
	public UITexture defenderLGuard;
	public UITexture defenderLHand;
	public UITexture defenderLeader;
	public UITexture defenderRHand;
	public UITexture defenderRGuard;

	public UISprite attackerArmySlash;
	public UISprite defenderArmySlash;

	/// <summary>
	/// Slash and hit sprites come in four element variants (fire, arcane, ice, strength), plus a
	/// plain hit.
	/// </summary>
	public UISprite attackerSlashFire;
	public UISprite attackerSlashArcane;
	public UISprite attackerSlashIce;
	public UISprite attackerSlashStrength;

	public UISprite defenderSlashFire;
	public UISprite defenderSlashArcane;
	public UISprite defenderSlashIce;
	public UISprite defenderSlashStrength;

	public UISprite hit;
	public UISprite hitFire;
	public UISprite hitIce;
	public UISprite hitArcane;
	public UISprite hitStrength;

	public UISprite defend;

	public UILabel hpLossLbl;

	public GameObject attackerArmy;
	public GameObject defenderArmy;

		//Title
	public GameObject fleeDialogBeforeFirstAttack;
	public UILabel fleeDialogBeforeFirstAttack_Title;
	public UILabel fleeDialogBeforeFirstAttack_Text;
	public UILabel fleeDialogBeforeFirstAttack_Continue;

	public GameObject fleeDialogAfterFirstAttack;
	public UILabel fleeDialogAfterFirstAttack_Title;
	public UILabel fleeDialogAfterFirstAttack_Text1;
	public UILabel fleeDialogAfterFirstAttack_Text2;
	public UILabel fleeDialogAfterFirstAttack_HPLose_Text;
	public UILabel fleeDialogAfterFirstAttack_Continue;


	public UISprite glowOverlayCard;

	public GameObject cachedBuffIcon;
	public GameObject attackerbuffParent;
	public GameObject defenderbuffParent;

	public UILabel attackerSkill;
	public UILabel defenderSkill;

	public GameObject debugMode;

}
