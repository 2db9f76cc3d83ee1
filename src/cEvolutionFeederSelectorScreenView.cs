/*
 * Builds the evolution feeder picker dialog. Open instantiates the screen prefab, pushes it on the
 * view stack with cEvolutionFeederSelectorScreen.Close as its close action, parents it under the
 * HUD camera and then fills it through Init. Cards come from
 * cEvolutionFeederSelectorScreen.RarityHeroesDictionary, whose "name", "champions" and
 * "sortedHeroDictionary" entries drive one rarity section tinted by the grade of cEvolvePanel's
 * PreEvolutionHero. Champions get one card each, then each group of matching heroes gets a single
 * card that carries the group size. Close pops and destroys the dialog and drops the cached card
 * prefab, so the next Open loads it again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class cEvolutionFeederSelectorScreenView : Singleton<cEvolutionFeederSelectorScreenView>
{
	/// <summary>
	/// Set in Open from the instantiated prefab; Init, PopulateHeroesScrollView and ShowTips read
	/// labels and the card parent from it, so Open has to run before them.
	/// </summary>
	public rEvolutionFeederSelectorScreen evoFeederSelectorRef;

	/// <summary>
	/// Card prefab loaded lazily by CachedHeroCellObject and cleared again in Close.
	/// </summary>
	private Object heroCellObject;
	private GameObject evoFeederSelector;

	private cEvolutionFeederSelectorScreenView()
	{
	}

	public void Open()
	{
		evoFeederSelector = Object.Instantiate(Resources.Load("EvolutionFeederSelectorScreen")) as  GameObject;

		Singleton<cViewStack>.Instance.PushView(evoFeederSelector, new Action(Singleton<cEvolutionFeederSelectorScreen>.Instance.Close), ViewScreen.Dialog);

		evoFeederSelector.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		evoFeederSelector.transform.localPosition = Vector3.zero;
		evoFeederSelector.transform.localScale = Vector3.one;

		evoFeederSelectorRef = evoFeederSelector.GetComponent<rEvolutionFeederSelectorScreen>();

		Init();
	}

	public void Init()
	{
		PopulateHeroesScrollView();
		ShowTips();

		Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_FEEDER", evoFeederSelectorRef.titleLabel);
	}

	public void PopulateHeroesScrollView()
	{
		string rarityType = GenericHelper.GetString("name", Singleton<cEvolutionFeederSelectorScreen>.Instance.RarityHeroesDictionary);

		rViewHeroesRarityCell rViewHeroesRarityCell = evoFeederSelectorRef.Cell.GetComponent<rViewHeroesRarityCell>();

		string localizedRarityString = Singleton<cLocale>.Instance.GetString(rarityType);

		evoFeederSelectorRef.rarityNameLabel.text = localizedRarityString;

		// GLOW_COLORS is indexed from zero while grades start at one, so a grade 3 hero picks
		// GLOW_COLORS[2] for both the background and the header.
		evoFeederSelectorRef.rarityBackground.color = kAltarOfHeroes.GLOW_COLORS[Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade - 1];
		evoFeederSelectorRef.rarityHeader.color = kAltarOfHeroes.GLOW_COLORS[Singleton<cEvolvePanel>.Instance.PreEvolutionHero.Grade - 1];

		Dictionary<string, object> sortedHeroDictionary = GenericHelper.GetValue<string, object>(Singleton<cEvolutionFeederSelectorScreen>.Instance.RarityHeroesDictionary, "sortedHeroDictionary") as Dictionary<string, object>;

		int totalHeroCardCount = 0;
		// Cards stack downward from y = 68 in steps of 203; cellPositionY is only a placeholder
		// that LoadHeroCard overwrites.
		int initialCellPositionY = 68;
		int cellHeight = 203;
		int cellPositionY = 0;
		int cardNumber = 0;

		List<mHero> champions = GenericHelper.GetValue<string, object>(Singleton<cEvolutionFeederSelectorScreen>.Instance.RarityHeroesDictionary, "champions") as List<mHero>;

		// Champions are laid out first, and cardNumber keeps counting through the grouped heroes
		// below, so the two sets get distinct positions.
		if (champions.Count > 0)
		{
			totalHeroCardCount = sortedHeroDictionary.Count + champions.Count;

			foreach (mHero champ in champions)
			{
				LoadHeroCard(rViewHeroesRarityCell, champ, initialCellPositionY, cellPositionY, cellHeight, cardNumber, 0);
				cardNumber++;
			}
		}
		else
		{ 
			totalHeroCardCount = sortedHeroDictionary.Count;
		}


		// The empty-state message names the localized rarity through the FMT_RARITY placeholder.
		if (totalHeroCardCount == 0)
		{
			NGUITools.SetActive(evoFeederSelectorRef.noRarityHeroesBackground.gameObject, true);

			Dictionary<string, string> formatDictionary = new Dictionary<string, string>();
			formatDictionary.Add("FMT_RARITY", localizedRarityString);
			
			evoFeederSelectorRef.noRarityHeroesLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_NO_RARITY_TYPE_HEROES_AVAILABLE", formatDictionary);
		}
		else
		{
			NGUITools.SetActive(evoFeederSelectorRef.noRarityHeroesLabel.gameObject, false);
		}

		// Each entry holds heroes that share one group key; the first hero stands for the group
		// and the group size is passed on for the count badge.
		foreach (KeyValuePair<string, object> heroDictionary in sortedHeroDictionary)
		{
			List<mHero> heroList = heroDictionary.Value as List<mHero>;

			if (heroList != null && heroList.Count > 0)
			{
				mHero hero = heroList[0];
				LoadHeroCard(rViewHeroesRarityCell, hero, initialCellPositionY, cellPositionY, cellHeight, cardNumber, heroList.Count);
				cardNumber++;
			}
		}
	}

	private void ShowTips()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_TIPS", evoFeederSelectorRef.tipHeaderLabel);

		int tipIndex = UnityEngine.Random.Range(0, gLocale.KEY_EVOLUTION_TIP.Length);
		
		string tipKey = gLocale.KEY_EVOLUTION_TIP[tipIndex];
		
		Singleton<cLocale>.Instance.SetLabelString(tipKey, evoFeederSelectorRef.tipLabel);		
	}

	private void LoadHeroCard(rViewHeroesRarityCell viewHeroesRarityCell, mHero hero, int initialCellPositionY, int cellPositionY, int cellHeight, int cardNumber, int similarHeroCount)
	{
		// Worked example: the third card (cardNumber 2) lands at 68 - 2 * 203 = -338.
		cellPositionY = initialCellPositionY - (cardNumber * cellHeight);
		
		GameObject gameObject = Object.Instantiate(CachedHeroCellObject()) as  GameObject;
		gameObject.transform.parent = viewHeroesRarityCell.gameObject.transform;
		gameObject.transform.localPosition = new Vector3(0.0f, (float) cellPositionY, 0.0f);
		gameObject.transform.localScale = Vector3.one;
		
		rHeroSelectorScreenCard rHeroSelectorScreenCard = gameObject.GetComponent<rHeroSelectorScreenCard>();
		
		FillHeroCardData(rHeroSelectorScreenCard, hero, similarHeroCount);
	}

	private void FillHeroCardData(rHeroSelectorScreenCard heroSelectorCardRef, mHero hero, int cardCount)
	{
		if (hero.IsChampion)
		{
			NGUITools.SetActive(heroSelectorCardRef.championSlot.gameObject, true);
			NGUITools.SetActive(heroSelectorCardRef.championSlotBackgroundList[hero.Grade - 1].gameObject, true);
			heroSelectorCardRef.championTypeLabel.text = hero.GetChampionName();
		}
		
		// Champions are passed a count of 0 and single heroes a count of 1, so only groups of two
		// or more show the x-count badge.
		if (cardCount > 1)
		{
			NGUITools.SetActive(heroSelectorCardRef.heroCountSlot.gameObject, true);
			heroSelectorCardRef.countLabel.text = "x" + cardCount;		
		}
		
		// Rarity backgrounds and order icons are zero-based lists indexed by Grade - 1 and Order -
		// 1.
		NGUITools.SetActive(heroSelectorCardRef.rarityBackgroundList[hero.Grade - 1].gameObject, true);
		
		NGUITools.SetActive(heroSelectorCardRef.orderIconList[hero.Order - 1].gameObject, true);
		
		heroSelectorCardRef.heroImage.mainTexture = hero.GetImageNameAccToEvolution(); 
		heroSelectorCardRef.heroAttack.text = hero.Attack.ToString();
		heroSelectorCardRef.heroDefense.text = hero.Defense.ToString();
		heroSelectorCardRef.hero = hero;
		heroSelectorCardRef.selectorType = "HERO_SELECTOR_FOR_EVOLUTION_FEEDER";
		
		if (hero.Level == hero.GetMaxLevel())
		{
			NGUITools.SetActive(heroSelectorCardRef.maxEnhancedTag.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_MAX", heroSelectorCardRef.maxEnhancedLabel);
		}
		
		// Lights one star per evolution step, so an Evolution of 2 activates evolutionStarList[0]
		// and [1].
		for (int index = 0; index < hero.Evolution; index++)
		{
			NGUITools.SetActive(heroSelectorCardRef.evolutionStarList[index].gameObject, true);
		}
	}

	public Object CachedHeroCellObject()
	{
		if (heroCellObject == null)
		{
			heroCellObject = Resources.Load("HeroSelectorScreenCard");
		}
		
		return heroCellObject;
	}	

	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(evoFeederSelector);		
		evoFeederSelector = null;		
		Object.Destroy(evoFeederSelectorRef.gameObject);		
		evoFeederSelectorRef = null;
		// Resetting the cache makes the next Open load the card prefab again.
		heroCellObject = null;
		GenericHelper.FreeMemory();
	}
}
