/*
 * Holds references to the goal info panel's icon and its title, description, reward and tips
 * labels, plus the gems, gold and item reward visuals.
 */
using UnityEngine;

public class rGoalInfoPanel : MonoBehaviour
{
	#region Public properites and fields
	public UISprite goalIcon;
	public UILabel panelTitle;

    public UILabel descriptionTitleLabel;
    public UILabel description;

    public UILabel rewardDescriptionTitleLabel;
	public UILabel rewardDescription;

    public UILabel tipsTitleLabel;
	public UILabel tips;

	//rewards
	public UISprite rewardGems;
	public UISprite rewardGold;
	public UITexture rewardItem;
	#endregion
}
