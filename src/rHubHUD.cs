/*
 * Holds inspector-assigned references to the HubHUD prefab's widgets. cHubHUDView fills and
 * animates them, and cQuestHudInfo anchors its popup to the parents of the level and energy
 * labels.
 */
using UnityEngine;

public class rHubHUD : MonoBehaviour
{
	public UILabel playerGold;
	public UILabel playerGems;
	
	public UILabel playerLevel;
	public UILabel playerEnergy;
	public UILabel playerAttackScore;
	public UILabel playerDefenseScore;
	public UILabel playerArmyCount;
	public UILabel boostEnergyValue;
	
	public UISprite topHUD;
	public UISprite closeButton;
	public UISprite backButton;
	
	public UISprite levelProgressBar;
	public UISprite energyProgressBar;
	public UISprite questProgressBar;
	
	/// <summary>
	/// Only one of these two is active at a time, chosen by whether the quest is unlocked.
	/// </summary>
	public UISprite lowerHUDBackground;
	public UISprite lowerHUDLockedBackground;
	public UISprite autoDrinkBottleContainer;
	
	public UISprite mapBlocker;
	
	/// <summary>
	/// The normal strip and postQuestStrip are flipped against each other by scaling their height;
	/// the attempted and completed strips are the two variants activated alongside the post strip.
	/// </summary>
	public UITexture normalQuestStrip;
	public UITexture questAttemptedStrip;
	public UITexture questCompletedStrip;
	
	public UITexture questAttemptedText;
	public UITexture questCompletedText;
	
	public UISprite postQuestStrip;
	
	public UISprite questCompletedOnceIndicator;
	public UISprite questNotCompletedOnceIndicator;
	
	public UILabel questName;
	public UILabel questProgressLabel;
	
	public UILabel rewardLabel;
	public UILabel requiredLabel;
	
	public UILabel rewardGoldValueLabel;
	public UILabel rewardExpValueLabel;
	
	public UILabel requiredAttackScoreLabel;
	public UILabel requiredDefenseScoreLabel;
	public UILabel requiredEnergyLabel;
	public UILabel requiredArmyCountLabel;
	public UILabel requiredLevelLabel;
	public UILabel questButtonLabel;
	
	public UILabel rewardedGold;
	public UILabel rewardedExp;

    public GameObject doJobArrow;
    public GameObject doJobPopup;
    public UILabel doQuestLbl;
}
