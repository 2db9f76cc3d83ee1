/*
 * Holds Inspector-assigned UI references for the hero selector screen, including lists of rarity
 * name labels, cells and empty-state labels, plus a tutorial blocker.
 */
using UnityEngine;
using System.Collections.Generic;

public class rHeroSelectorScreen : MonoBehaviour
{
	public UILabel titleLabel;
	public List <UILabel> rarityNameList;
	public List <UILabel> noRarityHeroesLabelList;
	public List <GameObject> CellList;
	public List <UISprite> noRarityHeroesBackgroundList;
	public UIScrollView scrollView;
	public GameObject tutorialBlocker;

	protected rHeroSelectorScreen() { }
}
