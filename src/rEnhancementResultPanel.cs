/*
 * Holds the widget references of the enhancement result prefab, assigned in the Unity inspector,
 * for a controller to fill and animate. It has no behaviour of its own, so each field must be
 * wired in the prefab before any code reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class rEnhancementResultPanel : MonoBehaviour {
	// order: -, -, text, -, value labels, -, arrows, -, -, exp, -, -
	public UILabel titleLabel, levelLabel, maxLevelLabel, maxLevelValueLabel, attackTextLabel, defenseTextLabel, masteryTextLabel, maxMasteryTextLabel, maxMasteryValueLabel;
	
	// previous stats
	public UILabel levelPreviousValueLabel, attackPreviousValueLabel, defensePreviousValueLabel, masteryPreviousValueLabel;
	
	// updated stats
	public UILabel levelUpdatedValueLabel, attackUpdatedValueLabel, defenseUpdatedValueLabel, masteryUpdatedValueLabel;
	
	public UILabel expValueLabel;
	
	public UILabel maxEnhancedLabel, enhancedHeroNameLabel, bonusesLabel, bonus1Label, bonus2Label, feedersLabel, feedersCountLabel, championTypeSlotLabel, hint1Label, hint2Label;
	public UILabel heroCardAttackLabel, heroCardDefenseLabel, heroCardLevelLabel, heroCardExpLabel, heroCardMaxEnhancedLabel;
	
	public UISprite expProgressBar, background, paperBackground, paperBackgroundBase, levelValuesTextHolder, expHolder;
	public UISprite attackValuesTextHolder, defenseValuesTextHolder, masteryValuesTextHolder;
	
	// arrows to show updates
	public UISprite levelUpdateArrow, attackUpdateArrow, defenseUpdateArrow, masteryUpdateArrow; // UpdatedMastery

	public UISprite bonus1Tick, bonus2Tick, heroCardBorder;
	public UISprite championTypeSlot, championTypeSlotBackground, hintDialog;
	public UISprite closeButton; 
	/// <summary>
	/// Unlike the sprite fields, these two are UIButton, so their enabled state can be toggled
	/// directly.
	/// </summary>
	public UIButton hintCloseButton1, hintCloseButton2;
	public UISprite heroCardProgressBarPlaceholder, heroCardProgressBar, heroCardMaxEnhancedSeal;

	/// <summary>
	/// UITexture rather than UISprite, because the hero image is assigned as a texture.
	/// </summary>
	public UITexture enhancedHeroImage;
	public List<UISprite> evolutionStarList;
}
