/*
 * Builds and drives the hero enhancement screen: it instantiates a panel prefab under the HUD
 * camera, fills its widgets from the hero and feeder list held by the cEnhancePanel singleton, and
 * plays DOTween sequences for idle pulsing and the enhancement effect. The screen moves through
 * set states: Open runs Init for the empty state, hero selection refreshes stats and enables the
 * feeder button, and feeder selection shows the card count and cost and enables the enhance
 * button. StartInitialEnhancementAnimation then calls back into cEnhancePanel, and
 * StartPostEnhancementAnimation drops the feeders and reveals the result screen, after which
 * UpdateViewAfterEnhancement resets the prompt. Looping pulses are tracked by string tween ids, so
 * each starts at most once and is stopped by id. Most methods read enhancePanelRef, so Open must
 * run before them and Close ends that lifetime.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Singleton view; the protected constructor plus Singleton&lt;T&gt; means callers reach it only
/// through Singleton&lt;cEnhancePanelView&gt;.Instance.
/// </summary>
public class cEnhancePanelView : Singleton<cEnhancePanelView> {
	/// <summary>
	/// Component on the instantiated panel root that holds every widget reference; null while the
	/// screen is closed.
	/// </summary>
	private rEnhancePanel enhancePanelRef;
	private GameObject enhancePanel;

	protected cEnhancePanelView() {}

	public void Open() {			
		// Each call creates a new panel copy from the Resources prefab.
		enhancePanel = Instantiate(Resources.Load("EnhancePanel")) as GameObject;
		// Parenting to the HUD camera and then zeroing local position and setting unit scale
		// places the panel at the camera's origin regardless of the parent's transform.
		enhancePanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		enhancePanel.transform.localPosition = Vector3.zero;
		enhancePanel.transform.localScale = Vector3.one;

		enhancePanelRef = enhancePanel.GetComponent<rEnhancePanel>();

		// The controller flag is raised before Init so the open state is already visible while the
		// widgets are being filled.
		Singleton<cEnhancePanel>.Instance.IsEnhanceScreenOpen = true;

		Init();
	}

	public void Init() {
		// Puts the screen in its "no hero chosen" state: default hero image, empty feeder slots,
		// prompt texts and a random tip.
		UpdateResourceLabels();

		// initialize screen ui
		NGUITools.SetActive(enhancePanelRef.defaultHeroImage.gameObject, true);

		foreach (GameObject feederThumbnailObject in enhancePanelRef.feederThumbnailList) {
			rFeederThumbnail feederThumbnailRef = feederThumbnailObject.GetComponent<rFeederThumbnail>();
			NGUITools.SetActive(feederThumbnailRef.feederDefaultImage.gameObject, true);
		}

		Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_HERO_TO_ENHANCE", enhancePanelRef.selectHeroInfoLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ENHANCE", enhancePanelRef.enhanceButtonLabel);

		// set guidance label
		int keyIndex = UnityEngine.Random.Range(0, gLocale.KEY_ENHANCEMENT_TIP.Length);
		// Random.Range with int arguments excludes the upper bound, so with five tips the index is
		// 0 to 4.
		string tip = gLocale.KEY_ENHANCEMENT_TIP[keyIndex];

		Singleton<cLocale>.Instance.SetLabelString(tip, enhancePanelRef.guidanceLabel);

		// These set the component's enabled flag, which is separate from the button isEnabled
		// state that EnableAllButton toggles.
		enhancePanelRef.feederButton.enabled = false;
		enhancePanelRef.enhanceButton.enabled = false;

		// Starts the looping pulse on the hero card; if a tween with this id already exists,
		// nothing new is started.
		AnimateScaleUpScaleDown(enhancePanelRef.heroToBeEnhancedCard, "HERO_TO_BE_ENHANCED_ANIMATION");
	}

	public void UpdateResourceLabels() {
		// set top notif
		enhancePanelRef.goldLabel.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		enhancePanelRef.gemLabel.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
	}

	/// <summary>
	/// Called once cEnhancePanel.PreEnhancementHero is set; fills every hero widget from it and
	/// switches the prompt to feeder picking.
	/// </summary>
	public void UpdateEnhancementViewAfterHeroSelection() {
		// Both pulses are stopped so neither keeps running over the refreshed card or the
		// still-disabled enhance button.
		KillAnimation("HERO_TO_BE_ENHANCED_ANIMATION");
		KillAnimation("ENHANCE_BUTTON_ANIMATION");
		
		// show required elements and colors
		NGUITools.SetActive(enhancePanelRef.rarityBackground.gameObject, true);

		// Any previously shown feeders are cleared back to empty slots because a newly chosen hero
		// starts with no feeders displayed.
		foreach (GameObject feederThumbnailObject in enhancePanelRef.feederThumbnailList) {
			rFeederThumbnail feederThumbnailRef = feederThumbnailObject.GetComponent<rFeederThumbnail>();
			NGUITools.SetActive(feederThumbnailRef.feederDefaultImage.gameObject, true);
			NGUITools.SetActive(feederThumbnailRef.feederImage.gameObject, false);
			NGUITools.SetActive(feederThumbnailRef.feederMask.gameObject, false);
		}

		NGUITools.SetActive(enhancePanelRef.defaultHeroImage.gameObject, false);
		NGUITools.SetActive(enhancePanelRef.enhanceDetailsBackground.gameObject, true);
		NGUITools.SetActive(enhancePanelRef.heroImage.gameObject, true);
		NGUITools.SetActive(enhancePanelRef.heroNamePlaceholder.gameObject, true);
		NGUITools.SetActive(enhancePanelRef.heroAttackDefenseValueHolder.gameObject, true);
		NGUITools.SetActive(enhancePanelRef.heroProgressBarHolder.gameObject, true);

		// Grade is 1-based, so grade 1 picks BASE_COLORS[0].
		enhancePanelRef.rarityBackground.color = kAltarOfHeroes.BASE_COLORS[Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Grade - 1];
		enhancePanelRef.heroNameLabel.text = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetModifiedHeroName();
		enhancePanelRef.heroAttackLabel.text = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Attack.ToString();
		enhancePanelRef.heroDefenseLabel.text = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Defense.ToString();
		enhancePanelRef.heroMasteryLabel.text = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Mastery.ToString() + "/" + Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetMasteryCap();

		int finalExpCap;
		int finalExp;

		// GetExpCap is used as a cumulative threshold, so the bar shows progress inside the
		// current level. Example: at level 3 with cap(3)=300, cap(2)=120 and Exp=200, the bar fill
		// is 80/180, about 0.44, and the label reads "80/180". Level 1 has no lower threshold, so
		// raw Exp is shown against cap(1).
		if (Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Level != 1) {
			finalExpCap = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetExpCap(Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Level.ToString()) -
				Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetExpCap((Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Level - 1).ToString());
			finalExp = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Exp - Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetExpCap((Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Level - 1).ToString());
		}
		else {
			finalExpCap = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetExpCap(Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Level.ToString());
			finalExp = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Exp;
		}

		enhancePanelRef.heroLevelLabel.text = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Level.ToString();
		// Both operands are cast to float because integer division would give 0 for any partial
		// level.
		enhancePanelRef.heroProgressBar.fillAmount = (float) finalExp / (float) finalExpCap;
		enhancePanelRef.heroExpLabel.text = finalExp.ToString() + "/" + finalExpCap.ToString();

		// replace hero image
		enhancePanelRef.heroImage.mainTexture = Singleton<cEnhancePanel>.Instance.PreEnhancementHero.GetImageNameAccToEvolution();
		
		// set hero order
		for (int i = 0; i < enhancePanelRef.heroOrderIconList.Count; ++i) {
			NGUITools.SetActive(enhancePanelRef.heroOrderIconList[i].gameObject, false);
		}

		// Order is 1-based; after all icons are hidden, only the icon at Order - 1 is shown.
		NGUITools.SetActive(enhancePanelRef.heroOrderIconList[Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Order - 1].gameObject, true);
				
		// set hero evolution
		for (int i = 0; i < 4; ++i) {
			// Four star slots are cleared, then the first Evolution of them are lit, so Evolution
			// 2 lights slots 0 and 1.
			NGUITools.SetActive(enhancePanelRef.heroEvolutionStarList[i].gameObject, false);
		}
		
		for (int i = 0; i < Singleton<cEnhancePanel>.Instance.PreEnhancementHero.Evolution; ++i) {
			NGUITools.SetActive(enhancePanelRef.heroEvolutionStarList[i].gameObject, true);
		}

		// set text to select feeders
		Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_ENHANCEMENT_FEEDERS", enhancePanelRef.enhanceDetailsLabel);

		// Cost widgets stay hidden until at least one feeder is chosen.
		NGUITools.SetActive(enhancePanelRef.goldIcon.gameObject, false);
		NGUITools.SetActive(enhancePanelRef.enhanceCostLabel.gameObject, false);
		NGUITools.SetActive(enhancePanelRef.enhanceCostValueLabel.gameObject, false);

		// animate feeder cards
		AnimateFeedersScaleUpScaleDown("ENHANCEMENT_FEEDER_ANIMATION");

		// enable picking of feeder
		enhancePanelRef.feederButton.enabled = true;
		// Feeders can now be picked, but enhancing waits for a non-empty feeder list.
		enhancePanelRef.enhanceButton.enabled = false;
	}

	/// <summary>
	/// Redraws the feeder slots from cEnhancePanel.EnhancementFeederList after each change and
	/// toggles the enhance button and cost display on whether the list is empty.
	/// </summary>
	public void UpdateEnhancementViewAfterFeedersSelection() {
		foreach (GameObject feederThumbnailObject in enhancePanelRef.feederThumbnailList) {
			rFeederThumbnail feederThumbnailRef = feederThumbnailObject.GetComponent<rFeederThumbnail>();
			NGUITools.SetActive(feederThumbnailRef.feederDefaultImage.gameObject, true);
			NGUITools.SetActive(feederThumbnailRef.feederImage.gameObject, false);
			NGUITools.SetActive(feederThumbnailRef.feederMask.gameObject, false);
		}

		// Feeders fill slots in list order starting at slot 0; slots past the list's count stay as
		// default images from the reset loop above.
		int feederIndex = 0;

		foreach (mHero heroFeeder in Singleton<cEnhancePanel>.Instance.EnhancementFeederList) {
			GameObject feederCard = enhancePanelRef.feederThumbnailList[feederIndex];
			rFeederThumbnail feederThumbnailRef = feederCard.GetComponent<rFeederThumbnail>();

			NGUITools.SetActive(feederThumbnailRef.feederDefaultImage.gameObject, false);
			NGUITools.SetActive(feederThumbnailRef.feederImage.gameObject, true);
			NGUITools.SetActive(feederThumbnailRef.feederMask.gameObject, true);

			feederThumbnailRef.feederImage.mainTexture = heroFeeder.GetImageNameAccToEvolution();
			Vector2 maskUvOffset = heroFeeder.GetImageOffsetsAccToEvolution();

			// Masks the feeder portrait with the mask sprite, using the hero's evolution-specific
			// UV offset and the panel's shader.
			GenericHelper.MaskTexture(feederThumbnailRef.feederImage, feederThumbnailRef.feederMask, maskUvOffset, enhancePanelRef.shader);

			// The image is placed relative to the mask, shifted opposite the UV offset scaled by
			// 1/1.74; an offset of (-49, -42) moves it about +28.2, +24.1. The z value comes from
			// the mask's world position.
			feederThumbnailRef.feederImage.transform.localPosition = new Vector3(
				feederThumbnailRef.feederMask.transform.localPosition.x - (maskUvOffset.x / 1.74f),
				feederThumbnailRef.feederMask.transform.localPosition.y - (maskUvOffset.y / 1.74f),
				feederThumbnailRef.feederMask.transform.position.z
			);

			++feederIndex;
		}
		
		// A non-empty list swaps the feeder pulse for an enhance-button pulse and shows count and
		// cost; an empty list restores the feeder prompt and pulse.
		if (Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count > 0) {
			enhancePanelRef.enhanceButton.enabled = true;
			KillAnimation("ENHANCEMENT_FEEDER_ANIMATION");
			AnimateScaleUpScaleDown(enhancePanelRef.enhanceButton.GetComponent<UISprite>(), "ENHANCE_BUTTON_ANIMATION");

			// With three feeders this shows the localized "KEY_CARDS" text followed by ": 3".
			enhancePanelRef.enhanceDetailsLabel.text = Singleton<cLocale>.Instance.GetString("KEY_CARDS") + 
				": " + Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count;

			NGUITools.SetActive(enhancePanelRef.goldIcon.gameObject, true);
			NGUITools.SetActive(enhancePanelRef.enhanceCostLabel.gameObject, true);
			NGUITools.SetActive(enhancePanelRef.enhanceCostValueLabel.gameObject, true);

			enhancePanelRef.enhanceCostLabel.text = Singleton<cLocale>.Instance.GetString("KEY_COST") + ": ";
			enhancePanelRef.enhanceCostValueLabel.text = Singleton<cEnhancePanel>.Instance.EnhancementCost.ToString();
		}
		else {
			enhancePanelRef.enhanceButton.enabled = false;
			// Restarts the feeder pulse only if the one killed earlier is gone;
			// AnimateFeedersScaleUpScaleDown skips creation while the id is still alive.
			AnimateFeedersScaleUpScaleDown("ENHANCEMENT_FEEDER_ANIMATION");

			NGUITools.SetActive(enhancePanelRef.goldIcon.gameObject, false);
			NGUITools.SetActive(enhancePanelRef.enhanceCostLabel.gameObject, false);
			NGUITools.SetActive(enhancePanelRef.enhanceCostValueLabel.gameObject, false);

			Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_ENHANCEMENT_FEEDERS", enhancePanelRef.enhanceDetailsLabel);
		}
	}

	/// <summary>
	/// vaultFlag is only handed back to cEnhancePanel when the sequence completes.
	/// </summary>
	public void StartInitialEnhancementAnimation(int vaultFlag) {
		// Music is faded and the first enhancement sound plays before the visuals start.
		Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(0.5f, 0.2f);
		Singleton<cAudioUtilities>.Instance.PlaySfxEnhanceStep1();

		KillAnimation("ENHANCE_BUTTON_ANIMATION");

		// disable clickables when animating
		EnableAllButton(false);

		// reset alpha
		enhancePanelRef.darkLayer.alpha = 0;
		// Layers start fully transparent so the tweens below fade them in from zero.
		enhancePanelRef.glowLayer.alpha = 0;

		// hide glow effect
		NGUITools.SetActive(enhancePanelRef.animationItemsContainer.gameObject, true);
		// Glow sprites are set to zero alpha before activation so they never flash at full
		// opacity.
		enhancePanelRef.heroGlow.alpha = 0;
		enhancePanelRef.heroBangGlow.alpha = 0;

		NGUITools.SetActive(enhancePanelRef.heroGlow.gameObject, true);
		NGUITools.SetActive(enhancePanelRef.heroBangGlow.gameObject, true);

		// hide glow effect
		for (int i = 0; i < Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count; ++i) {
			// Only slots holding a selected feeder get their glow prepared; GlowFeederCards later
			// fades in the same slots.
			GameObject feederCard = enhancePanelRef.feederThumbnailList[i];
			rFeederThumbnail feederThumbnailScriptRef = feederCard.GetComponent<rFeederThumbnail>();

			feederThumbnailScriptRef.feederGlow.alpha = 0;

			NGUITools.SetActive(feederThumbnailScriptRef.feederGlow.gameObject, true);
		}
		
		// animate
		Sequence mainSequence = DOTween.Sequence();

		// Timeline of 1.5 s: from 0 to 1 s the hero card grows to 1.1 while the stat holders and
		// hideable items fade out and the dark and glow layers fade in, with unused slots fading
		// from 0 s. From 1 to 1.25 s the hero glow comes in, the glow layer drops to 0.6 and the
		// feeders start glowing. From 1.25 to 1.5 s the hero image fades out, then control returns
		// to cEnhancePanel.
		mainSequence.Append(
			enhancePanelRef.heroToBeEnhancedCard.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 1f)
				.SetEase(Ease.OutSine)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.hideableItemsContainer.color,
				x => enhancePanelRef.hideableItemsContainer.color = x,
				0f, 1f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroNamePlaceholder.color,
				x => enhancePanelRef.heroNamePlaceholder.color = x,
				0f, 1f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroAttackDefenseValueHolder.color,
				x => enhancePanelRef.heroAttackDefenseValueHolder.color = x,
				0f, 1f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroProgressBarHolder.color,
				x => enhancePanelRef.heroProgressBarHolder.color = x,
				0f, 1f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.darkLayer.color,
				x => enhancePanelRef.darkLayer.color = x,
				1f, 1f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.glowLayer.color,
				x => enhancePanelRef.glowLayer.color = x,
				1f, 1f)
		).InsertCallback(0f, FadeOutExtraFeederCards)
		.Append(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroGlow.color,
				x => enhancePanelRef.heroGlow.color = x,
				1f, 0.25f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.glowLayer.color,
				x => enhancePanelRef.glowLayer.color = x,
				0.6f, 0.25f)
		).InsertCallback(1f, GlowFeederCards)
		.Append(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroImage.color,
				x => enhancePanelRef.heroImage.color = x,
				0f, 0.25f)
		).AppendCallback(() => 
			Singleton<cEnhancePanel>.Instance.InitialEnhancementAnimationComplete(vaultFlag)
		);

		// Only the tweens inside this sequence run on it; GlowFeederCards and
		// FadeOutExtraFeederCards start their own sequences.
		mainSequence.Play();
	}

	/// <summary>
	/// Each selected feeder's glow fades in over 0.25 s on its own sequence, separate from the
	/// caller's timeline.
	/// </summary>
	public void GlowFeederCards() {
		for (int i = 0; i < Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count; ++i) {
			GameObject feederCard = enhancePanelRef.feederThumbnailList[i];
			rFeederThumbnail feederThumbnailRef = feederCard.GetComponent<rFeederThumbnail>();

			Sequence mainSequence = DOTween.Sequence();
			mainSequence.Append(
				DOTween.ToAlpha(
					() => feederThumbnailRef.feederGlow.color,
					x => feederThumbnailRef.feederGlow.color = x,
					1f, 0.25f)
			);

			mainSequence.Play();
		}
	}

	public void FadeOutExtraFeederCards() {
		// always 10 feeders
		for (int i = Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count; i < 10; ++i) {
			// Fades out slots from the feeder count up to slot 9 over 1 s; with three feeders,
			// slots 3 to 9 fade. The list needs at least ten entries.
			GameObject feederCard = enhancePanelRef.feederThumbnailList[i];
			UISprite feederThumbnailImage = feederCard.GetComponent<UISprite>();

			Sequence mainSequence = DOTween.Sequence();
			mainSequence.Append(
				DOTween.ToAlpha(
					() => feederThumbnailImage.color,
					x => feederThumbnailImage.color = x,
					0f, 1f)
			);

			mainSequence.Play();
		}

		// The altar header fade is started together with the slot fades.
		Singleton<cEnhancePanel>.Instance.FadeAltarHeader(true);
	}

	/// <summary>
	/// Both callbacks sit at time zero: the result screen is loaded while the feeder drop starts,
	/// and it is revealed later by UnHideEnhancementResultScreen.
	/// </summary>
	public void StartPostEnhancementAnimation() {
		Sequence mainSequence = DOTween.Sequence();
		
		mainSequence.AppendCallback(LoadEnhancementResultScreen)
			.InsertCallback(0f, FeederFallingAnimation);
		
		mainSequence.Play();
	}

	/// <summary>
	/// Each feeder gets its own sequence offset by i × 0.35 s: swoosh, a 0.25 s drop to the
	/// destination, a HeroFed pulse, then a 0.25 s fade. With three feeders the last one starts at
	/// 0.7 s and is gone by 1.2 s, its finale runs to 1.7 s, the result screen is revealed then,
	/// and the card fades out by 2.2 s.
	/// </summary>
	public void FeederFallingAnimation() {
		for (int i = 0; i < Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count; ++i) {
			Sequence mainSequence = DOTween.Sequence();

			// The destination is read from the marker object's local position, so moving that
			// marker changes where cards land.
			Vector3 feederCardFallingDestinationPosition = enhancePanelRef.feederCardFallingDestination.transform.localPosition;
			float timeOffset = i * 0.35f;
			UISprite feederCard = enhancePanelRef.feederThumbnailList[i].GetComponent<UISprite>();

			mainSequence.AppendInterval(timeOffset)
				.AppendCallback(Singleton<cAudioUtilities>.Instance.PlaySfxCardSwoosh)
				.Append(enhancePanelRef.feederThumbnailList[i].transform.DOLocalMove(feederCardFallingDestinationPosition, 0.25f).SetEase(Ease.InExpo))
				.AppendCallback(HeroFed)
				.Append(
					DOTween.ToAlpha(
						() => feederCard.color,
						x => feederCard.color = x,
						0f, 0.25f)
				);

			// The finale is attached only to the last feeder's sequence so it follows the final
			// drop. An empty list builds no sequence, so the result screen is not revealed from
			// here.
			if (i == Singleton<cEnhancePanel>.Instance.EnhancementFeederList.Count - 1) {
				mainSequence.AppendCallback(Singleton<cAudioUtilities>.Instance.PlaySfxEnhanceStep2)
					.Append(
						enhancePanelRef.heroToBeEnhancedCard.transform.DOScale(new Vector3(1.4f, 1.4f, 1.4f), 0.5f).SetEase(Ease.InExpo)
					).Join(
						enhancePanelRef.heroToBeEnhancedCard.transform.DOLocalMove(new Vector3(0f, 14.7f, 0f), 0.5f).SetEase(Ease.InExpo)
					).Join(enhancePanelRef.heroToBeEnhancedCard.transform.DOPunchPosition(new Vector3(15, 15, 0), 0.25f, 50, 1.0f, false)
					).AppendCallback(UnHideEnhancementResultScreen)
					.Append(
						DOTween.ToAlpha(
							() => enhancePanelRef.heroToBeEnhancedCard.color,
							x => enhancePanelRef.heroToBeEnhancedCard.color = x,
							0f, 0.5f)
					);
			}

			// Recyclable sequences let DOTween reuse the tween instance after it completes instead
			// of allocating a new one.
			mainSequence.SetRecyclable(true);
			mainSequence.Play();
		}
	}

	/// <summary>
	/// The header fade callback and both layer fades start together at time zero, and the layers
	/// clear over 1 s.
	/// </summary>
	public void PostEnhancementResultOpeningAnimation() {
		Sequence mainSequence = DOTween.Sequence();

		mainSequence.AppendCallback(() => Singleton<cEnhancePanel>.Instance.FadeAltarHeader(false)).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.darkLayer.color,
				x => enhancePanelRef.darkLayer.color = x,
				0f, 1f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.glowLayer.color,
				x => enhancePanelRef.glowLayer.color = x,
				0f, 1f)
		);

		mainSequence.Play();
	}

	/// <summary>
	/// A 0.45 s pulse for each landed feeder: the card grows to 1.15 while the bang glow and glow
	/// layer flare, shrinks to 1 while they fall back to 0 and 0.6, then settles at 1.1.
	/// </summary>
	public void HeroFed() {
		Sequence mainSequence = DOTween.Sequence();

		mainSequence.Append(
			enhancePanelRef.heroToBeEnhancedCard.transform.DOScale(new Vector3(1.15f, 1.15f, 1.15f), 0.15f)
				.SetEase(Ease.OutSine)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroBangGlow.color,
				x => enhancePanelRef.heroBangGlow.color = x,
				1f, 0.15f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.glowLayer.color,
				x => enhancePanelRef.glowLayer.color = x,
				1f, 0.15f)
		).Append(
			enhancePanelRef.heroToBeEnhancedCard.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f)
				.SetEase(Ease.OutSine)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.heroBangGlow.color,
				x => enhancePanelRef.heroBangGlow.color = x,
				0f, 0.15f)
		).Join(
			DOTween.ToAlpha(
				() => enhancePanelRef.glowLayer.color,
				x => enhancePanelRef.glowLayer.color = x,
				0.6f, 0.15f)
		).Append(
			enhancePanelRef.heroToBeEnhancedCard.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f)
				.SetEase(Ease.OutSine)
		);

		mainSequence.SetRecyclable(true);
		mainSequence.Play();
	}

	/// <summary>
	/// Wrapper that matches the parameterless callback signature AppendCallback needs.
	/// </summary>
	private void LoadEnhancementResultScreen() {
		Singleton<cEnhancePanel>.Instance.LoadEnhancementResultScreen();
	}

	/// <summary>
	/// Buttons disabled when StartInitialEnhancementAnimation began are re-enabled here, right
	/// before the result screen is shown.
	/// </summary>
	private void UnHideEnhancementResultScreen() {
		Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(0.2f, 0.2f);
		Singleton<cAudioUtilities>.Instance.PlaySfxEnhancement();

		EnableAllButton(true);
		Singleton<cEnhancePanel>.Instance.UnhideEnhancementResultScreen();
	}

	/// <summary>
	/// Toggles isEnabled on the three buttons; Init and the update methods toggle the separate
	/// enabled flag.
	/// </summary>
	public void EnableAllButton(bool state) {
		enhancePanelRef.heroButton.isEnabled = state;
		enhancePanelRef.feederButton.isEnabled = state;
		enhancePanelRef.enhanceButton.isEnabled = state;
	}

	/// <summary>
	/// Returns the screen to the hero-selection prompt after a finished enhancement, with empty
	/// feeder slots and both feeder and enhance buttons off.
	/// </summary>
	public void UpdateViewAfterEnhancement() {
		// initialize screen ui
		NGUITools.SetActive(enhancePanelRef.defaultHeroImage.gameObject, true);
		NGUITools.SetActive(enhancePanelRef.heroImage.gameObject, false);
		NGUITools.SetActive(enhancePanelRef.heroNameLabel.gameObject, false);
		NGUITools.SetActive(enhancePanelRef.heroAttackDefenseValueHolder.gameObject, false);
		NGUITools.SetActive(enhancePanelRef.heroProgressBarHolder.gameObject, false);
		
		foreach (GameObject feederThumbnailObject in enhancePanelRef.feederThumbnailList) {
			rFeederThumbnail feederThumbnailRef = feederThumbnailObject.GetComponent<rFeederThumbnail>();
			NGUITools.SetActive(feederThumbnailRef.feederDefaultImage.gameObject, true);
			NGUITools.SetActive(feederThumbnailRef.feederImage.gameObject, false);
			NGUITools.SetActive(feederThumbnailRef.feederMask.gameObject, false);
		}
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_HERO_TO_ENHANCE", enhancePanelRef.enhanceDetailsLabel);

		AnimateScaleUpScaleDown(enhancePanelRef.heroToBeEnhancedCard, "HERO_TO_BE_ENHANCED_ANIMATION");

		// disable picking of feeder
		enhancePanelRef.feederButton.enabled = false;
		enhancePanelRef.enhanceButton.enabled = false;
	}

	/// <summary>
	/// Masks the first slot with a fixed (-49, -42) offset, then shifts the image from its own
	/// current position by half the offset plus 2, so +26.5 on x and +23 on y. Each call shifts it
	/// again.
	/// </summary>
	public void ApplyShader() {
		float width = -49f;
		float height = -42f;

		GameObject feederCard = enhancePanelRef.feederThumbnailList[0];
		rFeederThumbnail feederThumbnailRef = feederCard.GetComponent<rFeederThumbnail>();

		GenericHelper.MaskTexture(feederThumbnailRef.feederImage, feederThumbnailRef.feederMask, new Vector2(width, height), enhancePanelRef.shader);

		feederThumbnailRef.feederImage.transform.localPosition = new Vector3(
			feederThumbnailRef.feederImage.transform.localPosition.x - (width / 2f) + 2f,
			feederThumbnailRef.feederImage.transform.localPosition.y - (height / 2f) + 2f,
			feederThumbnailRef.feederImage.transform.position.z
		);
	}

	// CALL TO CLOSE
	public void Close() {
		// The null check makes Close a no-op when no panel is open, so repeated calls are
		// harmless.
		if (enhancePanelRef != null) {
			Singleton<cEnhancePanel>.Instance.IsEnhanceScreenOpen = false;

			enhancePanel = null;

			// Destroying the root through the reference's gameObject removes every widget the
			// references point at.
			Destroy(enhancePanelRef.gameObject);
			enhancePanelRef = null;
		}
	}

	/// <summary>
	/// DOTween.TweensById gives null when no tween carries the id, which is the only case where a
	/// new pulse is built. One cycle is 1.02, 0.97, then 1.0 scale at 0.5 s each plus a 3 s rest,
	/// 4.5 s in total, looping forever until KillAnimation is called with the same id.
	/// </summary>
	public void AnimateScaleUpScaleDown(UISprite sprite, string tweenID) {
		List<Tween> tws = DOTween.TweensById(tweenID);

		if (tws == null) {
			Sequence animSeq = DOTween.Sequence();

			animSeq.Append(
				sprite.transform.DOScale(new Vector3(1.02f, 1.02f, 1.02f), 0.5f).SetEase(Ease.OutSine)
			).Append(
				sprite.transform.DOScale(new Vector3(0.97f, 0.97f, 0.97f), 0.5f).SetEase(Ease.OutSine)
			).Append(
				sprite.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutSine)
			).AppendInterval(3f);

			animSeq.SetLoops(-1);
			animSeq.SetRecyclable(true);
			animSeq.Play();

			// The id is set in the same call as Play, so any later lookup by this id finds the
			// running sequence.
			animSeq.id = tweenID; // use it to retrieve status
		}
	}

	/// <summary>
	/// Same 4.5 s looping pulse as AnimateScaleUpScaleDown, applied together to the feeder button
	/// and the feeder card container.
	/// </summary>
	public void AnimateFeedersScaleUpScaleDown(string tweenID) {
		List<Tween> tws = DOTween.TweensById(tweenID);
		
		if (tws == null) {
			Sequence animSeq = DOTween.Sequence();

			animSeq.Append(
				enhancePanelRef.feederButton.GetComponent<UISprite>().transform.DOScale(new Vector3(1.02f, 1.02f, 1.02f), 0.5f).SetEase(Ease.OutSine)
			).Join(
				enhancePanelRef.feederCardsContainer.transform.DOScale(new Vector3(1.02f, 1.02f, 1.02f), 0.5f).SetEase(Ease.OutSine)
			).Append(
				enhancePanelRef.feederButton.GetComponent<UISprite>().transform.DOScale(new Vector3(0.97f, 0.97f, 0.97f), 0.5f).SetEase(Ease.OutSine)
			).Join(
				enhancePanelRef.feederCardsContainer.transform.DOScale(new Vector3(0.97f, 0.97f, 0.97f), 0.5f).SetEase(Ease.OutSine)
			).Append(
				enhancePanelRef.feederButton.GetComponent<UISprite>().transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutSine)
			).Join(
				enhancePanelRef.feederCardsContainer.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutSine)
			).AppendInterval(3f);
			
			animSeq.SetLoops(-1);
			animSeq.SetRecyclable(true);
			animSeq.Play();

			animSeq.id = tweenID; // use it to retrieve status
		}
	}

	/// <summary>
	/// Pauses every DOTween tween in the game, not only those started here; PlayAnimation resumes
	/// them all.
	/// </summary>
	public void PauseAnimation() {
		DOTween.PauseAll();
	}
	
	public void PlayAnimation() {
		DOTween.PlayAll();
	}

	/// <summary>
	/// Kills all tweens whose id equals this string; nothing happens if none match.
	/// </summary>
	public void KillAnimation(string tweenID) {
		DOTween.Kill(tweenID);
	}
}
