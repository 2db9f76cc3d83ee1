/*
 * Holds one goal cell's widget references and the goal it shows. eGoalCell reads goalModel from
 * here when the info button is pressed.
 */
using UnityEngine;

public class rGoalCell : MonoBehaviour
{

	#region Public properties and fields
	public mGoal goalModel;

    public UISprite goalIcon;
    public UISprite darkCellBackground;
    public UILabel goalLabel;
    public UISprite progressBarFill;
	public UILabel progressBarLabel;
	public UILabel rewardLabel;
	public UITexture rewardItem;
	public UISprite rewardGems;
	public UISprite rewardGold;
	public UIButton infoButton;
	public UILabel infoButtonLabel;
    public GameObject newTag;
    public UILabel newTagLabel;
	#endregion
}
