/*
 * Parses one prize entry and fills only the field that its type calls for. Type 3 builds a catalog
 * item, type 4 looks up a hero, and types 1 and 2 read a count. Any other type leaves all three
 * fields at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public class mEventPrize {
	
	int prizeType;
	mIsoObjectExt prizeItem;
	mHeroBase prizeHero;
	int count;

	public mEventPrize (Dictionary <string,object> eventPrize)
	{
		prizeType = GenericHelper.GetInt("i727", eventPrize);
		
		// Type 3 reads the id string, fetches that entry from the live catalog, and builds an
		// mIsoObjectExt from the entry together with the id parsed as an int.
		if(prizeType == 3)
		{
			string itemId = GenericHelper.GetString("i57", eventPrize);
			Dictionary <string,object> entryDictionary = GenericHelper.GetDictionary(itemId, Singleton<cData>.Instance.GameData.LiveCatalogDictionary);
			this.prizeItem = new mIsoObjectExt(entryDictionary,  GenericHelper.IntValue(itemId));
		}
		else if (prizeType == 4)
		{
			// Type 4 reads the same id key but resolves it in the hero base table.
			string heroId = GenericHelper.GetString("i57", eventPrize);
			this.prizeHero = GenericHelper.GetValue <string,mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, heroId);
		}
		else if(prizeType == 1 || prizeType == 2)
		{
			this.count = GenericHelper.GetInt("i67", eventPrize);
		}
	}
	
	#region Public Variables
	public int PrizeType
	{	
		get 
		{
			return prizeType;
		}
	}
	public mIsoObjectExt PrizeItem
	{
		get 
		{
			return prizeItem;
		}
	}
	
	public mHeroBase PrizeHero
	{
		get 
		{
			return prizeHero;
		}
	}
	
	public int Count
	{
		get 
		{
			return count;
		}
	}
	#endregion
}
