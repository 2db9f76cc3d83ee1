//UI Script
using UnityEngine;
using System.Collections.Generic;

public class rHeroSelectorScreenCard : MonoBehaviour 
{
	public mHero hero;
	public UITexture heroImage;
	public List <UISprite> orderIconList;
	public List <UISprite> rarityBackgroundList;
	public List <UISprite> championSlotBackgroundList;
	/// <summary>
	/// eHeroSelectorScreenCard compares this with "HERO_SELECTOR_FOR_EVOLUTION_FEEDER" to send taps
	/// to the evolution feeder screen; any other value sends them to the hero selector screen.
	/// </summary>
	public string selectorType;
	public UILabel heroAttack;
	public UILabel heroDefense;
	public UILabel countLabel;
	public UILabel championTypeLabel;
	public UILabel maxEnhancedLabel;
	public UISprite championSlot;
	public UISprite heroCountSlot;
	public List <UISprite> evolutionStarList;
	public UISprite maxEnhancedTag;
}
