/*
 * Holds one hero card's UI references for the heroes dialog. FillHeroCardData indexes the order,
 * rarity and champion lists with Order-1 and Grade-1, and switches on the first Evolution stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class rViewHeroesHeroCell : MonoBehaviour 
{
	public mHero hero;
	public UITexture heroImage;
	public List <UISprite> orderIconList;
	public List <UISprite> rarityBackgroundList;
	public List <UISprite> championSlotBackgroundList;
	public UILabel heroAttack;
	public UILabel heroDefense;
	public UILabel countLabel;
	public UILabel championTypeLabel;
	public UILabel maxEnhancedTagLabel;
	public UISprite championSlot;
	public UISprite heroCountSlot;
	public List <UISprite> evolutionStarList;
	public UISprite maxEnhancedTag;
}
