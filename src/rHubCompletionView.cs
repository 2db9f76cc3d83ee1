/*
 * Holds the completion dialog's widget references, assigned on the prefab. cHubCompletionView
 * reads them after instantiating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class rHubCompletionView : MonoBehaviour
{
	/// <summary>
	/// dialogContainer is scaled in on open. rewardItemContainer is reused for both the gem and the
	/// item step, and rewardHeroContainer holds the hero card.
	/// </summary>
	public UIWidget dialogContainer;
	public UIWidget rewardItemContainer;
	public UIWidget rewardHeroContainer;
	public UISprite chest;
	public UISprite rewardGem;
	public UITexture rewardItemImage;
	public UILabel rewardLabel;
	public UISprite background;
	public UITexture glow;
	public UITexture rewardGlow;
	public UITexture rewardHeroGlow;
	public UIButton closeButton;
	/// <summary>
	/// chestButton is toggled through enabled, while closeButton is shown or hidden through its
	/// GameObject.
	/// </summary>
	public UIButton chestButton;
	public UIButton rewardGemCloseButton;
	public UIButton rewardHeroCloseButton;

	//Reward Hero Bottom Container Refs
	public UISprite heroCardFrameContainer;
	public UISprite paperBackgroundContainer;
	public UISprite paperBackgroundBase;
	public UILabel rarityTypeLabel;
	public UITexture heroImage;
	public UISprite progressBarPlaceholder;
	public UISprite progressBar;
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
	/// <summary>
	/// orderIconList is indexed by Order minus one, and evolutionStarList is filled by the
	/// Evolution count, so both lists must cover the largest values used.
	/// </summary>
	public List<UISprite> orderIconList;
	public List<UISprite> evolutionStarList;
	public UILabel levelLabel;
	public UILabel expLabel;
}
