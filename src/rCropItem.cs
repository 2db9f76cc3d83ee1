/*
 * Holds the UI references for one crop entry in the market, plus the item id that eCropItem uses
 * for its lookup.
 */
using UnityEngine;

public class rCropItem : Singleton <rCropItem> {
	public GameObject unlockedItems; 
	public GameObject lockedItems; 
	public UILabel title;
	public UILabel costCoins; 
	public UILabel sellCoins; 
	public UILabel xp;  
	public UILabel count; 
	public UILabel cropName; 	
	public int itemID; 	
	public UITexture cropImage;
	public UILabel unlockedLevels;
}
