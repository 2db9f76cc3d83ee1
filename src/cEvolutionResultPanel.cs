/*
 * Builds and animates the dialog that shows a hero's result after evolution, using a singleton
 * controller over one prefab instance at a time. LoadHidden instantiates the prefab, pushes it on
 * the view stack, fills the stat comparison, exp gauge, stars and bonus rows, and leaves the main
 * sprites transparent. UnhideEvolutionResultScreen then fades and slides them in. The prefab's
 * rEvolutionResultPanel component is held as shared state, so every other method needs LoadHidden
 * to have run first. PackupDetails, the view stack's close callback, plays the exit animation and
 * ends in Close, which kills the panel's tweens, pops the view and destroys the instance.
 */
using UnityEngine;
using DG.Tweening;


public class cEvolutionResultPanel : Singleton<cEvolutionResultPanel> {

	/// <summary>
	/// Component on the instantiated prefab root that holds every widget reference; it is set in
	/// LoadHidden and read by all later calls.
	/// </summary>
	private rEvolutionResultPanel evolutionResultPanelRef;

	/// <summary>
	/// Root of the current panel instance, which also serves as the DOTween id of the looping star
	/// glow so Close can kill it; Close sets it to null.
	/// </summary>
	private GameObject evolutionResultPanel;

    /// <summary>
    /// Kept from LoadHidden so Close can report its Evolution value to goals tracking.
    /// </summary>
    private mHero evolvedHeroCard;

    /// <summary>
    /// Reset in each LoadHidden and set by OpenHintDialog; FadeOutBackgroundAndCloseHeroDetails
    /// checks it to hide the hint when the dialog closes.
    /// </summary>
    private bool isHintDialogOpen;

	protected cEvolutionResultPanel() {
	}

	#region public functions

	public void LoadHidden(mHero evolvedHero, mHero heroToBeEvolved, string targetMaxEnhancedFlag, string feederMaxEnhancedFlag) {
        isHintDialogOpen = false;
        evolvedHeroCard = evolvedHero;
		// Instantiate evolutionResultPanel ui prefab
		this.evolutionResultPanel = (GameObject)GameObject.Instantiate(Resources.Load("EvolutionResultPanel"));

		// Add to cViewstack
		Singleton<cViewStack>.Instance.PushView(evolutionResultPanel, PackupDetails, ViewScreen.Dialog);

		// Set to proper transform
		this.evolutionResultPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		// After reparenting under the HUD camera, position and scale are reset so the panel sits
		// at the camera's origin at unit scale.
		this.evolutionResultPanel.transform.localPosition = Vector3.zero;
		this.evolutionResultPanel.transform.localScale = Vector3.one;

        evolutionResultPanelRef = evolutionResultPanel.GetComponent<rEvolutionResultPanel>();

        // The hint close buttons stay inert until OpenHintDialog enables them.
        evolutionResultPanelRef.hintCloseButton1.enabled = false;
        evolutionResultPanelRef.hintCloseButton2.enabled = false;

		LocalizeAllLabels();
		// SetColors assigns whole colors, alpha included, so the alphas below are zeroed after it;
		// in the other order the sprites would be opaque before UnhideEvolutionResultScreen fades
		// them in.
		SetColors(evolvedHero);

		// Hide sprites of shown unhidden objects
		this.evolutionResultPanelRef.background.alpha = 0f;
		this.evolutionResultPanelRef.heroCardBorder.alpha = 0f;
		this.evolutionResultPanelRef.paperBackground.alpha = 0f;

		// Show all objects
		NGUITools.SetActive(this.evolutionResultPanelRef.background.gameObject, true);
		NGUITools.SetActive(this.evolutionResultPanelRef.heroCardBorder.gameObject, true);
		NGUITools.SetActive(this.evolutionResultPanelRef.paperBackground.gameObject, true);

		// Set original stats
        evolutionResultPanelRef.attackPreviousValueLabel.text = heroToBeEvolved.BaseAttack.ToString();
        evolutionResultPanelRef.defensePreviousValueLabel.text = heroToBeEvolved.BaseDefense.ToString();
        // The mastery cap comes back as a string; it is shown as is here and parsed with int.Parse
        // below for the comparison.
        evolutionResultPanelRef.masteryPreviousValueLabel.text = heroToBeEvolved.GetMasteryCap();

		// Compare stats per category
		if (evolvedHero.Attack > heroToBeEvolved.Attack) {
			// The arrow and updated value appear only when the evolved Attack exceeds the old one,
			// while the label shows BaseAttack to match the previous-value label.
			NGUITools.SetActive(this.evolutionResultPanelRef.attackUpdateArrow.gameObject, true);
			NGUITools.SetActive(this.evolutionResultPanelRef.attackUpdatedValueLabel.gameObject, true);
			this.evolutionResultPanelRef.attackUpdatedValueLabel.text = evolvedHero.BaseAttack.ToString();
		} 

		if (evolvedHero.Defense > heroToBeEvolved.Defense) {
			NGUITools.SetActive(this.evolutionResultPanelRef.defenseUpdateArrow.gameObject, true);
			NGUITools.SetActive(this.evolutionResultPanelRef.defenseUpdatedValueLabel.gameObject, true);
			this.evolutionResultPanelRef.defenseUpdatedValueLabel.text = evolvedHero.BaseDefense.ToString();
		}

		// Both caps are parsed so that, for example, 9 and 10 compare as numbers rather than as
		// text; a non-numeric cap makes int.Parse throw FormatException.
		if (int.Parse(evolvedHero.GetMasteryCap()) > int.Parse(heroToBeEvolved.GetMasteryCap())) {
			NGUITools.SetActive(this.evolutionResultPanelRef.masteryUpdateArrow.gameObject, true);
			NGUITools.SetActive(this.evolutionResultPanelRef.masteryUpdatedValueLabel.gameObject, true);
			this.evolutionResultPanelRef.masteryUpdatedValueLabel.text = evolvedHero.GetMasteryCap();
		}
		// handle exp calculations, when level is max = exp gauge should show 'max enhanced'

		if (evolvedHero.Level != evolvedHero.GetMaxLevel()) {
			// The gauge shows progress within the current level: for Level 3, caps of 120 at level
			// 2 and 300 at level 3, and Exp 200, _expCap is 180, _exp is 80, the fill is about
			// 0.44 and the label reads 80/180.
			int _expCap = 0;
			int _exp = 0;
			if (evolvedHero.Level != 1) {
				_expCap = evolvedHero.GetExpCap(evolvedHero.Level.ToString()) - evolvedHero.GetExpCap((evolvedHero.Level-1).ToString());
				_exp = evolvedHero.Exp - evolvedHero.GetExpCap((evolvedHero.Level-1).ToString());
			} else {
				// Level 1 has no previous cap, so the raw Exp and the level 1 cap are used
				// directly.
				_expCap = evolvedHero.GetExpCap(evolvedHero.Level.ToString());
				_exp = evolvedHero.Exp;
			}

			NGUITools.SetActive(this.evolutionResultPanelRef.heroCardProgressBarPlaceholder.gameObject, true);
			NGUITools.SetActive(this.evolutionResultPanelRef.heroCardMaxEnhancedSeal.gameObject, false);
			this.evolutionResultPanelRef.heroCardProgressBar.fillAmount = (float)_exp/(float)_expCap;
			this.evolutionResultPanelRef.heroCardExpLabel.text = _exp.ToString() + "/" + _expCap.ToString();
		} else {
			// At max level the gauge is replaced by the seal carrying the localized max enhanced
			// text.
			NGUITools.SetActive(this.evolutionResultPanelRef.heroCardProgressBarPlaceholder.gameObject, false);
			NGUITools.SetActive(this.evolutionResultPanelRef.heroCardMaxEnhancedSeal.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_ENHANCED", this.evolutionResultPanelRef.heroCardMaxEnhancedLabel);
		}
			
			
		// The card shows the evolved hero's current level, attack and defense rather than the base
		// values used in the comparison rows.
		this.evolutionResultPanelRef.heroCardLevelLabel.text = evolvedHero.Level.ToString();
		this.evolutionResultPanelRef.heroCardAttackLabel.text = evolvedHero.Attack.ToString();
		this.evolutionResultPanelRef.heroCardDefenseLabel.text = evolvedHero.Defense.ToString();

		// show evolution level sprites
		for (int i = 0; i < evolvedHero.Evolution; i++) {
			// Activates the first Evolution stars, so evolutionStarList needs at least Evolution
			// entries.
			UISprite star = this.evolutionResultPanelRef.evolutionStarList[i];
			NGUITools.SetActive(star.gameObject, true);
		}

		// start tweening a glow for highest evolution star
		NGUITools.SetActive(this.evolutionResultPanelRef.evolutionStarGlowList[evolvedHero.Evolution-1].gameObject, true);

		// The glow on the highest star fades to alpha 0 over 1s and back to 1 over 1s, looping
		// without end; Evolution must be at least 1 for the Evolution-1 index, and the panel
		// object as id is how Close stops the loop.
		Sequence starGlowTween = DOTween.Sequence();
		starGlowTween.Append(DOTween.ToAlpha(() => evolutionResultPanelRef.evolutionStarGlowList[evolvedHero.Evolution-1].color, x => evolutionResultPanelRef.evolutionStarGlowList[evolvedHero.Evolution-1].color = x, 0, 1f).SetEase(Ease.InQuad));
		starGlowTween.Append(DOTween.ToAlpha(() => evolutionResultPanelRef.evolutionStarGlowList[evolvedHero.Evolution-1].color, x => evolutionResultPanelRef.evolutionStarGlowList[evolvedHero.Evolution-1].color = x, 1, 1f).SetEase(Ease.OutQuad));
		starGlowTween.SetLoops(-1).SetId(evolutionResultPanel).Play();
		
		// if there are champion bonuses
		if (evolvedHero.IsChampion) {
			NGUITools.SetActive(this.evolutionResultPanelRef.championTypeSlot.gameObject, true);
			this.evolutionResultPanelRef.championTypeSlotLabel.text = evolvedHero.GetChampionName();
		}

		// hero name
		evolutionResultPanelRef.evolvedHeroNameLabel.text = evolvedHero.GetModifiedHeroName();
		// hero image
		evolutionResultPanelRef.evolvedHeroImage.mainTexture = evolvedHero.GetImageNameAccToEvolution();

		// toggle off bonus lists
		bool isBonusAssigned = false;
		// The target flag fills bonus row one when it equals the compared string; otherwise row
		// one is hidden for now.
		if (targetMaxEnhancedFlag == "5002") {
			isBonusAssigned = true;

			NGUITools.SetActive(evolutionResultPanelRef.bonus1Tick.gameObject, true);

			NGUITools.SetActive(evolutionResultPanelRef.bonus1Label.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_TARGET_MAX_ENHANCED", evolutionResultPanelRef.bonus1Label);
		} else {
			NGUITools.SetActive(evolutionResultPanelRef.bonus1Tick.gameObject, false);
			NGUITools.SetActive(evolutionResultPanelRef.bonus1Label.gameObject, false);
		}

		// prepare bonus2 (so this can always go to bonus1)
		UISprite bonus2Tick = null;
		UILabel bonus2Label = null;
		// Chooses where the feeder bonus goes: row two if the target bonus took row one, otherwise
		// row one itself, with row two hidden. For example, a non-matching target flag and a
		// matching feeder flag put the feeder text in bonus1Label and leave row two hidden.
		if (isBonusAssigned) {
			isBonusAssigned = true;
			bonus2Tick = evolutionResultPanelRef.bonus2Tick;
			bonus2Label = evolutionResultPanelRef.bonus2Label;
		} else {
			bonus2Tick = evolutionResultPanelRef.bonus1Tick;
			bonus2Label = evolutionResultPanelRef.bonus1Label;
			NGUITools.SetActive(evolutionResultPanelRef.bonus2Tick.gameObject, false);
			NGUITools.SetActive(evolutionResultPanelRef.bonus2Label.gameObject, false);
		}

		// toggle 2nd one off
		if (feederMaxEnhancedFlag == "5002") {
			isBonusAssigned = true;

			NGUITools.SetActive(bonus2Tick.gameObject, true);

			NGUITools.SetActive(bonus2Label.gameObject, true);
			Singleton<cLocale>.Instance.SetLabelString("KEY_FEEDER_MAX_ENHANCED", bonus2Label);
		} else {
			NGUITools.SetActive(bonus2Tick.gameObject, false);
			NGUITools.SetActive(bonus2Label.gameObject, false);
		}

		// When neither flag matched, row one shows the localized none text with its tick still
		// hidden.
		if (!isBonusAssigned) {
			NGUITools.SetActive(evolutionResultPanelRef.bonus1Label.gameObject, true);
			evolutionResultPanelRef.bonus1Label.text = Singleton<cLocale>.Instance.GetString("KEY_NONE");
		}

        Singleton<cHUD>.Instance.SetHeroImage();
	}

	// start processing animations of summoning
	public void UnhideEvolutionResultScreen() {
		// The border fades in over 0.25s, then the paper over 0.25s, then the panel moves to its
		// local origin over 0.4s before the two callbacks fire in order.
		Sequence showSequence = DOTween.Sequence();

		showSequence.Append(DOTween.ToAlpha(() => evolutionResultPanelRef.heroCardBorder.color, x => evolutionResultPanelRef.heroCardBorder.color = x, 1, 0.25f))
            .Append(DOTween.ToAlpha(() => evolutionResultPanelRef.paperBackground.color, x => evolutionResultPanelRef.paperBackground.color = x, 1, 0.25f))
            .Append(evolutionResultPanel.transform.DOLocalMove(Vector3.zero, 0.4f, false).SetEase(Ease.Linear))
            .AppendCallback(FadeInBackgroundAndOpenHeroDetails)
            .AppendCallback(Singleton<cEvolvePanel>.Instance.PostEvolutionResultOpeningAnimation)
            .Play();
	}

	/// <summary>
	/// Waits 0.25s, then fades the grey background in over 0.5s; each Join runs alongside that
	/// fade, sliding the card to x -157 and the paper to x 228 over 0.25s. Both sounds are inserted
	/// at time 0, before the interval.
	/// </summary>
	private void FadeInBackgroundAndOpenHeroDetails() {
		Sequence showSequence = DOTween.Sequence();

		showSequence.AppendInterval(0.25f)
            .Append(DOTween.ToAlpha(() => evolutionResultPanelRef.background.color, x => evolutionResultPanelRef.background.color = x, 1, 0.5f))
            .InsertCallback(0, Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen)
            .Join(evolutionResultPanelRef.heroCardBorder.transform.DOLocalMoveX(-157f, 0.25f, false).SetEase(Ease.OutCirc))
            .Join(evolutionResultPanelRef.paperBackground.transform.DOLocalMoveX(228f, 0.25f, false).SetEase(Ease.OutCirc))
            .InsertCallback(0, Singleton<cAudioUtilities>.Instance.PlaySfxEvolutionResult)
            .Play();
    }

	// high level function call for CloseButton
	public void PackupDetails() {
        // The evolve panel is closed and reopened before the exit animation starts.
        Singleton<cEvolvePanel>.Instance.Close();
        Singleton<cEvolvePanel>.Instance.Open();

        // FadeOutBackgroundAndCloseHeroDetails starts its own sequence, so its slide back plays
        // during the 0.25s interval; the panel then shrinks to zero over 0.4s and Close runs last.
        Sequence summonSequence = DOTween.Sequence();

        summonSequence.AppendCallback(FadeOutBackgroundAndCloseHeroDetails)
            .AppendInterval(0.25f)
            .AppendCallback(Singleton<cAudioUtilities>.Instance.PlaySfxSummonSlideIn)
            .Append(evolutionResultPanel.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InCubic))
            .AppendCallback(Close)
            .Play();
	}

	// function to fade out gray background and close hero card and paper background
	private void FadeOutBackgroundAndCloseHeroDetails() {
        // If the hint was opened during this showing, its buttons are disabled and the dialog
        // hidden before the card slides back.
        if (isHintDialogOpen) {
            evolutionResultPanelRef.hintCloseButton1.enabled = false;
            evolutionResultPanelRef.hintCloseButton2.enabled = false;
            NGUITools.SetActive(evolutionResultPanelRef.hintDialog.gameObject, false);
        }
        // Slides card and paper back to x 0 over 0.25s while the background fades out over 0.5s,
        // reversing FadeInBackgroundAndOpenHeroDetails.
        Sequence closeSequence = DOTween.Sequence();

		closeSequence.Append(evolutionResultPanelRef.heroCardBorder.transform.DOLocalMoveX(0f, 0.25f, false).SetEase(Ease.InCubic))
            .Join(evolutionResultPanelRef.paperBackground.transform.DOLocalMoveX(0f, 0.25f, false).SetEase(Ease.InCubic))
            .InsertCallback(0,Singleton<cAudioUtilities>.Instance.PlaySfxSummonCardDetailOpen)
            .Join(DOTween.ToAlpha(() => evolutionResultPanelRef.background.color, x => evolutionResultPanelRef.background.color = x, 0, 0.5f))
            .Play();

    }

	public void OpenHintDialog() {
        isHintDialogOpen = true;
        // Starting from zero scale lets the 0.5s scale tween grow the dialog to full size; the
        // bounce ease is set on the whole sequence.
        evolutionResultPanelRef.hintDialog.transform.localScale = Vector3.zero;

        string hintString = Singleton<cLocale>.Instance.GetString("KEY_EVOLUTION_RESULT_HINT");
        this.evolutionResultPanelRef.hintLabel.text = hintString;
        NGUITools.SetActive(evolutionResultPanelRef.hintDialog.gameObject, true);
        evolutionResultPanelRef.hintCloseButton1.enabled = true;
        evolutionResultPanelRef.hintCloseButton2.enabled = true;
        Sequence hintSequence = DOTween.Sequence();

		hintSequence.Append(evolutionResultPanelRef.hintDialog.transform.DOScale(Vector3.one, 0.5f))
            .SetEase(Ease.OutBounce)
            .Play();
    }

	/// <summary>
	/// Hides the dialog and disables its buttons, but leaves isHintDialogOpen set.
	/// </summary>
	public void CloseHintDialog() {
        evolutionResultPanelRef.hintCloseButton1.enabled = false;
        evolutionResultPanelRef.hintCloseButton2.enabled = false;
        NGUITools.SetActive(evolutionResultPanelRef.hintDialog.gameObject, false);
	}

	#endregion

	#region private functions

	/// <summary>
	/// Fills the static captions from locale keys; the value labels are filled in LoadHidden.
	/// </summary>
	private void LocalizeAllLabels() {
        Singleton<cLocale>.Instance.SetLabelString("KEY_HERO_EVOLVED", evolutionResultPanelRef.titleLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_STARTING_ATTACK", evolutionResultPanelRef.startingAttackLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_STARTING_DEFENSE", evolutionResultPanelRef.startingDefenseLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_MASTERY", evolutionResultPanelRef.maxMasteryLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BONUSES", evolutionResultPanelRef.bonusesLabel);
	}
		
	// based on hero grade
	private void SetColors(mHero evolvedHero) {
		// Grade indexes both color tables starting from 1, so grade 1 uses index 0 and Grade must
		// be at least 1. Glow colors go to the paper, stat holders and seal, and base colors to
		// the paper base, card border and champion slot background.
		evolutionResultPanelRef.paperBackground.color = kAltarOfHeroes.GLOW_COLORS[evolvedHero.Grade - 1];
		evolutionResultPanelRef.paperBackgroundBase.color = kAltarOfHeroes.BASE_COLORS[evolvedHero.Grade - 1];

        evolutionResultPanelRef.heroCardBorder.color = kAltarOfHeroes.BASE_COLORS[evolvedHero.Grade - 1];
        evolutionResultPanelRef.championTypeSlotBackground.color = kAltarOfHeroes.BASE_COLORS[evolvedHero.Grade - 1];

        evolutionResultPanelRef.attackValuesTextHolder.color = kAltarOfHeroes.GLOW_COLORS[evolvedHero.Grade - 1];
        evolutionResultPanelRef.defenseValuesTextHolder.color = kAltarOfHeroes.GLOW_COLORS[evolvedHero.Grade - 1];
        evolutionResultPanelRef.masteryValuesTextHolder.color = kAltarOfHeroes.GLOW_COLORS[evolvedHero.Grade - 1];

        evolutionResultPanelRef.heroCardMaxEnhancedSeal.color = kAltarOfHeroes.GLOW_COLORS[evolvedHero.Grade - 1];
	}

	public void Close() {
		// Kill uses the panel object as the id, which stops the looping star glow; it has to run
		// before the field is set to null.
		DOTween.Kill(evolutionResultPanel);
		Singleton<cViewStack>.Instance.PopView(evolutionResultPanel);
		evolutionResultPanel = null;

        Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(1.0f, 0.5f);
        // Reports the evolved hero's evolution count to goals tracking.
        Singleton<cGoalsUpdate>.Instance.Update_GOAL_EVOLUTION(evolvedHeroCard.Evolution);
		// The reference component sits on the panel root, so destroying its gameObject removes the
		// instance even though the field was already set to null.
		GameObject.Destroy(this.evolutionResultPanelRef.gameObject);
	}

	#endregion

}
