/*
 * Holds the glow and background of the bought-pack panel and three reward containers, for gem,
 * hero and item, each paired with its own close button.
 */
using UnityEngine;
public class rItemPackBoughtPanel : MonoBehaviour 
{
	public UITexture glow;
	
	public UISprite background;
	
	public rItemPackReward rewardGemItemContainer;
	public rItemPackHeroReward rewardHeroItemContainer;
	public rItemPackReward rewardItemContainer;
	
	public UIButton rewardGemCloseButton;
	public UIButton rewardHeroCloseButton;
	public UIButton rewardItemCloseButton;
}
