/*
 * Builds and animates the dialog that compares a hero's stats before and after an enhancement,
 * then reports the result to the goal tracker when the dialog closes. LoadHidden must run first.
 * It instantiates the panel prefab, pushes it on the view stack, fills its labels from the
 * enhanced and previous hero, and leaves the card border, paper and background at zero alpha.
 * UnhideEnhancementResultScreen then fades those in and slides the card and paper apart.
 * PackupDetails reverses that slide, reopens cEnhancePanel, shrinks the panel and finally calls
 * Close, which pops and destroys it. The fields carry the panel instance and the feeder, purity
 * and hero data from LoadHidden through to Close.
 */
using UnityEngine;
using DG.Tweening;

public class cEnhancementResultPanel : Singleton<cEnhancementResultPanel> 
{
	#region member fields

	/// <summary>
	/// Component on the instantiated prefab that exposes its widgets; it is valid from LoadHidden
	/// until Close destroys its game object.
	/// </summary>
	private rEnhancementResultPanel		enhancementResultPanelRef;
	/// <summary>
	/// Root of the instantiated prefab; PackupDetails scales it down, and Close pops it from the
	/// view stack and clears this field.
	/// </summary>
	private GameObject 					enhancementResultPanel 		= null;
	/// <summary>
	/// Set by OpenHintDialog and reset only by LoadHidden; FadeOutBackgroundAndCloseHeroDetails
	/// reads it to hide the hint dialog on the way out.
	/// </summary>
	private bool 						isHintDialogOpen			= false;
	/// <summary>
	/// Copied from LoadHidden's remainingFeederCount; Close reports it to the per-feeder goal only
	/// when it is above zero.
	/// </summary>
	private int							sacrificedFeederCount		= 0;
	/// <summary>
	/// Kept so Close can choose the goal update by the hero's final level.
	/// </summary>
	private mHero						enhancedHeroCard			= null;
	/// <summary>
	/// When true, Close reports the purity goal instead of any level-based goal.
	/// </summary>
	private bool isAnyFeederWithPuritySkill							= false;

	#endregion member fields

	#region member functions

	protected cEnhancementResultPanel()
	{
	}

	/// <summary>
	/// Must run before UnhideEnhancementResultScreen and before any other member that touches
	/// enhancementResultPanelRef, since it creates the panel and sets every field.
	/// </summary>
	public void LoadHidden(mHero enhancedHero, mHero heroToBeEnhanced, string pureEnhancementFlag, string orderAlignmentFlag, int remainingFeederCount, bool isFeederWithPuritySkill)
	{
		isHintDialogOpen									= false;
		isAnyFeederWithPuritySkill 							= isFeederWithPuritySkill;
		sacrificedFeederCount								= remainingFeederCount;
		enhancedHeroCard									= enhancedHero;
		enhancementResultPanel 								= GameObject.Instantiate(Resources.Load("EnhancementResultPanel")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(enhancementResultPanel, PackupDetails, ViewScreen.Dialog);
		// Setting parent keeps the world transform, so local position and scale are reset right
		// after to center the panel at unit scale under the HUD camera.
		enhancementResultPanel.transform.parent 			= Singleton<cHUD>.Instance.hudRefs.camera.transform;
		enhancementResultPanel.transform.localPosition 		= Vector3.zero;
		enhancementResultPanel.transform.localScale 		= Vector3.one;
		enhancementResultPanelRef 							= enhancementResultPanel.GetComponent<rEnhancementResultPanel>();
		// The hint dialog's close buttons stay disabled until OpenHintDialog enables them.
		enhancementResultPanelRef.hintCloseButton1.enabled 	= false;
		enhancementResultPanelRef.hintCloseButton2.enabled 	= false;
		LocalizeAllLabels();
		SetColors(enhancedHero);

		// SetColors must run first, because assigning a color also sets its alpha; in the other
		// order, border and paper would stay opaque before the fade. These three widgets start
		// transparent, so activating them below shows nothing until the unhide and fade-in
		// sequences raise their alpha.
		enhancementResultPanelRef.background.alpha 			= 0.0f;
		enhancementResultPanelRef.heroCardBorder.alpha 		= 0.0f;
		enhancementResultPanelRef.paperBackground.alpha		= 0.0f;

		NGUITools.SetActive(enhancementResultPanelRef.background.gameObject, true);
		NGUITools.SetActive(enhancementResultPanelRef.heroCardBorder.gameObject, true);
		NGUITools.SetActive(enhancementResultPanelRef.paperBackground.gameObject, true);

		enhancementResultPanelRef.maxLevelValueLabel.text			= enhancedHero.GetMaxLevel().ToString();
		enhancementResultPanelRef.levelPreviousValueLabel.text		= heroToBeEnhanced.Level.ToString();
		enhancementResultPanelRef.attackPreviousValueLabel.text		= heroToBeEnhanced.Attack.ToString();
		enhancementResultPanelRef.defensePreviousValueLabel.text	= heroToBeEnhanced.Defense.ToString();
		enhancementResultPanelRef.masteryPreviousValueLabel.text	= heroToBeEnhanced.Mastery.ToString();
		enhancementResultPanelRef.maxMasteryValueLabel.text			= enhancedHero.GetMasteryCap().ToString();

		// At max level the XP text is swapped for the max-enhanced label and the bar is drawn
		// full.
		if(enhancedHero.Level == enhancedHero.GetMaxLevel())
		{
			NGUITools.SetActive(enhancementResultPanelRef.expValueLabel.gameObject, false);
			NGUITools.SetActive(enhancementResultPanelRef.maxEnhancedLabel.gameObject, true);
			enhancementResultPanelRef.expProgressBar.fillAmount = 1.0f;
		}
		else
		{
			NGUITools.SetActive(enhancementResultPanelRef.expValueLabel.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.maxEnhancedLabel.gameObject, false);
			// This text and bar compare total Exp with the cap for the current level. For example,
			// Exp 450 with cap 700 shows XP: 450/700 and fills about 0.643.
			enhancementResultPanelRef.expValueLabel.text = "XP: " + enhancedHero.Exp.ToString() + "/" + enhancedHero.GetExpCap(enhancedHero.Level.ToString()).ToString();
			enhancementResultPanelRef.expProgressBar.fillAmount = (float)enhancedHero.Exp / (float)enhancedHero.GetExpCap(enhancedHero.Level.ToString());
		}

		// Arrows and updated values are only switched on when a stat rose. They are never switched
		// off here, so unchanged stats keep whatever state the freshly instantiated prefab gives
		// them.
		if(enhancedHero.Level > heroToBeEnhanced.Level)
		{
			NGUITools.SetActive(enhancementResultPanelRef.levelUpdateArrow.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.levelUpdatedValueLabel.gameObject, true);
			enhancementResultPanelRef.levelUpdatedValueLabel.text		= enhancedHero.Level.ToString();
		}

		if(enhancedHero.Attack > heroToBeEnhanced.Attack)
		{
			NGUITools.SetActive(enhancementResultPanelRef.attackUpdateArrow.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.attackUpdatedValueLabel.gameObject, true);
			enhancementResultPanelRef.attackUpdatedValueLabel.text		= enhancedHero.Attack.ToString();
		}

		if(enhancedHero.Defense > heroToBeEnhanced.Defense)
		{
			NGUITools.SetActive(enhancementResultPanelRef.defenseUpdateArrow.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.defenseUpdatedValueLabel.gameObject, true);
			enhancementResultPanelRef.defenseUpdatedValueLabel.text		= enhancedHero.Defense.ToString();
		}

		if(enhancedHero.Mastery > heroToBeEnhanced.Mastery)
		{
			NGUITools.SetActive(enhancementResultPanelRef.masteryUpdateArrow.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.masteryUpdatedValueLabel.gameObject, true);
			enhancementResultPanelRef.masteryUpdatedValueLabel.text		= enhancedHero.Mastery.ToString();
		}

		// The card bar shows progress within the current level only. For level 3 with caps 300 for
		// level 2 and 700 for level 3, and Exp 450, the span is 700 - 300 = 400 and the progress
		// is 450 - 300 = 150, shown as 150/400 with fill 0.375. Level 1 has no lower cap, so raw
		// Exp and the level 1 cap are used.
		if(enhancedHero.Level != enhancedHero.GetMaxLevel())
		{
			int expToNextLevel	= 0;
			int heroCardExp		= 0;

			if(enhancedHero.Level != 1)
			{
				expToNextLevel	= enhancedHero.GetExpCap(enhancedHero.Level.ToString()) - enhancedHero.GetExpCap((enhancedHero.Level - 1).ToString());
				heroCardExp		= enhancedHero.Exp - enhancedHero.GetExpCap((enhancedHero.Level - 1).ToString());
			}
			else
			{
				expToNextLevel	= enhancedHero.GetExpCap(enhancedHero.Level.ToString());
				heroCardExp		= enhancedHero.Exp;
			}

			NGUITools.SetActive(enhancementResultPanelRef.heroCardProgressBarPlaceholder.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.heroCardMaxEnhancedSeal.gameObject, false);
			enhancementResultPanelRef.heroCardProgressBar.fillAmount 	= (float)heroCardExp/(float)expToNextLevel;
			enhancementResultPanelRef.heroCardExpLabel.text				= heroCardExp.ToString() + "/" + expToNextLevel.ToString();
		}
		else
		{
			NGUITools.SetActive(enhancementResultPanelRef.heroCardProgressBarPlaceholder.gameObject, false);
			NGUITools.SetActive(enhancementResultPanelRef.heroCardMaxEnhancedSeal.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_ENHANCED", enhancementResultPanelRef.heroCardMaxEnhancedLabel);
		}

		enhancementResultPanelRef.heroCardLevelLabel.text		= enhancedHero.Level.ToString();
		enhancementResultPanelRef.heroCardAttackLabel.text		= enhancedHero.Attack.ToString();
		enhancementResultPanelRef.heroCardDefenseLabel.text		= enhancedHero.Defense.ToString();

		// Activates one star per evolution step from the front of evolutionStarList, so Evolution
		// must not exceed the list length.
		for(int i = 0; i < enhancedHero.Evolution; ++i)
		{
			UISprite starIcon	= enhancementResultPanelRef.evolutionStarList[i];
			NGUITools.SetActive(starIcon.gameObject, true);
		}

		// The champion slot is only turned on here, never off.
		if(enhancedHero.IsChampion == true)
		{
			NGUITools.SetActive(enhancementResultPanelRef.championTypeSlot.gameObject, true);
			enhancementResultPanelRef.championTypeSlotLabel.text = enhancedHero.GetChampionName();
		}

		enhancementResultPanelRef.enhancedHeroNameLabel.text			= enhancedHero.GetModifiedHeroName();
		enhancementResultPanelRef.enhancedHeroImage.mainTexture			= enhancedHero.GetImageNameAccToEvolution();

		// Tracks whether any bonus row was filled, so the KEY_NONE fallback below appears only
		// when neither bonus applies.
		bool isBonusGiven												= false;
		// Only the exact string "5002" fills row one with the pure enhancement bonus; any other
		// value hides row one.
		if(pureEnhancementFlag == "5002")
		{
			isBonusGiven = true;
			NGUITools.SetActive(enhancementResultPanelRef.bonus1Tick.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.bonus1Label.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_PURE_ENHANCEMENT", enhancementResultPanelRef.bonus1Label);
		}
		else
		{
			NGUITools.SetActive(enhancementResultPanelRef.bonus1Tick.gameObject, false);
			NGUITools.SetActive(enhancementResultPanelRef.bonus1Label.gameObject, false);
		}

		// Convert.ToInt32 turns a null flag into 0 and throws FormatException on non-numeric text.
		int orderAlignment = System.Convert.ToInt32(orderAlignmentFlag);

		UISprite bonusTick				= null;
		UILabel bonusLabel				= null;

		// The order alignment bonus takes row two when row one already holds the pure bonus, and
		// row one otherwise. In the second case row two is hidden and the feeder labels move to
		// fixed positions.
		if(isBonusGiven == true)
		{
			bonusTick					= enhancementResultPanelRef.bonus2Tick;
			bonusLabel					= enhancementResultPanelRef.bonus2Label;
		}
		else
		{
			bonusTick					= enhancementResultPanelRef.bonus1Tick;
			bonusLabel					= enhancementResultPanelRef.bonus1Label;
			NGUITools.SetActive(enhancementResultPanelRef.bonus2Tick.gameObject, false);
			NGUITools.SetActive(enhancementResultPanelRef.bonus2Label.gameObject, false);
			enhancementResultPanelRef.feedersLabel.transform.localPosition = new Vector3(-60f, -174f, 0f);
			enhancementResultPanelRef.feedersCountLabel.transform.localPosition = new Vector3(-20f, -175f, 0f);
		}
		
		// A positive value marks the bonus and is shown as the feeder count; zero or a negative
		// value hides the chosen row and both feeder labels.
		if(orderAlignment > 0)
		{
			isBonusGiven								= true;
			NGUITools.SetActive(bonusTick.gameObject, true);
			NGUITools.SetActive(bonusLabel.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_ORDER_ALIGNMENT", bonusLabel);

			NGUITools.SetActive(enhancementResultPanelRef.feedersLabel.gameObject, true);
			NGUITools.SetActive(enhancementResultPanelRef.feedersCountLabel.gameObject, true);
			enhancementResultPanelRef.feedersCountLabel.text			= orderAlignment.ToString();
		}
		else
		{
			NGUITools.SetActive(bonusTick.gameObject, false);
			NGUITools.SetActive(bonusLabel.gameObject, false);

			NGUITools.SetActive(enhancementResultPanelRef.feedersLabel.gameObject, false);
			NGUITools.SetActive(enhancementResultPanelRef.feedersCountLabel.gameObject, false);
		}

		// With no bonus, row one's label is shown again with the localized KEY_NONE text while its
		// tick stays hidden.
		if(isBonusGiven == false)
		{
			NGUITools.SetActive(enhancementResultPanelRef.bonus1Label.gameObject, true);
			enhancementResultPanelRef.bonus1Label.text = Singleton<cLocale>.Instance.GetString("KEY_NONE");
		}

		Singleton<cHUD>.Instance.SetHeroImage();
	}

	public void UnhideEnhancementResultScreen()
	{
		// Fades the card border, then the paper, 0.25 s each. The two callbacks then fire back to
		// back, so cEnhancePanel's post-opening callback runs as soon as the nested fade-in
		// sequence starts, not after it ends.
		Sequence sequence 	= DOTween.Sequence();
		sequence.Append(DOTween.ToAlpha(() => enhancementResultPanelRef.heroCardBorder.color, (Color x) => enhancementResultPanelRef.heroCardBorder.color = x, 1.0f, 0.25f))
						.Append(DOTween.ToAlpha(() => enhancementResultPanelRef.paperBackground.color, (Color x) => enhancementResultPanelRef.paperBackground.color = x, 1.0f, 0.25f))
						.AppendCallback(FadeInBackgroundAndOpenHeroDetails)
						.AppendCallback(Singleton<cEnhancePanel>.Instance.PostEnhancementResultOpeningAnimation);
		sequence.Play();
	}

	void FadeInBackgroundAndOpenHeroDetails()
	{
		Sequence sequence 	= DOTween.Sequence();
		// The sound callback is inserted at time 0, so it plays at once, before the 0.25 s delay.
		// Then the background fades in over 0.5 s while the card slides to x = -157 and the paper
		// to x = 228 over 0.25 s.
		sequence.AppendInterval(0.25f)
						.Append(DOTween.ToAlpha(() => enhancementResultPanelRef.background.color, (Color x) => enhancementResultPanelRef.background.color = x, 1.0f, 0.5f))
						.Join(enhancementResultPanelRef.heroCardBorder.transform.DOLocalMoveX(-157, 0.25f, false).SetEase(Ease.OutCirc))
						.Join(enhancementResultPanelRef.paperBackground.transform.DOLocalMoveX(228, 0.25f, false).SetEase(Ease.OutCirc))
						.InsertCallback(0, Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen);
		sequence.Play();
	}

	public void PackupDetails()
	{
		// Closes and reopens cEnhancePanel, then runs the exit: slide back and fade out, wait 0.25
		// s, play the slide sound, and shrink the panel to zero over 0.4 s. Close comes last
		// because it destroys the panel these tweens still use.
		Singleton<cEnhancePanel>.Instance.Close();
		Singleton<cEnhancePanel>.Instance.Open();
			
		Sequence sequence 	= DOTween.Sequence();
		sequence.AppendCallback(FadeOutBackgroundAndCloseHeroDetails)
						.AppendInterval(0.25f)
						.AppendCallback(Singleton<cAudioUtilities>.Instance.PlaySfxSummonSlideIn)
						.Append(enhancementResultPanel.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InCubic))
						.AppendCallback(Close);
		sequence.Play();
	}

	public void OpenHintDialog()
	{
		// Scale starts at zero so the dialog grows to full size over 0.5 s; the close buttons are
		// enabled only while it is shown.
		isHintDialogOpen					= true;
		enhancementResultPanelRef.hintDialog.transform.localScale = Vector3.zero;
		Singleton<cLocale>.Instance.SetLabelString("KEY_ENHANCEMENT_RESULT_HINT_1", enhancementResultPanelRef.hint1Label);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ENHANCEMENT_RESULT_HINT_2", enhancementResultPanelRef.hint2Label);
		NGUITools.SetActive(enhancementResultPanelRef.hintDialog.gameObject, true);
		enhancementResultPanelRef.hintCloseButton1.enabled 	= true;
		enhancementResultPanelRef.hintCloseButton2.enabled 	= true;
		Sequence sequence 									= DOTween.Sequence();
		sequence.Append(enhancementResultPanelRef.hintDialog.transform.DOScale(Vector3.one, 0.5f)).SetEase(Ease.OutBounce);
		sequence.Play();
	}

	public void CloseHintDialog()
	{
		// Leaves isHintDialogOpen set, so FadeOutBackgroundAndCloseHeroDetails repeats these same
		// hide steps later.
		enhancementResultPanelRef.hintCloseButton1.enabled 	= false;
		enhancementResultPanelRef.hintCloseButton2.enabled 	= false;
		NGUITools.SetActive(enhancementResultPanelRef.hintDialog.gameObject, false);
	}

	/// <summary>
	/// Reverses FadeInBackgroundAndOpenHeroDetails: card and paper slide back to x = 0 over 0.25 s
	/// while the background fades to zero alpha over 0.5 s, with the same card detail sound at the
	/// start.
	/// </summary>
	void FadeOutBackgroundAndCloseHeroDetails()
	{
		if(isHintDialogOpen == true)
		{
			enhancementResultPanelRef.hintCloseButton1.enabled 	= false;
			enhancementResultPanelRef.hintCloseButton2.enabled 	= false;
			NGUITools.SetActive(enhancementResultPanelRef.hintDialog.gameObject, false);
		}

		Sequence sequence 	= DOTween.Sequence();
		sequence.Append(enhancementResultPanelRef.heroCardBorder.transform.DOLocalMoveX(0.0f, 0.25f, false).SetEase(Ease.InCubic))
						.Join(enhancementResultPanelRef.paperBackground.transform.DOLocalMoveX(0.0f, 0.25f, false).SetEase(Ease.InCubic))
						.Join(DOTween.ToAlpha(() => enhancementResultPanelRef.background.color, (Color x) => enhancementResultPanelRef.background.color = x, 0f, 0.5f))
						.InsertCallback(0f, Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen);
		sequence.Play();
	}

	void LocalizeAllLabels()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_HERO_ENHANCED", enhancementResultPanelRef.titleLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", enhancementResultPanelRef.levelLabel);
		// Both max captions, for level and for mastery, use the same KEY_MAX key.
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAX", enhancementResultPanelRef.maxLevelLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_ENHANCED", enhancementResultPanelRef.maxEnhancedLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK", enhancementResultPanelRef.attackTextLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE", enhancementResultPanelRef.defenseTextLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MASTERY", enhancementResultPanelRef.masteryTextLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAX", enhancementResultPanelRef.maxMasteryTextLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BONUSES", enhancementResultPanelRef.bonusesLabel);
	}

	void SetColors(mHero enhancedHero)
	{
		// Grade indexes the color tables from 1, so grade 1 picks entry 0, and Grade must lie
		// between 1 and the table length. Paper and the value holders take the glow color, while
		// the border, paper base and champion slot take the base color.
		enhancementResultPanelRef.paperBackground.color					= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.paperBackgroundBase.color				= kAltarOfHeroes.BASE_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.heroCardBorder.color 					= kAltarOfHeroes.BASE_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.championTypeSlotBackground.color		= kAltarOfHeroes.BASE_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.levelValuesTextHolder.color			= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.expHolder.color						= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.attackValuesTextHolder.color			= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.defenseValuesTextHolder.color			= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.masteryValuesTextHolder.color			= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
		enhancementResultPanelRef.heroCardMaxEnhancedSeal.color			= kAltarOfHeroes.GLOW_COLORS[enhancedHero.Grade - 1];
	}

	public void Close()
	{
		// The panel reference is popped and cleared first; enhancementResultPanelRef stays valid
		// for the final Destroy.
		Singleton<cViewStack>.Instance.PopView(enhancementResultPanel);
		enhancementResultPanel			= null;
		Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(1f, 0.5f);

		if(sacrificedFeederCount > 0)
		{
			Singleton<cGoalsUpdate>.Instance.Update_GOAL_ENHANCEMENT_PER_FEEDER(sacrificedFeederCount);
		}
		
		// Purity feeders report only the purity goal. Otherwise a max-level hero reports the
		// max-enhancement goal, and any other hero reports its new level.
		if(isAnyFeederWithPuritySkill == true)
		{
			Singleton<cGoalsUpdate>.Instance.Update_GOAL_ENHANCEMENT(false, true);
		}
		else
		{
			if(enhancedHeroCard.Level == enhancedHeroCard.GetMaxLevel())
			{
				Singleton<cGoalsUpdate>.Instance.Update_GOAL_ENHANCEMENT(true, false);
			}
			else
			{
				Singleton<cGoalsUpdate>.Instance.Update_GOAL_ENHANCEMENT(enhancedHeroCard.Level);
			}
		}

		// Destroys the instantiated panel, so LoadHidden must run again before the other members
		// are used.
		Destroy(enhancementResultPanelRef.gameObject);
	}
	#endregion member functions
}
