/*
 * Builds and tears down the on-screen hero selector from the grade-sectioned structure held by
 * cHeroSelectorScreen. Open instantiates the HeroSelectorScreen prefab under the HUD camera,
 * registers it on cViewStack, and calls Init to set the title and fill the sections.
 * PopulateHeroesScrollView walks the structure's sections in order, using one counter as the index
 * into the prefab's parallel cell, name and empty-placeholder lists. It lays out one card per
 * champion and one per group of matching heroes. Close pops and destroys the prefab and drops the
 * cached references.
 */
using System.Collections.Generic;
using UnityEngine;

public class cHeroSelectorScreenView : Singleton<cHeroSelectorScreenView>
{
	#region Public Properties
	public rHeroSelectorScreen heroSelectorRef;
	#endregion
	
	#region Private Properties
	private Object heroCellObject;
	
	private GameObject heroSelector;

	private string selectorType;
	#endregion

	protected cHeroSelectorScreenView()
	{
	}

	#region Public Methods
	public void Open(string dialogType)
	{
		// A new instance for each opening; Close destroys it, so every Open rebuilds all cards
		// from scratch.
		heroSelector = Object.Instantiate(Resources.Load("HeroSelectorScreen")) as GameObject;

		// The callback handed over is the model's Close, which clears model state and then calls
		// this view's Close.
		Singleton<cViewStack>.Instance.PushView(heroSelector, Singleton<cHeroSelectorScreen>.Instance.Close, ViewScreen.Dialog);

		heroSelector.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;

		heroSelector.transform.localPosition = Vector3.zero;

		heroSelector.transform.localScale = Vector3.one;
		
		heroSelectorRef = heroSelector.GetComponent<rHeroSelectorScreen>();
		
		// Used by SetTitle: champion assignment gets the KEY_ASSIGN_CHAMPION title, every other
		// kind gets KEY_SELECT_HERO.
		selectorType = dialogType;

		Init();
	}

	public void Init()
	{
		SetTitle();

		PopulateHeroesScrollView();
	}
	#endregion

	#region Private Methods
	private void SetTitle()
	{
		if (selectorType.Equals("HERO_SELECTOR_FOR_CHAMPION_ASSIGNMENT"))
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_ASSIGN_CHAMPION", heroSelectorRef.titleLabel);
		}

		else
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_HERO", heroSelectorRef.titleLabel);
		}
	}

	public void PopulateHeroesScrollView()
	{
		int rarityLoopCounter = 0;

		// rarityLoopCounter maps each section, in the structure's enumeration order, to the same
		// index in CellList, rarityNameList and noRarityHeroesBackgroundList, so those lists need
		// at least one entry per section.
		foreach (KeyValuePair<string, object> curRarityForAccDict in Singleton<cHeroSelectorScreen>.Instance.AllUserHeroesDataStructure)
		{
			Dictionary<string, object> curRarityForAccDictValue = curRarityForAccDict.Value as Dictionary<string, object>;
			
			string rarityForDictNameString = GenericHelper.GetString("name", curRarityForAccDictValue);
			
			rViewHeroesRarityCell viewHeroesRarityCellRef = heroSelectorRef.CellList[rarityLoopCounter].GetComponent<rViewHeroesRarityCell>();
			
			string rarityNameString = Singleton<cLocale>.Instance.GetString(rarityForDictNameString);
			
			heroSelectorRef.rarityNameList[rarityLoopCounter].text = rarityNameString;
			
			Dictionary<string, object> sortedHerosWithHeroIdAndExperience = GenericHelper.GetValue<string, object>(curRarityForAccDictValue, "sortedHeroDictionary") as Dictionary<string, object>;
			
			int totalSortedHerosCount = 0;
			
			// Cards stack downward from y = 68 in steps of 203: card 0 at 68, card 1 at -135, card
			// 2 at -338.
			int initialCellPositionY = 68;

			int cellPositionY = 0;
			
			int cellHeight = 203;

			int heroCardNumber = 0;

			// count for all heros with specific rarity through both list and champions
			List<mHero> allChampionsForRarityList = GenericHelper.GetValue<string, object>(curRarityForAccDictValue, "champions") as List<mHero>;

			// Champions are laid out first, one card each with a count of 0, so no count badge
			// appears on them; card numbering continues into the grouped heroes below.
			if (allChampionsForRarityList.Count > 0)
			{
				// total heros are count of all sortedHeros + all championHeros
				totalSortedHerosCount = sortedHerosWithHeroIdAndExperience.Count + allChampionsForRarityList.Count;

				foreach (mHero heroObject in allChampionsForRarityList)
				{	
					// Fill Data in Hero Card
					LoadHeroCard(viewHeroesRarityCellRef, heroObject, initialCellPositionY, cellPositionY, cellHeight, heroCardNumber, 0);

					heroCardNumber = heroCardNumber + 1;
				}
			}

			else
			{
				totalSortedHerosCount = sortedHerosWithHeroIdAndExperience.Count;
			}

			// The placeholder shows only when a grade has neither champions nor groups; its text
			// fills FMT_RARITY with the localized section name.
			if (totalSortedHerosCount == 0)
			{
				NGUITools.SetActive(heroSelectorRef.noRarityHeroesBackgroundList[rarityLoopCounter].gameObject, true);
				
				Dictionary<string, string> formatTextByData = new Dictionary<string, string>();

				formatTextByData.Add("FMT_RARITY", rarityNameString);
				
				heroSelectorRef.noRarityHeroesLabelList[rarityLoopCounter].text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_NO_RARITY_TYPE_HEROES_AVAILABLE", formatTextByData);
			}
			
			else
			{
				NGUITools.SetActive(heroSelectorRef.noRarityHeroesBackgroundList[rarityLoopCounter].gameObject, false);
			}
			
			// Each group holds heroes sharing HeroID, Exp and Evolution; one card is drawn per
			// group, and the group's size feeds the count badge.
			foreach (KeyValuePair<string, object> sortedHeroesPair in sortedHerosWithHeroIdAndExperience)
			{
				List<mHero> heroesWithSameHeroId = sortedHeroesPair.Value as List<mHero>;
				
				if (heroesWithSameHeroId != null)
				{
					if (heroesWithSameHeroId.Count > 0)
					{
						mHero heroObject = heroesWithSameHeroId[0]; // Same experienced heroes hence take the first one and use it as representative
						
						// Fill Data in Hero Card
						LoadHeroCard(viewHeroesRarityCellRef, heroObject, initialCellPositionY, cellPositionY, cellHeight, heroCardNumber, heroesWithSameHeroId.Count);

						heroCardNumber = heroCardNumber + 1;
					}
				}
			}

			rarityLoopCounter = rarityLoopCounter + 1;
		}
	}

	private void LoadHeroCard(rViewHeroesRarityCell viewHeroesRarityCellRef, mHero heroObject, int initialCellPositionY, int cellPositionY, int cellHeight, int heroCardNumber, int heroCount)
	{
		// totalSortedHeroes count already represents hero cards so find y position for that card 
		cellPositionY = initialCellPositionY - (heroCardNumber * cellHeight);
		
		GameObject heroCardObject = Object.Instantiate(CachedHeroCellObject()) as GameObject;

		// Cards are parented to the grade's section cell, so destroying the screen root also
		// removes them.
		heroCardObject.transform.parent = viewHeroesRarityCellRef.gameObject.transform;
		
		heroCardObject.transform.localPosition = new Vector3(0f, cellPositionY, 0f);
		
		heroCardObject.transform.localScale = Vector3.one;

		rHeroSelectorScreenCard heroCardRef = heroCardObject.GetComponent<rHeroSelectorScreenCard>();
		
		FillHeroCardData(heroCardRef, heroObject, heroCount);
	}

	private void FillHeroCardData(rHeroSelectorScreenCard heroSelectorCardRef, mHero hero, int cardCount)
	{
		// Champion Details
		if (hero.IsChampion)
		{
			NGUITools.SetActive(heroSelectorCardRef.championSlot.gameObject, true);
			
			// Grade and Order are 1-based here: grade 1 selects index 0 of each background or icon
			// list.
			NGUITools.SetActive(heroSelectorCardRef.championSlotBackgroundList[hero.Grade - 1].gameObject, true);
			
			heroSelectorCardRef.championTypeLabel.text = hero.GetChampionName();
		}
		
		// Card Count Details
		if (cardCount > 1)
		{
			NGUITools.SetActive(heroSelectorCardRef.heroCountSlot.gameObject, true);
			
			heroSelectorCardRef.countLabel.text = "x" + cardCount.ToString();
		}

		// Grade Type
		NGUITools.SetActive(heroSelectorCardRef.rarityBackgroundList[hero.Grade - 1].gameObject, true);
		
		// Order Type
		NGUITools.SetActive(heroSelectorCardRef.orderIconList[hero.Order - 1].gameObject, true);
		
		// Hero Image
		heroSelectorCardRef.heroImage.mainTexture = hero.GetImageNameAccToEvolution();
		
		heroSelectorCardRef.heroAttack.text = hero.Attack.ToString();
		
		heroSelectorCardRef.heroDefense.text = hero.Defense.ToString();
		
		heroSelectorCardRef.hero = hero;
		
		heroSelectorCardRef.selectorType = Singleton<cHeroSelectorScreen>.Instance.DialogType;

		// Card Level & Experience Details
		if (hero.Level == hero.GetMaxLevel())
		{
			NGUITools.SetActive(heroSelectorCardRef.maxEnhancedTag.gameObject, true);

			Singleton<cLocale>.Instance.SetLabelString("KEY_MAX", heroSelectorCardRef.maxEnhancedLabel);
		}
		
		// Card Evolution Stars
		for (int i = 0; i < hero.Evolution; i++)
		{
			NGUITools.SetActive(heroSelectorCardRef.evolutionStarList[i].gameObject, true);
		}
	}
	#endregion
	
	#region Cached Resources
	public Object CachedHeroCellObject()
	{
		// Loaded once per opening; Close resets the cache, so the next opening loads it again.
		if (heroCellObject == null)
		{
			heroCellObject = Resources.Load("HeroSelectorScreenCard");
		}
		
		return heroCellObject;
	}
	#endregion

	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(heroSelector);

		heroSelector = null;

		// The component's gameObject is the same root pushed onto the view stack, so this destroys
		// the whole screen.
		Destroy(heroSelectorRef.gameObject);

		heroSelectorRef = null;

		heroCellObject = null;

		GenericHelper.FreeMemory();
	}
}
