/*
 * Inspector references to the labels of the championship reward panel: the title, place detail,
 * reward amounts and claim button.
 */
using UnityEngine;

public class rChampionshipRewardPanel : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel winnerPlaceDetailLabel;
	public UILabel rewardLabel;
	public UILabel starRewardLabel;
	public UILabel gemRewardLabel;
	public UILabel claimButtonLabel;
}
