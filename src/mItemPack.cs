/*
 * Builds a purchasable item pack from two dictionaries. The pack dictionary gives the id,
 * remaining time, price and product id. The catalog dictionary gives the name, localized names,
 * icon image, reward gems and up to four reward slots. Each slot goes through AddRewardItem, which
 * checks the item's catalog type and either stores the item as the single rewarded hero or appends
 * it, with its count, to RewardItemArray. The icon image is requested from cWebTextureUpdates
 * during construction. EnableItemPack, RemainingTime and the level range stay writable for
 * callers.
 */
using UnityEngine;
using System.Collections.Generic;

public class mItemPack  {
	#region Private Variables
	private bool enableItemPack;
	private int itemID;
	private int remainingTime;
	private int minLevel;
	private int maxLevel;
	private string name;
	private string productID;
	private string price;
	private int itemPackType;
	private int rewardGems;
	private Dictionary<string,object> localizedItemPackNameDictionary; 
	private string hudIconImage;
	private mHeroBase rewardedHero;
	private List<mIsoObjectExt> rewardItemArray;
	#endregion
	
	//CONSTRUCTOR
	public mItemPack(Dictionary <string,object> catalogItemPackDictionary, Dictionary<string,object> itemPackDictionary, int packType)
	{
		itemID = GenericHelper.IntValue(GenericHelper.GetValue<string,object>(itemPackDictionary, "i57"));
		itemPackType = packType;
		remainingTime = GenericHelper.IntValue(GenericHelper.GetValue<string,object>(itemPackDictionary, "i789"));
		
		// Level bounds are read only for pack type 68; other types keep MinLevel and MaxLevel at
		// 0.
		if (itemPackType == 68) 
		{
			minLevel = GenericHelper.IntValue(GenericHelper.GetValue<string,object>(itemPackDictionary, "i3502"));
			maxLevel = GenericHelper.IntValue(GenericHelper.GetValue<string,object>(itemPackDictionary, "i3503"));
		}
		
		price = GenericHelper.GetString("i3413", itemPackDictionary);
		// A null price becomes "-", so Price is never null after construction.
		if (price == null) price = "-";
		
		// Product id and name have no fallback; each is the ToString of whatever its lookup
		// returns.
		productID = GenericHelper.GetValue<string,object>(itemPackDictionary, "i3412").ToString();
		name = GenericHelper.GetValue<string,object>(catalogItemPackDictionary, "itemName").ToString();
		localizedItemPackNameDictionary = GenericHelper.GetValue<string,object>(catalogItemPackDictionary, "itemNameMultiLingual") as Dictionary<string,object>;
		
		hudIconImage = GenericHelper.GetString("imageSprite", catalogItemPackDictionary);
		
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache(hudIconImage);
		
		rewardGems = GenericHelper.IntValue(GenericHelper.GetValue<string,object>(catalogItemPackDictionary, "rewardDiamonds"));
		// The list must exist before the first AddRewardItem call, because that method appends to
		// it.
		rewardItemArray = new List<mIsoObjectExt>();
		// The hero slot is always passed with count 1, and AddRewardItem decides from the catalog
		// type whether it becomes the hero or an item.
		int itemInt = GenericHelper.GetInt("hero1", catalogItemPackDictionary);
		int itemCount = 1;
		AddRewardItem(itemInt,itemCount);
		
		itemInt = GenericHelper.GetInt("item1", catalogItemPackDictionary);
		// Item slots 1 to 3 pair an id key with a count key. For example, item1 = 500 and
		// item1Count = 3 adds item 500 with OwnedCount 3, and an id below 1 skips the slot.
		itemCount = GenericHelper.GetInt("item1Count", catalogItemPackDictionary);
		AddRewardItem(itemInt,itemCount);
		
		itemInt = GenericHelper.GetInt("item2", catalogItemPackDictionary);
		itemCount = GenericHelper.GetInt("item2Count", catalogItemPackDictionary);
		AddRewardItem(itemInt,itemCount);
		
		itemInt = GenericHelper.GetInt("item3", catalogItemPackDictionary);
		itemCount = GenericHelper.GetInt("item3Count", catalogItemPackDictionary);
		AddRewardItem(itemInt,itemCount);
	}
	
	/// <summary>
	/// Resolves a catalog id to a reward. Ids below 1 are ignored, catalog entries with itemType 39
	/// are stored as rewardedHero with the count dropped, and any other entry becomes an
	/// mIsoObjectExt appended to rewardItemArray. rewardedHero is a single field, so a later
	/// type-39 slot replaces an earlier one.
	/// </summary>
	private void AddRewardItem(int itemID,int count)
	{
		if(itemID < 1) return;
		
		Dictionary <string,object> entryDictionary = GenericHelper.GetValue<string,object>(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, itemID.ToString()) as Dictionary <string,object>;
		int itemType = GenericHelper.GetInt("itemType" ,entryDictionary);
		if(itemType == 39)
		{
			rewardedHero =GenericHelper.GetValue<string,mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, itemID.ToString());
		}
		else
		{
			mIsoObjectExt itemObject = new mIsoObjectExt(entryDictionary,itemID);
			// The slot's count is kept on the item as its OwnedCount.
			itemObject.OwnedCount = count;
			
			rewardItemArray.Add(itemObject);
		}
	}
	
	#region Public Variables
	public bool EnableItemPack
	{
		get 
		{
			return this.enableItemPack;
		}
		set 
		{
			this.enableItemPack = value;
		}
	}
	
	public int ItemID
	{
		get 
		{
			return this.itemID;
		}
	}
	
	public int RemainingTime
	{
		get 
		{
			return this.remainingTime;
		}
		set 
		{
			this.remainingTime = value;
		}
	}
	
	public int MinLevel
	{
		get 
		{
			return this.minLevel;
		}
		set 
		{
			this.minLevel = value;
		}
	}
	
	public int MaxLevel
	{
		get 
		{
			return this.maxLevel;
		}
		set 
		{
			this.maxLevel = value;
		}
	}
	
	public string Name
	{
		get 
		{
			return this.name;
		}
	}
	
	public string ProductID
	{
		get 
		{
			return this.productID;
		}
	}
	
	public string Price
	{
		get 
		{
			return this.price;
		}
	}
	
	public int ItemPackType
	{
		get 
		{
			return this.itemPackType;
		}
	}
	
	public int RewardGems
	{
		get
		{
			return this.rewardGems;
		}
	}
	
	public Dictionary<string, object> LocalizedItemPackNameDictionary
	{
		get
		{
			return this.localizedItemPackNameDictionary;
		}
	}
	
	public string HudIconImage
	{
		get
		{
			return this.hudIconImage;
		}
	}
	
	public mHeroBase RewardedHero
	{
		get
		{
			return this.rewardedHero;
		}
	}
	
	public List<mIsoObjectExt> RewardItemArray
	{
		get
		{
			return this.rewardItemArray;
		}
	}
	#endregion
}
