/*
 * Holds the NGUI references for a hero reward card. These cover the frame and paper backgrounds,
 * the progress bar, the hero image and glow, and labels for rarity, name, stats, evolution grade,
 * order, skill, mastery, story, level and experience, plus lists of order icons and evolution
 * stars. It has no methods, so whatever shows a hero fills these fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class rItemPackHeroReward : MonoBehaviour 
{
	// Variables
	public UISprite heroCardFrameContainer;
	public UISprite paperBackgroundContainer;
	public UISprite paperBackgroundBase;
	public UISprite paperBackgroundHolderContainer;
	public UISprite progressBarPlaceholder;
	public UISprite progressBar;
	public UITexture heroImage;
	public UITexture rewardGlow;
	public UILabel rarityTypeLabel;
	public UILabel heroNameLabel;
	public UILabel attackLabel;
	public UILabel defenseLabel;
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
	public UILabel levelLabel;
	public UILabel expLabel;
	/// <summary>
	/// The lengths of both sprite lists come from the Inspector; nothing here sets them.
	/// </summary>
	public List<UISprite> orderIconList;
	public List<UISprite> evolutionStarList;
}
