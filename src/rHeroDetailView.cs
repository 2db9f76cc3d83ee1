/*
 * Holds the NGUI widget references of the hero detail popup, which cHeroDetailView fills in and
 * animates.
 */
using System.Collections.Generic;
using UnityEngine;

public class rHeroDetailView : MonoBehaviour
{
	public UILabel championTypeLabel;
	public UILabel heroNameLabel;
	public UILabel attackLabel;
	public UILabel defenseLabel;
	public UILabel levelLabel;
	public UILabel expLabel;
	public UILabel maxEnhancedLabel;
	public UILabel rarityTypeLabel;
	public UILabel evoGradeTextLabel;
	public UILabel evoGradeLabel;
	public UILabel orderLabel;
	public UILabel skillTextLabel;
	public UILabel skillLabel;
	public UILabel skillDescriptionLabel;
	public UILabel masteryTextLabel;
	public UILabel masteryLabel;
	public UILabel storyTextLabel;
	public UILabel heroDescriptionLabel;
	
	/// <summary>
	/// orderIconList is indexed by Order minus one, and evolutionStarList has its first Evolution
	/// entries shown, so both lists must be long enough for the largest values.
	/// </summary>
	public List<UISprite> orderIconList;
	public List<UISprite> evolutionStarList;
	
	public UISprite championTypeStamp;
	public UISprite championTypeSlotBackground;
	
	/// <summary>
	/// Both backgrounds are faded between alpha 0 and 1, and popupItemContainer is scaled between
	/// the caller's scale and one.
	/// </summary>
	public UISprite background1;
	public UISprite background2;
	public UISprite paperBackgroundBase;
	public UISprite heroCardFrame;
	public UISprite paperBackground;
	public UISprite levelBubble;
	public UISprite progressBarPlaceholder;
	public UISprite progressBar;
	public UISprite maxEnhancedSeal;
	public UISprite popupItemContainer;
	
	public UITexture heroImage;
	
	/// <summary>
	/// Enabled only once the opening animation has finished.
	/// </summary>
	public UIButton closeButton;
}
