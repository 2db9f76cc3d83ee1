/*
 * Builds and runs a dialog that shows each league category as a card with its divisions, honor
 * thresholds and bonus coins, and points at the player's own league. Open instantiates the panel
 * and calls Init. Init groups the league data by category into leaguesDictionary, fills the cards
 * from it, then animates the pointer to the player's category. The pointer sequence ends by fading
 * in the division markers and starting an endlessly looping glow. Close kills the tweens held in
 * fields, pops the view and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class cLeaguesInfoPanel : Singleton<cLeaguesInfoPanel> {

	/// <summary>
	/// Set by Open and cleared by Close; it is also the object registered with and popped from the
	/// view stack.
	/// </summary>
	private GameObject leaguesInfoPanel;
	private rLeaguesInfoPanel leagueInfoPanelRef;

	/// <summary>
	/// Maps the category number as a string to a List&lt;mLeague&gt; of that category's leagues,
	/// sorted by ascending Division; built by FillUpLeaguesDictionary and read by LoadAllLeagues
	/// and AnimatePointer.
	/// </summary>
	private Dictionary<string, System.Object> leaguesDictionary;
	private Dictionary<string, mLeague> leaguesData;

	/// <summary>
	/// Kept so Close can kill the pointer sequence and the glow; glowTween loops forever, so it
	/// only stops when killed.
	/// </summary>
	private DG.Tweening.Sequence pointerTween;
	private DG.Tweening.Sequence glowTween;


	public void Open() {

		leaguesInfoPanel = Instantiate(Resources.Load("LeaguesInfoPanel")) as GameObject;

		// Close is handed to the view stack as this dialog's close callback.
		Singleton<cViewStack>.Instance.PushView(leaguesInfoPanel, Close, ViewScreen.Dialog);
		// Parented under the HUD camera and reset to zero position and unit scale so the prefab
		// sits centered at its authored size.
		leaguesInfoPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		leaguesInfoPanel.transform.localPosition = Vector3.zero;
		leaguesInfoPanel.transform.localScale = Vector3.one;

		leagueInfoPanelRef = leaguesInfoPanel.GetComponent<rLeaguesInfoPanel>();

		// Init reads leagueInfoPanelRef, so it has to run after the component is fetched.
		Init ();
	}

	public void Init() {

		leaguesData = Singleton<cData>.Instance.GameData.LeaguesData;
		// The player's current league is looked up by its key in LeaguesData; its BonusCoins feed
		// the bonus loot label, and its Category and Division drive the pointer.
		mLeague playerLeague = GenericHelper.GetValue(leaguesData,Singleton<cData>.Instance.PlayerData.CurrentLeague);

		// The dictionary must be built before LoadAllLeagues and AnimatePointer, which both read
		// it.
		FillUpLeaguesDictionary ();

		leagueInfoPanelRef.topDesc1.text = Singleton<cLocale>.Instance.GetString("KEY_LEAGUES_DESC_1");
   	    leagueInfoPanelRef.topDesc2.text = Singleton<cLocale>.Instance.GetString("KEY_LEAGUES_DESC_2");
		leagueInfoPanelRef.yourLeagueLabel.text = Singleton<cLocale>.Instance.GetString("KEY_YOUR_LEAGUE");
		leagueInfoPanelRef.bonusLootText.text = Singleton<cLocale>.Instance.GetString("KEY_BONUS_LOOT");
		leagueInfoPanelRef.bonusLootValue.text = playerLeague.BonusCoins.ToString();

		LoadAllLeagues ();

		AnimatePointer (playerLeague);
	}

	/// <summary>
	/// Groups LeaguesData by Category. Leagues are fetched by the keys "1" up to Count, so
	/// LeaguesData is expected to hold consecutive numeric keys from 1. For example, six leagues
	/// with categories 1,1,2,2,2,3 give {"1":[L1,L2], "2":[L3,L4,L5], "3":[L6]}.
	/// </summary>
	private void FillUpLeaguesDictionary() {

		leaguesDictionary = new Dictionary<string, System.Object>();
		
		Dictionary<string, mLeague> leagues = Singleton<cData>.Instance.GameData.LeaguesData;

		for(int loop = 0; loop < leagues.Count; loop++) {

			mLeague league = GenericHelper.GetValue(leagues, (loop+1).ToString());

			List<mLeague> leagueList = GenericHelper.GetValue(leaguesDictionary, league.Category.ToString()) as List<mLeague>;

			// A null result is treated as a category not seen yet, so a new list is created and
			// stored under that key.
			if(leagueList == null) {

				leagueList = new List<mLeague>();
				leaguesDictionary.Add(league.Category.ToString(), leagueList);

			}		

			leagueList.Add(league);

		}

		// Each category list is sorted in place by Division, so index 0 is the lowest division and
		// the last index is the highest.
		for(int loop = 0; loop < leaguesDictionary.Count; loop++) {

			string leagueID = new List<string>(leaguesDictionary.Keys)[loop];
			List<mLeague> leagueList = GenericHelper.GetValue(leaguesDictionary, leagueID.ToString() ) as List<mLeague>;

			SortListOnDivisions(leagueList);
		}

		LoadAllLeagues ();	
	}

	/// <summary>
	/// Fills one card per category, where card index loop matches the loop-th key in the
	/// dictionary's enumeration. leagueInfoList must have at least as many entries as there are
	/// categories, and each card's label lists must have as many slots as its category has
	/// divisions.
	/// </summary>
	private void LoadAllLeagues() {

		for(int loop = 0; loop < leaguesDictionary.Count; loop++) {

			string leagueID = new List<string>(leaguesDictionary.Keys)[loop];
			List<mLeague> leagueList = GenericHelper.GetValue(leaguesDictionary, leagueID ) as List<mLeague>;

			// After sorting, the first entry is the lowest division. It supplies the card's badge
			// image and the first space-separated word of its name.
			mLeague league = leagueList[0];

			NGUITools.SetActive(leagueInfoPanelRef.leagueInfoList[loop].gameObject, true);
			leagueInfoPanelRef.leagueInfoList[loop].isSummaryCardShowing = false;

			//set flag icon
			leagueInfoPanelRef.leagueInfoList[loop].badge.mainTexture = Singleton<cCatalog>.Instance.GetImage(league.ImageDic);
			leagueInfoPanelRef.leagueInfoList[loop].leagueNameLabel.text = 
				league.Name.Split(new char[] { ' ' })[0];

			// The first card starts at its own MinHonor. Every later card starts one above the
			// MaxHonor of the previous category's last (highest) division, so a MaxHonor of 999
			// there gives "1000+".
			if(loop == 0) {
				leagueInfoPanelRef.leagueInfoList[loop].honorPointsRangeLabel.text = league.MinHonor.ToString() + "+";
				leagueInfoPanelRef.leagueInfoList[loop].honorLimitLabelList[0].text = league.MinHonor.ToString() + "+";
			}
			else {
				string previousLeagueCategory = new List<string>(leaguesDictionary.Keys)[loop-1];
				List<mLeague> previousLeagueList = GenericHelper.GetValue(leaguesDictionary, previousLeagueCategory ) as List<mLeague>;

				mLeague previousLeague = previousLeagueList[previousLeagueList.Count-1];

				leagueInfoPanelRef.leagueInfoList[loop].honorPointsRangeLabel.text = (previousLeague.MaxHonor + 1).ToString() + "+";
				leagueInfoPanelRef.leagueInfoList[loop].honorLimitLabelList[0].text = (previousLeague.MaxHonor + 1).ToString() + "+";
			}


			for(int leagueIndex = 0; leagueIndex < leagueList.Count; leagueIndex++) {

				mLeague itemLeague = leagueList[leagueIndex];
				leagueInfoPanelRef.leagueInfoList[loop].divLabel.text =
					Singleton<cLocale>.Instance.GetString("KEY_DIV");				
				leagueInfoPanelRef.leagueInfoList[loop].honorLabel.text = 
					Singleton<cLocale>.Instance.GetString("KEY_HONOR");				
				leagueInfoPanelRef.leagueInfoList[loop].bonusLabel.text = 
					Singleton<cLocale>.Instance.GetString("KEY_BONUS");				

				NGUITools.SetActive(leagueInfoPanelRef.leagueInfoList[loop].divisionsLabelList[leagueIndex].gameObject, true);

				// Division is 1-based, so Division 1 reads ROMAN_NUMERALS[0].
				leagueInfoPanelRef.leagueInfoList[loop].divisionsLabelList[leagueIndex].text = kLeaderboard.ROMAN_NUMERALS[itemLeague.Division-1];
				leagueInfoPanelRef.leagueInfoList[loop].bonusLabelList[leagueIndex].text = itemLeague.BonusCoins.ToString();

				// Threshold row 0 was already set from the category's start. Each later division
				// row starts one above the previous division's MaxHonor, so 1499 gives "1500+".
				if(leagueIndex != 0) {
					mLeague previousDivisionLeague = leagueList[leagueIndex-1];
					leagueInfoPanelRef.leagueInfoList[loop].honorLimitLabelList[leagueIndex].text = (previousDivisionLeague.MaxHonor + 1).ToString() + "+";
				}
			}
		}
	}

	/// <summary>
	/// Sorts ascending by Division; List.Sort is not stable, so leagues with equal Division may end
	/// up in any order.
	/// </summary>
	private void SortListOnDivisions(List<mLeague> leagueList) {

		leagueList.Sort((mLeague a, mLeague b) => {

			int retVal = a.Division.CompareTo(b.Division);

			return retVal;
		});

	}


	/// <summary>
	/// Flips a card by squashing the visible face to zero X scale over 0.2s, swapping which face is
	/// active at the midpoint, then growing the other face back to full scale over 0.2s. The flag
	/// is toggled before the animation starts, so it names the face being flipped to.
	/// </summary>
	public void FlipCard(rLeagueInfo leagueInfoRef) {

		if(!leagueInfoRef.isSummaryCardShowing) {

			leagueInfoRef.isSummaryCardShowing = true;

			DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
			sequence.Append(leagueInfoRef.leagueInfoCard.transform.DOScale(new Vector3(0,1,1), 0.2f).SetEase(Ease.InQuint));
			sequence.AppendCallback(() => HideCard(leagueInfoRef.leagueInfoCard,leagueInfoRef.leagueSummaryCard));
			sequence.Append(leagueInfoRef.leagueSummaryCard.transform.DOScale(new Vector3(1,1,1), 0.2f).SetEase(Ease.OutQuint));
			sequence.Play();

		} else {

			leagueInfoRef.isSummaryCardShowing = false;

			DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
			sequence.Append(leagueInfoRef.leagueSummaryCard.transform.DOScale(new Vector3(0,1,1), 0.2f).SetEase(Ease.InQuint));
			sequence.AppendCallback(() => HideCard(leagueInfoRef.leagueSummaryCard,leagueInfoRef.leagueInfoCard));
			sequence.Append(leagueInfoRef.leagueInfoCard.transform.DOScale(new Vector3(1,1,1), 0.2f).SetEase(Ease.OutQuint));
			sequence.Play();

		}

	}

	/// <summary>
	/// Prepares the division markers for the player's category. Each marker to be revealed is
	/// activated at alpha 0 and collected into fadedItems, and the glow for the player's division
	/// is chosen. The markers stay invisible until the pointer sequence finishes and
	/// MakeItemsVisible runs.
	/// </summary>
	private void AnimatePointer(mLeague myLeague) {

		int leagueCategory = myLeague.Category;
		int leagueDivision = myLeague.Division;

		List<UIWidget> fadedItems = new List<UIWidget>();
		UISprite enabledGlow = null;

		List<mLeague> leagueList = GenericHelper.GetValue(leaguesDictionary, leagueCategory.ToString() ) as List<mLeague>;
		int divisionCount = leagueList.Count;

		// The bracket only appears when the category has more than one division.
		if(divisionCount > 1) {
			leagueInfoPanelRef.bracket.alpha = 0;
			NGUITools.SetActive(leagueInfoPanelRef.bracket.gameObject, true);
			fadedItems.Add(leagueInfoPanelRef.bracket);
		}

		// Two divisions use the outer slots 0 and 2 and leave the middle one unused; a single
		// division uses the middle slot 1, and three divisions use all slots.
		if(divisionCount == 2) {
			
			leagueInfoPanelRef.divNumberingList[0].alpha = 0;
			leagueInfoPanelRef.divNumberingList[2].alpha = 0;

			leagueInfoPanelRef.divNumberingList[0].text = "I";
			leagueInfoPanelRef.divNumberingList[2].text = "II";

			NGUITools.SetActive(leagueInfoPanelRef.divNumberingList[0].gameObject, true);
			NGUITools.SetActive(leagueInfoPanelRef.divNumberingList[2].gameObject, true);

			fadedItems.Add(leagueInfoPanelRef.divNumberingList[0]);
			fadedItems.Add(leagueInfoPanelRef.divNumberingList[2]);

			if(leagueDivision == 1) {
				leagueInfoPanelRef.divNumberingGlowList[0].alpha = 0;
				NGUITools.SetActive(leagueInfoPanelRef.divNumberingGlowList[0].gameObject, true);
				enabledGlow = leagueInfoPanelRef.divNumberingGlowList[0];
			}
			else if(leagueDivision == 2) {
				leagueInfoPanelRef.divNumberingGlowList[2].alpha = 0;
				NGUITools.SetActive(leagueInfoPanelRef.divNumberingGlowList[2].gameObject, true);
				enabledGlow = leagueInfoPanelRef.divNumberingGlowList[2];
			}

		}
		else if(divisionCount == 3) {
			leagueInfoPanelRef.divNumberingList[0].alpha = 0;
			leagueInfoPanelRef.divNumberingList[1].alpha = 0;
			leagueInfoPanelRef.divNumberingList[2].alpha = 0;

			leagueInfoPanelRef.divNumberingList[0].text = "I";
			leagueInfoPanelRef.divNumberingList[1].text = "II";
			leagueInfoPanelRef.divNumberingList[2].text = "III";

			NGUITools.SetActive(leagueInfoPanelRef.divNumberingList[0].gameObject, true);
			NGUITools.SetActive(leagueInfoPanelRef.divNumberingList[1].gameObject, true);
			NGUITools.SetActive(leagueInfoPanelRef.divNumberingList[2].gameObject, true);

			fadedItems.Add(leagueInfoPanelRef.divNumberingList[0]);
			fadedItems.Add(leagueInfoPanelRef.divNumberingList[1]);
			fadedItems.Add(leagueInfoPanelRef.divNumberingList[2]);

			// Division is 1-based, so with three divisions Division 3 picks glow slot 2.
			leagueInfoPanelRef.divNumberingGlowList[leagueDivision-1].alpha = 0;
			NGUITools.SetActive(leagueInfoPanelRef.divNumberingGlowList[leagueDivision-1].gameObject, true);
			enabledGlow = leagueInfoPanelRef.divNumberingGlowList[leagueDivision-1];

		}
		else if(divisionCount == 1) {

			leagueInfoPanelRef.divNumberingList[1].alpha = 0;

			leagueInfoPanelRef.divNumberingList[1].text = "I";

			NGUITools.SetActive(leagueInfoPanelRef.divNumberingList[1].gameObject, true);

			fadedItems.Add(leagueInfoPanelRef.divNumberingList[1]);

			leagueInfoPanelRef.divNumberingGlowList[1].alpha = 0;
			NGUITools.SetActive(leagueInfoPanelRef.divNumberingGlowList[1].gameObject, true);
			enabledGlow = leagueInfoPanelRef.divNumberingGlowList[1];
		}

		DG.Tweening.Sequence pointerSequence = DG.Tweening.DOTween.Sequence();
		pointerTween = pointerSequence;

		// The move to the category's arrow position (1s, then a 0.5s pause) is skipped when the
		// pointer's local X already equals it, so the reveal then happens at once.
		if(kLeaderboard.ARROW_POSITION[leagueCategory-1] != leagueInfoPanelRef.pointer.transform.localPosition.x) {

			pointerSequence.Append(leagueInfoPanelRef.pointer.transform.DOLocalMoveX(kLeaderboard.ARROW_POSITION[leagueCategory-1], 1.0f, false).SetEase(Ease.InQuad));
			pointerSequence.AppendInterval(0.5f);
		}

		pointerSequence.AppendCallback(()=> MakeItemsVisible(fadedItems, enabledGlow));
		pointerSequence.Play();
	}

	/// <summary>
	/// Reveals every collected marker at once and shows the player's pointer. It then fades the
	/// chosen glow in and out for 1s each; SetLoops(-1) repeats this forever, and the sequence is
	/// kept in glowTween so Close can stop it.
	/// </summary>
	private void MakeItemsVisible(List<UIWidget> fadedItems, UISprite enabledGlow) {

		for(int loop = 0; loop < fadedItems.Count; loop ++) {
			fadedItems[loop].alpha = 1;
		}

		NGUITools.SetActive(leagueInfoPanelRef.yourLeaguePointer.gameObject, true);

		DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();		
		sequence.Append(DOTween.ToAlpha( () => enabledGlow.color, x => enabledGlow.color = x, 1, 1.0f ));
		sequence.Append(DOTween.ToAlpha( () => enabledGlow.color, x => enabledGlow.color = x, 0, 1.0f ));
		glowTween = sequence;
		sequence.SetLoops(-1);		
		sequence.Play();
	}

	/// <summary>
	/// Runs at the midpoint of a flip, when the outgoing face is at zero width, so the swap is not
	/// seen.
	/// </summary>
	private void HideCard(GameObject card, GameObject secondCard) {
		NGUITools.SetActive(card, false);
		NGUITools.SetActive(secondCard, true);

	}

	public void Close() {

		// leaguesDictionary is cleared and the pointer and glow tweens are killed, but leaguesData
		// is left as it is.
		leaguesDictionary = null;

		// Tweens are killed before the panel is destroyed so they do not keep driving objects that
		// are gone.
		if(pointerTween != null) {
			pointerTween.Kill();
			pointerTween = null;
		}
		if(glowTween != null) {
			glowTween.Kill();
			glowTween = null;
		}

		Singleton<cViewStack>.Instance.PopView(leaguesInfoPanel);
		leaguesInfoPanel = null;
		
		Destroy(leagueInfoPanelRef.gameObject);
		leagueInfoPanelRef = null;

	}
}
