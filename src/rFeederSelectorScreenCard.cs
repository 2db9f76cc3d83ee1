// UI Script
using UnityEngine;
using System.Collections.Generic;

public class rFeederSelectorScreenCard : MonoBehaviour
{
	/// <summary>
	/// A card stands for a stack of heroes. The slider selector and the info tap read feeders[0]
	/// for display, and the slider passes on a prefix of this list, so it must not be empty.
	/// </summary>
	public List <mHero> feeders;
	public UITexture feederImage;
	public List <UISprite> orderIconList;
	public List <UISprite> rarityBackgroundList;
	public List <UISprite> championSlotBackgroundList;
	public UILabel feederAttack;
	public UILabel feederDefense;
	public UILabel countLabel;
	public UILabel championTypeLabel;
	public UILabel pureTagLabel;
	public UILabel maxEnhancedTagLabel;
	public UILabel selectedCountLabel;
	public UISprite championSlot;
	public UISprite feederCountSlot;
	public List <UISprite> evolutionStarList;
	public UISprite selectionTick;
	public UISprite pureTag;
	public UISprite maxEnhancedTag;
	public UISprite selectedCountHolder;
	public bool isSelected;
}
