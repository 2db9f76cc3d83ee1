/*
 * Builds and drives the on-screen altar panel for cAltarMainPanel. Open instantiates the
 * AltarMainPanel prefab, pushes it on the view stack with CloseAltarOfHeroes as its close action,
 * and keeps its rAltarMainPanel references. Close pops and destroys it, so nearly every other
 * method needs Open to have run first. The remaining methods swap tab sprites and backgrounds and
 * move the free-summon chest through its states. It starts grey with a timer, then fades to an
 * active chest with an idle loop and particles. It shakes while a summon is pending and opens when
 * the result arrives.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class cAltarMainPanelView : Singleton<cAltarMainPanelView>
{
	#region Variables

	public rAltarMainPanel altarMainPanelRef;
	public GameObject altarOfHeroes;
	/// <summary>
	/// The endless shake started by ChestShakeAnimationStart. ChestOpenAnimationStart kills it.
	/// </summary>
	private Sequence chestScaleSequence;
	/// <summary>
	/// Holds the latest iteration of the self-restarting FreeSummonChestAnimation, so stopping it
	/// ends the loop. It is stopped in Close and in cAltarMainPanel.FreeSummonTap.
	/// </summary>
	public Coroutine freeSummonChestAnimationCoroutine;
	/// <summary>
	/// Remembered from Open so that Close re-enables the HUD only when Open disabled it.
	/// </summary>
	private bool shouldToggleHUD;
	#endregion

	protected cAltarMainPanelView ()
	{
	}

	#region Open And Close Altar

	public void Open (bool shouldToggleHUD)
	{
		this.shouldToggleHUD = shouldToggleHUD;
		if(shouldToggleHUD)
			Singleton<cHUD>.Instance.DisableHud ();

		Singleton<cAudioUtilities>.Instance.PlayBgmAltar ();

		altarOfHeroes = Instantiate (Resources.Load ("AltarMainPanel")) as GameObject;
		// When the view stack closes this view, it calls CloseAltarOfHeroes, so the controller's
		// cleanup runs.
		Singleton<cViewStack>.Instance.PushView (altarOfHeroes, Singleton<cAltarMainPanel>.Instance.CloseAltarOfHeroes, ViewScreen.FullScreen);

		// Parented to the HUD camera and reset to its origin at unit scale.
		altarOfHeroes.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		altarOfHeroes.transform.localPosition = Vector3.zero;
		altarOfHeroes.transform.localScale = Vector3.one;

		altarMainPanelRef = altarOfHeroes.GetComponent<rAltarMainPanel> ();

		LocalizeAllLabels ();
	}

	public void LocalizeAllLabels ()
	{
		Singleton<cLocale>.Instance.SetLabelString ("KEY_ASSIGN", altarMainPanelRef.assignButtonLabel);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_ENHANCE", altarMainPanelRef.enhanceButtonLabel);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_EVOLVE", altarMainPanelRef.evolveButtonLabel);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_SUMMON", altarMainPanelRef.summonButtonLabel);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_MY_HEROES", altarMainPanelRef.viewHeroesButtonLabel);
	}

	/// <summary>
	/// Close this instance.
	/// </summary>
	public void Close ()
	{
		if (shouldToggleHUD)
			Singleton<cHUD>.Instance.EnableHud ();

		// The idle chest loop is stopped before the panel it animates is destroyed.
		if (freeSummonChestAnimationCoroutine != null) {
			StopCoroutine (freeSummonChestAnimationCoroutine);
		}
		Singleton<cViewStack>.Instance.PopView (altarOfHeroes);

		altarOfHeroes = null;

		// Both fields point at the same instantiated panel. It is destroyed after its view-stack
		// entry is removed.
		Destroy (altarMainPanelRef.gameObject);

		altarMainPanelRef = null;

	}

	#endregion

	#region Background switching

	/// <summary>
	/// Shows the assign background.
	/// </summary>
	public void ShowAssignBackground ()
	{
		// Each Show*Background sets the foreground and marks only its own tab button as selected.
		// The summon button always uses the summon-specific sprites.
		EnableChampionsBackground ();
		EnableSummonBackground (false);

		UpdateAltarButton (altarMainPanelRef.assignButton, altarMainPanelRef.assignButtonLabel, true);
		UpdateAltarButton (altarMainPanelRef.enhanceButton, altarMainPanelRef.enhanceButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.evolveButton, altarMainPanelRef.evolveButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.summonButton, altarMainPanelRef.summonButtonLabel, false, true);
	}

	/// <summary>
	/// Shows the enhance background.
	/// </summary>
	public void ShowEnhanceBackground ()
	{
		EnableEnhanceBackground ();
		EnableSummonBackground (false);

		UpdateAltarButton (altarMainPanelRef.assignButton, altarMainPanelRef.assignButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.enhanceButton, altarMainPanelRef.enhanceButtonLabel, true);
		UpdateAltarButton (altarMainPanelRef.evolveButton, altarMainPanelRef.evolveButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.summonButton, altarMainPanelRef.summonButtonLabel, false, true);
	}

	/// <summary>
	/// Shows the evolve background.
	/// </summary>
	public void ShowEvolveBackground ()
	{
		EnableEvolveBackground ();
		EnableSummonBackground (false);

		UpdateAltarButton (altarMainPanelRef.assignButton, altarMainPanelRef.assignButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.enhanceButton, altarMainPanelRef.enhanceButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.evolveButton, altarMainPanelRef.evolveButtonLabel, true);
		UpdateAltarButton (altarMainPanelRef.summonButton, altarMainPanelRef.summonButtonLabel, false, true);
	}

	/// <summary>
	/// Shows the summon background.
	/// </summary>
	public void ShowSummonBackground ()
	{
		EnableSummonBackground (true);

		UpdateAltarButton (altarMainPanelRef.assignButton, altarMainPanelRef.assignButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.enhanceButton, altarMainPanelRef.enhanceButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.evolveButton, altarMainPanelRef.evolveButtonLabel, false);
		UpdateAltarButton (altarMainPanelRef.summonButton, altarMainPanelRef.summonButtonLabel, true, true);
	}

	public void UpdateAltarButton (UIButton button, UILabel buttonLabel, bool state, bool isSummonTab = false)
	{
		// The summon tab button has its own sprite pair and keeps its label colour. The other tabs
		// switch between tabSelected and tabUnselected and recolour the label through
		// GenericHelper.
		if (!isSummonTab) {
			if (state) {
				button.normalSprite = ("tabSelected");
				GenericHelper.SetSelectedTabTextColor (buttonLabel);
			} else {
				button.normalSprite = ("tabUnselected");
				GenericHelper.SetUnselectedTabTextColor (buttonLabel);
			}
		} else {
			if (state) {
				button.normalSprite = ("summonTabSelected");
			} else {
				button.normalSprite = ("summonTabUnselected");
			}
		}
	}

	public IEnumerator EnableSummonBtn()
	{
		// After a one-second wait, shows the summon tab button and the free-summon button's
		// scaling object.
		yield return new WaitForSeconds (1);		
		altarMainPanelRef.summonButton.gameObject.SetActive(true);
		altarMainPanelRef.freeSummonBtnTweenScale.gameObject.SetActive(true);
	}

	public void ChestOpenAnimationStart ()
	{
		// Kill(true) completes the shake before killing it, and the scale is then reset so the pop
		// starts from 1. The yoyo with two loops grows the chest to 1.12 over 0.2 s and brings it
		// back over another 0.2 s.
		chestScaleSequence.Kill (true);
		DisableDailySummonParticleEffect ();
		altarMainPanelRef.animatedChest.transform.localScale = Vector3.one;
		Sequence openScaleSequence = DOTween.Sequence ();
		openScaleSequence.Append (altarMainPanelRef.animatedChest.transform.DOScale (new Vector3 (1.12f, 1.12f, 1f), 0.2f).SetEase (Ease.InCubic))
			.SetLoops (2, LoopType.Yoyo)
			.Play ();

		// The sprite animation plays the chest opening. FreeSummonActivate and FreeSummonReset
		// leave it disabled and rewound.
		SNSUISpriteAnimation _anim = altarMainPanelRef.animatedChest.GetComponent<SNSUISpriteAnimation> ();
		_anim.enabled = true;
		_anim.onComplete (ChestOpenAnimationComplete, altarMainPanelRef.animatedChest.gameObject);
		_anim.Play ();

		Singleton<cAudioUtilities>.Instance.PlaySfxSummonChestOpen ();
		Singleton<cAudioUtilities>.Instance.PlaySfxQuestGetHero ();
	}


	public void ChestOpenAnimationComplete (object obj)
	{
	}

	public void ChestShakeAnimationStart ()
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxSummonChestClick ();

		// Punches the chest 4 units sideways over 0.25 s. With -1 loops it repeats until
		// ChestOpenAnimationStart kills it.
		chestScaleSequence = DOTween.Sequence ();
		chestScaleSequence.Append (altarMainPanelRef.animatedChest.transform
			.DOPunchPosition (new Vector3 (4f, 0f, 0f), .25f, 8, 1, false).SetEase (Ease.InCubic))
			.SetLoops (-1, LoopType.Yoyo)
			.Play ();
	}

	public void FreeSummonActivate ()
	{
		// Rewinds and stops the open animation, then enables the collider so the chest can be
		// tapped. It also hides the grey chest and timer, turns the particles on and starts the
		// idle loop.
		SNSUISpriteAnimation _anim = altarMainPanelRef.animatedChest.GetComponent<SNSUISpriteAnimation> ();		
		_anim.enabled = false;
		_anim.ResetToBeginning ();
		altarMainPanelRef.freeSummonCollider.enabled = true;

		altarMainPanelRef.greyChest.SetActive (false);
		altarMainPanelRef.timerHolder.SetActive (false);

		EnableDailySummonParticleEffect ();
		freeSummonChestAnimationCoroutine = StartCoroutine (FreeSummonChestAnimation ());
	}


	public IEnumerator FreeSummonChestAnimation ()
	{
		// One cycle shakes for 2 s, rises to local y 20 in 0.5 s and bounces down to 6.63 in 0.5
		// s. The 5 s wait then starts the next cycle, leaving 2 s at rest.
		Sequence hideIconSequence = DOTween.Sequence ();
		hideIconSequence.Append (altarMainPanelRef.animatedChest.transform.DOShakePosition (2.0f, 3f, 10, 90f, false).SetEase (Ease.InCubic))
			.Append (altarMainPanelRef.animatedChest.transform.DOLocalMoveY (20f, 0.5f, false).SetEase (Ease.OutExpo))
			.Append (altarMainPanelRef.animatedChest.transform.DOLocalMoveY (6.63f, 0.5f, false).SetEase (Ease.OutBounce))
			.Play ();
		yield return new WaitForSeconds (5f);
		freeSummonChestAnimationCoroutine = StartCoroutine (FreeSummonChestAnimation ());
	}

	public void CheckViewToDisplayParticleEffect ()
	{
		// Particles show only while the altar is the top view and the free summon is ready. If
		// another view covers the altar, they go off at the next timer tick.
		if (Singleton<cViewStack>.Instance.GetTopView () != null && Singleton<cViewStack>.Instance.GetTopView () == altarOfHeroes && Singleton<cAltarMainPanel>.Instance.freeSummonAvailable) {
			EnableDailySummonParticleEffect ();
		} else {
			DisableDailySummonParticleEffect ();
		}
	}

	public void EnableDailySummonParticleEffect()
	{
		altarMainPanelRef.particleCamera.SetActive(true);
	}

	public void DisableDailySummonParticleEffect()
	{
		altarMainPanelRef.particleCamera.SetActive(false);
	}

	public void FadeOutGrayChestAndActivate()
	{
		// The TweenAlpha is added on first use and rewound each time so it can be replayed.
		TweenAlpha tweenAlphaBlack = altarMainPanelRef.timerHolder.GetComponent<TweenAlpha> ();
		if (tweenAlphaBlack == null) {
			tweenAlphaBlack = altarMainPanelRef.timerHolder.AddComponent<TweenAlpha>();		
		}

		tweenAlphaBlack.ResetToBeginning ();
		tweenAlphaBlack.duration = 0.7f;
		tweenAlphaBlack.to = 0;
		tweenAlphaBlack.enabled = true;
		tweenAlphaBlack.PlayForward ();

		TweenAlpha tweenAlphaGray = altarMainPanelRef.greyChest.GetComponent<TweenAlpha> ();
		if (tweenAlphaGray == null) {
			tweenAlphaGray = altarMainPanelRef.greyChest.AddComponent<TweenAlpha>();		
		}

		tweenAlphaGray.ResetToBeginning ();
		tweenAlphaGray.duration = 0.7f;
		tweenAlphaGray.to = 0;
		tweenAlphaGray.enabled = true;		
		// Only the grey chest's fade triggers activation, which happens when both 0.7 s fades end.
		tweenAlphaGray.SetOnFinished(FreeSummonActivate);
		tweenAlphaGray.PlayForward ();
	}

	public void FreeSummonReset ()
	{
		// Returns the chest to its locked look: grey chest and timer shown, collider off, sprite
		// animation rewound and particles off.
		Singleton<cAltarMainPanel>.Instance.dailySummonStarted = false;
		SNSUISpriteAnimation _anim = altarMainPanelRef.animatedChest.GetComponent<SNSUISpriteAnimation> ();
		_anim.enabled = false;
		_anim.ResetToBeginning ();
		altarMainPanelRef.greyChest.SetActive (true);
		altarMainPanelRef.timerHolder.SetActive (true);
		altarMainPanelRef.freeSummonCollider.enabled = false;
		altarMainPanelRef.timerHolder.GetComponent<UISprite>().color = new Color (255f, 255f, 255f, 255f);
		altarMainPanelRef.greyChest.GetComponent<UISprite>().color = new Color (255f, 255f, 255f, 255f);
		DisableDailySummonParticleEffect ();
	}

	public void AnimateHeroButton ()
	{
		Sequence _sequence = DOTween.Sequence ();
		// Scales the parent of the My Heroes label to 1.3 and back, 0.5 s each way.
		_sequence.Append (altarMainPanelRef.viewHeroesButtonLabel.transform.parent.transform.DOScale (new Vector3 (1.3f, 1.3f, 1f), .5f).SetEase (Ease.Linear))
			.SetLoops (2, LoopType.Yoyo)
			.Play ()
		;
	}

	public void DisableSummonScaleTween(){
		// Plays both button scale tweens backwards to their starting values.
		altarMainPanelRef.freeSummonBtnTweenScale.PlayReverse ();
		altarMainPanelRef.summonBtnTweenScale.PlayReverse ();
	}

	public void SetFreeSummonTimer (string time)
	{
		altarMainPanelRef.timer.text = time;
	}

	public void AnimateSummonTapBtn ()
	{
		Sequence _sequence = DOTween.Sequence ();
		// After a one-second pause, the summon button scales up over 1 s and back over 1 s.
		_sequence.AppendInterval (1);
		_sequence.Append (altarMainPanelRef.summonButton.transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 1f).SetEase (Ease.InExpo))
			.SetLoops (2, LoopType.Yoyo)
			.Play ()
		;

	}


	public void EnableChampionsBackground ()
	{
		// White leaves the foreground textures untinted. Enhance and evolve tint the same two
		// textures rather than swapping them.
		altarMainPanelRef.foreground1.color = new Color (1, 1, 1);
		altarMainPanelRef.foreground2.color = new Color (1, 1, 1);
	}

	public void EnableEnhanceBackground ()
	{
		altarMainPanelRef.foreground1.color = new Color (55f / 255f, 116f / 255f, 1f);
		altarMainPanelRef.foreground2.color = new Color (55f / 255f, 116f / 255f, 1f);
	}

	public void EnableEvolveBackground ()
	{
		altarMainPanelRef.foreground1.color = new Color (151f / 255f, 255f / 255f, 147f / 255f);
		altarMainPanelRef.foreground2.color = new Color (151f / 255f, 255f / 255f, 147f / 255f);
	}

	public void EnableSummonBackground (bool enable)
	{
		// The summon foregrounds and the regular foregrounds are always shown opposite each other.
		NGUITools.SetActive (altarMainPanelRef.summonForeground1.gameObject, enable);
		NGUITools.SetActive (altarMainPanelRef.summonForeground2.gameObject, enable);
		NGUITools.SetActive (altarMainPanelRef.foreground1.gameObject, !enable);
		NGUITools.SetActive (altarMainPanelRef.foreground2.gameObject, !enable);

	}

	/// <summary>
	/// Updates the resource labels.
	/// </summary>
	public void UpdateResourceLabels ()
	{
	}

	/// <summary>
	/// Enables all buttons.
	/// </summary>
	/// <param name="state">If set to <c>true</c> state.</param>
	public void EnableAllButtons (bool state)
	{
		altarMainPanelRef.assignButton.isEnabled = state;
		altarMainPanelRef.enhanceButton.isEnabled = state;
		altarMainPanelRef.evolveButton.isEnabled = state;
		altarMainPanelRef.summonButton.isEnabled = state;
		// The close button is included, so passing false also stops the altar's own close button.
		altarMainPanelRef.closeButton.isEnabled = state;
	}

	public void EnableBlocker ()
	{
		altarMainPanelRef.blocker.SetActive (true);
	}

	public void DisableBlocker ()
	{
		altarMainPanelRef.blocker.SetActive (false);
	}

	public void FadeOutHeader (bool shouldHide)
	{
		// Converts !shouldHide to 1 or 0, so hiding fades the header alpha to 0 and showing fades
		// it back to 1, over 0.25 s.
		int _alpha = System.Convert.ToInt32(!shouldHide);
		Sequence alphaSequence = DOTween.Sequence ();
		alphaSequence.Append (DOTween.ToAlpha (() => altarMainPanelRef.headerContainer.color, x => altarMainPanelRef.headerContainer.color = x, _alpha, 0.25f));
		alphaSequence.Play();
	}

	#endregion

	#region Encapsulations
	/// <summary>
	/// Null while the altar is closed.
	/// </summary>
	public rAltarMainPanel AltarMainPanelRef {
		get {
			return altarMainPanelRef;
		}
	}
	#endregion
}
