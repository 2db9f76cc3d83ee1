/*
 * Holds inspector-assigned references to the HUD's widgets: corner containers, buttons, labels,
 * fill bars, notification badges, the summon, sale, item pack and event icons, and the iso scaler,
 * offset and pivot panels. The fields are public so other code can reach the widgets. The class
 * adds only two pieces of behaviour. Start hides the three iso editing panels when the HUD starts.
 * DisableNextFrame deactivates a given object after a short coroutine delay, except during the
 * tutorial, where it leaves the object active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rHUD  : MonoBehaviour
{
	/// <summary>
	/// Fader object used for transitions in the iso view.
	/// </summary>
	public GameObject isoTransitionFader;

	/// <summary>
	/// Containers that group the HUD items by screen corner or edge.
	/// </summary>
	public Transform topLeftItems;
	public Transform bottomLeftItems;
	public Transform topRightItems;
	public Transform bottomRightItems;
	public Transform leftItems;

	public GameObject moreBtn;
	public UILabel moreBtnLabel;
	public UISprite moreBtnArrow;
	public UISprite claimChampionshipRewardIcon;
	public GameObject botomLeft;
	public GameObject moreBtnSubset;
	public GameObject dominionBtn;
	public GameObject leaderboardsBtn;
	public GameObject weChatBtn;
	public GameObject statBtn;
	public GameObject statsNotification;
	public UILabel statsNotificationLabel;
	public GameObject moreBtnNotification;
	public UILabel moreBtnNotificationLabel;
	public GameObject vaultBtn;
	public GameObject settingBtn;
	public GameObject hudContainer;
	public UILabel leagueSubCategoryLabel;
	public UITexture leagueBadgeImage;
	public UITexture leagueBadgeTextHolder;
	public UILabel menuBtnLabel;
    public GameObject menuBlocker;
    public GameObject camera;

	/// <summary>
	/// Currency labels.
	/// </summary>
	public UILabel coins;
	public UILabel diamonds;
	
	/// <summary>
	/// Each stat has a label and a fill bar sprite. The parents of the level, energy and stamina
	/// labels are where cHudInfo attaches its popup, and their tags are what eHudInfo checks.
	/// </summary>
	public UILabel level;
	public UISprite levelFillBar;

	public UILabel energy;
	public UISprite energyFillBar;

	public UILabel stamina;
	public UISprite staminaFillBar;

	public UILabel honour;

    public UILabel playerNameLbl;
    public UILabel allianceNameLbl;
    public UISprite allianceImage;
    public GameObject AllianceSigilFrame;

	public UISprite noAllianceImage;
	
	public GameObject goalsNotification;
	public UILabel goalsNotificationCount;
	public GameObject goals;
	public GameObject newsNotification;
	public UILabel newsNotificationCount;

	public UILabel attackBtnLbl;
	public UILabel QuestsBtnLbl;
	public UILabel dominionLbl;

    public GameObject offerIcon;

	public GameObject isoDlgPrePurchase;
	public GameObject isoDlgObjTapped;	
	
	public UISprite menu;
	public UISprite attack;
	public UISprite job;
	
	public GameObject selectJobArrow;
	public GameObject jobPopup;
	public UILabel selectJoblLbl;

    /// <summary>
    /// The scaler, offset and pivot panels each have value labels. Start hides all three.
    /// </summary>
    public GameObject isoScaler;
    public UILabel isoObjectScale;

    public GameObject isoOffset;
    public UILabel xOffsetLbl;
    public UILabel yOffsetLbl;

    public GameObject isoPivot;
    public UILabel columnPivotLbl;
    public UILabel rowsPivotLbl;

	public UITexture heroImage;
	public UISprite noHeroImage;
    public Shader shader;
    public UITexture mask;

    public GameObject freeSummon;
    public GameObject freeSummonChest;
    public UILabel freeSummonChestLbl;

	public GameObject summonTier;
	/// <summary>
	/// Chest objects for the summon tier icon, kept as an array.
	/// </summary>
	public GameObject[] summonChest;
	public UISprite roundTimer;
	public UILabel summonChestLbl;
	public TweenColor summonTimerTweenColor;

	/// <summary>
	/// Parts of the gem sale icon and its banner, which cLiveOpsHUD shows and hides.
	/// </summary>
	public GameObject salesIcon;
	public UITexture salesChest;
	public UISprite salesGlow;
	public UISprite salesTimerBackground;
	public UISprite salesMarketIcon;
	public UISprite salesBanner;
	public UILabel salesTimerLabel;
	public UILabel salesBannerLabel;

	/// <summary>
	/// Parts of the item pack icon and its banner label.
	/// </summary>
	public GameObject itemPackIcon;
	public UITexture itemPackImage;
	public UISprite itemPackTimerBackground;
	public UILabel itemPackTimerLabel;
	public UILabel itemPackBannerLabel;

	public GameObject userFeedbackNotificationBubble;
	public UILabel userFeedbackNotificationCount;

	public GameObject eventIcon;
	public TweenAlpha eventIconTweenAlpha;
	public UITexture eventIconTexture;
	public UILabel eventTimer;
	public UILabel eventIconCompleteLbl;

	/// <summary>
	/// Hiding these panels at Start means they begin inactive whatever state the scene saved.
	/// </summary>
	void Start(){
		NGUITools.SetActive ( isoScaler, false );
		NGUITools.SetActive ( isoOffset, false );
		NGUITools.SetActive ( isoPivot, false );
	}

	public void DisableMenuBlockerNextFrame(){
		DisableNextFrame ( menuBlocker );
	}

	public void DisableNextFrame( GameObject go ){
		// In tutorial mode no coroutine starts, so the object stays active.
		if(!cTutorialNew.Instance.IsTutorialMode())
			StartCoroutine( DisableNextFrameCoroutine( go ) );
	}

	/// <summary>
	/// The coroutine waits for two end-of-frame points, so the object remains active through the
	/// current frame and the next one before it is deactivated.
	/// </summary>
	IEnumerator DisableNextFrameCoroutine( GameObject go ){
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		NGUITools.SetActive( go, false );
	}
}
