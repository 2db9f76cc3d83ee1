/*
 * Holds Inspector-assigned UI references for the feeder selector screen: its text labels, the
 * reset and done buttons, the scroll view, and lists of rarity name labels, cells, and empty-state
 * labels and backgrounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class rFeederSelectorScreen : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel tipHeaderLabel;
	public UILabel tipLabel;
	public UILabel resetButtonLabel;
	public UILabel doneButtonLabel;
	public UILabel enhancementCostLabel;
	public UILabel enhancementCostValueLabel;
	public UILabel noOfFeedersLabel;
	public UILabel feederCountLabel;
	public List <UILabel> rarityNameList;
	public List <UILabel> noRarityHeroesLabelList;
	public List <GameObject> CellList;
	public List <UISprite> noRarityHeroesBackgroundList;
	public UIScrollView scrollView;
	public UIButton doneButton;
	public UIButton resetButton;
}
