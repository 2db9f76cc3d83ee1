/*
 * Builds the list of heroes that can be fed into an evolution and passes the player's pick back to
 * the evolve panel. Open fills rarityHeroesDictionary from the player's heroes and then opens the
 * view, which reads the result through RarityHeroesDictionary. HeroSelected and Close both route
 * back to cEvolvePanel and drop the dictionary. The dictionary holds a rarity name key, a plain
 * hero list sorted by strength, the same heroes grouped by identical stats, and a separate
 * champion list.
 */
using System;
using System.Collections.Generic;

public class cEvolutionFeederSelectorScreen : Singleton<cEvolutionFeederSelectorScreen>
{
	// -------- General Declarations --------
	private Dictionary<string,object> rarityHeroesDictionary;
	
	// -------- General Methods --------
	private cEvolutionFeederSelectorScreen() {}
	
	public void Open()
	{
		LoadEvolutionFeeders();
		
		cEvolutionFeederSelectorScreenView.Instance.Open();
	}
	
	private void LoadEvolutionFeeders()
	{
		mHero heroToBeEvolved = cEvolvePanel.Instance.PreEvolutionHero;
		
		if(rarityHeroesDictionary != null && rarityHeroesDictionary.Count > 0)
		{
			rarityHeroesDictionary.Clear();
		}
		
		rarityHeroesDictionary = new Dictionary<string,object>();
		
		List<mHero> newList = new List<mHero>();
		Dictionary<string,object> sortedHeroDictionary = new Dictionary<string, object>();
		List<mHero> championList = new List<mHero>();
		
		rarityHeroesDictionary.Add("list", newList);
		rarityHeroesDictionary.Add("sortedHeroDictionary", sortedHeroDictionary);
		
		// Grades 1 to 5 each pick a localization key for the rarity; any other grade adds no
		// "name" entry.
		switch(heroToBeEvolved.Grade)
		{
		case 1:
			rarityHeroesDictionary.Add("name", "KEY_COMMON");
			break;
			
		case 2:
			rarityHeroesDictionary.Add("name", "KEY_UNCOMMON");
			break;
			
		case 3:
			rarityHeroesDictionary.Add("name", "KEY_RARE");
			break;
		
		case 4:
			rarityHeroesDictionary.Add("name", "KEY_EPIC");
			break;
			
		case 5:
			rarityHeroesDictionary.Add("name", "KEY_LEGENDARY");
			break;
		}
		
		rarityHeroesDictionary.Add("champions", championList);
		
		foreach(var heroEntry in cData.Instance.PlayerData.HeroDictionary)
		{
			// A feeder must be another copy of the same hero, with the same HeroID but a different
			// instance, and its Evolution must not exceed the target's, so the target itself is
			// never offered.
			if(heroEntry.Value.HeroID == heroToBeEvolved.HeroID && !heroEntry.Value.HeroInstanceID.Equals(heroToBeEvolved.HeroInstanceID) && heroEntry.Value.Evolution <= heroToBeEvolved.Evolution)
			{
				AddHeroToDictionary(heroEntry.Value);
			}
		}
		
		SortRarityHeroesDictionary();
	}
	
	private void AddHeroToDictionary(mHero hero)
	{
		// Champions go into their own list, which is neither sorted nor grouped.
		if(hero.IsChampion)
		{
			var championList = GenericHelper.GetValue<string, object>(rarityHeroesDictionary, "champions") as List<mHero>;
			championList.Add(hero);
		}
		else
		{
			var list = GenericHelper.GetValue<string, object>(rarityHeroesDictionary, "list") as List<mHero>;
			list.Add(hero);
		}
	}
	
	private void SortRarityHeroesDictionary()
	{
		var list = GenericHelper.GetValue<string, object>(rarityHeroesDictionary, "list") as List<mHero>;
		
		GetSortedListOnSumOfTwoValues(list);
		
		var sortedHeroDictionary = GenericHelper.GetValue<string, object>(rarityHeroesDictionary, "sortedHeroDictionary") as Dictionary<string, object>;
		
		// Grouping runs after the sort, so each group keeps the descending Attack+Defense order;
		// for HeroID 12, Exp 300 and Evolution 2 the key is "12_300_2", and heroes that share all
		// three values land in one group.
		foreach(var hero in list)
		{
			// SUMMON-371 feature
			string hashKey = hero.HeroID.ToString()+"_"+hero.Exp.ToString()+"_"+hero.Evolution.ToString();
			var sortedList = GenericHelper.GetValue<string, object>(sortedHeroDictionary, hashKey) as List<mHero>;
			
			if (sortedList != null)
			{
				sortedList.Add(hero);
			}
			else
			{
				sortedList = new List<mHero>();
				sortedList.Add(hero);
				
				sortedHeroDictionary.Add(hashKey, sortedList);
			}
		}
	}
	
	private void GetSortedListOnSumOfTwoValues(List<mHero> list)
	{
		// Sorts in place, highest first by Attack plus Defense, so a hero with 40+60=100 comes
		// before one with 50+30=80.
		list.Sort((mHero a, mHero b) => {return (b.Attack + b.Defense).CompareTo(a.Attack + a.Defense);});
	}
	
	public void HeroSelected(mHero hero)
	{
		// The panel receives the choice before Close resumes its animation and tears this screen
		// down.
		cEvolvePanel.Instance.FeederForEvolutionSelected(hero);
		Close();
	}
	
	public void Close()
	{
		cEvolvePanel.Instance.StartAgainPausedAnimation();
		
		ClearLocalObjects();
	}
	
	private void ClearLocalObjects()
	{
		rarityHeroesDictionary = null;
		
		cEvolutionFeederSelectorScreenView.Instance.Close();
	}
	
	// -------- Properties --------
	public Dictionary<string,object> RarityHeroesDictionary
	{
		get
		{
			return rarityHeroesDictionary;
		}
	}
}
