/*
 * Draws the enhancement feeder picker from the state held by cFeederSelectorScreen. Open
 * instantiates the screen prefab, pushes it on the view stack with cFeederSelectorScreen.Close as
 * its close action and parents it under the HUD camera; Init then builds one section per grade,
 * picks a tip, re-marks feeders chosen earlier and refreshes the footer. Each card keeps the list
 * of heroes it stands for in its feeders field, which cFeederSelectorScreen reads to rebuild the
 * group key on taps. Selection changes come back through SelectCard, UpdateFeederSelectionView and
 * ResetAllFeederCardSelection, and feederCardList records the built cards so those later passes
 * can revisit them.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class cFeederSelectorScreenView : Singleton<cFeederSelectorScreenView>
{
	/// <summary>
	/// Set in Open; Init and the populate, tab and footer methods read UI references from it, so
	/// Open has to run first.
	/// </summary>
	private rFeederSelectorScreen feederSelectorRef;
	/// <summary>
	/// Cards created by LoadFeederCard during the current opening; nulled in Init and rebuilt by
	/// PopulateHeroesScrollView.
	/// </summary>
	private List<GameObject> feederCardList;

	private GameObject feederSelector;
	/// <summary>
	/// Cached card prefab; unlike the screen objects it is kept after Close and reused on the next
	/// opening.
	/// </summary>
	private Object feederCellObject;

	protected cFeederSelectorScreenView()
	{
	}

	public void Open()
	{
		feederSelector = Object.Instantiate(Resources.Load("FeederSelectorScreen")) as GameObject;
		
		Singleton<cViewStack>.Instance.PushView(feederSelector, new Action(Singleton<cFeederSelectorScreen>.Instance.Close), ViewScreen.Dialog);	

		feederSelector.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		feederSelector.transform.localPosition = Vector3.zero;
		feederSelector.transform.localScale = Vector3.one;
		
		feederSelectorRef = feederSelector.GetComponent<rFeederSelectorScreen>();

		Init();	
	}

	public void Init()
	{		
		// Order matters: the scroll view has to build feederCardList before
		// SelectAlreadySelectedCards walks it, and the footer reads the count that
		// cFeederSelectorScreen.Open restored.
		feederCardList = null;

		PopulateHeroesScrollView();
		ShowTips();
		SelectAlreadySelectedCards();
		
		UpdateFeederSelectionView();
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_FEEDERS", feederSelectorRef.titleLabel);
	}
	
	public void PopulateHeroesScrollView()
	{
		// Position of the grade in the data dictionary, used as the index into CellList,
		// rarityNameList and the empty-state lists.
		int rarityCount = 0;
		
		feederCardList = new List<GameObject>();

		foreach(KeyValuePair<string, object> item in Singleton<cFeederSelectorScreen>.Instance.AllUserHeroesDataStructure)
		{
			Dictionary<string, object> heroesDictionaryForGrade = item.Value as Dictionary<string, object>;
			
			string rarityType = GenericHelper.GetString("name", heroesDictionaryForGrade);

			rViewHeroesRarityCell rViewHeroesRarityCell = feederSelectorRef.CellList[rarityCount].GetComponent<rViewHeroesRarityCell>();
			
			string localizedString = Singleton<cLocale>.Instance.GetString(rarityType);
			
			feederSelectorRef.rarityNameList[rarityCount].text = localizedString;
			Dictionary<string, object> sortedHeroDictionary = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "sortedHeroDictionary") as Dictionary<string, object>;
			
			int totalHeroCardCount = 0;	
			int initialCellPositionY = 68;
			int cellHeight = 203;
			int cellPositionY = 0;
			int cardNumber = 0;

			List<mHero> champions = GenericHelper.GetValue<string, object>(heroesDictionaryForGrade, "champions") as List<mHero>;
			
			if (champions.Count > 0)
			{
				totalHeroCardCount = sortedHeroDictionary.Count + champions.Count;

				
				// Each champion becomes its own card with a one-hero feeders list and a count of
				// 0, so it shows no count badge.
				foreach (mHero champ in champions)
				{
					List<mHero> feeders = new List<mHero>();
					feeders.Add(champ);
					LoadFeederCard(rViewHeroesRarityCell, feeders, initialCellPositionY, cellPositionY, cellHeight, cardNumber, 0);	
					cardNumber++;
				}
			}
			else
			{ 
				totalHeroCardCount = sortedHeroDictionary.Count;
			}
			
			
			// A grade with no champions and no groups shows the localized "no heroes" message in
			// its section; otherwise that section's empty background is hidden.
			if (totalHeroCardCount == 0)
			{
				NGUITools.SetActive(feederSelectorRef.noRarityHeroesBackgroundList[rarityCount].gameObject, true);
				
				Dictionary<string, string> formatDictionary = new Dictionary<string, string>();
				formatDictionary.Add("FMT_RARITY", localizedString);
				
				feederSelectorRef.noRarityHeroesLabelList[rarityCount].text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_NO_RARITY_TYPE_HEROES_AVAILABLE", formatDictionary);
			}
			else
			{
				NGUITools.SetActive(feederSelectorRef.noRarityHeroesBackgroundList[rarityCount].gameObject, false);
			}
			
			foreach (KeyValuePair<string, object> heroDictionary in sortedHeroDictionary)
			{
				// The group's own list is handed to the card, so the card's feeders and the data
				// structure share one list object.
				List<mHero> heroList = heroDictionary.Value as List<mHero>;
				
				if (heroList != null && heroList.Count > 0)
				{
					List<mHero> feeders = heroList;
					LoadFeederCard(rViewHeroesRarityCell, feeders, initialCellPositionY, cellPositionY, cellHeight, cardNumber, heroList.Count);
					cardNumber++;

				}
				

			}
			
			rarityCount++;
		}
	}

	private void ShowTips()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_TIPS", feederSelectorRef.tipHeaderLabel);

		// Random.Range with int bounds excludes the upper bound, so the index stays inside
		// KEY_ENHANCEMENT_TIP.
		int tipIndex = UnityEngine.Random.Range(0, gLocale.KEY_ENHANCEMENT_TIP.Length);

		string tipKey = gLocale.KEY_ENHANCEMENT_TIP[tipIndex];

		// If setting the random tip throws, the first enhancement tip key is shown instead.
		try
		{
			Singleton<cLocale>.Instance.SetLabelString(tipKey, feederSelectorRef.tipLabel);		
			
		}
		catch
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_ENHANCEMENT_TIP_1", feederSelectorRef.tipLabel);		

		}



	}
	
	private void LoadFeederCard(rViewHeroesRarityCell viewHeroesRarityCell, List<mHero> feederList, int initialCellPositionY, int cellPositionY, int cellHeight, int cardNumber, int similarHeroCount)
	{
		// Card n sits at 68 - n * 203, so card 1 lands at -135.
		cellPositionY = initialCellPositionY - (cardNumber * cellHeight);
		
		GameObject gameObject = Object.Instantiate(CachedHeroCellObject()) as  GameObject;
		gameObject.transform.parent = viewHeroesRarityCell.gameObject.transform;
		gameObject.transform.localPosition = new Vector3(0.0f, (float) cellPositionY, 0.0f);
		gameObject.transform.localScale = Vector3.one;
		
		rFeederSelectorScreenCard feederSelectorScreenFeederCardRef = gameObject.GetComponent<rFeederSelectorScreenCard>();
	
		FillFeederCardData(feederSelectorScreenFeederCardRef, feederList, similarHeroCount);
		// Recorded so SelectAlreadySelectedCards and ResetAllFeederCardSelection can find the card
		// again.
		feederCardList.Add(gameObject);
	}
	
	

	private void FillFeederCardData(rFeederSelectorScreenCard feederSelectorCardRef, List<mHero> feederList, int cardCount)
	{	
		// The first hero stands for the whole list; its grade, order and evolution pick zero-based
		// entries (Grade - 1, Order - 1, stars 0 to Evolution - 1).
		mHero feederHero = feederList[0];
		
		if (feederHero.IsChampion)
		{
			NGUITools.SetActive(feederSelectorCardRef.championSlot.gameObject, true);
			NGUITools.SetActive(feederSelectorCardRef.championSlotBackgroundList[feederHero.Grade - 1].gameObject, true);
			feederSelectorCardRef.championTypeLabel.text = feederHero.GetChampionName();
		}
		
		if (cardCount > 1)
		{
			NGUITools.SetActive(feederSelectorCardRef.feederCountSlot.gameObject, true);
			feederSelectorCardRef.countLabel.text = "x" + cardCount;		
		}
		
		NGUITools.SetActive(feederSelectorCardRef.rarityBackgroundList[feederHero.Grade - 1].gameObject, true);

		NGUITools.SetActive(feederSelectorCardRef.orderIconList[feederHero.Order - 1].gameObject, true);
		
		feederSelectorCardRef.feederImage.mainTexture = feederHero.GetImageNameAccToEvolution(); 
		feederSelectorCardRef.feederAttack.text = feederHero.Attack.ToString();
		feederSelectorCardRef.feederDefense.text = feederHero.Defense.ToString();
		// cFeederSelectorScreen.FeederSelected reads this list to build the selection key and to
		// choose between direct selection and the slider.
		feederSelectorCardRef.feeders = feederList;
		
		// Shows the pure tag when GetHeroSkillType returns 25.
		if (feederHero.GetHeroSkillType() == 25)
		{
			NGUITools.SetActive(feederSelectorCardRef.pureTag.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_PURE", feederSelectorCardRef.pureTagLabel);
		}
		
		// The max tag appears only when Level equals GetMaxLevel.
		if (feederHero.Level == feederHero.GetMaxLevel())
		{
			NGUITools.SetActive(feederSelectorCardRef.maxEnhancedTag.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_MAX", feederSelectorCardRef.maxEnhancedTagLabel);
		}
		
		for (int index = 0; index < feederHero.Evolution; index++)
		{
			NGUITools.SetActive(feederSelectorCardRef.evolutionStarList[index].gameObject, true);
		}
	}
		
	public Object CachedHeroCellObject()
	{
		if (feederCellObject == null)
		{
			feederCellObject = Resources.Load("FeederSelectorScreenCard");
		}
		
		return feederCellObject;
	}
	
	
	
	private void LoadFeeders()
	{

	}
	
	public void LocalizeAllLabel()
	{
		
	}	
	
	private void LoadHeroTextures()
	{
		
	}
	
	public void LoadHeroDataForScroll(GameObject heroCell, int wrapIndex, int realIndex)
	{
	}
	
	private void FillHeroData(int index, GameObject feederCell)
	{
	}
	
	private void LoadScrollView()
	{
	}
	
	private void ClearGrid()
	{
	}
	
	/// <summary>
	/// Called with grade - 1, so the Uncommon tab (grade 2) activates CellList[1] and deactivates
	/// the others.
	/// </summary>
	public void SelectTab(int tabType)
	{
		// Only the tab's grade section is shown; the sections follow the grade order.
		for (int index = 0; index < feederSelectorRef.CellList.Count; index++)
		{
			NGUITools.SetActive(feederSelectorRef.CellList[index], index == tabType);
		}
	}
	
	public void UpdateTabImage(UIButton button, UILabel buttonLabel, bool state)
	{
		

	}

	public void SelectCard(rFeederSelectorScreenCard feederCard, bool shouldSelect, string selectedCountText = null)
	{
		// isSelected is the flag ResetAllFeederCardSelection checks later.
		feederCard.isSelected = shouldSelect;
		NGUITools.SetActive(feederCard.selectionTick.gameObject, shouldSelect);
		
		// Only group cards have the chosen/available holder; the text is written on select and the
		// holder is simply hidden on deselect, so single cards ignore selectedCountText.
		if (feederCard.feeders.Count > 1)
		{
			NGUITools.SetActive(feederCard.selectedCountHolder.gameObject, shouldSelect);
			
			if (shouldSelect)
			{
				feederCard.selectedCountLabel.text = selectedCountText;
			}
		}
	}

	public void UpdateFeederSelectionView()
	{
		// With nothing selected the cost and counter read zero and Done and Reset are disabled;
		// otherwise the cost comes from cFeederSelectorScreen.GetEnhancementCostValue and the
		// counter shows n/10.
		if (Singleton<cFeederSelectorScreen>.Instance.TotalSelectedCount < 1)
		{
			feederSelectorRef.enhancementCostValueLabel.text = "0";
			feederSelectorRef.feederCountLabel.text = "0/10";
			feederSelectorRef.doneButton.enabled = false;
			feederSelectorRef.resetButton.enabled = false;
		}
		else 
		{
			feederSelectorRef.enhancementCostValueLabel.text = Singleton<cFeederSelectorScreen>.Instance.GetEnhancementCostValue().ToString();
			feederSelectorRef.feederCountLabel.text = Singleton<cFeederSelectorScreen>.Instance.TotalSelectedCount + "/10";
			feederSelectorRef.doneButton.enabled = true;
			feederSelectorRef.resetButton.enabled = true;
		}
	}
	
	public void SelectAlreadySelectedCards()
	{
		// Matches each card's group key against the selections copied in at Open; a card whose
		// group has 2 of its 4 heroes chosen is marked "2/4".
		if (Singleton<cFeederSelectorScreen>.Instance.SelectedFeederDictionary.Count > 0)
		{
			foreach (GameObject gameObject in feederCardList)
			{
				rFeederSelectorScreenCard feederCardRef = gameObject.GetComponent<rFeederSelectorScreenCard>();

				mHero feederHero = feederCardRef.feeders[0];
				string key = feederHero.HeroID + "_" + feederHero.Exp + "_" + feederHero.Evolution;

				List<mHero> feedersList = GenericHelper.GetValue<string, object>(Singleton<cFeederSelectorScreen>.Instance.SelectedFeederDictionary, key) as List<mHero>;
				
				if(feedersList != null && feedersList.Count > 0)
				{
					string selectedCountText = feedersList.Count + "/" + feederCardRef.feeders.Count;
					Singleton<cFeederSelectorScreenView>.Instance.SelectCard(feederCardRef, true, selectedCountText);
				}
			}
		}
	}
	
	public void ResetAllFeederCardSelection()
	{
		// Only cards marked isSelected are turned off; the footer update after the loop reads the
		// count that ResetFeederSelection has already set to 0.
		if (feederCardList != null)
		{
			for (int index = 0; index < feederCardList.Count; index++)
			{
				
				GameObject gameObject = feederCardList[index];
				rFeederSelectorScreenCard feederCardRef = gameObject.GetComponent<rFeederSelectorScreenCard>();
				
				if (feederCardRef.isSelected)
				{
					Singleton<cFeederSelectorScreenView>.Instance.SelectCard(feederCardRef, false);	
				}
			}
		}
		
		UpdateFeederSelectionView();
	}
	
	private void LoadEvolutionStars(rFeederSelectorScreenCard heroCard, mHero hero)
	{
		
	}
	
	public void Close()
	{
		// feederCardList and feederCellObject are left as they are; Init clears the card list on
		// the next opening.
		Singleton<cViewStack>.Instance.PopView(feederSelector);		
		feederSelector = null;		
		Object.Destroy(feederSelectorRef.gameObject);		
		feederSelectorRef = null;
	}
}
