/*
 * Holds inspector-assigned references to the enhance screen's widgets: hero card image, glows,
 * stats, level and progress bar, evolution stars, order icons, currency labels, feeder thumbnails,
 * buttons and animation layers. It has no behavior of its own, and controller code reads these
 * fields directly. The length and order of each list come only from the inspector, so code that
 * indexes them depends on that setup.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

public class rEnhancePanel : MonoBehaviour
{
	public UISprite			rarityBackground;
	public UISprite			heroNamePlaceholder;
	public UISprite			heroToBeEnhancedCard;
	public UISprite			defaultHeroImage;
	public UITexture		heroImage;
	public UITexture		heroGlow;
	public UITexture		heroBangGlow;
	public UISprite			heroAttackDefenseValueHolder;
	public UISprite 		heroProgressBarHolder;
	public UISprite 		heroProgressBar;
	public UISprite			feederCardsContainer;
	public UISprite			hideableItemsContainer;
	public UISprite			selectHeroInfoBackground;
	public UISprite			enhanceDetailsBackground;
	public UIWidget			animationItemsContainer;
	public UITexture		darkLayer;
	public UITexture		glowLayer;
	public UIButton			heroButton;
	public List<UISprite> 	heroEvolutionStarList;
	public List<UISprite>	heroOrderIconList;
	public UILabel			selectHeroInfoLabel;
	public UILabel			heroNameLabel;
	public UILabel			heroAttackLabel;
	public UILabel			heroDefenseLabel;
	public UILabel			heroMasteryLabel;
	public UILabel			heroLevelLabel;
	public UILabel			heroExpLabel;
	public UILabel			goldLabel;
	public UILabel			gemLabel;
	public List<GameObject>	feederThumbnailList; 
	public Shader			shader;
	public UILabel			enhanceDetailsLabel;
	public UILabel			enhanceCostLabel;
	public UILabel			enhanceCostValueLabel;
	public UILabel			guidanceLabel;
	public UISprite			goldIcon;
	public UILabel 			enhanceButtonLabel;
	public UIButton			feederButton;
	public UIButton			enhanceButton;
	public GameObject		feederCardFallingDestination;
}
