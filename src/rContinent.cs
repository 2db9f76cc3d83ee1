/*
 * Public references into the continent map prefab, read and changed by cContinentView. The
 * continents list and each zone name, button and zone 2 to 4 lock list are indexed by continent
 * index. The zone 1 lock and level lists are indexed by continent index minus one.
 */
using UnityEngine;
using System.Collections.Generic;

public class rContinent : MonoBehaviour
{
	/// <summary>
	/// Three entries are expected, one per continent, since LoadContinent loops over indices 0 to
	/// 2.
	/// </summary>
	public List<GameObject> continents;
	
	public UITexture woodenFrame;
	
	public UILabel titleLabel;
	
	public UIButton previousButton;
	public UIButton nextButton;
	
	public List<UILabel> zone1NameLabelList;
	public List<UILabel> zone2NameLabelList;
	public List<UILabel> zone3NameLabelList;
	public List<UILabel> zone4NameLabelList;
	public List<UILabel> zone1UnlockLevelLabelList;
	public List<UILabel> zone2UnlockLevelLabelList;
	public List<UILabel> zone3UnlockLevelLabelList;
	public List<UILabel> zone4UnlockLevelLabelList;
	public List<UILabel> zone1UnlockLevelValueLabelList;
	public List<UILabel> zone2UnlockLevelValueLabelList;
	public List<UILabel> zone3UnlockLevelValueLabelList;
	public List<UILabel> zone4UnlockLevelValueLabelList;

	public List<UIButton> zone1ButtonList;
	public List<UIButton> zone2ButtonList;
	public List<UIButton> zone3ButtonList;
	public List<UIButton> zone4ButtonList;

	public List<UISprite> zone1LockedSpriteList;
	public List<UISprite> zone2LockedSpriteList;
	public List<UISprite> zone3LockedSpriteList;
	public List<UISprite> zone4LockedSpriteList;
}
