/*
 * Holds the dialog's UI references. Its four lists are indexed by rarity position, and
 * eViewHeroesHeroCell reads the scrollView offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class rViewYourHeroesDialog : MonoBehaviour 
{
	public UILabel titleLabel;
	public List <UILabel> rarityNameList;
	public List <UILabel> noRarityHeroesLabelList;
	public List <GameObject> CellList;
	public List <UISprite> noRarityHeroesBackgroundList;
	public UIScrollView scrollView;
}
