/*
 * Per-card data and widget references. LoadChampions and PopulateChampionCard write championType
 * and champion, and eChampionCard and cChampionsPanel read them. The remaining fields are the
 * widgets toggled between the locked, empty and filled states.
 */
using UnityEngine;
using System.Collections.Generic;

public class rChampionCard : MonoBehaviour {
	public int championType;
	public mHero champion;
	/// <summary>
	/// Indexed by the hero's Order minus one.
	/// </summary>
	public List<UISprite> orderIcons;
	public UISprite cardFrame;
	
	public UISprite championSlotBackground;
	public UISprite defaultChampionImage;
	public UISprite lockImage;
	public UISprite questionMarkImage;
	
	public UITexture championImage;
	public UILabel championNameLabel;
	public UILabel championTypeLabel;
	public UILabel guidanceLabel;
	public UISprite championNamePlaceholder;
	public UISprite attackDefensePlaceholder;
	
	public UILabel attackLabel;
	public UILabel defenseLabel;
	public UILabel skillLabel;
	
	public UIButton assignButton;
	public UIButton infoButton;

	protected rChampionCard() {
	}
}
