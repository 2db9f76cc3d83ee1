/*
 * Controls the hub map HUD. Opening it removes the denizens, and closing it recreates them, closes
 * the map panel and restores the main HUD. Selecting a quest stores it in currentQuest and slides
 * the lower HUD. DoQuest gates a quest attempt on busy flags. CheckConditionsAndPerformQuest then
 * tests energy, army size and attack/defense in order and opens a dialog for the first unmet need.
 * If all are met, it sends the quest to cHubServer and starts the progress bar. The busy flags are
 * exposed as properties so other classes can set them.
 */
using UnityEngine;

public class cHubHUD : Singleton<cHubHUD>
{
	/// <summary>
	/// Set by ShowLowerHud and UpdateLowerHUD, and cleared on close or when the lower HUD is
	/// hidden. CheckConditionsAndPerformQuest dereferences it, so a quest must be selected first.
	/// </summary>
	mQuest currentQuest;
	bool isLowerHUDAnimationInProgress;
	bool isQuestAttemptCalculationInProgress;
	bool isQuestAttemptIsoAnimationInProgress;
	bool isQuestAnimationBeingForcefullyEnded;
	/// <summary>
	/// Counts quest attempts made in tutorial mode. This class only increments it; resets go
	/// through the property.
	/// </summary>
	int tutorialQuestAttemptCount;

	protected cHubHUD ()
	{
	}

	/// <summary>
	/// Clears all busy flags so a new session does not inherit a stuck state.
	/// </summary>
	public void OpenHUD ()
	{
		Singleton<cDenizenMap>.Instance.DestroyDenizens ();
		isLowerHUDAnimationInProgress = false;
		isQuestAttemptCalculationInProgress = false;
		isQuestAttemptIsoAnimationInProgress = false;
		isQuestAnimationBeingForcefullyEnded = false;
		Singleton<cHubHUDView>.Instance.Open ();
	}

	void CloseHUD ()
	{
		Singleton<cDenizenMap>.Instance.CreateDenizens ();
		currentQuest = null;
		Singleton<cHubHUDView>.Instance.Close ();
		Singleton<cHubMapPanel>.Instance.Close ();
		Singleton<cHUD>.Instance.EnableHud();
	}

	/// <summary>
	/// Leaves to the zone view only when no chest drop or progress bar animation is running. The
	/// quest info panel is closed either way.
	/// </summary>
	public void Back ()
	{
		if (!Singleton<cHubMapPanel>.Instance.IsChestDropAnimationInProgress && !Singleton<cHubMapPanel>.Instance.IsProgressBarAnimationInProgress) {
			Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled (1f, 1f);
			Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously = false;
			Singleton<cPlayerPrefs>.Instance.SavePrefs ();
			CloseHUD ();
			Singleton<cZone>.Instance.OpenZoneView ();
		}

		if (Singleton<cQuestHudInfo>.Instance.isOpen) {
			Singleton<cQuestHudInfo>.Instance.Close ();
		}
	}

	/// <summary>
	/// Differs from Back in four ways: it checks only the chest drop animation, plays the iso map
	/// BGM, clears zone and continent data, and does not open the zone view.
	/// </summary>
	public void Close ()
	{
		if (!Singleton<cHubMapPanel>.Instance.IsChestDropAnimationInProgress) {
			Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled (1f, 1f);
			CloseHUD ();
			Singleton<cPlayerPrefs>.Instance.SavePrefs ();
			Singleton<cAudioUtilities>.Instance.PlayBgmIsomap ();
			Singleton<cZone>.Instance.ClearZoneDataModels ();
			Singleton<cContinent>.Instance.ClearContinentDataModels ();
		}
	}

	/// <summary>
	/// Any running lower HUD tween is killed first, so a new slide does not compete with an old
	/// one. Hiding also clears the quest just stored.
	/// </summary>
	public void ShowLowerHud (bool shouldShow, mQuest quest)
	{
		isQuestAnimationBeingForcefullyEnded = false;
		currentQuest = quest;
		Singleton<cHubHUDView>.Instance.KillAnimation ("LOWER_HUD_ANIMATION");

		if (shouldShow) {
			Singleton<cHubHUDView>.Instance.UpdateAndSlideUpTheLowerHUD (currentQuest);
		} else {
			Singleton<cHubHUDView>.Instance.SlideDownLowerHud ();
			RemoveAllQuestRelatedStuff ();
		}
	}

	void RemoveAllQuestRelatedStuff ()
	{
		currentQuest = null;
	}

	public void UpdateHubHUD ()
	{
		Singleton<cHubHUDView>.Instance.UpdateHUDResources ();
	}

	/// <summary>
	/// Order of gates: tutorial permission, then busy state. Energy FX are destroyed next, and then
	/// a running iso animation is handled. The first tap during that animation ends it early with
	/// StopGoldDropAnimation(true); later taps are ignored until the flag is reset.
	/// </summary>
	public void DoQuest ()
	{
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode () && !Singleton<cTutorialNew>.Instance.canDoQuest) {
			return;
		}

		if (Singleton<cHubMapPanel>.Instance.IsChestDropAnimationInProgress || isQuestAttemptCalculationInProgress) {
			return;
		}

		Singleton<cHubMapPanel>.Instance.DestroyEnergyFX ();

		if (isQuestAttemptIsoAnimationInProgress) {
			if (!isQuestAnimationBeingForcefullyEnded) {
				isQuestAnimationBeingForcefullyEnded = true;
				Singleton<cHubMapPanel>.Instance.StopGoldDropAnimation (true);
			} else {
				return;
			}
		} else {
			CheckConditionsAndPerformQuest ();
		}
	}

	public void CheckConditionsAndPerformQuest ()
	{
		// The calculation flag is cleared on every early exit below. On the path that sends the
		// quest it stays set.
		isQuestAttemptCalculationInProgress = true;
		isQuestAnimationBeingForcefullyEnded = false;

		// If the energy cap is below the requirement, the quest can never be afforded, so only an
		// information dialog is shown.
		if (Singleton<cData>.Instance.PlayerData.EnergyCap < currentQuest.RequiredEnergy) {
			string title = Singleton<cLocale>.Instance.GetString ("KEY_ENERGY_REQUIRED") + "!";
			string message = Singleton<cLocale>.Instance.GetString ("KEY_ENERGY_REQUIRED_MESSAGE");
			string bottomText = Singleton<cData>.Instance.PlayerData.Energy.ToString () + "/" + Singleton<cData>.Instance.PlayerData.EnergyCap.ToString ();
			Singleton<cHubMapPanel>.Instance.Enable2DCameraEventType (false);
			Singleton<cCommonDialogWithImage>.Instance.ShowText (title, message, "energyImage", bottomText, null, string.Empty);
			isQuestAttemptCalculationInProgress = false;
			return;
		}

		// Example: a quest needs 10 energy and the player has 4. With 5 boosts owned, 9 is still
		// short, so the purchase dialog opens. With 6 boosts owned, 10 is enough: the refill
		// dialog opens if auto-drink is off, and with it on the check falls through.
		if (Singleton<cData>.Instance.PlayerData.Energy < currentQuest.RequiredEnergy) {
			if (Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount + Singleton<cData>.Instance.PlayerData.Energy < currentQuest.RequiredEnergy) {
				Singleton<cHubMapPanel>.Instance.Enable2DCameraEventType (false);
				Singleton<cBoostPurchaseDialog>.Instance.Open (cBoostPurchaseDialog.BoostType.Energy, false);
				isQuestAttemptCalculationInProgress = false;
				return;
			} else if (Singleton<cData>.Instance.GameData.BoostEnergyObject.OwnedCount + Singleton<cData>.Instance.PlayerData.Energy >= currentQuest.RequiredEnergy && 
				       !Singleton<cData>.Instance.GameData.IsAutoDrinkEnable) {
				Singleton<cRefillDialogView>.Instance.Open (cRefillDialogView.BoostType.Energy, false);
				isQuestAttemptCalculationInProgress = false;
				return;
			}
		}

		if (Singleton<cData>.Instance.PlayerData.ArmyCount < currentQuest.RequiredArmySize) {
			// Example: a requirement of 20 with 15 soldiers needs 5 more. Confirming the dialog
			// opens the army market.
			int armyNeeded = currentQuest.RequiredArmySize - Singleton<cData>.Instance.PlayerData.ArmyCount;
			Singleton<cHubMapPanel>.Instance.Enable2DCameraEventType (false);
			Singleton<cNeedSoldiersDlg>.Instance.Show (armyNeeded, new cNeedSoldiersDlg.ConfirmDelegate (OpenArmyMarket));
			isQuestAttemptCalculationInProgress = false;
			return;
		}

		if (Singleton<cData>.Instance.PlayerData.AttackScore < currentQuest.RequiredAttack ||
			Singleton<cData>.Instance.PlayerData.DefenseScore < currentQuest.RequiredDefense) {
			Singleton<cRequiredItemView>.Instance.Open (currentQuest.RequiredAttack, currentQuest.RequiredDefense, Singleton<cData>.Instance.PlayerData.AttackScore, Singleton<cData>.Instance.PlayerData.DefenseScore);
			isQuestAttemptCalculationInProgress = false;
		} else {
			Singleton<cAudioUtilities>.Instance.PlaySfxDoQuest ();
			// In tutorial mode, the third and later attempts still play the sound but return
			// before the quest is sent.
			if (Singleton<cTutorialNew>.Instance.IsTutorialMode ()) {
				tutorialQuestAttemptCount++;
				if (tutorialQuestAttemptCount > 2) {
					return;
				}
			}

			Singleton<cHubServer>.Instance.PerformQuest (currentQuest.ItemID.ToString ());
			Singleton<cHubMapPanelView>.Instance.StartProgressBar ();
		}
	}

	public void OpenArmyMarket ()
	{
		Singleton<cHubMapPanel>.Instance.Enable2DCameraEventType (false);
		HideHubHUDAndMap (true);

		Singleton<cMarket>.Instance.Open (cMarket.MarketType.armyMarket);
	}

	/// <summary>
	/// Does nothing unless a quest is open on the map panel.
	/// </summary>
	public void HideHubHUDAndMap (bool shouldHide)
	{
		if (Singleton<cHubMapPanel>.Instance.IsQuestOpen) {
			Singleton<cHubHUDView>.Instance.HideHubHud (shouldHide);
			Singleton<cHubMapPanel>.Instance.HideMapAndClouds (shouldHide);
		}
	}

	public void UpdateLowerHUD (int rewardedGold, int rewardedExp, mQuest quest)
	{
		currentQuest = quest;
		// Remaining attempts: for example, AttemptCount1 5 minus 2 user attempts gives a quota of
		// 3.
		int quota = currentQuest.AttemptCount1 - (int)currentQuest.UserAttempts;
		Singleton<cHubHUDView>.Instance.FlipQuestStrip (quota, rewardedGold, rewardedExp, currentQuest);
	}

	public void FlipBackToOriginalStrip ()
	{
		Singleton<cHubHUDView>.Instance.FlipBackToNormalQuestStrip (currentQuest);
	}

	public void BlockHubMap (bool shouldBlock)
	{
		Singleton<cHubHUDView>.Instance.BlockMap (shouldBlock);
	}

	public void ShowAutoDrinkBottle ()
	{
		Singleton<cHubHUDView>.Instance.ShowAutoDrinkBottle ();
	}

	public void ShowAutoDrinkOffConfirmation ()
	{
		Singleton<cYesNoDialog>.Instance.Show ("KEY_CONFIRMATION", "KEY_AUTO_DRINK_OFF_CONFIRMATION", "KEY_YES_CAPITALIZED", "KEY_NO_CAPITALIZED",
			AutoDrinkOffConfirmTapped, AutoDrinkOffConfirmCancelTapped);
	}

	/// <summary>
	/// The flag is stored in game data and in prefs and saved, then the bottle display is refreshed
	/// to match.
	/// </summary>
	public void AutoDrinkOffConfirmTapped ()
	{
		Singleton<cData>.Instance.GameData.IsAutoDrinkEnable = false;
		Singleton<cPlayerPrefs>.Instance.IsAutoDrinkEnable = Singleton<cData>.Instance.GameData.IsAutoDrinkEnable;
		Singleton<cPlayerPrefs>.Instance.SavePrefs ();
		ShowAutoDrinkBottle ();
	}

	public void AutoDrinkOffConfirmCancelTapped ()
	{
	}

	/// <summary>
	/// These setters let other classes set or clear the flags that gate DoQuest.
	/// </summary>
	public bool IsLowerHUDAnimationInProgress {
		get {
			return this.isLowerHUDAnimationInProgress;
		}
		set {
			isLowerHUDAnimationInProgress = value;
		}
	}

	public bool IsQuestAttemptIsoAnimationInProgress {
		get {
			return this.isQuestAttemptIsoAnimationInProgress;
		}
		set {
			isQuestAttemptIsoAnimationInProgress = value;
		}
	}

	public bool IsQuestAttemptCalculationInProgress {
		get {
			return this.isQuestAttemptCalculationInProgress;
		}
		set {
			isQuestAttemptCalculationInProgress = value;
		}
	}

	public int TutorialQuestAttemptCount {
		get {
			return this.tutorialQuestAttemptCount;
		}
		set {
			tutorialQuestAttemptCount = value;
		}
	}
}
