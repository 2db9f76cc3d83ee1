/*
 * Builds, for each dialog kind, the grade-sectioned hero structure that the selector screen
 * displays. LoadPlayerAllHeroesData creates five sections keyed by grade number, each holding a
 * plain list, a grouping dictionary, a locale name key and a champion list. It then routes each
 * qualifying hero from PlayerData.HeroDictionary into its grade's champion list or plain list.
 * Next, each plain list is sorted by attack plus defense and grouped by HeroID, Exp and Evolution
 * into the grouping dictionary that the view renders. The result lives in a static field, so each
 * call replaces the previous one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cHeroStructuringHelper
{
	private static Dictionary<string, object> allUserHeroesDataStructure = null;
	
	private static string selectorType;

	#region A) AllUserHeroDataStructure
	/// <summary>
	/// Loads the player hero data accordinly
	/// </summary>
	public static Dictionary<string, object> LoadPlayerAllHeroesData(string dialogType)
	{
		selectorType = dialogType;
		
		// Clearing empties the very dictionary returned last time, so a caller still holding it
		// sees no sections.
		if (allUserHeroesDataStructure != null)
		{
			if (allUserHeroesDataStructure.Count > 0)
			{
				allUserHeroesDataStructure.Clear();
			}
		}

		// Sections are created even when the player has no heroes, so an empty result still has
		// five sections for the view to mark as empty.
		allUserHeroesDataStructure = new Dictionary<string, object>();
		
		// Make Data Structure
		MakeAllUserHeroDataStructure();

		if (Singleton<cData>.Instance.PlayerData.HeroDictionary.Count > 0)
		{
			foreach(KeyValuePair<string, mHero> heroPairObject in Singleton<cData>.Instance.PlayerData.HeroDictionary)
			{
				// Champion assignment takes every hero, and enhancement skips heroes already at
				// GetMaxLevel. Evolution is handled below, and any other kind, such as the
				// evolution feeder, adds no heroes.
				if (selectorType == "HERO_SELECTOR_FOR_CHAMPION_ASSIGNMENT")
				{
					AddHeroToDataStructure(heroPairObject.Value);
				}
				
				else if (selectorType == "HERO_SELECTOR_FOR_ENHANCE_HERO")
				{	
					mHero hero = heroPairObject.Value as mHero;
					
					if (hero.Level == hero.GetMaxLevel())
					{
						continue;
					}
					
					AddHeroToDataStructure(heroPairObject.Value);
				}
				
				else if (dialogType == "HERO_SELECTOR_FOR_EVOLVE_HERO") // Level 4 heroes should not apper in the selector
				{
					mHero mainHero = heroPairObject.Value as mHero;
					
					if (mainHero.Evolution == 4)
					{
						continue;
					}
					
					// A hero qualifies only if another hero with the same HeroID and a different
					// instance ID exists and neither is at Evolution 4. Two Evolution 2 copies of
					// HeroID 7 both qualify, but if one copy is at Evolution 4 the other is left
					// out.
					foreach(KeyValuePair<string, mHero> heroPairObject2 in Singleton<cData>.Instance.PlayerData.HeroDictionary)
					{
						mHero helperHero = heroPairObject2.Value as mHero;
				
						if (helperHero.Evolution == 4)
						{
							continue; // Can not evolve with level 4 heros
						}
						
						else if (mainHero.HeroID == helperHero.HeroID && !mainHero.HeroInstanceID.Equals(helperHero.HeroInstanceID))
						{
							AddHeroToDataStructure(heroPairObject.Value);
							
							// Stops at the first partner so the hero is added only once.
							break;
						}
					}
				}	
			}
		
			// Sort Heroes
			SortAllUserHeroDataStructure();
		}
	
		return allUserHeroesDataStructure;
	}

	private static void MakeAllUserHeroDataStructure()
	{
		List<mHero> commonHeroesList = new List<mHero>();
		
		Dictionary<string, object> sortedCommonHeroesDict =  new Dictionary<string, object>();
		
		Dictionary<string, object> commonRarityDict = new Dictionary<string, object>();
		
		List<mHero> commonChampionHeroesList = new List<mHero>();
		
		commonRarityDict.Add("list", commonHeroesList);
		
		commonRarityDict.Add("sortedHeroDictionary", sortedCommonHeroesDict);
		
		commonRarityDict.Add("name", "KEY_COMMON");
		
		commonRarityDict.Add("champions", commonChampionHeroesList);

		// The key is the grade constant as a string; AddHeroToDataStructure parses it back to
		// match hero.Grade, and GetHeroesByGrade compares it with grade.ToString().
		allUserHeroesDataStructure.Add(kHero.COMMON_HERO.ToString(), commonRarityDict);

		List<mHero> uncommonHeroesList = new List<mHero>();
		
		Dictionary<string, object> sortedUncommonHeroesDict =  new Dictionary<string, object>();
		
		Dictionary<string, object> uncommonRarityDict = new Dictionary<string, object>();
		
		List<mHero> uncommonChampionHeroesList = new List<mHero>();
		
		uncommonRarityDict.Add("list", uncommonHeroesList);
		
		uncommonRarityDict.Add("sortedHeroDictionary", sortedUncommonHeroesDict);
		
		uncommonRarityDict.Add("name", "KEY_UNCOMMON");
		
		uncommonRarityDict.Add("champions", uncommonChampionHeroesList);
		
		allUserHeroesDataStructure.Add(kHero.UNCOMMON_HERO.ToString(), uncommonRarityDict);

		List<mHero> rareHeroesList = new List<mHero>();
		
		Dictionary<string, object> sortedRareHeroesDict = new Dictionary<string, object>();
		
		Dictionary<string, object> rareRarityDict = new Dictionary<string, object>();
		
		List<mHero> rareChampionHeroesList = new List<mHero>();
		
		rareRarityDict.Add("list", rareHeroesList);
		
		rareRarityDict.Add("sortedHeroDictionary", sortedRareHeroesDict);
		
		rareRarityDict.Add("name", "KEY_RARE");

		rareRarityDict.Add("champions", rareChampionHeroesList);
		
		allUserHeroesDataStructure.Add(kHero.RARE_HERO.ToString(), rareRarityDict);

		List<mHero> epicHeroesList = new List<mHero>();
		
		Dictionary<string, object> sortedEpicHeroesDict =  new Dictionary<string, object>();
		
		Dictionary<string, object> epicRarityDict = new Dictionary<string, object>();
		
		List<mHero> epicChampionHeroesList = new List<mHero>();
		
		epicRarityDict.Add("list", epicHeroesList);
		
		epicRarityDict.Add("sortedHeroDictionary", sortedEpicHeroesDict);
		
		epicRarityDict.Add("name", "KEY_EPIC");
		
		epicRarityDict.Add("champions", epicChampionHeroesList);
		
		allUserHeroesDataStructure.Add(kHero.EPIC_HERO.ToString(), epicRarityDict);
		
		List<mHero> legendaryHeroesList = new List<mHero>();
		
		Dictionary<string, object> sortedLegendaryHeroesDict =  new Dictionary<string, object>();
		
		Dictionary<string, object> legendaryRarityDict = new Dictionary<string, object>();
		
		List<mHero> legendaryChampionHeroesList = new List<mHero>();

		legendaryRarityDict.Add("list", legendaryHeroesList);
		
		legendaryRarityDict.Add("sortedHeroDictionary", sortedLegendaryHeroesDict);
		
		legendaryRarityDict.Add("name", "KEY_LEGENDARY");
		
		legendaryRarityDict.Add("champions", legendaryChampionHeroesList);
		
		allUserHeroesDataStructure.Add(kHero.LEGENDARY_HERO.ToString(), legendaryRarityDict);
	}

	private static void SortAllUserHeroDataStructure()
	{
		foreach (KeyValuePair<string, object> curRarityForAccDict in allUserHeroesDataStructure)
		{
			Dictionary<string, object> curRarityForAccDictValue = curRarityForAccDict.Value as Dictionary<string, object>;

			List<mHero> curHeroList = GenericHelper.GetValue<string, object>(curRarityForAccDictValue, "list") as List<mHero>;
			
			GetSortedListOnSumOfTwoValues(curHeroList);
			
			Dictionary<string, object> sortedHeroDictionary = GenericHelper.GetValue<string, object>(curRarityForAccDictValue, "sortedHeroDictionary") as Dictionary<string, object>;

			foreach (mHero someHero in curHeroList)
			{	
				// Heroes equal in HeroID, Exp and Evolution share a key such as 12_300_1 and one
				// list. Because the list was sorted first, groups are added in the order of their
				// first hero's attack plus defense.
				string key = someHero.HeroID.ToString() + "_" + someHero.Exp.ToString() + "_" + someHero.Evolution.ToString();

				List<mHero> tempList = GenericHelper.GetValue<string, object>(sortedHeroDictionary, key) as List<mHero>;
				
				if (tempList != null)
				{
					tempList.Add(someHero);
				}

				else
				{
					tempList = new List<mHero>();
					
					tempList.Add(someHero);
					
					sortedHeroDictionary.Add(key, tempList);
				}
			}
		}
	}

	private static void AddHeroToDataStructure(mHero hero)
	{
		foreach(KeyValuePair<string, object> curRarityForAccDict in allUserHeroesDataStructure)
		{
			// A hero whose Grade matches no section key is not added to any section.
			if (GenericHelper.IntValue(curRarityForAccDict.Key) == hero.Grade)
			{
				Dictionary<string, object> curRarityForAccDictValue = curRarityForAccDict.Value as Dictionary<string, object>;

				// Champions skip sorting and grouping; the view shows each of them as its own
				// card.
				if (hero.IsChampion)
				{
					List<mHero> heroListValue = GenericHelper.GetValue<string, object>(curRarityForAccDictValue, "champions") as List<mHero>;
					
					heroListValue.Add(hero);
				}
				
				else
				{
					List<mHero> heroListValue = GenericHelper.GetValue<string, object>(curRarityForAccDictValue, "list") as List<mHero>;
				
					heroListValue.Add(hero);
				}
				
				break;
			}
		}
	}
	#endregion
	
	#region B) Sort Functions
	private static void GetSortedListOnSumOfTwoValues(List<mHero> list)
	{
		list.Sort((mHero a, mHero b) =>
		{
			// Comparing b to a gives descending order: a hero with 120 attack and 80 defense (200)
			// comes ahead of one with 150 and 30 (180).
			return (b.Attack + b.Defense).CompareTo((a.Attack + a.Defense));
		});
	}
	#endregion
}
