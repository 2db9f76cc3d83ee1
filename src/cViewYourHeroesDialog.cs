/*
 * Builds a read-only dialog listing the player's heroes by rarity. Open instantiates the panel,
 * then LoadAllHeroesData fills a nested dictionary with one entry per rarity, each holding a plain
 * list, a champion list, a locale key and a dictionary of groups. Heroes are sorted by Attack plus
 * Defense and grouped so that identical copies share one card with a count.
 * PopulateHeroesScrollView walks the rarities in the same order as the panel's per-rarity cells
 * and labels, and instantiates one card per champion and one per group. Close pops the panel from
 * the view stack and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class cViewYourHeroesDialog : Singleton<cViewYourHeroesDialog> 
{
	public rViewYourHeroesDialog viewYourHeroesDialogRef;

	/// <summary>
	/// Keyed by each kHero rarity constant as a string; see MakeAllUserHeroDataStructure for the
	/// layout of each value.
	/// </summary>
	Dictionary <string, object> allUserHeroesDataStructure;
	/// <summary>
	/// Hero card prefab, loaded once by CachedHeroCellObject and reused across opens.
	/// </summary>
	UnityEngine.Object heroCellObject;

	Dictionary<string, Texture> heroImageDictionary;
	List <mHero> displayableList;

	GameObject viewYourHeroesDialog;

	protected cViewYourHeroesDialog() { }

	public void Open ()
	{
		viewYourHeroesDialog = Instantiate (Resources.Load ("ViewYourHeroesDialog")) as GameObject;
		// Close is registered as the view stack's callback for this dialog.
		Singleton<cViewStack>.Instance.PushView (viewYourHeroesDialog, Close, ViewScreen.Dialog);

		viewYourHeroesDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		viewYourHeroesDialog.transform.localPosition = Vector3.zero;
		viewYourHeroesDialog.transform.localScale = Vector3.one;
		viewYourHeroesDialogRef = viewYourHeroesDialog.GetComponent <rViewYourHeroesDialog> ();

		Singleton<cLocale>.Instance.SetLabelString ("KEY_MY_HEROES", viewYourHeroesDialogRef.titleLabel);

		// Loading must come first, because PopulateHeroesScrollView reads the structure that
		// LoadAllHeroesData builds.
		LoadAllHeroesData ();
		PopulateHeroesScrollView ();
	}

	/// <summary>
	/// Loads one texture per distinct HeroID and Evolution pair in displayableList; for example,
	/// two copies of hero 12 at evolution 2 share the key "12_2" and load only once.
	/// </summary>
	void LoadHeroTextures ()
	{
		heroImageDictionary = new Dictionary <string, Texture> ();
		foreach (mHero temp in displayableList)
		{
			string checkKey = temp.HeroID.ToString () + "_" + temp.Evolution.ToString ();
			if (!heroImageDictionary.ContainsKey (checkKey))
			{
				heroImageDictionary.Add (checkKey, temp.GetImageNameAccToEvolution ());
			}
		}
	}

	public void LoadHeroDataForScroll (GameObject heroCell, int wrapIndex, int realIndex)
	{
	}

	void LoadAllHeroesData ()
	{
		MakeAllUserHeroDataStructure ();
		// With no heroes the groups are never built, so every rarity later shows its empty-state
		// label.
		if (Singleton<cData>.Instance.PlayerData.HeroDictionary.Count > 0)
		{
			foreach (KeyValuePair <string, mHero> temp in Singleton<cData>.Instance.PlayerData.HeroDictionary)
			{
				AddHeroToDataStructure (temp.Value);
			}
			SortAllUserHeroDataStructure ();
		}
	}

	public void PopulateHeroesScrollView ()
	{
		int rarityListIndex = 0;
		// rarityListIndex pairs each rarity with CellList, rarityNameList, noRarityHeroesLabelList
		// and noRarityHeroesBackgroundList by position, so each of those lists needs at least as
		// many entries as there are rarities.
		foreach (KeyValuePair <string, object> temp in allUserHeroesDataStructure)
		{
			Dictionary <string, object> rarityHeroData = temp.Value as Dictionary <string, object>;
			string rarity = GenericHelper.GetString("name", rarityHeroData);
			rViewHeroesRarityCell viewHeroesRarityCell = viewYourHeroesDialogRef.CellList[rarityListIndex].GetComponent <rViewHeroesRarityCell>();
			string rarityStr = Singleton<cLocale>.Instance.GetString(rarity);
			viewYourHeroesDialogRef.rarityNameList[rarityListIndex].text = rarityStr;
			Dictionary <string, object> sortedHeroDictionary = GenericHelper.GetValue<string, object> (rarityHeroData, "sortedHeroDictionary") as Dictionary <string, object>;

			int totalCardCount = 0;
			// Integer layout based on screen height: at a height of 720 the first card sits at 80
			// - 95 + 240 = 225, and each row is 90 - 15 = 75 lower, so cards land at 225, 150, 75
			// and so on.
			int initialCellPositionY = Screen.height/9 - 95 + Screen.height/3;
			int cellPositionY = 0;
			int heroCellHeight = Screen.height/8 - 15;
			int heroIndex = 0;
			int previousHeroRowIndex = 0;
			
			List <mHero> championHeroList = GenericHelper.GetValue <string, object> (rarityHeroData, "champions") as List <mHero>;
			// Champions come first and get one card each, with a count of 0 so that no stack badge
			// shows.
			if (championHeroList.Count > 0)
			{
				totalCardCount = sortedHeroDictionary.Count + championHeroList.Count;
				foreach (mHero hero in championHeroList)
				{
					LoadHeroCard (viewHeroesRarityCell, hero, initialCellPositionY, cellPositionY, heroCellHeight, heroIndex, 0);
					heroIndex++;
				}
			}
			else
			{
				totalCardCount = sortedHeroDictionary.Count;
			}
			// A rarity counts as empty only when it has neither champions nor groups; its message
			// puts the localized rarity name in place of FMT_RARITY.
			if (totalCardCount == 0)
			{
				NGUITools.SetActive (viewYourHeroesDialogRef.noRarityHeroesBackgroundList[rarityListIndex].gameObject, true);
				Dictionary <string, string>rarityCountDictionary = new Dictionary <string, string> ();
				rarityCountDictionary.Add ("FMT_RARITY", rarityStr);
				viewYourHeroesDialogRef.noRarityHeroesLabelList[rarityListIndex].text = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_NO_RARITY_TYPE_HEROES_AVAILABLE", rarityCountDictionary);
			}
			else
			{
				NGUITools.SetActive (viewYourHeroesDialogRef.noRarityHeroesBackgroundList[rarityListIndex].gameObject, false);
			}

			// One card per group, showing the group's first hero and the group size; heroIndex
			// carries on after the champions so rows do not overlap.
			foreach (KeyValuePair <string, object> heroData in sortedHeroDictionary)
			{
				List <mHero> sortedHeroList = heroData.Value as List <mHero>;
				if (sortedHeroList != null && sortedHeroList.Count > 0)
				{
					mHero hero = sortedHeroList[0];
					LoadHeroCard (viewHeroesRarityCell, hero, initialCellPositionY, cellPositionY, heroCellHeight, heroIndex, sortedHeroList.Count);
					heroIndex++;
				}
				
			}
			rarityListIndex++;
		}
	}

	void LoadHeroCard (rViewHeroesRarityCell viewHeroesRarityCell, mHero hero, int initialCellPositionY, int cellPositionY, int cellHeight, int cardNumber, int similarHeroCount)
	{
		// Card n is placed n rows below initialCellPositionY, in the rarity cell's local space.
		cellPositionY = initialCellPositionY - cardNumber * cellHeight;
		GameObject heroCell = Instantiate (CachedHeroCellObject ()) as GameObject;
		heroCell.transform.parent = viewHeroesRarityCell.gameObject.transform;
		heroCell.transform.localPosition = new Vector3 (0, cellPositionY, 0);
		heroCell.transform.localScale = Vector3.one;
		rViewHeroesHeroCell viewHeroesHeroCell = heroCell.GetComponent <rViewHeroesHeroCell> ();
		FillHeroCardData (viewHeroesHeroCell, hero, similarHeroCount);
	}

	void FillHeroCardData (rViewHeroesHeroCell viewHeroesHeroCellRef, mHero hero, int cardCount)
	{
		if (hero.IsChampion)
		{
			NGUITools.SetActive (viewHeroesHeroCellRef.championSlot.gameObject, true);
			NGUITools.SetActive (viewHeroesHeroCellRef.championSlotBackgroundList[hero.Grade-1].gameObject, true);
			viewHeroesHeroCellRef.championTypeLabel.text = hero.GetChampionName ();
		}
		// The stack badge appears only for groups of two or more, for example "x3" for three
		// identical copies.
		if (cardCount > 1)
		{
			NGUITools.SetActive (viewHeroesHeroCellRef.heroCountSlot.gameObject, true);
			viewHeroesHeroCellRef.countLabel.text = "x" + cardCount;
		}
		// Grade and Order are 1-based, so the sprite lists are indexed with Grade-1 and Order-1.
		NGUITools.SetActive (viewHeroesHeroCellRef.rarityBackgroundList[hero.Grade-1].gameObject, true);
		NGUITools.SetActive (viewHeroesHeroCellRef.orderIconList[hero.Order-1].gameObject, true);
		viewHeroesHeroCellRef.heroImage.mainTexture = hero.GetImageNameAccToEvolution ();
		viewHeroesHeroCellRef.heroAttack.text = hero.Attack.ToString ();
		viewHeroesHeroCellRef.heroDefense.text = hero.Defense.ToString ();
		// Stored on the cell so that eViewHeroesHeroCell can open the detail view for this hero
		// when it is clicked.
		viewHeroesHeroCellRef.hero = hero;
		if (hero.Level == hero.GetMaxLevel ())
		{
			NGUITools.SetActive (viewHeroesHeroCellRef.maxEnhancedTag.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString ("KEY_MAX", viewHeroesHeroCellRef.maxEnhancedTagLabel);
		}
		// Switches on the first Evolution stars, so evolutionStarList must hold at least as many
		// entries as the highest Evolution value. Nothing here switches any element off; each card
		// is a fresh prefab instance.
		for (int i = 0; i < hero.Evolution; i++)
		{
			NGUITools.SetActive (viewHeroesHeroCellRef.evolutionStarList [i].gameObject, true);
		}
	}

	/// <summary>
	/// Resets displayableList and rebuilds the rarity structure from scratch, in the order common,
	/// uncommon, rare, epic, legendary. Each rarity entry maps "list" to its non-champion heroes,
	/// "champions" to its champion heroes, "name" to the locale key of its title, and
	/// "sortedHeroDictionary" to the groups that SortAllUserHeroDataStructure builds.
	/// </summary>
	void MakeAllUserHeroDataStructure ()
	{
		displayableList = new List<mHero>();
		if (allUserHeroesDataStructure != null && allUserHeroesDataStructure.Count > 0)
		{
			allUserHeroesDataStructure.Clear ();
		}
		allUserHeroesDataStructure = new Dictionary <string, object> ();
		
		List <mHero> commonHeroList = new List<mHero> ();
		Dictionary <string, object> commonSortedHeroDictionary = new Dictionary <string, object> ();
		Dictionary<string, object> commonHeroDataDictionary = new Dictionary<string, object>();
		
		List <mHero> commonChampionHeroList = new List<mHero> ();
		commonHeroDataDictionary.Add ("list", commonHeroList);
		commonHeroDataDictionary.Add ("sortedHeroDictionary", commonSortedHeroDictionary);
		commonHeroDataDictionary.Add ("name", "KEY_COMMON");
		commonHeroDataDictionary.Add ("champions", commonChampionHeroList);
		
		allUserHeroesDataStructure.Add (kHero.COMMON_HERO.ToString (), commonHeroDataDictionary);
		
		
		
		List <mHero> uncommonHeroList = new List<mHero> ();
		Dictionary <string, object> uncommonSortedHeroDictionary = new Dictionary <string, object> ();
		Dictionary<string, object> uncommonHeroDataDictionary = new Dictionary<string, object>();
		
		List <mHero> uncommonChampionHeroList = new List<mHero> ();
		uncommonHeroDataDictionary.Add ("list", uncommonHeroList);
		uncommonHeroDataDictionary.Add ("sortedHeroDictionary", uncommonSortedHeroDictionary);
		uncommonHeroDataDictionary.Add ("name", "KEY_UNCOMMON");
		uncommonHeroDataDictionary.Add ("champions", uncommonChampionHeroList);
		
		allUserHeroesDataStructure.Add (kHero.UNCOMMON_HERO.ToString (), uncommonHeroDataDictionary);
		
		
		
		List <mHero> rareHeroList = new List<mHero> ();
		Dictionary <string, object> rareSortedHeroDictionary = new Dictionary <string, object> ();
		Dictionary<string, object> rareHeroDataDictionary = new Dictionary<string, object>();
		
		List <mHero> rareChampionHeroList = new List<mHero> ();
		rareHeroDataDictionary.Add ("list", rareHeroList);
		rareHeroDataDictionary.Add ("sortedHeroDictionary", rareSortedHeroDictionary);
		rareHeroDataDictionary.Add ("name", "KEY_RARE");
		rareHeroDataDictionary.Add ("champions", rareChampionHeroList);
		
		allUserHeroesDataStructure.Add (kHero.RARE_HERO.ToString (), rareHeroDataDictionary);
		
		
		List <mHero> epicHeroList = new List<mHero> ();
		Dictionary <string, object> epicSortedHeroDictionary = new Dictionary <string, object> ();
		Dictionary<string, object> epicHeroDataDictionary = new Dictionary<string, object>();
		
		
		List <mHero> epicChampionHeroList = new List<mHero> ();
		epicHeroDataDictionary.Add ("list", epicHeroList);
		epicHeroDataDictionary.Add ("sortedHeroDictionary", epicSortedHeroDictionary);
		epicHeroDataDictionary.Add ("name", "KEY_EPIC");
		epicHeroDataDictionary.Add ("champions", epicChampionHeroList);
		
		allUserHeroesDataStructure.Add (kHero.EPIC_HERO.ToString (), epicHeroDataDictionary);
		
		
		List <mHero> legendaryHeroList = new List<mHero> ();
		Dictionary <string, object> legendarySortedHeroDictionary = new Dictionary <string, object> ();
		Dictionary<string, object> legendaryHeroDataDictionary = new Dictionary<string, object>();
		
		
		List <mHero> legendaryChampionHeroList = new List<mHero> ();
		legendaryHeroDataDictionary.Add ("list", legendaryHeroList);
		legendaryHeroDataDictionary.Add ("sortedHeroDictionary", legendarySortedHeroDictionary);
		legendaryHeroDataDictionary.Add ("name", "KEY_LEGENDARY");
		legendaryHeroDataDictionary.Add ("champions", legendaryChampionHeroList);
		
		allUserHeroesDataStructure.Add (kHero.LEGENDARY_HERO.ToString (), legendaryHeroDataDictionary);
	}
	
	
	/// <summary>
	/// For each rarity, sorts the non-champion list by strength and then groups it under a key made
	/// of HeroID, Exp and Evolution, so only copies equal in all three share a card; for example,
	/// two copies of hero 7 with 0 Exp at evolution 1 both go under "7_0_1". Each group is created
	/// when its first member appears in the sorted list. Champions are not grouped.
	/// </summary>
	void SortAllUserHeroDataStructure ()
	{
		foreach (KeyValuePair <string, object> temp in allUserHeroesDataStructure)
		{
			Dictionary <string, object> rarityHeroData = temp.Value as Dictionary <string, object>;
			List <mHero> rarityHeroList = GenericHelper.GetValue <string, object>(rarityHeroData, "list") as List <mHero>;
			
			GetSortedListOnSumOfTwoValues (rarityHeroList);
			
			Dictionary <string, object> sortedHeroDictionary = GenericHelper.GetValue <string, object> (rarityHeroData, "sortedHeroDictionary") as Dictionary <string, object>;
			foreach (mHero hero in rarityHeroList)
			{
				string sortKey = hero.HeroID.ToString() + "_" + hero.Exp.ToString() + "_" + hero.Evolution.ToString();
				List <mHero> hereosInSortedGrp = GenericHelper.GetValue <string, object> (sortedHeroDictionary, sortKey) as List <mHero>;
				if (hereosInSortedGrp != null)
				{
					hereosInSortedGrp.Add (hero);
				}
				else
				{
					hereosInSortedGrp = new List <mHero> ();
					hereosInSortedGrp.Add (hero);
					sortedHeroDictionary.Add (sortKey, hereosInSortedGrp);
				}
			}
		}
	}

	void AddHeroToDataStructure (mHero hero)
	{
		foreach (KeyValuePair <string, object> temp in allUserHeroesDataStructure)
		{
			// The rarity key is parsed as an integer and matched against Grade; a hero whose Grade
			// matches no rarity is not added anywhere, and the loop stops at the first match.
			if (GenericHelper.IntValue (temp.Key) == hero.Grade)
			{
				Dictionary <string, object> rarityHeroData = temp.Value as Dictionary <string, object>;
				if (hero.IsChampion)
				{
					List <mHero> rareChampionHeroList = GenericHelper.GetValue <string, object>(rarityHeroData, "champions") as List <mHero>;
					rareChampionHeroList.Add (hero);
				}
				else
				{
					List <mHero> heroList = GenericHelper.GetValue <string, object>(rarityHeroData, "list") as List <mHero>;
					heroList.Add (hero);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Loads the hero card prefab from Resources on first use and returns the cached object after
	/// that.
	/// </summary>
	UnityEngine.Object CachedHeroCellObject ()
	{
		if (heroCellObject == null)
		{
			heroCellObject = Resources.Load("ViewHeroesHeroCell");
		}
		return heroCellObject;
	}

	void GetSortedListOnSumOfTwoValues (List <mHero> list)
	{
		// Sorts in place with the strongest first by Attack plus Defense, so a hero at 8+9=17
		// comes before one at 10+5=15. List.Sort is not stable, so heroes with equal sums may come
		// out in any order.
		list.Sort(delegate(mHero a, mHero b) {
			return (b.Attack + b.Defense).CompareTo(a.Attack + a.Defense);
		});
	}
	public void Close ()
	{
		Singleton<cViewStack>.Instance.PopView (viewYourHeroesDialog);
		viewYourHeroesDialog = null;
		// The panel is destroyed through the component reference; viewYourHeroesDialogRef itself
		// stays set after Close.
		Destroy (viewYourHeroesDialogRef.gameObject);
	}
}
