/*
 * Keeps the state of one hero selection dialog and routes its result. An Open method records the
 * dialog kind, and for champion assignment the slot type. It then builds the grade-sectioned hero
 * structure through cHeroStructuringHelper and opens cHeroSelectorScreenView, which reads that
 * structure back through AllUserHeroesDataStructure. When a card is chosen, HeroSelected either
 * hands the hero to the enhance or evolve panel and closes, or sends a champion assignment whose
 * server reply later calls CloseAndReloadChampions. Close relies on the dialog kind still being
 * set, because it picks which panel's paused animation to resume before clearing all state and the
 * view.
 */
using System;


using System.Collections.Generic;

using UnityEngine;


public class cHeroSelectorScreen : Singleton<cHeroSelectorScreen>
{
	#region Enum

	enum CurrentTab
	{
		None, All, Legendary, Epic, Rare, Uncommon, Common
	}
	#endregion

	#region Private Properties
	private Dictionary<string, object> allUserHeroesDataStructure;

	private List<mHero> displayableList;

	private int championType;

	private string dialogType;
	#endregion

	#region Public Properties
	public List<mHero> DisplayableList
	{
		get
		{
			return displayableList;
		}
	}

	public int ChampionType
	{
		get
		{
			return championType;
		}
	}

	public string DialogType
	{
		get
		{
			return dialogType;
		}
	}

	public Dictionary<string, object> AllUserHeroesDataStructure
	{
		get
		{
			return allUserHeroesDataStructure;
		}
	}
	#endregion

	protected cHeroSelectorScreen()
	{
	}

	#region Public Mehtods
	/// <summary>
	/// Opens Hero Selctor Screen for champion assignment
	/// </summary>
	public void OpenForChampionAssignment(int championType)
	{
		// Read later by AssignHero, when a hero is picked, to choose the slot key sent to the
		// server.
		this.championType = championType;

		dialogType = "HERO_SELECTOR_FOR_CHAMPION_ASSIGNMENT";

		Open();
	}

	/// <summary>
	/// Opens Hero Selctor Screen for evolving heros
	/// </summary>
	public void OpenForHeroToBeEvolved()
	{
		dialogType = "HERO_SELECTOR_FOR_EVOLVE_HERO";

		Open();
	}

	/// <summary>
	/// Opens Hero Selctor Screen for enhancing heros
	/// </summary>
	public void OpenForHeroToBeEnhanced()
	{
		dialogType = "HERO_SELECTOR_FOR_ENHANCE_HERO";

		Open();
	}

	private void Open()
	{
		// The structure must exist before the view opens, since the view's Init enumerates it
		// straight away to build its sections.
		allUserHeroesDataStructure = cHeroStructuringHelper.LoadPlayerAllHeroesData(dialogType);

		Singleton<cHeroSelectorScreenView>.Instance.Open(dialogType);
	}

	/// <summary>
	/// Close hero selector panel
	/// </summary>
	public void Close()
	{
		// Checked before ClearLocalObjects nulls dialogType; the feeder kind also resumes the
		// evolve panel, while champion assignment resumes nothing.
		if (dialogType == "HERO_SELECTOR_FOR_ENHANCE_HERO")
		{
			Singleton<cEnhancePanel>.Instance.StartAgainPausedAnimation();
		}

		else if (dialogType == "HERO_SELECTOR_FOR_EVOLVE_HERO" || dialogType == "HERO_SELECTOR_FOR_EVOLUTION_FEEDER")
		{
			Singleton<cEvolvePanel>.Instance.StartAgainPausedAnimation();
		}

		ClearLocalObjects();
	}
	#endregion

	#region Private Methods
	/// <summary>
	/// Resets every field and closes the view; GetHeroesByGrade and PopulateHeroesScrollView need
	/// the structure, so they must not run again until an Open method is called.
	/// </summary>
	private void ClearLocalObjects()
	{
		allUserHeroesDataStructure = null;

		displayableList = null;

		championType = 0;

		dialogType = null;

		Singleton<cHeroSelectorScreenView>.Instance.Close();
	}

	public void OpenAllTab()
	{
		// Grade 0 is the All tab value: GetHeroesByGrade activates every section for it.
		GetHeroesByGrade(0);
	}

	public void OpenLegendaryTab()
	{
		GetHeroesByGrade(kHero.LEGENDARY_HERO);
	}

	public void OpenEpicTab()
	{
		GetHeroesByGrade(kHero.EPIC_HERO);
	}

	public void OpenRareTab()
	{
		GetHeroesByGrade(kHero.RARE_HERO);
	}

	public void OpenUncommonTab()
	{
		GetHeroesByGrade(kHero.UNCOMMON_HERO);
	}

	public void OpenCommonTab()
	{
		GetHeroesByGrade(kHero.COMMON_HERO);
	}

	/// <summary>
	/// Shows only the grade's section of the view (all of them for grade 0, the All tab); the
	/// sections follow the structure's grade order.
	/// </summary>
	private void GetHeroesByGrade(int grade)
	{
		int section = 0;
		// Uses one CellList entry per structure key, in enumeration order, matching the index
		// PopulateHeroesScrollView used when filling the sections; needs the structure loaded,
		// which Close resets to null.
		foreach (string rarity in allUserHeroesDataStructure.Keys)
		{
			NGUITools.SetActive(Singleton<cHeroSelectorScreenView>.Instance.heroSelectorRef.CellList[section++], grade == 0 || rarity == grade.ToString());
		}
	}

	private void LoadFeederHeroes()
	{
	}

	private void LoadAllHeroes()
	{
	}

	private void MakeAllUserHeroDataStructure()
	{
	}

	private void GetSortedListOnSumOfTwoValues(List<mHero> list)
	{
	}

	private void SortAllUserHeroDataStructure()
	{
	}

	private void AddHeroToDataStructure(mHero hero)
	{
	}

	/// <summary>
	/// Called when a hero is been selected
	/// as evolution material, left/right hero and as champion and assign to current champion
	/// </summary>
	public void HeroSelected(mHero hero)
	{
		// Champion assignment does not close here; the screen stays open until the server reply
		// calls CloseAndReloadChampions.
		if (dialogType == "HERO_SELECTOR_FOR_CHAMPION_ASSIGNMENT")
		{
			AssignHero(hero.HeroInstanceID);
		}

		else if (dialogType == "HERO_SELECTOR_FOR_ENHANCE_HERO")
		{
			Singleton<cEnhancePanel>.Instance.HeroToBeEnhancedSelected(hero);
			Close();
		}

		else if (dialogType == "HERO_SELECTOR_FOR_EVOLVE_HERO")
		{
			Singleton<cEvolvePanel>.Instance.HeroToBeEvolvedSelected(hero);
			Close();
		}

		else if (dialogType == "HERO_SELECTOR_FOR_EVOLUTION_FEEDER")
		{
			Singleton<cEvolvePanel>.Instance.FeederForEvolutionSelected(hero);
			Close();
		}

	}

	/// <summary>
	/// Call service to assign new left/right hero
	/// </summary>
	private void AssignHero(string heroInstanceID)
	{
		Singleton<SNSLoader>.Instance.Show(false);

		string designation = string.Empty;

		// Each slot key here is the same key AssignChampionComplete reads back from the reply for
		// that slot, e.g. GSV_USER_LEFT_GUARDIAN sends i2003 and the reply's i2003 entry fills
		// LeftGuardian.
		if (championType == kHero.GSV_USER_LEFT_GUARDIAN)
		{
			designation = "i2003";
		}

		else if (championType == kHero.GSV_USER_LEFT_HAND)
		{
			designation = "i2001";
		}

		else if (championType == kHero.GSV_USER_BATTLE_LEADER)
		{
			designation = "i2005";
		}

		else if (championType == kHero.GSV_USER_RIGHT_HAND)
		{
			designation = "i2002";
		}

		else if (championType == kHero.GSV_USER_RIGHT_GUARDIAN)
		{
			designation = "i2004";
		}

		Singleton<cHeroSelectorScreenServer>.Instance.AssignChampion(designation, heroInstanceID);
	}

	public void CloseAndReloadChampions(int assignedChampionType)
	{
		// Reached only from the server reply; the HUD and champion panel are refreshed before
		// Close tears down the selector.
		Singleton<cHUD>.Instance.SetHeroImage();

		Singleton<cChampionsPanel>.Instance.ReloadChampions(assignedChampionType);

		Close();
	}

	public void ShowHeroDetailBook(mHero hero)
	{
		Singleton<cHeroDetailView>.Instance.Open(hero, Vector3.zero, Vector3.zero);
	}
	#endregion
}
