/*
 * Holds the selection state for the enhancement feeder picker and feeds it to
 * cFeederSelectorScreenView. Open records the hero to enhance, rebuilds allUserHeroesDataStructure
 * from the player's heroes, copies any feeders already chosen on cEnhancePanel and then opens the
 * view. Heroes are split per grade into champions and a stat-sorted list that is grouped by
 * HeroID, Exp and Evolution, so identical heroes share one card. Card taps go through
 * FeederSelected or, for groups, through cHeroSliderSelector and MultipleFeederSelected, and
 * FeederSelected only adds while fewer than 10 feeders are counted. Done reports to cEnhancePanel
 * through FeedersForEnhancementSelected, Close through FeedersForEnhancementResetOrClosed with the
 * reset flag.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class cFeederSelectorScreen : Singleton<cFeederSelectorScreen>
{
	/// <summary>
	/// Keyed by grade as a string ("1" to "3"); each value is a dictionary with "list",
	/// "sortedHeroDictionary", "name" and "champions" entries.
	/// </summary>
	private Dictionary<string, object> allUserHeroesDataStructure;
	/// <summary>
	/// Champions of the current tab's grade followed by that grade's sorted non-champion heroes;
	/// rebuilt in place by GetHeroesByGrade.
	/// </summary>
	private List<mHero> displayableList = new List<mHero>();
	private mHero heroToBeEnhanced;
	/// <summary>
	/// Maps a group key (HeroID_Exp_Evolution) to the heroes chosen from that group; the key
	/// matches the grouping built in SortAllUserHeroDataStructure.
	/// </summary>
	private Dictionary<string, object> selectedFeederDictionary;
	/// <summary>
	/// Set by ResetFeederSelection and handed to cEnhancePanel when the screen is closed.
	/// </summary>
	private bool isReset = false;
	/// <summary>
	/// Sum of the list sizes stored in selectedFeederDictionary, kept in step by the add, remove
	/// and reset paths below.
	/// </summary>
	private int totalSelectedCount = 0;
	private CurrentTab currentTab = CurrentTab.None;

	private enum CurrentTab
	{
		None = 0,
		Common = 1,
		Uncommon = 2,
		Rare = 3
	}
	
	protected cFeederSelectorScreen()
	{
	}

	public void Open(mHero hero)
	{
		isReset = false;
		heroToBeEnhanced = hero;
		LoadFeederHeroes();
		totalSelectedCount = 0;
		
		// Both branches start from a new dictionary; when the panel already holds feeders their
		// entries are copied in and their list sizes summed, so a reopened screen resumes with the
		// same count. The values copied are the panel's own list objects.
		if (selectedFeederDictionary == null || Singleton<cEnhancePanel>.Instance.EnhancementFeederDictionary.Count == 0)
		{
			selectedFeederDictionary = new Dictionary<string, object>();	
		}
		else
		{
			selectedFeederDictionary = new Dictionary<string, object>();

			foreach (KeyValuePair<string, object> pair in Singleton<cEnhancePanel>.Instance.EnhancementFeederDictionary)
			{
				selectedFeederDictionary.Add(pair.Key, pair.Value);
				
				List<mHero> heroList = pair.Value as List<mHero>;
				totalSelectedCount = totalSelectedCount + heroList.Count;
			}
		}
		
		Singleton<cFeederSelectorScreenView>.Instance.Open();
	}

	public void Close()
	{
		// Resetting Enhancement Feeder
		Singleton<cEnhancePanel>.Instance.FeedersForEnhancementResetOrClosed(isReset);		
		Singleton<cFeederSelectorScreenView>.Instance.Close();
	}
	
	public void OpenRareTab()
	{
		// Returns early when currentTab already matches, so the displayable list is not rebuilt.
		if (currentTab == CurrentTab.Rare)
		{
			return;
		}

		GetHeroesByGrade(3);
	}
	
	public void OpenUncommonTab()
	{
		if (currentTab == CurrentTab.Uncommon)
		{
			return;
		}

		GetHeroesByGrade(2);
	}

	public void OpenCommonTab()
	{
		if (currentTab == CurrentTab.Common)
		{
			return;
		}

		GetHeroesByGrade(1);
	}

	private void GetHeroesByGrade(int grade)
	{
		if (displayableList.Count > 0)
		{
			displayableList.Clear();
		}

		// Grade 3 looks up the "3" entry; champions of that grade come first, then the sorted
		// regular heroes.
		Dictionary<string, object> heroesDictionaryForGrade = GenericHelper.GetValue<string, object>(allUserHeroesDataStructure, grade.ToString()) as Dictionary<string, object>;
		List<mHero> championList = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "champions") as List<mHero>;

		foreach (mHero champion in championList)
		{
			if (champion.Grade == grade)
			{
				displayableList.Add(champion);
			}
		}

		// Only the champion count decides whether the loader gets Show(false); the regular heroes
		// are added afterwards.
		if (displayableList.Count > 25)
		{
			Singleton<SNSLoader>.Instance.Show(false);
		}

		List<mHero> heroList = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "list") as List<mHero>;
		displayableList.AddRange(heroList);		

		// Tabs are zero-based in the view, so grade 1 selects tab 0.
		Singleton<cFeederSelectorScreenView>.Instance.SelectTab(grade - 1);
	}

	private void LoadFeederHeroes()
	{
		if (allUserHeroesDataStructure != null && allUserHeroesDataStructure.Count > 0)
		{
			allUserHeroesDataStructure.Clear();
		}
		
		allUserHeroesDataStructure = new Dictionary<string, object>();
		
		MakeAllUserHeroDataStructure();

		foreach (KeyValuePair<string, mHero> keyValuePair in Singleton<cData>.Instance.PlayerData.HeroDictionary)
		{
			mHero heroInCollection = keyValuePair.Value;
			
			// Skips the hero being enhanced and all grade 4 and 5 heroes. Example with a grade 2,
			// evolution 1 target: any grade 1 hero is kept, grade 2 heroes with evolution 0 or 1
			// are kept, and grade 2 evolution 2 heroes and grade 3 heroes are dropped.
			if (!heroInCollection.HeroInstanceID.Equals(heroToBeEnhanced.HeroInstanceID) && heroInCollection.Grade != 4 && heroInCollection.Grade != 5)
			{
				// If user select 1 hero of Uncommon, then only common and uncommon will be showing, if user selct 1 hero of Common, then only common will be showing
				if (heroInCollection.Grade < heroToBeEnhanced.Grade)
				{
					AddHeroToDataStructure(keyValuePair.Value);
				}
				else if (heroInCollection.Grade == heroToBeEnhanced.Grade && heroInCollection.Evolution <= heroToBeEnhanced.Evolution)
				{
					AddHeroToDataStructure(keyValuePair.Value);
				}
			}
		}

		// Sorting has to follow the fill loop because it groups the finished lists.
		SortAllUserHeroDataStructure();
	}

	/// <summary>
	/// Entries are added in grade order 1, 2, 3; the view walks this dictionary in order and
	/// matches each position to its per-grade UI lists.
	/// </summary>
	private void MakeAllUserHeroDataStructure()
	{
		// Common
		List<mHero> commonList = new List<mHero>();
		Dictionary<string, object> commonHeroesDictionary = new Dictionary<string, object>();
		Dictionary<string, object> common = new Dictionary<string, object>();
		List<mHero> commonChampions = new List<mHero>();
		common.Add("list", commonList);
		common.Add("sortedHeroDictionary", commonHeroesDictionary);
		common.Add("name", "KEY_COMMON");
		common.Add("champions", commonChampions);
		allUserHeroesDataStructure.Add(1.ToString(), common);
		
		// Uncommon
		List<mHero> uncommonList = new List<mHero>();
		Dictionary<string, object> uncommonHeroesDictionary = new Dictionary<string, object>();
		Dictionary<string, object> uncommon = new Dictionary<string, object>();
		List<mHero> uncommonChampions = new List<mHero>();
		uncommon.Add("list", uncommonList);
		uncommon.Add("sortedHeroDictionary", uncommonHeroesDictionary);
		uncommon.Add("name", "KEY_UNCOMMON");
		uncommon.Add("champions", uncommonChampions);
		allUserHeroesDataStructure.Add(2.ToString(), uncommon);
		
		// Rare
		List<mHero> rareList = new List<mHero>();
		Dictionary<string, object> rareHeroesDictionary = new Dictionary<string, object>();
		Dictionary<string, object> rare = new Dictionary<string, object>();
		List<mHero> rareChampions = new List<mHero>();
		rare.Add("list", rareList);
		rare.Add("sortedHeroDictionary", rareHeroesDictionary);
		rare.Add("name", "KEY_RARE");
		rare.Add("champions", rareChampions);
		allUserHeroesDataStructure.Add(3.ToString(), rare);
	}

	private void SortAllUserHeroDataStructure()
	{
		foreach (KeyValuePair<string, object> item in allUserHeroesDataStructure)
		{
			Dictionary<string, object> heroesDictionaryForGrade = item.Value as Dictionary<string, object>;
			List<mHero> heroesGrade = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "list") as List<mHero>;
			
			GetSortedListOnSumOfTwoValues(heroesGrade);
			
			Dictionary<string, object> sortedHeroDictionaryFoGrade = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "sortedHeroDictionary") as Dictionary<string, object>;

			foreach (mHero hero in heroesGrade)
			{
				// Heroes with the same HeroID, Exp and Evolution share a key, so two copies with
				// HeroID 7, Exp 0 and Evolution 1 collapse into one "7_0_1" card. Groups appear in
				// the order of their first, highest-stat member, and champions are not grouped.
				string key = hero.HeroID + "_" + hero.Exp + "_" + hero.Evolution;
				List<mHero> sortedHeroesList = GenericHelper.GetValue<string, object>(sortedHeroDictionaryFoGrade, key) as List<mHero>;
				
				if (sortedHeroesList != null)
				{
					sortedHeroesList.Add(hero);
				}
				else
				{
					sortedHeroesList = new List<mHero>();
					sortedHeroesList.Add(hero);
					sortedHeroDictionaryFoGrade.Add(key, sortedHeroesList);
				}
			}
		}
	}

	private void AddHeroToDataStructure(mHero hero)
	{
		foreach (KeyValuePair<string, object> item in allUserHeroesDataStructure)
		{
			// Parses the grade key and stops at the first match; a hero whose grade has no entry
			// is not added anywhere.
			if (GenericHelper.IntValue(item.Key) == hero.Grade)
			{
				Dictionary<string, object> heroesDictionaryForGrade = item.Value as Dictionary<string, object>;

				if (hero.IsChampion)
				{
					List<mHero> championList = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "champions") as List<mHero>;
					championList.Add(hero);
				}
				else
				{
					List<mHero> heroesList = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "list") as List<mHero>;
					heroesList.Add(hero);
				}

				break;
			}
		}
	}

	private void GetSortedListOnSumOfTwoValues(List<mHero> list)
	{
		// Compares b to a, giving descending Attack + Defense: a hero with 8 + 9 = 17 goes before
		// one with 10 + 5 = 15.
		list.Sort((a, b) => (b.Attack + b.Defense).CompareTo(a.Attack + a.Defense));
	}

	public void FeederSelected(rFeederSelectorScreenCard feederCardRef)
	{
		// The card's first feeder rebuilds the same group key that was used when the card was
		// built.
		mHero feederHero = feederCardRef.feeders[0];
		string key = feederHero.HeroID + "_" + feederHero.Exp + "_" + feederHero.Evolution;

		List<mHero> feedersList = GenericHelper.GetValue<string, object>(selectedFeederDictionary, key) as List<mHero>;

		// A card that is already selected is toggled off whatever its group size, and its whole
		// chosen count is subtracted.
		if (feedersList != null && feedersList.Count > 0)
		{
			selectedFeederDictionary.Remove(key);
			Singleton<cFeederSelectorScreenView>.Instance.SelectCard(feederCardRef, false);
			totalSelectedCount = totalSelectedCount - feedersList.Count;
			Singleton<cFeederSelectorScreenView>.Instance.UpdateFeederSelectionView();
		}
		else if (totalSelectedCount < 10)
		{
			// Groups open the slider with the remaining capacity, for example 7 selected leaves 3;
			// once 10 are selected, a tap on an unselected card does nothing.
			if (feederCardRef.feeders.Count > 1)
			{
				int count = 10 - totalSelectedCount;
				Singleton<cHeroSliderSelector>.Instance.Open(feederCardRef, count);
			}
			else
			{
				// A single hero is stored as the card's own feeders list and counts as one.
				selectedFeederDictionary[key] = feederCardRef.feeders;
				Singleton<cFeederSelectorScreenView>.Instance.SelectCard(feederCardRef, true);
				totalSelectedCount++;
				Singleton<cFeederSelectorScreenView>.Instance.UpdateFeederSelectionView();
			}
		}
	}

	public void MultipleFeederSelected(List<mHero> selectedFeederHeroList, int totalCount, rFeederSelectorScreenCard feederCardRef)
	{
		// The first chosen hero rebuilds the group key, which matches the card's key because every
		// hero in a group shares it; any earlier entry for that card is replaced.
		mHero feederHero = selectedFeederHeroList[0];
		string key = feederHero.HeroID + "_" + feederHero.Exp + "_" + feederHero.Evolution;

		selectedFeederDictionary[key] = selectedFeederHeroList;
		
		// Shown as chosen/available, so picking 2 from a 5-hero group gives "2/5".
		string selectedCountText = selectedFeederHeroList.Count + "/" + totalCount;

		Singleton<cFeederSelectorScreenView>.Instance.SelectCard(feederCardRef, true, selectedCountText);
		totalSelectedCount = totalSelectedCount + selectedFeederHeroList.Count;
		Singleton<cFeederSelectorScreenView>.Instance.UpdateFeederSelectionView();
	}

	public void FeederSelectionDone()
	{
		// Closes only the view, so cEnhancePanel gets FeedersForEnhancementSelected here rather
		// than the reset-or-closed call made by Close.
		Singleton<cEnhancePanel>.Instance.FeedersForEnhancementSelected();
		Singleton<cFeederSelectorScreenView>.Instance.Close();
	}

	public void ResetFeederSelection()
	{
		// isReset makes the later Close report a reset; the count is zeroed before the view
		// refreshes its footer.
		selectedFeederDictionary.Clear();
		totalSelectedCount = 0;
		isReset = true;
		Singleton<cFeederSelectorScreenView>.Instance.ResetAllFeederCardSelection();
	}

	public void ShowHeroDetailBook(mHero hero)
	{
		Singleton<cHeroDetailView>.Instance.Open(hero, new Vector3(), new Vector3());
	}

	/// <summary>
	/// Returns the live list that GetHeroesByGrade rebuilds, not a copy.
	/// </summary>
	public List<mHero> DisplayableList
	{
		get 
		{
			return displayableList;
		}
	}

	public int GetEnhancementCostValue()
	{
		int c1 = GenericHelper.GetInt("i3020", Singleton<cData>.Instance.GameData.EnhancementSettings);
		int c2 = GenericHelper.GetInt("i3021", Singleton<cData>.Instance.GameData.EnhancementSettings);
		
		// c1 is added once while c2 scales with the enhanced hero's level and the selected count:
		// with c1 = 100, c2 = 5, level 10 and 3 feeders the cost is 100 + 50 * 3 = 250.
		return (int)Mathf.Ceil(c1 + (c2 * heroToBeEnhanced.Level) * totalSelectedCount);
	}
	
	public mHero HeroToBeEnhanced
	{
		get 
		{
			return heroToBeEnhanced;
		}
	}
	
	public Dictionary<string, object> AllUserHeroesDataStructure
	{
		get 
		{
			return allUserHeroesDataStructure;
		}
	}
	
	public Dictionary<string, object> SelectedFeederDictionary
	{
		get 
		{
			return selectedFeederDictionary;
		}
	}
	
	public int TotalSelectedCount
	{
		get 
		{
			return totalSelectedCount;
		}
	}
}
