/*
 * Builds and drives the evolution panel UI. Open loads the "EvolvePanel" prefab under the HUD
 * camera, caches its rEvolvePanel references and marks the screen open on cEvolvePanel, which
 * holds the chosen hero, feeder and cost that this view reads. The controller then calls the view
 * through several states: empty slots with a pulsing hero card, a hero chosen with a pulsing
 * feeder card, a feeder chosen with the cost shown and a pulsing evolve button, and empty slots
 * again after evolution. Two DOTween sequences stage the evolution itself and hand control back to
 * cEvolvePanel through callbacks. The update and animation methods read evolvePanelRef, so Open
 * must run before them, and Close ends their use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
/// <summary>
/// A Singleton subclass, so callers reach the one view through
/// Singleton&lt;cEvolvePanelView&gt;.Instance rather than creating it.
/// </summary>
public class cEvolvePanelView :Singleton<cEvolvePanelView> {
		/// <summary>
		/// Component on the instantiated prefab that holds every label, sprite and button the view
		/// touches. It is set by Open and cleared by Close.
		/// </summary>
		private rEvolvePanel		evolvePanelRef;
		/// <summary>
		/// The GameObject instantiated from the prefab. Close destroys this same object through
		/// evolvePanelRef.gameObject.
		/// </summary>
		private GameObject			evolvePanel;

		#region Unity Main

		/// <summary>
		/// The protected constructor stops outside code from calling new, so instances come only
		/// through the Singleton base.
		/// </summary>
		protected cEvolvePanelView () {}

		#endregion Unity Main

		#region Public Methods

		public void Open () {
				// Each call creates a fresh copy of the prefab. Calling Open twice without Close
				// leaves the first copy alive, and only the newest one stays referenced.
				evolvePanel = Instantiate (Resources.Load ("EvolvePanel")) as GameObject;
				// Parents the panel to the HUD camera, then resets local position and scale so it
				// sits centred at unit scale under that camera's transform.
				evolvePanel.transform.parent = Singleton < cHUD >.Instance.hudRefs.camera.transform;
				evolvePanel.transform.localPosition = Vector3.zero;
				evolvePanel.transform.localScale = Vector3.one;

				evolvePanelRef = evolvePanel.GetComponent < rEvolvePanel >();

				// The open flag is raised before Init runs. Close is the only place here that
				// lowers it.
				Singleton < cEvolvePanel >.Instance.IsEvolveScreenOpen = true;
				Init ();
		}
		/// <summary>
		/// Puts the panel in its empty state: placeholder images, localized static text, current
		/// gold and gems, a random tip, a cost of "0", and a pulsing hero card. The feeder and
		/// evolve buttons start disabled, so a hero has to be chosen first.
		/// </summary>
		public void Init () {
				NGUITools.SetActive (evolvePanelRef.defaultHeroImage.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.defaultFeederImage.gameObject, true);

				Singleton < cLocale >.Instance.SetLabelString ("KEY_SELECT_IDENTICAL_HERO", evolvePanelRef.evolutionInfoLabel);
				Singleton < cLocale >.Instance.SetLabelString ("KEY_EVOLUTION_GUIDING_TEXT", evolvePanelRef.evolutionDetailsLabel);
				Singleton < cLocale >.Instance.SetLabelString ("KEY_EVOLVE", evolvePanelRef.evolutionButtonLabel);
				Singleton < cLocale >.Instance.SetLabelString ("KEY_MAX_ENHANCED", evolvePanelRef.heroMaxEnhancedLabel);
				Singleton < cLocale >.Instance.SetLabelString ("KEY_MAX_ENHANCED", evolvePanelRef.feederMaxEnhancedLabel);

				// The cost caption is built from the localized "KEY_COST" string plus a colon. The
				// number itself goes in evolutionCostValueLabel.
				evolvePanelRef.evolutionCostLabel.text = Singleton < cLocale >.Instance.GetString ("KEY_COST") + ":";

				UpdateResourceLabels ();

				// The integer overload of Random.Range excludes its upper bound. With 5 tips the
				// index is 0 to 4, so every tip can come up. The tip list must hold at least one
				// key, or the index lookup fails.
				int		randomIndex = UnityEngine.Random.Range (0, gLocale.KEY_EVOLUTION_TIP.Length);
				string	key         = gLocale.KEY_EVOLUTION_TIP[randomIndex];
				Singleton < cLocale >.Instance.SetLabelString (key, evolvePanelRef.guidanceLabel);

				evolvePanelRef.evolutionCostValueLabel.text = "0";
				AnimateScaleUpScaleDown (evolvePanelRef.heroToBeEvolvedCard, "HERO_TO_BE_EVOLVED_ANIMATION");
				// Uses the component's enabled flag. EnableAllButton works through the buttons'
				// isEnabled instead.
				evolvePanelRef.feederButton.enabled = false;
				evolvePanelRef.evolveButton.enabled = false;
		}
		/// <summary>
		/// Reads gold and gems straight from cData's player data. Call it again after anything that
		/// spends or grants resources.
		/// </summary>
		public void UpdateResourceLabels () {
				evolvePanelRef.goldLabel.text = Singleton < cData >.Instance.PlayerData.Gold.ToString ();
				evolvePanelRef.gemLabel.text  = Singleton < cData >.Instance.PlayerData.Gems.ToString ();
		}
		/// <summary>
		/// Runs after cEvolvePanel.PreEvolutionHero is set. It stops the hero-card and
		/// evolve-button pulses, resets the feeder slot to its placeholder, fills the hero slot
		/// from that hero, and then makes the feeder card pulse and enables the feeder button.
		/// </summary>
		public void UpdateEvolutionViewAfterHeroSelection () {
				KillAnimation ("HERO_TO_BE_EVOLVED_ANIMATION");
				KillAnimation ("EVOLVE_BUTTON_ANIMATION");
				NGUITools.SetActive (evolvePanelRef.heroRarityBackground.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.defaultFeederImage.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.feederRarityBackground.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederImage.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederNameLabel.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederAttackDefenseValueHolder.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederProgressBarAndBubbleHolder.gameObject, false);

				NGUITools.SetActive (evolvePanelRef.defaultHeroImage.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.heroImage.gameObject, true);
				NGUITools.SetActive(evolvePanelRef.heroNameLabel.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.heroAttackDefenseValueHolder.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.heroProgressBarAndBubbleHolder.gameObject, true);

				// Grade is 1-based. Grade 1 picks BASE_COLORS[0], so Grade must lie between 1 and
				// the colour array length.
				evolvePanelRef.heroRarityBackground.color     = kAltarOfHeroes.BASE_COLORS [Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Grade - 1];
				evolvePanelRef.heroNameLabel.text             = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetModifiedHeroName ();
				evolvePanelRef.heroAttackLabel.text           = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Attack.ToString ();
				evolvePanelRef.heroDefenseLabel.text          = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Defense.ToString ();
				evolvePanelRef.heroMasteryLabel.text          = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Mastery.ToString () + "/" + Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetMasteryCap ();

				// A hero at max level shows the max-enhanced bar, tinted with its grade's glow
				// colour, in place of the experience bar.
				if (Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level == Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetMaxLevel ()) {
						NGUITools.SetActive(evolvePanelRef.heroProgressBarHolder.gameObject, false);
						NGUITools.SetActive(evolvePanelRef.heroMaxEnhancedBarHolder.gameObject, true);
					evolvePanelRef.heroMaxEnhancedBar.color = kAltarOfHeroes.GLOW_COLORS [Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Grade - 1];
				} else {
						// The bar shows progress within the current level only, not total
						// experience.
						int expCapInBetween = 0;
						int expInBetween = 0;

						NGUITools.SetActive(evolvePanelRef.heroProgressBarHolder.gameObject, true);
						NGUITools.SetActive(evolvePanelRef.heroMaxEnhancedBarHolder.gameObject, false);

						// For Level 3 with cap(2)=100, cap(3)=250 and Exp=160, the span is
						// 250-100=150 and the progress is 160-100=60. That gives a fill of 0.4 and
						// the label "60/150". At Level 1 no lower cap is subtracted, so the span
						// is cap(1) and the progress is raw Exp.
						if (Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level != 1) {
								expCapInBetween = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetExpCap (Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level.ToString ()) - Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetExpCap ((Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level - 1).ToString ());
								expInBetween    = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Exp - Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetExpCap ((Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level - 1).ToString ());
						} else {
								expCapInBetween = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetExpCap (Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level.ToString ());
								expInBetween    = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Exp;
						}

						evolvePanelRef.heroProgressBar.fillAmount = (float)expInBetween / (float)expCapInBetween;
						evolvePanelRef.heroExpLabel.text          = expInBetween.ToString () + "/" + expCapInBetween.ToString ();
				}

				evolvePanelRef.heroLevelLabel.text = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Level.ToString ();
				evolvePanelRef.heroImage.mainTexture = Singleton < cEvolvePanel >.Instance.PreEvolutionHero.GetImageNameAccToEvolution ();
				// Hides every order icon first, so only the one matching the hero's 1-based Order
				// stays visible.
				for (int i = 0; i < evolvePanelRef.heroOrderIconList.Count; i ++) {
						NGUITools.SetActive (evolvePanelRef.heroOrderIconList [i].gameObject, false);
				}
				NGUITools.SetActive (evolvePanelRef.heroOrderIconList [Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Order - 1].gameObject, true);

				// Clears the first four stars, then lights one per Evolution step. Evolution must
				// not exceed the star list's length.
				for (int i = 0; i < 4; i ++) {
						NGUITools.SetActive (evolvePanelRef.heroEvolutionStarList [i].gameObject, false);
				}

				for (int i = 0; i < Singleton < cEvolvePanel >.Instance.PreEvolutionHero.Evolution; i ++) {
						NGUITools.SetActive (evolvePanelRef.heroEvolutionStarList [i].gameObject, true);
				}

				// The evolve button stays disabled until a feeder is chosen.
				AnimateScaleUpScaleDown (evolvePanelRef.feederCard, "EVOLUTION_FEEDER_ANIMATION");
				evolvePanelRef.evolutionCostValueLabel.text = "0";
				evolvePanelRef.feederButton.enabled = true;
				evolvePanelRef.evolveButton.enabled = false;
		}

		/// <summary>
		/// Runs after cEvolvePanel.EvolutionFeeder is set. It fills the feeder slot with the same
		/// steps as the hero slot, computes and shows the evolution cost, moves the pulse from the
		/// feeder card to the evolve button, and enables that button.
		/// </summary>
		public void UpdateEvolutionViewAfterFeederSelection () {
				NGUITools.SetActive (evolvePanelRef.defaultFeederImage.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederImage.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.feederNameLabel.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.feederAttackDefenseValueHolder.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.feederProgressBarAndBubbleHolder.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.feederRarityBackground.gameObject, true);

				evolvePanelRef.feederNameLabel.text      = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetModifiedHeroName ();
				evolvePanelRef.feederAttackLabel.text    = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Attack.ToString ();
				evolvePanelRef.feederDefenseLabel.text   = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Defense.ToString ();
				// Unlike the hero slot, the feeder's mastery label shows only the value, without
				// "/cap".
				evolvePanelRef.feederMasteryLabel.text   = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Mastery.ToString ();
				evolvePanelRef.feederRarityBackground.color = kAltarOfHeroes.BASE_COLORS [Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Grade - 1];

				if (Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level == Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetMaxLevel ()) {
						NGUITools.SetActive(evolvePanelRef.feederProgressBarHolder.gameObject, false);
						NGUITools.SetActive(evolvePanelRef.feederMaxEnhancedBarHolder.gameObject, true);
					evolvePanelRef.heroMaxEnhancedBar.color = kAltarOfHeroes.GLOW_COLORS [Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Grade - 1];
				} else {
						int expCapInBetween = 0;
						int expInBetween = 0;
						NGUITools.SetActive(evolvePanelRef.feederProgressBarHolder.gameObject, true);
						NGUITools.SetActive(evolvePanelRef.feederMaxEnhancedBarHolder.gameObject, false);

						// Same per-level experience split as the hero slot. The span is cap(Level)
						// minus cap(Level-1), and Level 1 uses cap(1) and raw Exp.
						if (Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level != 1) {
								expCapInBetween = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetExpCap (Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level.ToString ()) - Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetExpCap ((Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level - 1).ToString ());
								expInBetween    = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Exp - Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetExpCap ((Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level - 1).ToString ());
						} else {
								expCapInBetween = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetExpCap (Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level.ToString ());
								expInBetween    = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Exp;
						}

						evolvePanelRef.feederProgressBar.fillAmount = (float)expInBetween / (float)expCapInBetween;
						evolvePanelRef.feederExpLabel.text          = expInBetween.ToString () + "/" + expCapInBetween.ToString ();
				}

				evolvePanelRef.feederLevelLabel.text = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Level.ToString ();
				evolvePanelRef.feederImage.mainTexture = Singleton < cEvolvePanel >.Instance.EvolutionFeeder.GetImageNameAccToEvolution ();
				for (int i = 0; i < evolvePanelRef.feederOrderIconList.Count; i ++) {
						NGUITools.SetActive (evolvePanelRef.feederOrderIconList [i].gameObject, false);
				}
				NGUITools.SetActive (evolvePanelRef.feederOrderIconList [Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Order - 1].gameObject, true);
				for (int i = 0; i < 4; i ++) {
						NGUITools.SetActive (evolvePanelRef.feederEvolutionStarList [i].gameObject, false);
				}
				for (int i = 0; i < Singleton < cEvolvePanel >.Instance.EvolutionFeeder.Evolution; i ++) {
						NGUITools.SetActive (evolvePanelRef.feederEvolutionStarList [i].gameObject, true);
				}

				// CalculateEvolutionCost has to run before EvolutionCost is read on the next
				// lines, so the label shows the cost for this hero and feeder pair.
				Singleton < cEvolvePanel >.Instance.CalculateEvolutionCost ();
				evolvePanelRef.evolutionCostLabel.text      = Singleton < cLocale >.Instance.GetString ("KEY_COST") + ":";
				evolvePanelRef.evolutionCostValueLabel.text = Singleton < cEvolvePanel >.Instance.EvolutionCost.ToString ();

				KillAnimation ("EVOLUTION_FEEDER_ANIMATION");
				AnimateScaleUpScaleDown (evolvePanelRef.evolveButton.GetComponent < UISprite > (), "EVOLVE_BUTTON_ANIMATION");
				evolvePanelRef.evolveButton.enabled = true;
		}

		/// <summary>
		/// Returns both slots to their placeholders, zeroes the cost and restarts the hero-card
		/// pulse. The buttons are left as Init leaves them, so the flow starts over from choosing a
		/// hero.
		/// </summary>
		public void UpdateViewAfterEvolution () {
				NGUITools.SetActive (evolvePanelRef.defaultFeederImage.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.feederImage.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederNameLabel.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederAttackDefenseValueHolder.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.feederProgressBarAndBubbleHolder.gameObject, false);

				NGUITools.SetActive (evolvePanelRef.defaultHeroImage.gameObject, true);
				NGUITools.SetActive (evolvePanelRef.heroImage.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.heroNameLabel.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.heroAttackDefenseValueHolder.gameObject, false);
				NGUITools.SetActive (evolvePanelRef.heroProgressBarAndBubbleHolder.gameObject, false);

				evolvePanelRef.evolutionCostLabel.text = Singleton < cLocale >.Instance.GetString ("KEY_COST") + ":";
				evolvePanelRef.evolutionCostValueLabel.text = "0";
				AnimateScaleUpScaleDown (evolvePanelRef.heroToBeEvolvedCard, "HERO_TO_BE_EVOLVED_ANIMATION");
				evolvePanelRef.feederButton.enabled = false;
				evolvePanelRef.evolveButton.enabled = false;
		}

		/// <summary>
		/// Plays the first stage of the evolution. It lowers the BGM and locks all three buttons,
		/// then runs a sequence that enlarges both cards to 1.2 and fades out their details and
		/// other hideable items over one second. At the same time it fades in the dark and glow
		/// layers. vaultFlag is passed unchanged to cEvolvePanel.InitialEvolutionAnimationComplete
		/// when the sequence ends.
		/// </summary>
		public void StartInitialEvolveAnimation (int vaultFlag) {
				cAudioUtilities audioUtilitiesInstance = Singleton <cAudioUtilities>.Instance;
				audioUtilitiesInstance.FadeBgmToVolumeIfEnabled(0.5f, 0.2f);

				KillAnimation ("EVOLVE_BUTTON_ANIMATION");
				// Buttons stay locked until UnHideEvolutionResultScreen re-enables them at the end
				// of StartPostEvolutionAnimation.
				EnableAllButton (false);

				// Layer and glow alphas are zeroed before their containers are shown, so they
				// appear transparent and the tweens fade them in from nothing.
				evolvePanelRef.darkLayer.alpha = 0;
				evolvePanelRef.glowLayer.alpha = 0;

				NGUITools.SetActive(evolvePanelRef.animationItemsContainer.gameObject, true);

				evolvePanelRef.heroGlow.alpha = 0;
				evolvePanelRef.heroBangGlow.alpha = 0;
				evolvePanelRef.feederGlow.alpha = 0;
				NGUITools.SetActive(evolvePanelRef.heroGlow.gameObject, true);
				NGUITools.SetActive(evolvePanelRef.heroBangGlow.gameObject, true);
				NGUITools.SetActive(evolvePanelRef.feederGlow.gameObject, true);

				// The sound callback sits at time 0 and the first Append starts the one-second
				// block. Each Join runs alongside the tween placed before it, and
				// InsertCallback(0, HideHeader) fades the altar header out at the very start.
				var seq = DOTween.Sequence();

				seq.AppendCallback(audioUtilitiesInstance.PlaySfxEvolveStep1)
				.Append(evolvePanelRef.heroToBeEvolvedCard.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetEase(Ease.OutSine))
				.Join(evolvePanelRef.feederCard.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetEase(Ease.OutSine))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.hideableItemsContainer.color, x => evolvePanelRef.hideableItemsContainer.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.heroNamePlaceholder.color, x => evolvePanelRef.heroNamePlaceholder.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.heroAttackDefenseValueHolder.color, x => evolvePanelRef.heroAttackDefenseValueHolder.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.heroProgressBarAndBubbleHolder.color, x => evolvePanelRef.heroProgressBarAndBubbleHolder.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.feederNamePlaceholder.color, x => evolvePanelRef.feederNamePlaceholder.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.feederAttackDefenseValueHolder.color, x => evolvePanelRef.feederAttackDefenseValueHolder.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.feederProgressBarAndBubbleHolder.color, x => evolvePanelRef.feederProgressBarAndBubbleHolder.color = x, 0.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.darkLayer.color, x => evolvePanelRef.darkLayer.color = x, 1.0f, 1.0f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.glowLayer.color, x => evolvePanelRef.glowLayer.color = x, 1.0f, 1.0f))
				.InsertCallback(0, HideHeader)
				.Join(DOTween.ToAlpha(() => evolvePanelRef.heroGlow.color, x => evolvePanelRef.heroGlow.color = x, 1.0f, 0.25f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.feederGlow.color, x => evolvePanelRef.feederGlow.color = x, 1.0f, 0.25f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.heroImage.color, x => evolvePanelRef.heroImage.color = x, 0.0f, 0.25f))
				.Join(DOTween.ToAlpha(() => evolvePanelRef.glowLayer.color, x => evolvePanelRef.glowLayer.color = x, 0.6f, 0.25f))
				.AppendCallback(()=> {
						// AppendCallback puts this at the end of the sequence, after every tween
						// above has finished.
						Singleton < cEvolvePanel >.Instance.InitialEvolutionAnimationComplete (vaultFlag);
				});

				seq.Play ();
		}

		/// <summary>
		/// Passed to the sequence as a named method and asks cEvolvePanel to hide the altar header.
		/// </summary>
		private void HideHeader() {
			Singleton<cEvolvePanel>.Instance.FadeAltarHeader(true);
		}

		/// <summary>
		/// Plays the second stage. It starts loading the result screen at time 0, then slides both
		/// cards to x=0 over 0.35 s and shakes them for 0.25 s. Next it flashes the hero glow while
		/// fading out the feeder card, grows and lifts the hero card, and shakes it again. Only
		/// after that does it reveal the result screen and fade the hero card away.
		/// </summary>
		public void StartPostEvolutionAnimation () {
				var seq = DOTween.Sequence ();

				// The result screen is loaded first, so it is ready by the time
				// UnHideEvolutionResultScreen reveals it later in the sequence.
				seq.AppendCallback(LoadEvolutionResultScreen)
				.AppendCallback(Singleton <cAudioUtilities>.Instance.PlaySfxEvolveStep2)
				.Append (evolvePanelRef.heroToBeEvolvedCard.transform.DOLocalMoveX (0, 0.35f).SetEase (Ease.InExpo))
				.Join (evolvePanelRef.feederCard.transform.DOLocalMoveX (0, 0.35f).SetEase (Ease.InExpo))
				.Append(evolvePanelRef.heroToBeEvolvedCard.transform.DOPunchPosition(new Vector3(15, 15, 0),0.25f, 50, 1f))
				.Join(evolvePanelRef.feederCard.transform.DOPunchPosition(new Vector3(15, 15, 0),0.25f, 50, 1f))
				.InsertCallback(1f, ()=>{
								// Runs at one second into the sequence whatever the appended steps
								// are doing, and lowers the BGM further with arguments 0.2 and
								// 0.2.
								Singleton <cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(0.2f, 0.2f);
						})
						.Append (DOTween.ToAlpha (() => evolvePanelRef.heroBangGlow.color, x => evolvePanelRef.heroBangGlow.color = x, 1.0f, 0.25f))
						.Join (DOTween.ToAlpha (() => evolvePanelRef.feederCard.color, x => evolvePanelRef.feederCard.color = x, 0.0f, 0.25f))
						.Join (DOTween.ToAlpha (() => evolvePanelRef.glowLayer.color, x => evolvePanelRef.glowLayer.color = x, 1.0f, 0.25f))
						.AppendCallback (Singleton <cAudioUtilities>.Instance.PlaySfxChampionSelection)
						.Join (evolvePanelRef.heroToBeEvolvedCard.transform.DOScale (new Vector3 (1.4f, 1.4f, 1.4f), 0.5f).SetEase (Ease.InExpo))
						.Join (evolvePanelRef.heroToBeEvolvedCard.transform.DOLocalMoveY (14.7f, 0.5f).SetEase (Ease.InExpo))
						.Append (evolvePanelRef.heroToBeEvolvedCard.transform.DOPunchPosition (new Vector3 (15, 15, 0), 0.25f, 50, 1f))
						.AppendCallback (UnHideEvolutionResultScreen)
						.Append (DOTween.ToAlpha (() => evolvePanelRef.heroToBeEvolvedCard.color, x => evolvePanelRef.heroToBeEvolvedCard.color = x, 0, 0.5f));

				// The final hero-card fade is appended after the reveal callback, so the card
				// fades over the shown result screen.
				seq.Play ();
		}

		/// <summary>
		/// Reverses the dark and glow layers the first stage faded in, taking both to alpha 0 over
		/// one second, and asks cEvolvePanel to show the altar header again.
		/// </summary>
		public void PostEvolutionResultOpeningAnimation() {
				var seq = DOTween.Sequence ();

		seq.AppendCallback(() =>{
				Singleton < cEvolvePanel >.Instance.FadeAltarHeader(false);
			})
			.Join (DOTween.ToAlpha (() => evolvePanelRef.darkLayer.color, x => evolvePanelRef.darkLayer.color = x, 0.0f, 1.0f))
			.Join (DOTween.ToAlpha (() => evolvePanelRef.glowLayer.color, x => evolvePanelRef.glowLayer.color = x, 0.0f, 1.0f));

				seq.Play ();
		}
		/// <summary>
		/// Public wrapper around cEvolvePanel.LoadEvolutionResultScreen, used directly as a
		/// sequence callback.
		/// </summary>
		public void LoadEvolutionResultScreen () {
				Singleton < cEvolvePanel >.Instance.LoadEvolutionResultScreen ();
		}
		/// <summary>
		/// The reveal callback. It unlocks the three buttons that StartInitialEvolveAnimation
		/// locked, then shows the result screen.
		/// </summary>
		private void UnHideEvolutionResultScreen () {
				EnableAllButton (true);
				Singleton < cEvolvePanel >.Instance.UnhideEvolutionResultScreen ();
		}
		/// <summary>
		/// Sets isEnabled on the hero, feeder and evolve buttons together.
		/// </summary>
		public void EnableAllButton (bool state) {
				evolvePanelRef.heroButton.isEnabled = state;
				evolvePanelRef.feederButton.isEnabled = state;
				evolvePanelRef.evolveButton.isEnabled = state;
		}
		/// <summary>
		/// The null check turns a second Close, or a Close without Open, into a no-op. Both
		/// references are cleared after the prefab is destroyed, so later view calls need a new
		/// Open.
		/// </summary>
		public void Close() {
				if (evolvePanelRef != null) {
						Singleton < cEvolvePanel >.Instance.IsEvolveScreenOpen = false; 
						evolvePanel = null;
						GameObject.Destroy (evolvePanelRef.gameObject);
						evolvePanelRef = null;
				}
		}

		public void preEvolutionServerCallAnimation() {

		}
		#endregion Public Methods

		#region Animation

		/// <summary>
		/// Starts an endless pulse on the sprite's transform unless a tween with this id already
		/// exists, so a repeated call for the same id adds no second loop. One cycle scales to
		/// 1.02, then to 0.97, then back to 1.0 at 0.5 s each, followed by a 3 s pause, for 4.5 s
		/// in all.
		/// </summary>
		public void AnimateScaleUpScaleDown(UISprite sprite, string tweenID) {
				// A null result means no tween currently carries this id.
				List< Tween > tween = DOTween.TweensById(tweenID);
				if (tween == null) {
						var seq = DOTween.Sequence ();
            seq.Append (sprite.transform.DOScale (new Vector3 (1.02f, 1.02f, 1.02f), 0.5f).SetEase (Ease.OutSine))
            .Append (sprite.transform.DOScale (new Vector3 (0.97f, 0.97f, 0.97f), 0.5f).SetEase (Ease.OutSine))
            .Append (sprite.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.5f).SetEase (Ease.OutSine))
						.AppendInterval (3);
						// A loop count of -1 repeats the sequence until it is killed by id.
						seq.SetLoops (-1);
						seq.SetRecyclable (true);
						seq.Play ();
						// The id is what KillAnimation and the duplicate check above look up.
						seq.id = tweenID;
				}
		}
		/// <summary>
		/// Pauses every DOTween tween in the game, not only this panel's.
		/// </summary>
		public void PauseAnimation () {
				DOTween.PauseAll ();
		}
		/// <summary>
		/// Resumes every paused DOTween tween in the game.
		/// </summary>
		public void PlayAnimation () {
				DOTween.PlayAll ();
		}
		/// <summary>
		/// Passing false kills the tweens without completing them, so the sprite keeps whatever
		/// scale it had at that moment.
		/// </summary>
		public void KillAnimation (string tweenID) {
				DOTween.Kill (tweenID, false);
		}
		#endregion Animation
}
