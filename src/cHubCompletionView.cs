/*
 * Runs the reward dialog shown when a hub is completed. Open stores the gem count, hero and
 * optional item, instantiates the dialog prefab under the HUD camera and plays a reveal. Taps
 * forwarded by eHubCompletionView then move it through the steps: the chest tap plays the chest
 * frames and shows the gems, the gem tap shows the hero card, and the hero tap shows the item or
 * closes. Every step reads widgets through hubCompletionViewRef, so Open must run before any other
 * method. Close destroys the instantiated dialog.
 */
using UnityEngine;
using DG.Tweening;


public class cHubCompletionView : Singleton<cHubCompletionView>
{
	/// <summary>
	/// Widget references of the current dialog instance, set only by Open from the instantiated
	/// prefab.
	/// </summary>
	rHubCompletionView hubCompletionViewRef;
	/// <summary>
	/// Open stores the rewards. ShowRewardGem, SetColors and UpdateHeroData read them later. A null
	/// rewardedItem makes CheckForReward close the dialog instead of showing an item step.
	/// </summary>
	int rewardedGems;
	mHero rewardedHero;
	mIsoObjectExt rewardedItem;

	cHubCompletionView ()
	{
	}

	public void Open (int rewardGems, mHero rewardHero, mIsoObjectExt rewardItem)
	{
		this.rewardedGems = rewardGems;
		this.rewardedHero = rewardHero;
		this.rewardedItem = rewardItem;

		// The as-cast yields null if the loaded resource is not a GameObject.
		GameObject obj =  Instantiate (Resources.Load ("HubCompletionView")) as GameObject;
		// Assigning transform.parent keeps the world position, so local position and scale are
		// reset to centre the dialog under the camera at unit size.
		obj.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;

		hubCompletionViewRef = obj.GetComponent <rHubCompletionView> ();
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType (false);

		// Input is locked until the reveal ends. ScaleUpDownChest re-enables the chest button, and
		// only ShowRewardItem shows the close button again.
		hubCompletionViewRef.chestButton.enabled = false;
		NGUITools.SetActive (hubCompletionViewRef.closeButton.gameObject, false);
		ScaleDialog ();
	}

	public void Close ()
	{
		// Level-up checking runs before map input is restored and the dialog object is destroyed.
		Singleton<cLevelUp>.Instance.CheckForLevelUp ();
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType (true);
		GameObject.Destroy (hubCompletionViewRef.gameObject);
	}

	void ScaleDialog ()
	{
		// The dialog starts at zero scale with a transparent background and glow, so the sequence
		// below animates them in from nothing.
		hubCompletionViewRef.dialogContainer.transform.localScale = Vector3.zero;
		hubCompletionViewRef.background.alpha = 0;
		hubCompletionViewRef.glow.alpha = 0;

		NGUITools.SetActive (hubCompletionViewRef.background.gameObject, true);
		NGUITools.SetActive (hubCompletionViewRef.glow.gameObject, true);
		Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletion ();
		// Timeline: scale-in runs from 0 to 0.5s and the punch from 0.5 to 0.75s. The glow and
		// background fade together (Join) from 0.75 to 1.0s, and the chest pulse starts at 1.0s.
		// InsertCallback places the glow rotation at an absolute 2s, independent of the appended
		// steps.
		DG.Tweening.Sequence dialogRevealSequence = DOTween.Sequence ();
		dialogRevealSequence
		.Append (hubCompletionViewRef.dialogContainer.transform.DOScale (Vector3.one, 0.5f).SetEase (Ease.InExpo))
		.Append (hubCompletionViewRef.dialogContainer.transform.DOPunchPosition (new Vector3 (15f, 15f, 0.0f), 0.25f, 50, 1f, false))
		.Append (DOTween.ToAlpha (() => hubCompletionViewRef.glow.color, x => hubCompletionViewRef.glow.color = x, 1f, 0.25f))
		.Join (DOTween.ToAlpha (() => hubCompletionViewRef.background.color, x => hubCompletionViewRef.background.color = x, 1f, 0.25f))
		.AppendCallback (delegate {
			ScaleUpDownChest ();
		})
		.InsertCallback (2f, delegate {
			RotateGlow (hubCompletionViewRef.glow);
		})
		.Play ();
	}

	/// <summary>
	/// Adds -360 degrees on the local Z axis over 25s at constant speed. SetLoops(-1) repeats it
	/// without end, and LocalAxisAdd makes each loop continue from the current angle. These
	/// sequences get no id, so KillAnimation does not reach them.
	/// </summary>
	void RotateGlow (UITexture glow)
	{
		DG.Tweening.Sequence rotateSequence = DG.Tweening.DOTween.Sequence ();
		rotateSequence.Append (glow.transform.DORotate (new Vector3 (0f, 0f, -360f), 25f, RotateMode.LocalAxisAdd).SetEase (Ease.Linear));
		rotateSequence.SetLoops (-1);
		rotateSequence.Play ();
	}

	/// <summary>
	/// One cycle pulses the chest to 1.02, then 0.97, then back to 1 over 1.5s, then pauses 3s, and
	/// repeats without end. The chest button becomes usable only here, at the end of the reveal.
	/// </summary>
	void ScaleUpDownChest ()
	{
		DG.Tweening.Sequence chestScaleSequence = DG.Tweening.DOTween.Sequence ();
		chestScaleSequence
			.Append (hubCompletionViewRef.chest.transform.DOScale (new Vector3 (1.02f, 1.02f, 1.02f), 0.5f).SetEase (Ease.OutSine))
			.Append (hubCompletionViewRef.chest.transform.DOScale (new Vector3 (0.97f, 0.97f, 0.97f), 0.5f).SetEase (Ease.OutSine))
			.Append (hubCompletionViewRef.chest.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.5f).SetEase (Ease.OutSine))
			.AppendInterval (3f);

		chestScaleSequence.SetLoops (-1);
		chestScaleSequence.Play ();
		// This id lets OpenChest stop the pulse through KillAnimation.
		chestScaleSequence.id = "HUB_COMPLETION_CHEST_ANIMATION";
		hubCompletionViewRef.chestButton.enabled = true;
	}

	/// <summary>
	/// Both callbacks sit at time zero of an otherwise empty sequence, so the gem reveal starts
	/// together with the chest frame animation rather than after it.
	/// </summary>
	public void OpenChest ()
	{
		KillAnimation ("HUB_COMPLETION_CHEST_ANIMATION");

		DG.Tweening.Sequence chestScaleSequence = DG.Tweening.DOTween.Sequence ();
		chestScaleSequence
		.AppendCallback (RunChestAnimationFrames)
		.AppendCallback(() => {
			ShowRewardGem();
		})
		.Play ();
	}

	/// <summary>
	/// The item container is reused for gems: the gem sprite is shown and the item image hidden.
	/// For example, 50 gems gives the label "50 gems". The chest button is disabled at the end so
	/// the chest cannot be opened twice.
	/// </summary>
	void ShowRewardGem ()
	{
		hubCompletionViewRef.rewardItemContainer.transform.localScale = Vector3.zero;
		NGUITools.SetActive (hubCompletionViewRef.rewardItemContainer.gameObject ,true);
		NGUITools.SetActive (hubCompletionViewRef.rewardGem.gameObject ,true);
		NGUITools.SetActive (hubCompletionViewRef.rewardItemImage.gameObject ,false);
		hubCompletionViewRef.rewardLabel.text = rewardedGems.ToString () + " gems";

		Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletionRewardGem ();
		DG.Tweening.Sequence rewardItemScaleSequence = DG.Tweening.DOTween.Sequence ();
		rewardItemScaleSequence
		.Append (hubCompletionViewRef.rewardItemContainer.transform.DOScale (Vector3.one, 0.5f).SetEase (Ease.InExpo))
		.Append (hubCompletionViewRef.rewardItemContainer.transform.DOPunchPosition (new Vector3 (15f, 15f, 0.0f), 0.25f, 50, 1f, false))
		.AppendCallback(() => {
			RotateGlow(hubCompletionViewRef.rewardGlow);
		})
		.Play ();
		hubCompletionViewRef.chestButton.enabled = false;
	}

	/// <summary>
	/// The item container is hidden and the hero card filled in before the hero container is scaled
	/// in from zero.
	/// </summary>
	public void ShowRewardedHero ()
	{
		ResetRewardItem ();
		SetColors ();
		LocalizeAllLabels ();
		UpdateHeroData ();

		Singleton<cAudioUtilities>.Instance.PlaySfxQuestGetHero ();
		hubCompletionViewRef.rewardHeroContainer.transform.localScale = Vector3.zero;
		NGUITools.SetActive (hubCompletionViewRef.rewardHeroContainer.gameObject ,true);
		AnimateHeroReward ();
	}

	void SetColors ()
	{
		// Grade is used as a 1-based index into the colour tables, so grade 1 reads index 0.
		hubCompletionViewRef.paperBackgroundContainer.color = kAltarOfHeroes.GLOW_COLORS[rewardedHero.Grade - 1];
		hubCompletionViewRef.paperBackgroundBase.color = kAltarOfHeroes.BASE_COLORS[rewardedHero.Grade - 1];
		hubCompletionViewRef.heroCardFrameContainer.color = kAltarOfHeroes.BASE_COLORS[rewardedHero.Grade - 1];
	}

	public void LocalizeAllLabels ()
	{
		hubCompletionViewRef.evoGradeTextLabel.text = Singleton<cLocale>.Instance.GetString ("KEY_EVO_GRADE") + ":";
		hubCompletionViewRef.skillTextLabel.text = Singleton<cLocale>.Instance.GetString ("KEY_SKILL") + ":";
		Singleton<cLocale>.Instance.SetLabelString ("KEY_STORY", hubCompletionViewRef.storyTextLabel);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_MASTERY", hubCompletionViewRef.masteryTextLabel);
	}

	/// <summary>
	/// Timeline: scale-in runs from 0 to 0.5s and the punch to 0.75s. At 0.75s the glow starts
	/// rotating, and through Join the card frame slides to x -157 until 1.0s. The paper then slides
	/// to x 228 until 1.25s. After a 3s pause, at 4.25s, the BGM fade is called with 0.4 and 0.2.
	/// </summary>
	void AnimateHeroReward ()
	{
		DG.Tweening.Sequence heroRewardSequence = DOTween.Sequence ();
		heroRewardSequence
			.Append (hubCompletionViewRef.rewardHeroContainer.transform.DOScale (Vector3.one, 0.5f).SetEase (Ease.InExpo))
			.Append (hubCompletionViewRef.rewardHeroContainer.transform.DOPunchPosition (new Vector3 (15f, 15f, 0f), 0.25f, 50, 1f, false))
			.AppendCallback (() => {
				RotateGlow(hubCompletionViewRef.rewardHeroGlow);
			})
			.Join(hubCompletionViewRef.heroCardFrameContainer.transform.DOLocalMoveX (-157f, 0.25f, false).SetEase (Ease.OutCirc))
			.Append(hubCompletionViewRef.paperBackgroundContainer.transform.DOLocalMoveX (228f, 0.25f, false).SetEase (Ease.OutCirc))
		.AppendInterval (3f)
		.AppendCallback (() =>
			{
				Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled (0.4f, 0.2f);
			})
		.Play ();
	}

	private void UpdateHeroData ()
	{
		hubCompletionViewRef.heroNameLabel.text = rewardedHero.GetModifiedHeroName ();
		hubCompletionViewRef.attackLabel.text = rewardedHero.Attack.ToString ();
		hubCompletionViewRef.defenseLabel.text = rewardedHero.Defense.ToString ();

		// Level 0 leaves the progress bar hidden. Above level 1, the bar shows progress within the
		// current level. Example: caps of 100 for level 1 and 250 for level 2, level 2 and 175 exp
		// give a span of 150 and progress of 75, so the fill is 0.5 and the label reads "75/150".
		// Level 1 uses its own cap and the raw exp.
		if (rewardedHero.Level != 0) {
			int nextLvlExp = 0;
			int prevLvlExp = 0;

			if (rewardedHero.Level != 1) {
				nextLvlExp = rewardedHero.GetExpCap (rewardedHero.Level.ToString ()) - rewardedHero.GetExpCap ((rewardedHero.Level - 1).ToString ());
				prevLvlExp = rewardedHero.Exp - rewardedHero.GetExpCap ((rewardedHero.Level - 1).ToString ());
			} else {
				nextLvlExp = rewardedHero.GetExpCap (rewardedHero.Level.ToString ());
				prevLvlExp = rewardedHero.Exp;
			}

			NGUITools.SetActive (hubCompletionViewRef.progressBarPlaceholder.gameObject ,true);
			hubCompletionViewRef.levelLabel.text = rewardedHero.Level.ToString ();
			hubCompletionViewRef.progressBar.fillAmount = (float)prevLvlExp / (float)nextLvlExp;
			hubCompletionViewRef.expLabel.text = prevLvlExp.ToString () + "/" + nextLvlExp.ToString ();
		}
			
		hubCompletionViewRef.rarityTypeLabel.text = rewardedHero.GetGradeName ();
		hubCompletionViewRef.evoGradeLabel.text = rewardedHero.GetHeroEvoGradeName ();
		hubCompletionViewRef.orderLabel.text = rewardedHero.GetOrderName ();
		hubCompletionViewRef.skillLabel.text = rewardedHero.GetHeroSkillName ();
		hubCompletionViewRef.skillDescriptionLabel.text = rewardedHero.GetHeroSkillDescription ();
		hubCompletionViewRef.heroDescriptionLabel.text = rewardedHero.GetHeroDescription ();

		// With no skill the mastery labels are hidden, though the mastery text is still written
		// below.
		if (rewardedHero.Skill == null) {
			NGUITools.SetActive (hubCompletionViewRef.masteryLabel.gameObject ,false);
			NGUITools.SetActive (hubCompletionViewRef.masteryTextLabel.gameObject ,false);
		}

		hubCompletionViewRef.masteryLabel.text = rewardedHero.Mastery.ToString () + "/" + rewardedHero.GetMasteryCap ();
		// Order is a 1-based index into the icon list. Only the matching icon is activated; none
		// is deactivated here.
		NGUITools.SetActive (hubCompletionViewRef.orderIconList[rewardedHero.Order - 1].gameObject ,true);
		hubCompletionViewRef.heroImage.mainTexture = rewardedHero.GetImageNameAccToEvolution ();

		LoadEvolutionStars ();
	}

	void LoadEvolutionStars ()
	{
		// Activates the first Evolution stars. For example, evolution 3 turns on stars 0 to 2.
		for (int i = 0; i < rewardedHero.Evolution; i++) {
			NGUITools.SetActive (hubCompletionViewRef.evolutionStarList[i].gameObject, true);
		}
	}

	/// <summary>
	/// Reached from the hero tap. It shows the item step if an item was rewarded, otherwise it ends
	/// the dialog.
	/// </summary>
	public void CheckForReward ()
	{
		if (rewardedItem != null) {
			ShowRewardItem ();
		} else {
			Singleton<cHubCompletionView>.Instance.Close ();
		}
	}

	void ResetRewardItem ()
	{
		NGUITools.SetActive (hubCompletionViewRef.rewardItemContainer.gameObject ,false);
	}

	/// <summary>
	/// Swaps the hero card for the item container, showing the item image in place of the gem. The
	/// name comes from the locale using both the multilingual and the plain item name. This is the
	/// only step that shows the close button.
	/// </summary>
	public void ShowRewardItem ()
	{
		NGUITools.SetActive (hubCompletionViewRef.rewardHeroContainer.gameObject ,false);
		hubCompletionViewRef.rewardItemContainer.transform.localScale = Vector3.zero;
		NGUITools.SetActive (hubCompletionViewRef.rewardItemContainer.gameObject ,true);
		NGUITools.SetActive (hubCompletionViewRef.rewardGem.gameObject ,false);
		NGUITools.SetActive (hubCompletionViewRef.rewardItemImage.gameObject ,true);
		hubCompletionViewRef.rewardLabel.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString (rewardedItem.MultiLingualItemName, rewardedItem.ItemName);
		hubCompletionViewRef.rewardItemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage (rewardedItem, hubCompletionViewRef.rewardItemImage);

		Singleton<cAudioUtilities>.Instance.PlaySfxHubCompletionRewardItem ();
		DG.Tweening.Sequence chestScaleSequence = DG.Tweening.DOTween.Sequence ();
		chestScaleSequence
			.Append (hubCompletionViewRef.rewardItemContainer.transform.DOScale (Vector3.one, 0.5f).SetEase (Ease.InExpo))
			.Append (hubCompletionViewRef.rewardItemContainer.transform.DOPunchPosition (new Vector3 (15f, 15f, 0.0f), 0.25f, 50, 1f, false))
			.AppendCallback(() => {
				RotateGlow(hubCompletionViewRef.rewardGlow);
			})
			.Play ();

		NGUITools.SetActive (hubCompletionViewRef.closeButton.gameObject, true);
	}

	/// <summary>
	/// Plays a frame-by-frame sprite animation on the chest at 6 frames per second, using the given
	/// frame name prefix.
	/// </summary>
	void RunChestAnimationFrames ()
	{
		SNSUISpriteAnimation chestAnimation =  hubCompletionViewRef.chest.GetComponent<SNSUISpriteAnimation> ();
		chestAnimation.namePrefix = "ChestFrame_";
		chestAnimation.framesPerSecond = 6;
		chestAnimation.Play ();
	}

	/// <summary>
	/// Kills every tween carrying this id. In this class only the chest pulse has one.
	/// </summary>
	public void KillAnimation (string tweenID)
	{
		DOTween.Kill (tweenID);
	}
}
