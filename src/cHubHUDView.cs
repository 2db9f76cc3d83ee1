/*
 * Builds and drives the hub screen's HUD. Open loads the HubHUD prefab, registers it on the view
 * stack, parents it under the HUD camera and slides the top bar into view; Close pops and destroys
 * it. While it is open, UpdateHUDResources copies player stats from cData into the labels and
 * bars. The lower quest panel slides up, shows a quest's rewards and requirements, flips to a
 * result strip after a quest and flips back, all through DOTween sequences. Every method after
 * Open reads hubHUDRef, so they rely on Open having run and Close not yet having cleared it.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;

public class cHubHUDView : Singleton<cHubHUDView>
{
	protected cHubHUDView ()
	{
	}
	
	/// <summary>
	/// Component of the instantiated prefab that holds every widget this class writes to;
	/// cQuestHudInfo reads it too.
	/// </summary>
	public rHubHUD hubHUDRef;
	
	/// <summary>
	/// Whichever lower panel, unlocked or locked, UpdateQuestCellWithQuest last chose. It is set to
	/// null after a slide-down, so SlideDownLowerHud does nothing until a quest is shown again.
	/// </summary>
	private UISprite animateableLowerHUDBackground;
	/// <summary>
	/// Result strip made visible by FlipQuestStrip, either completed or attempted, kept so
	/// UpdateNormalStrip can hide it later.
	/// </summary>
	private UITexture questStripToBeReplaced;
	/// <summary>
	/// Stops SlideDownLowerHud from running twice; it is cleared whenever the panel slides up or
	/// the strip flips.
	/// </summary>
	private bool isLowerHUDAlreadySlidedDown;
	
	private GameObject hubHUD;
	
	public void Open ()
	{
		hubHUD = Instantiate (Resources.Load ("HubHUD")) as GameObject;
		// cHubHUD's Back is registered on the view stack together with this view.
		Singleton<cViewStack>.Instance.PushView (hubHUD, Singleton<cHubHUD>.Instance.Back, ViewScreen.FullScreen);
		
		// Reparenting under the HUD camera and then resetting local position and scale puts the
		// prefab at the camera's origin at unit size, whatever transform it was saved with.
		hubHUD.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		hubHUD.transform.localPosition = Vector3.zero;
		hubHUD.transform.localScale = Vector3.one;
		
		hubHUDRef = hubHUD.GetComponent<rHubHUD> ();
		
		isLowerHUDAlreadySlidedDown = false;
		
		UpdateHUDResources ();
		
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode ()) {
			Singleton<cTutorialNew>.Instance.LoadQuestAndHideButtons (hubHUDRef);
		}
		
		Singleton<cHubMapPanel>.Instance.IsQuestOpen = true;

		var uiRoot = UICamera.mainCamera.transform.parent.GetComponent<UIRoot> ();
		// Sets a width in UI units that spans the whole screen: screen width times the UIRoot's
		// units per pixel. For example, a 1920x1080 screen with activeHeight 720 gives 1920 * 720
		// / 1080 = 1280.
		hubHUDRef.topHUD.width = (int)(Screen.width * (System.Convert.ToSingle (uiRoot.activeHeight) / Screen.height));
		DG.Tweening.Sequence topSequence = DOTween.Sequence ();
		// Moves the top bar down by its own height over half a second, relative to where the
		// prefab placed it. The map tiles are enabled only after that move ends.
		topSequence.Append (hubHUDRef.topHUD.transform.DOLocalMoveY (-hubHUDRef.topHUD.height, 0.5f).SetRelative ()).AppendCallback (Singleton<cHubMapPanel>.Instance.EnableTiles);
		topSequence.Play ();
	}
	
	public void Close ()
	{
		Singleton<cViewStack>.Instance.PopView (hubHUD);
		hubHUD = null;
		
		// Destroys the prefab instance through its component's game object, and clears the cached
		// widget references so none keeps pointing at destroyed widgets.
		Destroy (hubHUDRef.gameObject);
		hubHUDRef = null;
		animateableLowerHUDBackground = null;
		questStripToBeReplaced = null;
		
		GenericHelper.FreeMemory ();
	}
	
	public void UpdateHUDResources ()
	{
		hubHUDRef.playerGold.text = Singleton<cData>.Instance.PlayerData.Gold.ToString ();
		hubHUDRef.playerGems.text = Singleton<cData>.Instance.PlayerData.Gems.ToString ();
		hubHUDRef.playerAttackScore.text = Singleton<cData>.Instance.PlayerData.AttackScore.ToString ();
		hubHUDRef.playerDefenseScore.text = Singleton<cData>.Instance.PlayerData.DefenseScore.ToString ();
		hubHUDRef.playerArmyCount.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString ();
		hubHUDRef.playerLevel.text = Singleton<cData>.Instance.PlayerData.Level.ToString ();
		
		// The bar fills with progress inside the current level. With ExpCurrentLevel 100,
		// ExpToNextLevel 300 and Experience 150, it is (150 - 100) / (300 - 100) = 0.25.
		float totalExpToNextLevel = Singleton<cData>.Instance.GameData.ExpToNextLevel - Singleton<cData>.Instance.GameData.ExpCurrentLevel;
		float expToNextLevelRemaining = Singleton<cData>.Instance.PlayerData.Experience - Singleton<cData>.Instance.GameData.ExpCurrentLevel;
		
		hubHUDRef.levelProgressBar.fillAmount = expToNextLevelRemaining / totalExpToNextLevel;
		
		// Energy shows as current/cap text, and the bar uses the same ratio; for example, 15 of 20
		// gives 0.75.
		hubHUDRef.playerEnergy.text = Singleton<cData>.Instance.PlayerData.Energy.ToString () + "/" + Singleton<cData>.Instance.PlayerData.EnergyCap.ToString ();
		hubHUDRef.energyProgressBar.fillAmount = (float)Singleton<cData>.Instance.PlayerData.Energy / (float)Singleton<cData>.Instance.PlayerData.EnergyCap;
		
		ShowAutoDrinkBottle ();
	}
	
	/// <summary>
	/// Shows the given quest in the lower panel and slides the panel up by its own height in 0.3
	/// seconds. If the quest is still locked at the player's level, the sequence reports the
	/// animation ended, waits two seconds and slides the panel back down. Either way it ends with
	/// LowerHUDAnimationEnded. The sequence id lets KillAnimation stop it by name.
	/// </summary>
	public void UpdateAndSlideUpTheLowerHUD (mQuest currentQuest)
	{
		// Reset here so the next SlideDownLowerHud is allowed to run.
		isLowerHUDAlreadySlidedDown = false;
		
		UpdateQuestCellWithQuest (currentQuest);
		
		Singleton<cHubHUD>.Instance.IsLowerHUDAnimationInProgress = true;
		Sequence lowerHudSequence = DOTween.Sequence ();
		lowerHudSequence.Append (animateableLowerHUDBackground.transform.DOLocalMoveY (animateableLowerHUDBackground.height, 0.3f).SetRelative ());
		
		if (currentQuest.UnlockLevel > Singleton<cData>.Instance.PlayerData.Level) {
			lowerHudSequence.AppendCallback (LowerHUDAnimationEnded);
			lowerHudSequence.AppendInterval (2);
			lowerHudSequence.AppendCallback (SlideDownLowerHud);
		}
		
		lowerHudSequence.AppendCallback (LowerHUDAnimationEnded);
		lowerHudSequence.id = "LOWER_HUD_ANIMATION";
		lowerHudSequence.Play ();
	}
	
	/// <summary>
	/// Clears the cHubHUD animation flag and, in tutorial mode, tells the tutorial that the quest
	/// panel is ready.
	/// </summary>
	public void LowerHUDAnimationEnded ()
	{
		Singleton<cHubHUD>.Instance.IsLowerHUDAnimationInProgress = false;
		
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode ()) {
			Singleton<cTutorialNew>.Instance.QuestLoaded (hubHUDRef);
		}
	}
	
	/// <summary>
	/// Slides the current lower panel down by its height, then drops the panel reference and hides
	/// the completion badges before clearing the animation flag. Does nothing if no panel is set or
	/// the panel has already slid down.
	/// </summary>
	public void SlideDownLowerHud ()
	{
		if (animateableLowerHUDBackground != null && !isLowerHUDAlreadySlidedDown) {
			Singleton<cHubHUD>.Instance.IsLowerHUDAnimationInProgress = true;
			isLowerHUDAlreadySlidedDown = true;
			
			Sequence lowerHudSequence = DOTween.Sequence ();
			lowerHudSequence.Append (animateableLowerHUDBackground.transform.DOLocalMoveY (-animateableLowerHUDBackground.height, 0.3f).SetRelative ());
			lowerHudSequence.AppendCallback (ClearAnimateableLowerHUDBackground);
			
			lowerHudSequence.AppendCallback (LowerHUDAnimationEnded);
			lowerHudSequence.Play ();
		}
	}
	
	private void ClearAnimateableLowerHUDBackground ()
	{
		animateableLowerHUDBackground = null;
		
		NGUITools.SetActive (hubHUDRef.questNotCompletedOnceIndicator.gameObject, false);
		NGUITools.SetActive (hubHUDRef.questCompletedOnceIndicator.gameObject, false);
	}
	
	/// <summary>
	/// A quest counts as unlocked once the player's level reaches UnlockLevel, so equal levels
	/// count as unlocked. An unlocked quest gets the full strip; a locked one gets the locked
	/// background with only the required-level text.
	/// </summary>
	private void UpdateQuestCellWithQuest (mQuest currentQuest)
	{
		if (currentQuest.UnlockLevel <= Singleton<cData>.Instance.PlayerData.Level) {
			NGUITools.SetActive (hubHUDRef.lowerHUDBackground.gameObject, true);
			NGUITools.SetActive (hubHUDRef.lowerHUDLockedBackground.gameObject, false);
			
			animateableLowerHUDBackground = hubHUDRef.lowerHUDBackground;
			
			PopulateNormalQuestStrip (currentQuest);
		} else {
			NGUITools.SetActive (hubHUDRef.lowerHUDBackground.gameObject, false);
			NGUITools.SetActive (hubHUDRef.lowerHUDLockedBackground.gameObject, true);
			
			animateableLowerHUDBackground = hubHUDRef.lowerHUDLockedBackground;
			hubHUDRef.requiredLevelLabel.text = Singleton<cLocale>.Instance.GetString ("KEY_REQUIRES_LEVEL") + ": " + currentQuest.UnlockLevel.ToString ();
		}
	}
	
	/// <summary>
	/// Plays the post-quest flip. The normal strip squashes to zero height in 0.2 seconds, the
	/// reward texts are filled and the strip is hidden, then the result strip grows back in 0.2
	/// seconds. A difference of 0 picks the completed strip and leaves it showing. Any other value
	/// picks the attempted strip and starts a separate 1.6-second timer, counted from the start of
	/// the flip, that flips back to the quest.
	/// </summary>
	public void FlipQuestStrip (int difference, int rewardedGold, int rewardedExp, mQuest currentQuest)
	{
		isLowerHUDAlreadySlidedDown = false;
		
		// Refreshes the top bar from current player data before the strip animates.
		UpdateHUDResources ();
		
		// Starts at zero height so the scale tween reveals it like the back of a card.
		hubHUDRef.postQuestStrip.transform.localScale = new Vector3 (1, 0, 1);
		NGUITools.SetActive (hubHUDRef.postQuestStrip.gameObject, true);
		
		if (difference == 0) {
			NGUITools.SetActive (hubHUDRef.questCompletedStrip.gameObject, true);
			NGUITools.SetActive (hubHUDRef.questAttemptedStrip.gameObject, false);
			questStripToBeReplaced = hubHUDRef.questCompletedStrip;
			
			Singleton<cLocale>.Instance.SetLocalTexture ("KEY_IMG_QUEST_COMPLETED", hubHUDRef.questCompletedText, true);
		} else {
			NGUITools.SetActive (hubHUDRef.questCompletedStrip.gameObject, false);
			NGUITools.SetActive (hubHUDRef.questAttemptedStrip.gameObject, true);
			questStripToBeReplaced = hubHUDRef.questAttemptedStrip;
			
			Singleton<cLocale>.Instance.SetLocalTexture ("KEY_IMG_SUCCESS", hubHUDRef.questAttemptedText, true);
		}
		
		Sequence flippingSequence = DOTween.Sequence ();
		flippingSequence.Append (hubHUDRef.normalQuestStrip.transform.DOScale (new Vector3 (1, 0, 1), 0.2f).SetEase (Ease.InQuint)).AppendCallback (() => UpdateStripData (rewardedGold, rewardedExp));
		flippingSequence.Append (hubHUDRef.postQuestStrip.transform.DOScale (new Vector3 (1, 1, 1), 0.2f).SetEase (Ease.OutQuint));
		
		flippingSequence.Play ();
		
		if (difference != 0) {
			Sequence flippingBackSequence = DOTween.Sequence ();
			flippingBackSequence.AppendInterval (1.6f).AppendCallback (() => FlipBackToNormalQuestStrip (currentQuest));
			flippingBackSequence.Play ();
		}
	}
	
	/// <summary>
	/// Reverse flip: the result strip shrinks, the normal strip is refilled for the quest while it
	/// is hidden, and then it grows to full height. The normal strip is made active at zero height
	/// first, so it stays invisible until its own tween runs.
	/// </summary>
	public void FlipBackToNormalQuestStrip (mQuest currentQuest)
	{
		hubHUDRef.normalQuestStrip.transform.localScale = new Vector3 (1, 0, 1);
		NGUITools.SetActive (hubHUDRef.normalQuestStrip.gameObject, true);
		
		Sequence flippingBackSequence = DOTween.Sequence ();
		flippingBackSequence.Append (hubHUDRef.postQuestStrip.transform.DOScale (new Vector3 (1, 0, 1), 0.2f).SetEase (Ease.InQuint)).AppendCallback (() => PopulateNormalQuestStrip (currentQuest));
		flippingBackSequence.Append (hubHUDRef.normalQuestStrip.transform.DOScale (new Vector3 (1, 1, 1), 0.2f).SetEase (Ease.OutQuint));
		flippingBackSequence.Play ();
		
		// Clears cHubMapPanel's chest-drop animation flag once the strip has started flipping
		// back.
		if (Singleton<cHubMapPanel>.Instance.IsChestDropAnimationInProgress) {
			Singleton<cHubMapPanel>.Instance.IsChestDropAnimationInProgress = false;
		}
	}
	
	/// <summary>
	/// Fills the reward labels from localized templates by replacing FMT_EXP and FMT_GOLD. It also
	/// hides the normal strip, which is at zero height when this runs in the middle of the flip.
	/// </summary>
	private void UpdateStripData (int rewardedGold, int rewardedExp)
	{
		Dictionary<string, string> replacementDictionaryExp = new Dictionary<string, string> ();
		replacementDictionaryExp.Add ("FMT_EXP", rewardedExp.ToString ());
		hubHUDRef.rewardedExp.text = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_EXP_GAINED", replacementDictionaryExp);
		
		Dictionary<string, string> replacementDictionaryGold = new Dictionary<string, string> ();
		replacementDictionaryGold.Add ("FMT_GOLD", rewardedGold.ToString ());
		hubHUDRef.rewardedGold.text = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_GOLD_EARNED", replacementDictionaryGold);
		
		NGUITools.SetActive (hubHUDRef.normalQuestStrip.gameObject, false);
	}
	
	/// <summary>
	/// Refills the normal strip and hides both the result container and the chosen result strip.
	/// </summary>
	private void UpdateNormalStrip (mQuest currentQuest)
	{
		PopulateNormalQuestStrip (currentQuest);
		NGUITools.SetActive (hubHUDRef.postQuestStrip.gameObject, false);
		NGUITools.SetActive (questStripToBeReplaced.gameObject, false);
	}
	
	/// <summary>
	/// Fills the normal quest strip: its name, reward and requirement labels, completion badge and
	/// progress bar.
	/// </summary>
	private void PopulateNormalQuestStrip (mQuest currentQuest)
	{
		hubHUDRef.questName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString (currentQuest.MultiLingualItemName, currentQuest.ItemName);
		
		Singleton<cLocale>.Instance.SetLabelString ("KEY_REWARDS", hubHUDRef.rewardLabel);
		Singleton<cLocale>.Instance.SetLabelString ("KEY_REQUIRED", hubHUDRef.requiredLabel);
		
		// Both values are floats so the progress ratio is not integer division.
		float partialAttempts = currentQuest.UserAttempts;
		float totalAttempts = currentQuest.AttemptCount1;
		
		if (currentQuest.CompletionCount < 1) {
			NGUITools.SetActive (hubHUDRef.questNotCompletedOnceIndicator.gameObject, true);
			NGUITools.SetActive (hubHUDRef.questCompletedOnceIndicator.gameObject, false);
		} else {
			NGUITools.SetActive (hubHUDRef.questNotCompletedOnceIndicator.gameObject, false);
			NGUITools.SetActive (hubHUDRef.questCompletedOnceIndicator.gameObject, true);
		}
		
		hubHUDRef.questProgressBar.fillAmount = partialAttempts / totalAttempts;
		
		int expToBeShown = currentQuest.Experience;
		int expToBeAdded = 0;
		
		float playerLevelExp = Singleton<cData>.Instance.GameData.JobsEconExp;
		
		// Shown experience gets a percentage bonus from JobsEconExp, rounded down. For example,
		// 200 base with JobsEconExp 10 gives floor(200 * 0.1) = 20, so 220 is shown. Gold is shown
		// without a bonus.
		expToBeAdded = (int)Mathf.Floor(expToBeShown * (playerLevelExp / 100));
		expToBeShown = expToBeShown + expToBeAdded;
		
		int goldToBeShown = currentQuest.Gold;
		
		int finalExp = expToBeShown;
		int finalGold = goldToBeShown;
		
		int partialCompletionPercentage = 0;
		
		// A quest that was completed before and has no attempts in the current round shows 100%
		// instead of 0%. Otherwise the percentage is truncated; for example, 3 of 10 attempts
		// gives 30.
		if (partialAttempts == 0 && currentQuest.CompletionCount >= 1) {
			partialCompletionPercentage = 100;
		} else {
			partialCompletionPercentage = (int)((partialAttempts / totalAttempts) * 100);
		}
		
		hubHUDRef.questProgressLabel.text = partialCompletionPercentage.ToString () + "%";
	
		hubHUDRef.rewardExpValueLabel.text = finalExp.ToString ();
		
		hubHUDRef.rewardGoldValueLabel.text = finalGold.ToString ();
		
		hubHUDRef.requiredAttackScoreLabel.text = "x " + currentQuest.RequiredAttack.ToString ();
		hubHUDRef.requiredDefenseScoreLabel.text = "x " + currentQuest.RequiredDefense.ToString ();
		hubHUDRef.requiredArmyCountLabel.text  = "x " + currentQuest.RequiredArmySize.ToString ();
		hubHUDRef.requiredEnergyLabel.text = "x " + currentQuest.RequiredEnergy.ToString ();
		
		hubHUDRef.questButtonLabel.text = Singleton<cLocale>.Instance.GetString ("KEY_DO_QUEST");
	}
	
	/// <summary>
	/// Shows the bottle only when auto-drink is enabled, and sets the label to the owned boost
	/// count.
	/// </summary>
	public void ShowAutoDrinkBottle ()
	{
		NGUITools.SetActive (hubHUDRef.autoDrinkBottleContainer.gameObject, Singleton<cData>.Instance.GameData.IsAutoDrinkEnable);
		hubHUDRef.boostEnergyValue.text = Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount.ToString ();
	}
	
	//--TWEENER METHODS--//
	public void KillAnimation (string tweenID)
	{
		// Kills every DOTween tween with this id, such as the LOWER_HUD_ANIMATION sequence.
		DOTween.Kill (tweenID);
	}
	
	public void BlockMap (bool shouldBlock)
	{
		NGUITools.SetActive (hubHUDRef.mapBlocker.gameObject, shouldBlock);
	}
	
	/// <summary>
	/// Hides or shows the top bar and the unlocked lower panel; the locked panel is left as it is.
	/// </summary>
	public void HideHubHud (bool shouldHide)
	{
		NGUITools.SetActive (hubHUDRef.topHUD.gameObject, !shouldHide);
		NGUITools.SetActive (hubHUDRef.lowerHUDBackground.gameObject, !shouldHide);
	}
}
