/*
 * Holds the NGUI widget references for the evolve panel, assigned in the scene, and has no logic
 * of its own. The fields form two parallel groups, one for the hero to be evolved and one for the
 * feeder. Each group has card sprites, an image, stat labels, progress and max-enhanced bars,
 * evolution stars and order icons.
 */
using System.Collections.Generic;
using UnityEngine;

public class rEvolvePanel : MonoBehaviour
{
	/// <summary>
	/// Panel-wide text and the evolve button, shared by both sides.
	/// </summary>
	public UILabel evolutionInfoLabel;
	public UILabel evolutionDetailsLabel;
	public UILabel evolutionCostLabel;
	public UILabel evolutionCostValueLabel;
	public UILabel evolutionButtonLabel;
	
    public UILabel guidanceLabel;

	public UIButton evolveButton;

	public UILabel goldLabel;
	public UILabel gemLabel;

	/// <summary>
	/// Widgets for the hero being evolved; the feeder set below mirrors them field for field, apart
	/// from the extra containers and layers that only the hero side has.
	/// </summary>
	public UISprite heroToBeEvolvedCard;
	public UISprite defaultHeroImage;
	public UISprite heroNamePlaceholder;
	public UITexture heroImage;
	public UISprite heroAttackDefenseValueHolder;
	public UISprite heroProgressBarAndBubbleHolder;
	public UISprite heroProgressBarHolder;
	public UISprite heroProgressBar;
	
	// SUMMON-371 feature
	public UISprite heroMaxEnhancedBarHolder;
	public UISprite heroMaxEnhancedBar;
	
	public UIButton heroButton;
	public UISprite hideableItemsContainer;
	
	/// <summary>
	/// Extra container and texture layers that have no counterpart on the feeder side.
	/// </summary>
	public UIWidget animationItemsContainer;
	public UITexture darkLayer;
	public UITexture glowLayer;
	public UITexture heroGlow;
	public UITexture heroBangGlow;
	
	public List<UISprite> heroEvolutionStarList;
	public List<UISprite> heroOrderIconList;
	public UISprite heroRarityBackground;
	public UILabel heroNameLabel;
	public UILabel heroAttackLabel;
	public UILabel heroDefenseLabel;
	public UILabel heroMasteryLabel;
	public UILabel heroLevelLabel;
	public UILabel heroExpLabel;
	public UILabel heroMaxEnhancedLabel;

	public UISprite feederCard;
	public UISprite defaultFeederImage;
	public UISprite feederNamePlaceholder;
	public UITexture feederImage;
	public UISprite feederAttackDefenseValueHolder;
	public UISprite feederProgressBarAndBubbleHolder;
	public UISprite feederProgressBarHolder;
	public UISprite feederProgressBar;
	
	// SUMMON-371 feature
	public UISprite feederMaxEnhancedBarHolder;
	public UISprite feederMaxEnhancedBar;
	
	public UIButton feederButton;
	public UITexture feederGlow;
	
	public List<UISprite> feederEvolutionStarList;
	public List<UISprite> feederOrderIconList;
	public UISprite feederRarityBackground;
	public UILabel feederNameLabel;
	public UILabel feederAttackLabel;
	public UILabel feederDefenseLabel;
	public UILabel feederMasteryLabel;
	public UILabel feederLevelLabel;
	public UILabel feederExpLabel;
	public UILabel feederMaxEnhancedLabel;
}
