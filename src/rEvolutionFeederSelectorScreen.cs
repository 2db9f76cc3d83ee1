/*
 * Holds Inspector-assigned UI references for the evolution feeder selector screen, which has a
 * single rarity cell, header and empty-state label rather than per-rarity lists.
 */
using UnityEngine;

public class rEvolutionFeederSelectorScreen : MonoBehaviour {
	public UILabel titleLabel;
	public UILabel tipHeaderLabel;
	public UILabel tipLabel;
	public UILabel rarityNameLabel;
	public UILabel noRarityHeroesLabel;

	public UISprite rarityBackground;
	public UISprite rarityHeader;
	public GameObject Cell;
	public UISprite noRarityHeroesBackground;
	public UIScrollView scrollView;

	protected rEvolutionFeederSelectorScreen() { }
}
