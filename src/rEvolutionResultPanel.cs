/*
 * Holds the inspector-assigned widget references of the evolution result prefab;
 * cEvolutionResultPanel fetches it with GetComponent after instantiating the prefab and drives
 * every field from there.
 */
using System.Collections.Generic;
using UnityEngine;

public class rEvolutionResultPanel : MonoBehaviour {
    public UILabel titleLabel, startingAttackLabel, startingDefenseLabel, maxMasteryLabel;

    // previous stats
	public UILabel attackPreviousValueLabel, defensePreviousValueLabel, masteryPreviousValueLabel;
	
	// updated stats
	public UILabel attackUpdatedValueLabel, defenseUpdatedValueLabel, masteryUpdatedValueLabel;
	
	public UILabel evolvedHeroNameLabel, bonusesLabel, bonus1Label, bonus2Label, championTypeSlotLabel, hintLabel;
    public UILabel heroCardAttackLabel, heroCardDefenseLabel, heroCardLevelLabel, heroCardExpLabel, heroCardMaxEnhancedLabel;
	
	public UISprite background, paperBackground, paperBackgroundBase; 
    public UISprite attackValuesTextHolder, defenseValuesTextHolder, masteryValuesTextHolder;
	
	// arrows to show updates
	public UISprite attackUpdateArrow, defenseUpdateArrow, masteryUpdateArrow; // UpdatedMastery

	public UISprite bonus1Tick, bonus2Tick, heroCardBorder;
	public UISprite championTypeSlot, championTypeSlotBackground, hintDialog;
    public UISprite heroCardProgressBarPlaceholder, heroCardProgressBar, heroCardMaxEnhancedSeal;
	public UISprite closeButton; 
	/// <summary>
	/// cEvolutionResultPanel toggles these buttons' enabled flags as the hint dialog opens and
	/// closes.
	/// </summary>
	public UIButton hintCloseButton1, hintCloseButton2;
    
	public UITexture evolvedHeroImage;
	/// <summary>
	/// Both star lists are indexed by evolution level minus one, so each needs as many entries as
	/// the highest Evolution shown.
	/// </summary>
	public List<UISprite> evolutionStarList, evolutionStarGlowList;
}
