/*
 * Holds the completion panel's title, goal name, reward text and description labels, plus the
 * reward item, gold and gems icons.
 */
using UnityEngine;

public class rGoalCompletionPanel : MonoBehaviour
{
    #region Public properites and fields
    public UILabel congratulationsTitle;
    public UILabel goalName;
    public UILabel rewawrdText;
	public UITexture rewardItemIcon;
	public UISprite rewardGoldIcon;
	public UISprite rewardGemsIcon;
	public UILabel rewardDescription;

    #endregion
}
