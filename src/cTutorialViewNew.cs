/*
 * Builds and runs the tutorial's assistant overlay on the HUD camera. InstantiateTutorial loads
 * the prefab once and caches the default positions. ShowAssistant and HideAssistant rely on those
 * cached positions. ShowAssistant picks images by cTutorialNew's current step and animates them
 * with alpha coroutines and DOTween slides. It stores the coroutine handles so that HideAssistant
 * can stop them before resetting alphas and positions. EnableAssistantCollider runs as the end
 * callback of the strip slide, so the assistant buttons only turn on once the strip has arrived.
 * The remaining helpers toggle or restore HUD buttons and play scale and move sequences; two of
 * those sequences end by calling cTutorialNew.Instance.Close.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;

public class cTutorialViewNew : Singleton<cTutorialViewNew>
{
	public rTutorial refTutorial;
	public GameObject tutorial;
	public GameObject IsoArrow;
	/// <summary>
	/// Button depths captured by SaveHudDefaultDepth; they stay 0 until it runs, and
	/// SetHudDefaultDepth writes them back.
	/// </summary>
	private int menuBtnDepth;
	private int attackBtnDepth;
	private int jobBtnDepth;
	public Vector3 assitantPopupAnimatedScale = new Vector3(1.03f, 1.03f, 1f);

	/// <summary>
	/// Local Y of the recover-account object as placed in the prefab, captured once in
	/// InstantiateTutorial.
	/// </summary>
	public float recoverAccountDefaultY;

	public void InstantiateTutorial()
	{
		// Repeat calls do nothing while a tutorial object exists, so the cached defaults below are
		// read only from a freshly placed prefab.
		if (tutorial != null) {
			return;
		}

		tutorial = Instantiate(Resources.Load("TutorialNew")) as GameObject;
		// Parenting to the HUD camera puts the overlay in the HUD's space; scale and position are
		// reset afterwards so it sits at the camera origin at unit size.
		tutorial.transform.parent = cHUD.Instance.hudRefs.camera.gameObject.transform;
		tutorial.transform.localScale = Vector3.one;
		tutorial.transform.localPosition = Vector3.zero;
		refTutorial = tutorial.GetComponent<rTutorial>();
		cLocale.Instance.SetLabelString("KEY_RECOVER_ACCOUNT", refTutorial.recoverLabel);
		recoverAccountDefaultY = refTutorial.recoverAccount.transform.localPosition.y;
		// These defaults are what ShowAssistant and HideAssistant snap the strip and the assistant
		// images back to, so this method must run before either of them.
		stripDefaultPosition = refTutorial.textStrip.transform.localPosition;
        assistantImageDefaultPosition = refTutorial.assistantImage.transform.localPosition;
	}

	public void SetMessage(string key, Dictionary<string, string> dynamicDataDictionary)
	{
		if (dynamicDataDictionary != null) {
			cTutorialViewNew.Instance.refTutorial.assistantMessage.text =
				cLocale.Instance.GetStringWithFormat(key, dynamicDataDictionary);
		}
		else {
			cTutorialViewNew.Instance.refTutorial.assistantMessage.text = cLocale.Instance.GetString(key);
		}
		// The quotes wrap the text after localization, so dynamic values inserted by
		// GetStringWithFormat end up inside the quotes.
		cTutorialViewNew.Instance.refTutorial.assistantMessage.text = "\"" + cTutorialViewNew.Instance.refTutorial.assistantMessage.text + "\"";
		// At this step EnableAssistantCollider also shows the equipments object, and the trailing
		// blank lines give the label extra height below the text.
		if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseWeapon) {
			cTutorialViewNew.Instance.refTutorial.assistantMessage.text += "\n\n\n\n";
		}
	}

	public void SetSecondMessage(string key, Dictionary<string, string> dynamicDataDictionary)
	{
        if (dynamicDataDictionary != null) {
			cTutorialViewNew.Instance.refTutorial.assistantSecondMessage.text =
				cLocale.Instance.GetStringWithFormat(key, dynamicDataDictionary);
		}
		else {
			cTutorialViewNew.Instance.refTutorial.assistantSecondMessage.text = cLocale.Instance.GetString(key);
		}
		cTutorialViewNew.Instance.refTutorial.assistantSecondMessage.text = "\"" + cTutorialViewNew.Instance.refTutorial.assistantSecondMessage.text + "\"";
	}

	public void SetFormatedMessage(string key, UILabel label, string variationKey)
	{
		label.text = key;
	}

	public void ShowAssistant(string key, bool isSecondMessage, Dictionary<string, string> dynamicDataDictionary, int height)
	{
		// A height of 0 or less keeps whatever strip height was last set.
		if (height > 0) {
			SetTextStripHeight(height);
		}
		cTutorialViewNew.Instance.refTutorial.assistant.SetActive(true);
		// The step decides which portrait is shown. Here the assistant fades out while the enemy
		// portrait fades in over 0.35 s.
		if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.IntermissionPurchaseInfantryTent) {
			refTutorial.assistantEnemy.transform.localPosition = Vector3.zero;
			refTutorial.assistantEnemy.SetActive(true);
			assistant_coroutine_1 = StartCoroutine(SmoothFadeUISpriteCoroutine(0.0f, refTutorial.assistantImage.GetComponent<UISprite>(), 0.35f, 0.0f));
			assistant_coroutine_2 = StartCoroutine(SmoothFadeUISpriteCoroutine(1.0f, refTutorial.assistantEnemy.GetComponent<UISprite>(), 0.35f, 0.0f));
		}
		else if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseSoldier || cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.IntermissionDoQuest) {
			cTutorialViewNew.Instance.refTutorial.assistantImage.SetActive(false);
			cTutorialViewNew.Instance.refTutorial.assistantWelldone.SetActive(true);
			MoveXAnimation(refTutorial.assistantWelldone.transform, -10.0f, 0.3f, 0.8f, Ease.OutQuart);
		}
        else if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.GoToQuest) {
			cTutorialViewNew.Instance.refTutorial.assistantImage.SetActive(true);
			refTutorial.assistantImage.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			assistant_coroutine_1 = StartCoroutine(SmoothFadeUISpriteCoroutine(0.0f, refTutorial.assistantWelldone.GetComponent<UISprite>(), 0.35f, 0.0f));
			assistant_coroutine_2 = StartCoroutine(SmoothFadeUISpriteCoroutine(1.0f, refTutorial.assistantImage.GetComponent<UISprite>(), 0.35f, 0.0f));
		}
		// Stored so HideAssistant can stop this fade; HideAssistant also clears the blocker
		// alpha directly.
		if (blocker_coroutine != null) {
			StopCoroutine(blocker_coroutine);
		}
		blocker_coroutine = StartCoroutine(SmoothFadeUISpriteCoroutine(1.0f, refTutorial.assistantBlocker.GetComponent<UISprite>(), 0.5f, 0.0f));
		// The strip slides to x 317 after 0.3 s over 0.8 s. Its completion callback turns the
		// buttons on, so a tap during the slide does nothing.
		MoveXAnimation(refTutorial.textStrip.transform, 317.0f, 0.3f, 0.8f, Ease.OutBack, EnableAssistantCollider);
		MoveXAnimation(refTutorial.assistantImage.transform, 0.0f, 0.3f, 0.8f, Ease.OutQuart);
		// Both label fades are stopped first so that an old fade cannot keep rewriting an alpha
		// that the new fade is also changing.
		if (coroutine_1 != null) {
			StopCoroutine(coroutine_1);
		}
		if (coroutine_2 != null) {
			StopCoroutine(coroutine_2);
		}
		// A second message cross-fades the first label out and the second in without resetting
		// positions. A first message disables the buttons and snaps everything back to the cached
		// defaults, so the slide replays from its start.
		if (isSecondMessage) {
			coroutine_1 = StartCoroutine(SmoothFadeUILabelCoroutine(0, refTutorial.assistantMessage, 0.35f, 0));
			coroutine_2 = StartCoroutine(SmoothFadeUILabelCoroutine(1, refTutorial.assistantSecondMessage, 0.35f, 0));
			SetSecondMessage(key, dynamicDataDictionary);
		}
		else {
			DisableAssistantCollider();
			refTutorial.textStrip.transform.localPosition = stripDefaultPosition;
			refTutorial.assistantImage.transform.localPosition = assistantImageDefaultPosition;
			refTutorial.assistantEnemy.transform.localPosition = assistantImageDefaultPosition;
			refTutorial.assistantWelldone.transform.localPosition = assistantImageDefaultPosition;
			// The first message fades in over 0.7 s after a 0.7 s wait, which lands close to the
			// end of the 0.3 + 0.8 s strip slide.
			coroutine_1 = StartCoroutine(SmoothFadeUILabelCoroutine(1, refTutorial.assistantMessage, 0.7f, 0.7f));
			SetMessage(key, dynamicDataDictionary);
		}
	}
    Coroutine coroutine_1, coroutine_2, assistant_coroutine_1, assistant_coroutine_2, blocker_coroutine;

	public void HideAssistant()
	{
		// The reference is null before InstantiateTutorial, and then the whole call does nothing.
		if (cTutorialViewNew.Instance.refTutorial != null) {
			// All five fades are stopped before any alpha is reset. A running coroutine would
			// otherwise overwrite the reset on its next step.
			if (coroutine_1 != null) {
				StopCoroutine(coroutine_1);
			}
			if (coroutine_2 != null) {
				StopCoroutine(coroutine_2);
			}
			if (assistant_coroutine_1 != null) {
				StopCoroutine(assistant_coroutine_1);
			}
			if (assistant_coroutine_2 != null) {
				StopCoroutine(assistant_coroutine_2);
			}
			if (blocker_coroutine != null) {
				StopCoroutine(blocker_coroutine);
			}
			ResetFadeBg(refTutorial.assistantBlocker.GetComponent<UISprite>());
			DisableAssistantCollider();
			// Zeroing the label alphas means the next ShowAssistant fades the text in from fully
			// transparent.
			refTutorial.assistantMessage.color = new Color(refTutorial.assistantMessage.color.r,
				refTutorial.assistantMessage.color.g,
				refTutorial.assistantMessage.color.b,
				0.0f);
			refTutorial.assistantSecondMessage.color = new Color(refTutorial.assistantSecondMessage.color.r,
				refTutorial.assistantSecondMessage.color.g,
				refTutorial.assistantSecondMessage.color.b,
				0.0f);
			refTutorial.textStrip.transform.localPosition = stripDefaultPosition;
            refTutorial.assistantImage.transform.localPosition = assistantImageDefaultPosition;
			refTutorial.assistantEnemy.transform.localPosition = assistantImageDefaultPosition;
            refTutorial.assistantWelldone.transform.localPosition = assistantImageDefaultPosition;

			// This undoes the step branches of ShowAssistant: the portrait is made opaque and
			// visible, and the enemy and well-done images are hidden.
			refTutorial.assistantImage.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			refTutorial.assistantEnemy.SetActive(false);
			refTutorial.assistantWelldone.SetActive(false);
			refTutorial.assistantImage.SetActive(true);
			cTutorialViewNew.Instance.refTutorial.assistant.SetActive(false);
			cAudioUtilities.Instance.StopSfxTutorial();
		}
		
	}
    Vector3 stripDefaultPosition;
    Vector3 assistantImageDefaultPosition;

	public void SetTextStripHeight(int height)
	{
		refTutorial.textStrip.GetComponent<UITexture>().height = height;
	}

	public void SaveHudDefaultDepth()
	{
		// Call this before the tutorial changes any depths; SetHudDefaultDepth restores whatever
		// this method captured.
		menuBtnDepth = cHUD.Instance.hudRefs.menu.depth;
		attackBtnDepth = cHUD.Instance.hudRefs.attack.depth;
		jobBtnDepth = cHUD.Instance.hudRefs.job.depth;
	}

	public void SetHudDefaultDepth()
	{
		cHUD.Instance.hudRefs.menu.depth = menuBtnDepth;
		cHUD.Instance.hudRefs.attack.depth = attackBtnDepth;
		cHUD.Instance.hudRefs.job.depth = jobBtnDepth;

		// The labels are set above their buttons, so each label still draws over its button sprite
		// after the restore. The quests label follows the job button's depth.
		cHUD.Instance.hudRefs.menuBtnLabel.depth = menuBtnDepth + 2;
		cHUD.Instance.hudRefs.attackBtnLbl.depth = attackBtnDepth + 1;
		cHUD.Instance.hudRefs.QuestsBtnLbl.depth = jobBtnDepth + 1;
	}

	public void SetHudEnableOrDisable(bool isEnable)
	{
		// Passing true includes inactive children, so buttons that are hidden now are also
		// switched.
		UIButton[] aButtons = cHUD.Instance.hudRefs.hudContainer.GetComponentsInChildren<UIButton>(true);
		for (int i = 0; i < aButtons.Length; i++) {
			aButtons[i].enabled = isEnable;
		}
	}

	public void SetSpyHudDisable(rSpyHUD refSpyHud)
	{
		// This overload skips inactive children. After every found button is disabled, only the
		// attack button is turned back on.
		UIButton[] aButtons = refSpyHud.GetComponentsInChildren<UIButton>();
		for (int i = 0; i < aButtons.Length; i++) {
			aButtons[i].enabled = false;
		}
		refSpyHud.attackBtn.enabled = true;
	}

	/// <summary>
	/// This runs as the callback at the end of the strip slide. Each check reads the current
	/// tutorial step, so the set of buttons turned on depends on the step.
	/// </summary>
	public void EnableAssistantCollider()
	{
		// At RegisterName the assistant and strip buttons stay off.
		if (cTutorialNew.Instance.tutorialStep != cTutorialNew.TUTORIAL_STEP.RegisterName) {
			refTutorial.assistantBtn.enabled = true;
			refTutorial.textStripBtn.enabled = true;
		}

		if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.IntermissionPurchaseInfantryTent) {
			refTutorial.assistantEnemyBtn.enabled = true;
		}
		if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseSoldier || cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.IntermissionDoQuest) {
			refTutorial.assistantWelldoneBtn.enabled = true;
		}
		if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.DoQuest) {
			refTutorial.assistantQuestImage.SetActive(true);
		}
		if (cTutorialNew.Instance.tutorialStep == cTutorialNew.TUTORIAL_STEP.PurchaseWeapon) {
			refTutorial.equipments.SetActive(true);
			refTutorial.weaponLbl.text = cLocale.Instance.GetString("KEY_WEAPON");
			refTutorial.armorLbl.text = cLocale.Instance.GetString("KEY_ARMOURS");
			refTutorial.mountLbl.text = cLocale.Instance.GetString("KEY_VEHICLE");
		}
	}

	public void DisableAssistantCollider()
	{
		// All four buttons are turned off whatever the step. The quest image and the equipments
		// object shown by EnableAssistantCollider are left as they are.
		refTutorial.assistantBtn.enabled = false;
		refTutorial.textStripBtn.enabled = false;
		refTutorial.assistantEnemyBtn.enabled = false;
		refTutorial.assistantWelldoneBtn.enabled = false;
	}

	public void AnimateTransform(Transform spriteTransform)
	{
		var sequence =
			DOTween.Sequence().Append(spriteTransform.DOScale(new Vector3(1.22f, 1.22f, 1.0f), 0.5f).SetEase(Ease.Linear)).SetLoops(2, LoopType.Yoyo);
		sequence.Play();
	}
	
	public void AnimateAssistantPopup(GameObject popup, Vector3 targetScale, float time, Ease easeType)
	{
		var sequence = DOTween.Sequence().Append(popup.transform.DOScale(targetScale, time).SetEase(easeType));
		sequence.Play();
	}

	public void AnimateAssistantToGoals(GameObject assistant, GameObject goal, GameObject goalNotification, Vector3 targetScale,
		float time, Ease easeType)
	{
		// This sequence is separate from the main one and starts at the same moment, so the
		// slide-in sound plays 0.2 s into the assistant's move.
		var sequence2 = DOTween.Sequence().AppendInterval(0.2f).AppendCallback(cAudioUtilities.Instance.PlaySfxSummonSlideIn);
		sequence2.Play();
		
		// The assistant scales and flies to the goal together. The goal then pulses to 1.05 and
		// back over 1 s, the notification pops to full size in 0.4 s, and the tutorial closes.
		// Total time is time + 1.4 s.
		var sequence =
			DOTween.Sequence()
				.Append(assistant.transform.DOScale(targetScale, time).SetEase(easeType))
				.Join(assistant.transform.DOMove(goal.transform.position, time).SetEase(easeType))
				.Append(goal.transform.DOScale(new Vector3(1.05f, 1.05f, 1), 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo))
				.AppendCallback(cAudioUtilities.Instance.PlaySfxBlob)
				.Append(goalNotification.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack))
				.AppendCallback(cTutorialNew.Instance.Close);
	    sequence.Play();
	}

	public void AnimatePopupYoyo(GameObject popup, Vector3 targetScale, float startDelay, float time, Ease easeType)
	{
		var sequence =
			DOTween.Sequence().AppendInterval(0.1f).Append(popup.transform.DOScale(targetScale, time).SetEase(easeType)).SetLoops(2, LoopType.Yoyo);
	    sequence.Play();
	}
	
	public void AnimateGoalScaleAndPosition(GameObject assistant, GameObject goal, GameObject goalNotification, float targetPsitionX)
	{
		// Timeline: a 1 s pulse, a 1 s hold, then a 0.5 s shrink to zero while the assistant
		// slides to local X targetPsitionX. After that come a 1 s goal pulse and a 0.4 s
		// notification pop, and the tutorial closes at 3.9 s.
		var sequence = DOTween.Sequence().Append(assistant.transform.DOScale(new Vector3(1.02f, 1.02f, 1.0f), 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo))
			.AppendInterval(1.0f)
			.Append(assistant.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InCubic))
			.Join(assistant.transform.DOLocalMoveX(targetPsitionX, 0.5f).SetEase(Ease.Linear))
			.Append(goal.transform.DOScale(new Vector3(1.04f, 1.04f, 1.0f), 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo))
			.Append(goalNotification.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack))
			.AppendCallback(cTutorialNew.Instance.Close);
		sequence.Play();
	}

	public void MoveXAnimation(Transform transform, float targetValue, float startDelay, float duration, Ease type, TweenCallback callback = null)
	{
		// The field keeps only the most recent sequence; each call replaces the reference.
		moveSequence = DOTween.Sequence();
		moveSequence.AppendInterval(startDelay).Append(
			transform.DOLocalMoveX(targetValue, duration).SetEase(type));
		// The callback fires only after both the delay and the move have finished.
		if (callback != null) {
			moveSequence.AppendCallback(callback);
		}
		moveSequence.Play();
	}

	private Sequence moveSequence;

	public void MoveYAnimation(Transform transform, float targetValue, float startDelay, float duration, Ease type)
	{
		moveSequence = DOTween.Sequence();
		moveSequence.AppendInterval(startDelay).Append(
			transform.DOLocalMoveY(targetValue, duration).SetEase(type)).Play();
	}

	public void ResetFadeBg(UISprite sprite)
	{
		sprite.color = new Color(255, 255, 255, 0);
	}

	public void SmoothSpriteFading(float targetValue, UISprite sprite, float time, float startDelay)
	{
		StartCoroutine(SmoothFadeUISpriteCoroutine(targetValue, sprite, time, startDelay));
	}
	
	public void SmoothLabelFading(float targetValue, UILabel label, float fadeTime, float startDelay = 0f)
	{
		StartCoroutine(SmoothFadeUILabelCoroutine(targetValue, label, fadeTime, startDelay));
	}

	/// <summary>
	/// Moves alpha in 40 steps of 2.5% of the starting distance each, waiting fadeTime/40 between
	/// steps; the last step is clamped to the target. Example: a fade from 0 to 1 adds 0.025 per
	/// step. The loop stops when alpha lands on the target. startDelay is accepted but not waited
	/// on.
	/// </summary>
	private IEnumerator SmoothFadeUISpriteCoroutine(float targetValue, UISprite sprite, float fadeTime,
		float startDelay)
	{
		float alpha = sprite.color.a;
		bool isDone = false;
		float normalize = (targetValue - (alpha)) < 0 ? -(targetValue - (alpha)) : (targetValue - (alpha));
		while (!isDone) {
			Color newColor = sprite.color;
			newColor.a = alpha;
			sprite.color = newColor;

			if (alpha < targetValue) {
				alpha = Mathf.Min(alpha + normalize * 0.025f, targetValue);
			} else if (alpha > targetValue) {
				alpha = Mathf.Max(alpha - normalize * 0.025f, targetValue);
			}

			// This round trip through the absolute value leaves alpha as it is; no truncation is
			// applied.
			int iSigned = alpha > 0 ? 1 : -1;
			float uiTemp = alpha * Mathf.Pow(10, 2) * iSigned;
			alpha = uiTemp / Mathf.Pow(10, 2) * iSigned;

			if (alpha == targetValue) {
				isDone = true;
			}

			yield return new WaitForSeconds(fadeTime * 0.025f);
		}
	}

	public IEnumerator SmoothFadeUILabelCoroutine(float targetValue, UILabel label, float fadeTime,
		float startDelay)
	{
		yield return new WaitForSeconds(startDelay);
		// The alpha is read after the delay, so the fade starts from the label's alpha at that
		// moment, not from its alpha when the coroutine was started.
		float alpha = label.color.a;
		bool isDone = false;
		// This is the absolute distance to the target. Each step moves 5% of it and waits fadeTime
		// × 0.05, so a fade takes about fadeTime. For example, 0 to 1 takes twenty steps of 0.05.
		float normalize = (targetValue - (alpha)) < 0 ? -(targetValue - (alpha)) : (targetValue - (alpha));
		while (!isDone) {
			Color newColor = label.color;
			newColor.a = alpha;
			label.color = newColor;

			if (alpha < targetValue) {
				alpha += normalize * 0.05f;
			} else if (alpha > targetValue) {
				alpha -= normalize * 0.05f;
			} else {
				isDone = true;
			}
			// Rounding to two decimals strips the float drift from repeated additions, so 0.05
			// steps hit 1.00 exactly and the equality check can succeed.
			alpha = float.Parse(alpha.ToString("F2"));
			yield return new WaitForSeconds(fadeTime *  0.05f);
		}
	}

	public void Close()
	{
		Destroy(tutorial);
	}

	public delegate void CallBackMessageCompleteDelegate(SoundGroupVariation.SoundFinishedEventHandler action);

	/// <summary>
	/// Bundles a localization key, a variation key and a completion callback that receives a
	/// sound-finished handler, behind plain get/set properties.
	/// </summary>
	public class mTutorialMessageObj
	{
		private string _localizationKey;

		private CallBackMessageCompleteDelegate _CallBack;

		private string _variationKey;

		public mTutorialMessageObj(string localizationKey, CallBackMessageCompleteDelegate callback, string variationKey)
		{
			LocalizationKey = localizationKey;
			CallBack = callback;
			VariationKey = variationKey;
		}

		public string LocalizationKey {
			get { return _localizationKey; }
			set { _localizationKey = value; }
		}

		public CallBackMessageCompleteDelegate CallBack {
			get { return _CallBack; }
			set { _CallBack = value; }
		}

		public string VariationKey {
			get { return _variationKey; }
			set { _variationKey = value; }
		}
	}
}
