/*
 * Runs a step-by-step first-session tutorial. A TUTORIAL_STEP value moves forward one enum member
 * at a time, and ExucuteTutorialStep builds the setup for whichever step is current. Game screens
 * report player actions back through the public callbacks, such as ObjectPurchased, QuestLoaded
 * and BattleComplete. Each stage raises the NGUI depth of one button or tab above a blocker, shows
 * an arrow and a pulsing popup from cTutorialViewNew with localized text, and later puts the
 * depths back. Some callbacks only advance the step and leave the next ExucuteTutorialStep call to
 * build the following stage, while others chain straight into the next setup. Completion is saved
 * to cPlayerPrefs, so Open skips the flow on later runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;
using DG.Tweening;

public class cTutorialNew : Singleton<cTutorialNew>
{
	/// <summary>
	/// The current stage. Only TutorialStepComplete moves it, by incrementing it, so the declared
	/// order of TUTORIAL_STEP is the order the player goes through.
	/// </summary>
	public TUTORIAL_STEP tutorialStep;
	/// <summary>
	/// Mirrors the saved flag that Open reads and TutorialComplete writes. It is false until Open
	/// runs.
	/// </summary>
	public bool isTutorialCompleted;
	/// <summary>
	/// Set when ExecuteTutorial begins, after the opening camera animation. Open alone does not set
	/// it.
	/// </summary>
	private bool tutorialStarted;

	public int weaponItemId;
	public int vehicleItemId;

	public Dictionary<string,object> opponentLocalizedNameDict;
	/// <summary>
	/// ExecuteTutorial replaces this with the localized "KEY_YOU" string, which is shown as the HUD
	/// name during the tent stage, before the player registers a real name.
	/// </summary>
	public string tutorialPlayerName = "Player";
	/// <summary>
	/// Starts at 1 and goes up on every EnableAttackArrow call, so the first re-enable gives 2 and
	/// the second gives 3. Only those two values change the battle prompt.
	/// </summary>
	private int attackCount = 1;
	/// <summary>
	/// Set by BattleSubmitted; nothing in this class clears it.
	/// </summary>
	private bool isBattleSubmitted;
	/// <summary>
	/// Holds only the latest delayed arrow, started by SelectMarketToPurchaseInfantryTent,
	/// SelectWeapon, SelectArmour or SelectMount. Later callbacks stop whatever it holds so an
	/// arrow cannot appear after the player has already acted. Delays started elsewhere are not
	/// stored here, so they cannot be cancelled through it.
	/// </summary>
	private Coroutine coroutine;
	/// <summary>
	/// Captured in QuestLoaded and dereferenced by DoQuest, so QuestLoaded must run first.
	/// </summary>
	private rHubHUD hubHUDRef;
	/// <summary>
	/// Set true when the DoQuest stage starts; nothing here resets it.
	/// </summary>
	public bool canDoQuest;

	/// <summary>
	/// Order matters: TutorialStepComplete increments this enum, so inserting or moving a member
	/// changes which stage follows which. Members with no case in ExucuteTutorialStep (None,
	/// PurchaseArmour, PurchaseMount, LevelUp, AssignSkills) are set up directly by callbacks
	/// instead.
	/// </summary>
	public enum TUTORIAL_STEP
	{
		None,
		AssistantIntroduction,
		IntermissionPurchaseInfantryTent,
		PurchaseInfantryTent,
		PurchaseSoldier,
		PurchaseWeapon,
		PurchaseArmour,
		PurchaseMount,
		IntermissionDoQuest,
		GoToQuest,
		DoQuest,
		DoBattle,
		LevelUp,
		AssignSkills,
		RegisterName,
		IntermissionCompleteGoals,
	}

	public void Open()
	{
		isTutorialCompleted = Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted;
		// The step is reset even when the tutorial is already complete. In that case no step ever
		// runs, because ExecuteTutorial is passed as the camera callback only on the incomplete
		// path.
		tutorialStep = TUTORIAL_STEP.AssistantIntroduction;
		if(isTutorialCompleted == false)
		{
			Singleton<cLoadingView>.Instance.DestoryLoading();
			// Blocks menu input and disables the HUD for the introduction. The camera zoom calls
			// ExecuteTutorial when it finishes.
			Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
			Singleton<cHUD>.Instance.DisableHud();
			gState.world.gestureController.CameraScaleAnimation(ExecuteTutorial);
		}
		else
		{
			// Completed path: the camera animation gets no callback, so no tutorial step runs, and
			// map music and the chat panel are set up directly.
			Singleton<cLoadingView>.Instance.DestoryLoading();
			gState.world.gestureController.CameraScaleAnimation(null);
			Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
			Singleton<cChat>.Instance.CloseChatPanel();
		}
	}

	/// <summary>
	/// Builds the tutorial view and records the default HUD depths before any step changes them.
	/// SetHudDefaultDepth later restores from that record, so SaveHudDefaultDepth must run first.
	/// </summary>
	public void ExecuteTutorial()
	{
		tutorialStarted = true;
		Singleton<cTutorialViewNew>.Instance.InstantiateTutorial();
		Singleton<cTutorialViewNew>.Instance.SaveHudDefaultDepth();
		tutorialPlayerName = Singleton<cLocale>.Instance.GetString("KEY_YOU");
		ExucuteTutorialStep();
	}

	/// <summary>
	/// Runs the setup for the current step. Cases that call TutorialStepComplete (the two
	/// intermissions, and AssistantIntroduction inside its helper) leave the step one ahead, so the
	/// next call runs the following case. A step with no case does nothing here. The numbers passed
	/// to LogTutorialStepEnd form one running index that the callbacks continue; for example,
	/// InfantryTentPurchased logs 5 and this switch then logs 6.
	/// </summary>
	public void ExucuteTutorialStep()
	{
		switch(tutorialStep)
		{
		case TUTORIAL_STEP.AssistantIntroduction:
			Singleton<cAnalytics>.Instance.LogEvent("TUTORIAL_START");
			AssistantIntroduction();
			break;

		case TUTORIAL_STEP.IntermissionPurchaseInfantryTent:
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(1);
			// Shows the second assistant message, then advances to PurchaseInfantryTent without
			// building that stage yet.
			ShowAssistant("KEY_TUTORIAL_BUILD_CAMP", true);
			TutorialStepComplete();
			break;

		case TUTORIAL_STEP.PurchaseInfantryTent:
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(2);
			HideAssistant();
			SelectMarketToPurchaseInfantryTent();
			break;

		case TUTORIAL_STEP.PurchaseSoldier:
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(6);
			HideAssistant();
			OpenArmyMarket();
			SelectSoldier();
			break;

		case TUTORIAL_STEP.PurchaseWeapon:
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(8);
			HideAssistant();
			SwitchToWeaponTab();
			break;

		case TUTORIAL_STEP.IntermissionDoQuest:
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(13);
			// Advances before the message is shown, so the step is already GoToQuest while the
			// assistant text is on screen.
			TutorialStepComplete();
			ShowAssistant("KEY_TUTORIAL_FIND_A_HERO", true);
			break;
			
		case TUTORIAL_STEP.GoToQuest:
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(14);
			HideAssistant();
			SelectQuest();
			break;

		case TUTORIAL_STEP.DoQuest:
			HideAssistant();
			DoQuest();
			break;

		case TUTORIAL_STEP.DoBattle:
			HideAssistant();
			SelectAttack();
			break;

		// RegisterName is reached both through this case and directly through SkillClosed.
		case TUTORIAL_STEP.RegisterName:
			RegisterPlayer();
			break;

		case TUTORIAL_STEP.IntermissionCompleteGoals:
			FadeAssistantToGoals();
			break;
		}
	}

	/// <summary>
	/// Called when something is put down on the isometric map. Only the tent and mount stages
	/// react, and neither advances the step here, because the purchase is reported separately
	/// through ObjectPurchased.
	/// </summary>
	public void ObjectPlacedOnIso()
	{
		if(tutorialStep == TUTORIAL_STEP.PurchaseInfantryTent)
		{
			InfantryTentPlaced();
		}
		if(tutorialStep == TUTORIAL_STEP.PurchaseMount)
		{
			MountPlaced();
		}
	}

	/// <summary>
	/// Sends a purchase to the handler for the current stage and ignores purchases at any other
	/// step. Each handler advances the step, so another purchase right after, for example at
	/// PurchaseSoldier following the tent, goes to the next stage's handler.
	/// </summary>
	public void ObjectPurchased()
	{
		if(tutorialStep == TUTORIAL_STEP.PurchaseInfantryTent)
		{
			InfantryTentPurchased();
		}
		else if(tutorialStep == TUTORIAL_STEP.PurchaseSoldier)
		{
			SoldierPurchased();
		}
		else if(tutorialStep == TUTORIAL_STEP.PurchaseWeapon)
		{
			WeaponPurchased();
		}
		else if(tutorialStep == TUTORIAL_STEP.PurchaseArmour)
		{
			ArmourPurchased();
		}
		else if(tutorialStep == TUTORIAL_STEP.PurchaseMount)
		{
			MountPurchased();
		}
	}

	private void OpenArmyMarket()
	{
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.armyMarket);
	}

	/// <summary>
	/// Market button handler. At PurchaseInfantryTent it logs index 3 and opens the base market; at
	/// PurchaseSoldier it opens the army market; at any other step it does nothing.
	/// </summary>
	public void OpenMarket()
	{
		if(tutorialStep == TUTORIAL_STEP.PurchaseInfantryTent)
		{
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(3);
			OpenBaseMarket();
		}
		else if(tutorialStep == TUTORIAL_STEP.PurchaseSoldier)
		{
			OpenArmyMarket();
		}
	}

	/// <summary>
	/// Before Open runs, isTutorialCompleted is false, so this reports tutorial mode until the
	/// saved flag is loaded.
	/// </summary>
	public bool IsTutorialMode()
	{
		return !isTutorialCompleted;
	}
	
	public bool IsTutorialStarted()
	{
		return tutorialStarted;
	}

	/// <summary>
	/// Forwards to the view. Most messages use the defaults of null dynamic data and a strip height
	/// of 0; the introduction and registration messages pass explicit heights.
	/// </summary>
	public void ShowAssistant(string key , bool isSecondMessage = false , Dictionary<string,string> dynamicDataDictionary = null ,int textStripHeight = 0)
	{
		Singleton<cTutorialViewNew>.Instance.ShowAssistant(key,isSecondMessage,dynamicDataDictionary,textStripHeight);
	}

	public void HideAssistant()
	{
		Singleton<cTutorialViewNew>.Instance.HideAssistant();
	}

	/// <summary>
	/// First step. It hides the goals notification by scaling it to zero until FadeAssistantToGoals
	/// animates toward it at the end. It shows the introduction with a 282 strip height, fades the
	/// music in over 1 s and drops the account-recovery button in with a bounce, then advances to
	/// the intermission.
	/// </summary>
	void AssistantIntroduction()
	{
		Singleton<cHUD>.Instance.hudRefs.goalsNotification.transform.localScale = Vector3.zero;	
		Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
		ShowAssistant("KEY_TUTORIAL_INTRODUCTION", false , null , 282);
		Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled (1f,1f);
		Singleton<cTutorialViewNew>.Instance.refTutorial.recoverAccount.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.MoveYAnimation (Singleton<cTutorialViewNew>.Instance.refTutorial.recoverAccount.transform , 0f, 1f, 2.0f, Ease.OutBounce);
		TutorialStepComplete();
	}
	
	void SelectMarketToPurchaseInfantryTent()
	{
		Singleton<cHUD>.Instance.EnableHud();
		Singleton<cHUD>.Instance.SetName(tutorialPlayerName);
		// Returns the recovery button to its saved Y over 2 s, undoing the drop-in from
		// AssistantIntroduction.
		Singleton<cTutorialViewNew>.Instance.refTutorial.recoverAccount.transform.DOLocalMoveY(Singleton<cTutorialViewNew>.Instance.recoverAccountDefaultY , 2f , false).SetEase(Ease.Linear);
		Singleton<cTutorialViewNew>.Instance.AnimateAssistantPopup(Singleton<cTutorialViewNew>.Instance.refTutorial.marketPopup , new Vector3(1f,1f,1f) , 1f , Ease.OutBack);
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
		// The menu button goes to depth 16 and its label to 17 so both draw over the menu blocker.
		// FadeBg is moved under the menu's parent at depth 15, just beneath the button.
		Singleton<cHUD>.Instance.hudRefs.menu.depth = 16;
			Singleton<cHUD>.Instance.hudRefs.menuBtnLabel.depth = Singleton<cHUD>.Instance.hudRefs.menu.depth + 1;
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.transform.parent = Singleton<cHUD>.Instance.hudRefs.menu.gameObject.transform.parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.GetComponent<UISprite>().depth = Singleton<cHUD>.Instance.hudRefs.menu.depth - 1;
		Singleton<cTutorialViewNew>.Instance.refTutorial.marketPopup.SetActive(true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_VISIT_MARKET" , Singleton<cTutorialViewNew>.Instance.refTutorial.marketLbl);
		// The market arrow appears after 0.7 s. The handle is kept so OpenBaseMarket can cancel
		// the arrow if the market is opened first.
		coroutine = StartCoroutine(CallMethodAfterWait(ShowMarketArrow, 0.7f));
	}

	/// <summary>
	/// This method is public, so it can run before the delay ends. Stopping the stored coroutine
	/// then keeps the delayed call from showing the arrow a second time.
	/// </summary>
	public void ShowMarketArrow()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectMarketArrow.SetActive(true);
	}

	/// <summary>
	/// Cancels any pending market arrow and removes the tent-stage highlight before the base market
	/// opens with its blocker at depth 20.
	/// </summary>
	void OpenBaseMarket()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(false);
		// Puts the menu button back two below the menu blocker and its label one below, so the
		// blocker covers them again. For example, a blocker at 30 gives 28 and 29.
		Singleton<cHUD>.Instance.hudRefs.menu.depth = Singleton<cHUD>.Instance.hudRefs.menuBlocker.GetComponent<UISprite>().depth - 2;
		Singleton<cHUD>.Instance.hudRefs.menuBtnLabel.depth = Singleton<cHUD>.Instance.hudRefs.menu.depth + 1;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectMarketArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.marketPopup.SetActive(false);
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.baseMarket);
		Singleton<cMarket>.Instance.marketRef.blocker.GetComponent<UISprite>().depth = 20;
	}

	/// <summary>
	/// Receives the tent cell's transform. The arrow is reparented onto the cell so it follows it,
	/// and localScale is reset because changing Transform.parent keeps world scale, which would
	/// carry over the old parent's scaling. Scrolling is turned off so the cell stays under the
	/// arrow.
	/// </summary>
	public void SelectInfantryTent(Transform parent)
	{
		Singleton<cBase>.Instance.baseMarketRef.itemsListScroll.GetComponent<UIScrollView>().enabled = false;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectInfantryTentArrow.transform.parent = parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectInfantryTentArrow.transform.localScale = Vector3.one;
		Singleton<cMarket>.Instance.marketRef.tutorialBlocker.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectInfantryTentArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.infantryTentPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.infantryTentPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_BUY_TENT" , Singleton<cTutorialViewNew>.Instance.refTutorial.buyInfantryTentLbl);
	}

	/// <summary>
	/// Logs 4 and lifts the menu blocker so the map can be tapped to place the tent. The same
	/// place-on-map arrow and popup are reused later for the mount.
	/// </summary>
	public void InfantryTentSelected()
	{
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(4);
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectInfantryTentArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.infantryTentPopup.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectPlaceOnISOArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_TAP_TO_PLACE_TENT" , Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOLbl);
	}

	/// <summary>
	/// Blocks the menu again once the tent is down. The step stays PurchaseInfantryTent until
	/// ObjectPurchased arrives.
	/// </summary>
	void InfantryTentPlaced()
	{
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectPlaceOnISOArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOPopup.SetActive(false);
	}


	/// <summary>
	/// Advances to PurchaseSoldier at once, but the assistant message waits 1 s. That delay is not
	/// kept in the coroutine field, so nothing here can cancel it.
	/// </summary>
	public void InfantryTentPurchased()
	{
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(5);
		TutorialStepComplete();
		StartCoroutine(CallMethodAfterWait(InfantryTentStepCompleted,1f));
	}

	void InfantryTentStepCompleted()
	{
		ShowAssistant("KEY_TUTORIAL_READY_TO_RECRUIT_SOLDIER");
	}

	/// <summary>
	/// Makes the soldier cell and soldier tab draw over the market blocker. The blocker is set to
	/// 19, and every sprite and label under the cell, plus the tab and its label, is raised by 19;
	/// a sprite at depth 3, for example, goes to 22. Because these are relative increments, a
	/// second call would raise them to 41.
	/// </summary>
	void SelectSoldier()
	{
		Singleton<cMarket>.Instance.marketRef.tutorialBlocker.SetActive(true);
		Singleton<cMarket>.Instance.marketRef.blocker.GetComponent<UISprite>().depth = 19;
		UISprite[] uiSpritesInChildren = Singleton<cMarket>.Instance.marketRef.SoldierCell.GetComponentsInChildren<UISprite>();
		for(int i =0; i<uiSpritesInChildren.Length; i++)
		{
			uiSpritesInChildren[i].depth += 19;
		}
		UILabel[] uiLabelInChildren = Singleton<cMarket>.Instance.marketRef.SoldierCell.GetComponentsInChildren<UILabel>();
		for(int i =0; i<uiLabelInChildren.Length; i++)
		{
			uiLabelInChildren[i].depth += 19;
		}
		Singleton<cMarket>.Instance.marketRef.soldierTab.depth += 19; 
		Singleton<cMarket>.Instance.marketRef.soldierTabLbl.depth += 19; 
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSoldierArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.soldierPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.soldierPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_BUY_SOLDIER" , Singleton<cTutorialViewNew>.Instance.refTutorial.recruitSoldierLbl);
	}

	/// <summary>
	/// Lowers the tab and its label by 19 and hides the soldier hint. The cell's children are not
	/// changed here.
	/// </summary>
	public void SoldierSelected()
	{
		Singleton<cMarket>.Instance.marketRef.soldierTab.depth -= 19;
		Singleton<cMarket>.Instance.marketRef.soldierTabLbl.depth -= 19; 
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSoldierArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.soldierPopup.SetActive(false);
	}

	/// <summary>
	/// Logs 7, advances to PurchaseWeapon and shows the equipment message. The weapon stage itself
	/// starts on the next ExucuteTutorialStep call.
	/// </summary>
	public void SoldierPurchased()
	{
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(7);
		TutorialStepComplete();
		ShowAssistant("KEY_TUTORIAL_BUY_EQUIPMENT");
	}

	/// <summary>
	/// Raises the weapons tab to 20 and its label to 21, over the market blocker. It also freezes
	/// the item list so the highlighted cell cannot scroll away from the arrow.
	/// </summary>
	void SwitchToWeaponTab()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.equipments.SetActive(false);
		Singleton<cArmyMarket>.Instance.armyMarketRef.itemsList.GetComponent<UIScrollView>().enabled = false;
		Singleton<cArmyMarket>.Instance.armyMarketRef.weaponsTab.gameObject.GetComponent<UISprite>().depth = 20;
		Singleton<cArmyMarket>.Instance.armyMarketRef.weaponsTabLabel.depth = 21;
		Singleton<cArmyMarket>.Instance.OpenWeaponsMarket();
	}

	/// <summary>
	/// Uses the same reparent-and-rescale steps as SelectInfantryTent. The arrow and popup appear
	/// 0.8 s later unless WeaponSelected cancels the delay first.
	/// </summary>
	public void SelectWeapon(Transform parent)
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.transform.parent = parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.transform.localScale = Vector3.one;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.transform.localPosition = new Vector3(Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.transform.localPosition.x , Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.transform.localPosition.y , Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.transform.localPosition.z);
		coroutine = StartCoroutine(CallMethodAfterWait(ShowSelectWeaponArrow, 0.8f));
	}

	void ShowSelectWeaponArrow()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_BUY_WEAPON" , Singleton<cTutorialViewNew>.Instance.refTutorial.buyWeaponLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.weaponPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.weaponPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
	}

	/// <summary>
	/// Stops the pending arrow so it cannot pop up after the weapon has already been chosen.
	/// </summary>
	public void WeaponSelected()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectWeaponArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.weaponPopup.SetActive(false);
	}

	/// <summary>
	/// Advances to PurchaseArmour, which has no case in ExucuteTutorialStep, so the armour stage is
	/// set up here directly through SwitchToArmourTab.
	/// </summary>
	public void WeaponPurchased()
	{
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(9);
		TutorialStepComplete();
		Singleton<cWeapons>.Instance.Close();
		SwitchToArmourTab();
	}

	/// <summary>
	/// Drops the weapons tab back to 8 and its label to 10 before lifting the armours tab to 20 and
	/// 21, so only one tab sits above the blocker.
	/// </summary>
	void SwitchToArmourTab()
	{
		Singleton<cArmyMarket>.Instance.armyMarketRef.weaponsTab.gameObject.GetComponent<UISprite>().depth = 8;
		Singleton<cArmyMarket>.Instance.armyMarketRef.weaponsTabLabel.depth = 10;
		Singleton<cArmyMarket>.Instance.armyMarketRef.armoursTab.gameObject.GetComponent<UISprite>().depth = 20;
		Singleton<cArmyMarket>.Instance.armyMarketRef.armoursTabLabel.depth = 21;
		Singleton<cArmyMarket>.Instance.OpenArmoursMarket();
	}

	/// <summary>
	/// Same steps as SelectWeapon: a 0.8 s delay that ArmourSelected cancels.
	/// </summary>
	public void SelectArmour(Transform parent)
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectArmourArrow.transform.parent = parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectArmourArrow.transform.localScale = Vector3.one;
		coroutine = StartCoroutine(CallMethodAfterWait(ShowSelectArmourArrow, 0.8f));
	}

	void ShowSelectArmourArrow()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_BUY_ARMOUR" , Singleton<cTutorialViewNew>.Instance.refTutorial.buyArmourLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectArmourArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.armourPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.armourPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
	}

	public void ArmourSelected()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectArmourArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.armourPopup.SetActive(false);
	}

	/// <summary>
	/// Advances to PurchaseMount, which also has no switch case, and builds the mount stage
	/// directly.
	/// </summary>
	public void ArmourPurchased()
	{
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(10);
		TutorialStepComplete();
		Singleton<cArmours>.Instance.Close();
		SwitchToMountTab();
	}

	/// <summary>
	/// Same swap as SwitchToArmourTab: armours go back to 8 and 10, vehicles go to 20 and 21.
	/// </summary>
	void SwitchToMountTab()
	{
		Singleton<cArmyMarket>.Instance.armyMarketRef.armoursTab.gameObject.GetComponent<UISprite>().depth = 8;
		Singleton<cArmyMarket>.Instance.armyMarketRef.armoursTabLabel.depth = 10;
		Singleton<cArmyMarket>.Instance.armyMarketRef.vehiclesTab.gameObject.GetComponent<UISprite>().depth = 20;
		Singleton<cArmyMarket>.Instance.armyMarketRef.vehiclesTabLabel.depth = 21;
		Singleton<cArmyMarket>.Instance.OpenVehiclesMarket();
	}

	public void SelectMount(Transform parent)
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectMountArrow.transform.parent = parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectMountArrow.transform.localScale = Vector3.one;
		coroutine = StartCoroutine(CallMethodAfterWait(ShowSelectMountArrow, 0.8f));
	}

	void ShowSelectMountArrow()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_BUY_MOUNT" , Singleton<cTutorialViewNew>.Instance.refTutorial.buyMountLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectMountArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.mountPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.mountPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f ,Ease.Linear);
	}

	/// <summary>
	/// Cancels the pending arrow, lifts the menu blocker and reuses the place-on-map popup with
	/// mount text, as InfantryTentSelected does for the tent.
	/// </summary>
	public void MountSelected()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(false);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_TAP_TO_PLACE_MOUNT" , Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectPlaceOnISOArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);		
		Singleton<cTutorialViewNew>.Instance.refTutorial.mountPopup.SetActive(false);
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(11);
	}

	/// <summary>
	/// Matches InfantryTentPlaced but leaves the menu blocker off; MountPurchased turns it back on.
	/// </summary>
	void MountPlaced()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectPlaceOnISOArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.placeOnISOPopup.SetActive(false);
	}

	/// <summary>
	/// Advances to IntermissionDoQuest. Analytics index 12 and the assistant message come 1 s later
	/// in MountPurchaseComplete, through a delay that is not stored in the coroutine field.
	/// </summary>
	public void MountPurchased()
	{
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
		TutorialStepComplete();
		StartCoroutine(CallMethodAfterWait(MountPurchaseComplete, 1f));
	}

	void MountPurchaseComplete()
	{
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(12);
		ShowAssistant("KEY_TUTORIAL_SOLDIER_EQUIPPED");
	}

	/// <summary>
	/// Restores the default HUD depths, then lifts the quest (job) button to 16 and its label to 17
	/// over the blocker. The arrow is reparented under the tutorial root, so it leaves the HUD
	/// hierarchy.
	/// </summary>
	void SelectQuest()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.SetHudDefaultDepth();
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
		Singleton<cHUD>.Instance.hudRefs.job.depth = 16;
			Singleton<cHUD>.Instance.hudRefs.QuestsBtnLbl.depth = Singleton<cHUD>.Instance.hudRefs.job.depth + 1;
		Singleton<cAudioUtilities>.Instance.PlaySfxTutorialSelectQuest();
		Singleton<cHUD>.Instance.hudRefs.selectJobArrow.SetActive(true);
		Singleton<cHUD>.Instance.hudRefs.jobPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cHUD>.Instance.hudRefs.jobPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cHUD>.Instance.hudRefs.selectJobArrow.transform.parent = Singleton<cTutorialViewNew>.Instance.tutorial.transform;
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_GO_TO_QUEST", Singleton<cHUD>.Instance.hudRefs.selectJoblLbl);
	}

	/// <summary>
	/// Uses the same restore rule as OpenBaseMarket: the button goes to the blocker depth minus 2
	/// and its label to minus 1.
	/// </summary>
	public void QuestSelected()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(false);
		Singleton<cHUD>.Instance.hudRefs.job.depth = Singleton<cHUD>.Instance.hudRefs.menuBlocker.GetComponent<UISprite>().depth - 2;
		Singleton<cHUD>.Instance.hudRefs.QuestsBtnLbl.depth = Singleton<cHUD>.Instance.hudRefs.job.depth + 1;
		Singleton<cTutorialViewNew>.Instance.SetHudDefaultDepth();
		Singleton<cHUD>.Instance.hudRefs.selectJobArrow.SetActive(false);
		Singleton<cHUD>.Instance.hudRefs.jobPopup.SetActive(false);
	}

	/// <summary>
	/// Turns off the hub's close and back controls while the tutorial quest is loaded.
	/// </summary>
	public void LoadQuestAndHideButtons(rHubHUD hubHUDRef)
	{
		hubHUDRef.closeButton.enabled = false;
		hubHUDRef.backButton.enabled = false;
	}

	/// <summary>
	/// Stores the hub reference that DoQuest needs and advances GoToQuest to DoQuest. The next
	/// ExucuteTutorialStep call then runs DoQuest against this reference.
	/// </summary>
	public void QuestLoaded(rHubHUD hubHUDRef)
	{
		this.hubHUDRef = hubHUDRef;
		TutorialStepComplete();
		ShowAssistant("KEY_TUTORIAL_WELCOME_TO_BORDERLANDS");
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(15);
	}

	/// <summary>
	/// Needs QuestLoaded to have run first, or hubHUDRef is null. It sets canDoQuest and points the
	/// arrow at the do-job button.
	/// </summary>
	void DoQuest()
	{
		canDoQuest = true;
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantQuestImage.SetActive(false);
		hubHUDRef.doJobArrow.SetActive(true);
		hubHUDRef.doJobPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(hubHUDRef.doJobPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale, 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_DO_QUEST" , hubHUDRef.doQuestLbl);
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(16);
	}

	/// <summary>
	/// Shows the close-hero hint with its first label once the quest finishes, plays a sound and
	/// logs 17.
	/// </summary>
	public void QuestComplete()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.SelectCloseHeroInQuestArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_HERO_FOUND" , Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogLbl);
		Singleton<cAudioUtilities>.Instance.PlaySfxTutorialGoToAltar();
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(17);
	}

	/// <summary>
	/// Moves the fade background under the parent of the reward panel's close button. It then
	/// cross-fades the first label out and the second in over 0.3 s, replacing the prompt with the
	/// return-to-camp text.
	/// </summary>
	public void ShowCloseHeroArrow()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.transform.parent = Singleton<cQuestRewardPanel>.Instance.questRewardPanelRef.closeButton.transform.parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.SelectCloseHeroInQuestArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.SmoothLabelFading(0f , Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogLbl , 0.3f);
		Singleton<cTutorialViewNew>.Instance.SmoothLabelFading(1f , Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogSecondLbl , 0.3f);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_LETS_RETURN_TO_CAMP" , Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogSecondLbl);
	}

	/// <summary>
	/// Puts FadeBg back under the menu's parent at the menu blocker's depth and advances DoQuest to
	/// DoBattle. It narrows the assistant message by 76, and SelectAttack widens it by the same 76,
	/// so these two must stay paired.
	/// </summary>
	public void QuestClosed()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cHUD>.Instance.SetHeroImage();
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantImage.GetComponent<UISprite>().enabled = true;
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.transform.parent = Singleton<cHUD>.Instance.hudRefs.menu.gameObject.transform.parent;
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.GetComponent<UISprite>().depth = Singleton<cHUD>.Instance.hudRefs.menuBlocker.GetComponent<UISprite>().depth;
		TutorialStepComplete();
		Singleton<cTutorialViewNew>.Instance.refTutorial.SelectCloseHeroInQuestArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.closeHeroDialogPopup.SetActive(false);
		ShowAssistant("KEY_TUTORIAL_READY_TO_FIGHT");
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantMessage.width -= 76;
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(18);
	}

	/// <summary>
	/// Undoes QuestClosed's width change, removes the menu blocker, and lifts the attack button to
	/// 16 and its label to 17.
	/// </summary>
	void SelectAttack()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantMessage.width += 76;
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(true);
		Singleton<cAudioUtilities>.Instance.PlaySfxTutorialAttack();
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(false);
		Singleton<cHUD>.Instance.hudRefs.attack.depth = 16;
		Singleton<cHUD>.Instance.hudRefs.attackBtnLbl.depth = Singleton<cHUD>.Instance.hudRefs.attack.depth + 1;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectAttackArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.attackPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.attackPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);		
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_GO_TO_BATTLE" , Singleton<cTutorialViewNew>.Instance.refTutorial.battleLbl);
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(19);
	}

	/// <summary>
	/// Puts the attack button one below the menu blocker, which puts its label at the blocker's own
	/// depth. For example, a blocker at 30 gives a button at 29 and a label at 30.
	/// </summary>
	public void AttackSelected()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.FadeBg.SetActive(false);
		Singleton<cHUD>.Instance.hudRefs.attack.depth = Singleton<cHUD>.Instance.hudRefs.menuBlocker.GetComponent<UISprite>().depth - 1;
		Singleton<cHUD>.Instance.hudRefs.attackBtnLbl.depth = Singleton<cHUD>.Instance.hudRefs.attack.depth + 1;
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectAttackArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.attackPopup.SetActive(false);
	}

	public void RaidListLoaded()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectScoutArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.attackInRaidPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.attackInRaidPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);		
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_FOUND_AN_ENEMY" , Singleton<cTutorialViewNew>.Instance.refTutorial.raidAttackLbl);
		Singleton<cAudioUtilities>.Instance.PlaySfxTutorialScout();
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(20);
	}

	/// <summary>
	/// Hides the scout hint and passes the chosen name to cRaids.
	/// </summary>
	public void RaidListAttackSelected(string playerName)
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectScoutArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.attackInRaidPopup.SetActive(false);
		Singleton<cRaids>.Instance.AttackBtnClicked(playerName);
	}

	public void BattleStart()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);	
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackArrow.SetActive(true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_TAP_TO_ATTACK" , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackLbl);
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(21);
	}

	public void DisableAttackArrow()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup.SetActive(false);
	}

	/// <summary>
	/// Each call also counts an attack. The first call logs 22 and shows "tap again", the second
	/// logs 23 and shows "once more", and later calls only show the arrow and popup. BattleComplete
	/// and ShowBattleVictoryArrow also call this, so they move the counter too.
	/// </summary>
	public void EnableAttackArrow()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackArrow.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup.SetActive(true);
		attackCount++;
		if(attackCount == 2)
		{
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(22);
			Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_TAP_AGAIN" , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackLbl);
		}
		else if(attackCount == 3)
		{
			Singleton<cAnalytics>.Instance.LogTutorialStepEnd(23);
			Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_AND_ONCE_MORE" , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackLbl);
		}
	}

	/// <summary>
	/// Hides the attack hint and records the submission for IsBattleSubmitted.
	/// </summary>
	public void BattleSubmitted()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup.SetActive(false);
		isBattleSubmitted = true;
		DisableAttackArrow();
	}

	public bool IsBattleSubmitted()
	{
		return isBattleSubmitted;
	}

	/// <summary>
	/// Advances DoBattle to LevelUp, moves the arrow and popup to fixed local positions, and shows
	/// them again through EnableAttackArrow. That call increments attackCount again, and if the
	/// count becomes 2 or 3 the label set just above is replaced.
	/// </summary>
	public void BattleComplete()
	{
		TutorialStepComplete();
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_EXCELLENT" , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackArrow.transform.localPosition = new Vector3(-113f , -130f , 0f);
		Singleton<cTutorialViewNew>.Instance.refTutorial.doAttackPopup.transform.localPosition = new Vector3(-160f , -230f , 0f);
		EnableAttackArrow();
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(24);
	}

	/// <summary>
	/// Shows the attack arrow again, then cross-fades to the return-to-camp text as
	/// ShowCloseHeroArrow does.
	/// </summary>
	public void ShowBattleVictoryArrow()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		EnableAttackArrow();
		Singleton<cTutorialViewNew>.Instance.SmoothLabelFading(0f , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackLbl , 0.3f);
		Singleton<cTutorialViewNew>.Instance.SmoothLabelFading(1f , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackSecondLbl , 0.3f);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_LETS_RETURN_TO_CAMP" , Singleton<cTutorialViewNew>.Instance.refTutorial.battleAttackSecondLbl);
	}

	/// <summary>
	/// Hides the attack hint, blocks the menu again and moves on to the level-up dialog.
	/// </summary>
	public void BattleClosed()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		DisableAttackArrow();
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
		OpenLevelUpDialog();
	}

	/// <summary>
	/// Advances LevelUp to AssignSkills. CheckForLevelUpInTutorial is called before the step
	/// changes.
	/// </summary>
	void OpenLevelUpDialog()
	{
		Singleton<SNSLoader>.Instance.Show(false);
		Singleton<cLevelUp>.Instance.CheckForLevelUpInTutorial();
		TutorialStepComplete();
	}

	/// <summary>
	/// Sets the unlocked-items scroll panel to depth 78, then shows the spend-skills popup and
	/// arrow; logs 25.
	/// </summary>
	public void LevelUpDialogOpened()
	{
		Singleton<cLevelUpView>.Instance.levelUpRefs.unlockedItemsScroll.GetComponent<UIPanel>().depth = 78;
		Singleton<cTutorialViewNew>.Instance.refTutorial.spendSkillsPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.spendSkillsPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_TIME_TO_SPEND" , Singleton<cTutorialViewNew>.Instance.refTutorial.levelUpLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSpendSkillsArrow.SetActive(true);
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(25);
	}

	public void ShowSpendArrow()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.SmoothLabelFading(0f , Singleton<cTutorialViewNew>.Instance.refTutorial.levelUpLbl , 0.3f);
		Singleton<cTutorialViewNew>.Instance.SmoothLabelFading(1f , Singleton<cTutorialViewNew>.Instance.refTutorial.levelUpSecondLbl , 0.3f);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_TIME_TO_SPEND" , Singleton<cTutorialViewNew>.Instance.refTutorial.levelUpSecondLbl);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSpendSkillsArrow.SetActive(true);
	}

	public void LevelUpClosed()
	{
		if(coroutine != null)
		{
			StopCoroutine(coroutine);
		}
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSpendSkillsArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.spendSkillsPopup.SetActive(false);
	}

	/// <summary>
	/// Turns on the stats tutorial blocker and puts the energy button one above it, so that button
	/// draws over the blocker.
	/// </summary>
	public void SkillsOpened()
	{
		Singleton<cStats>.Instance.statsRef.tutorialBlocker.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.addEnergyPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.addEnergyPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectAddEnergyArrow.SetActive(true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_ASSIGN_SKILL_POINTS" , Singleton<cTutorialViewNew>.Instance.refTutorial.assignSkillsLbl);
		Singleton<cStats>.Instance.statsRef.skillsViewRef.energyBtn.gameObject.GetComponent<UISprite>().depth = Singleton<cStats>.Instance.statsRef.tutorialBlocker.GetComponent<UISprite>().depth + 1;
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(26);
	}

	/// <summary>
	/// Moves the highlight from energy to save. Energy goes one below the blocker, save one above
	/// it, and the save text one above save; a blocker at 40, for example, gives 39, 41 and 42.
	/// </summary>
	public void SkillsAssigned()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.addEnergyPopup.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectAddEnergyArrow.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.saveSkillsPopup.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.AnimatePopupYoyo(Singleton<cTutorialViewNew>.Instance.refTutorial.saveSkillsPopup , Singleton<cTutorialViewNew>.Instance.assitantPopupAnimatedScale , 0.2f , 0.35f , Ease.Linear);	
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSaveSkillsArrow.SetActive(true);
		Singleton<cLocale>.Instance.SetLabelString("KEY_TUTORIAL_SAVE_SKILLS_POINTS" , Singleton<cTutorialViewNew>.Instance.refTutorial.saveSkillsLbl);
		Singleton<cStats>.Instance.statsRef.skillsViewRef.energyBtn.gameObject.GetComponent<UISprite>().depth = Singleton<cStats>.Instance.statsRef.tutorialBlocker.GetComponent<UISprite>().depth - 1;
		Singleton<cStats>.Instance.statsRef.skillsViewRef.saveBtn.gameObject.GetComponent<UISprite>().depth = Singleton<cStats>.Instance.statsRef.tutorialBlocker.GetComponent<UISprite>().depth + 1;
		Singleton<cStats>.Instance.statsRef.skillsViewRef.saveText.depth = Singleton<cStats>.Instance.statsRef.skillsViewRef.saveBtn.gameObject.GetComponent<UISprite>().depth + 1;
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(27);
	}

	/// <summary>
	/// Advances AssignSkills to RegisterName and puts save below the blocker with the close button
	/// one above it, so close is the button drawn over the blocker; logs 28.
	/// </summary>
	public void SkillSaved()
	{
		TutorialStepComplete();
		Singleton<cTutorialViewNew>.Instance.refTutorial.saveSkillsPopup.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.refTutorial.selectSaveSkillsArrow.SetActive(false);
		Singleton<cStats>.Instance.statsRef.skillsViewRef.saveBtn.gameObject.GetComponent<UISprite>().depth = Singleton<cStats>.Instance.statsRef.tutorialBlocker.GetComponent<UISprite>().depth - 1;
		Singleton<cStats>.Instance.statsRef.closeBtnSprite.depth = Singleton<cStats>.Instance.statsRef.tutorialBlocker.GetComponent<UISprite>().depth + 1;
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(28);
	}

	/// <summary>
	/// Goes straight to registration instead of through ExucuteTutorialStep, whose RegisterName
	/// case runs the same RegisterPlayer.
	/// </summary>
	public void SkillClosed()
	{
		RegisterPlayer();
	}

	/// <summary>
	/// Opens the name dialog, shows the message with a 377 strip height, lifts it to y 85 and
	/// widens it by 40. RenameUserCompleted later narrows it by 60 and moves it back to zero.
	/// </summary>
	public void RegisterPlayer()
	{
		Singleton<cRegisterNameDialog>.Instance.Open();
		ShowAssistant("KEY_TUTORIAL_REGISTER_NAME",false,null,377);
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantMessage.transform.localPosition = new Vector3(0f,85f,0f);
		Singleton<cTutorialViewNew>.Instance.refTutorial.registerName.SetActive(true);
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantMessage.width += 40;
	}

	/// <summary>
	/// Fills FMT_NAME with the saved player name for the goals message. TutorialComplete then
	/// advances to IntermissionCompleteGoals and saves completion before analytics index 29 is
	/// sent.
	/// </summary>
	public void RenameUserCompleted()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantMessage.width -= 60;
		Dictionary<string,string> dynamicDataDictionary = new Dictionary<string, string>();
		dynamicDataDictionary.Add("FMT_NAME" , Singleton<cData>.Instance.PlayerData.PlayerName);
		ShowAssistant("KEY_TUTORIAL_FIND_ME_IN_THE_GOAL",false,dynamicDataDictionary,320);
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantMessage.transform.localPosition = Vector3.zero;
		TutorialComplete();
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(29);
	}

	/// <summary>
	/// Final stage, run by the IntermissionCompleteGoals case. It animates the assistant toward the
	/// goals button over 0.7 s and re-enables the HUD right away. Events and priority queues start
	/// after the same 0.7 s, when the animation's duration has passed.
	/// </summary>
	public void FadeAssistantToGoals()
	{
		Singleton<cTutorialViewNew>.Instance.refTutorial.assistantBlocker.SetActive(false);
		Singleton<cTutorialViewNew>.Instance.AnimateAssistantToGoals(Singleton<cTutorialViewNew>.Instance.tutorial ,Singleton<cHUD>.Instance.hudRefs.goals, Singleton<cHUD>.Instance.hudRefs.goalsNotification, Vector3.zero , 0.7f , Ease.InQuad);
		EnableObjects();
		StartCoroutine(CallMethodAfterWait(EnableFreeSummonAndAnyLiveOpsEventAvailable,0.7f));
		Singleton<cAnalytics>.Instance.LogTutorialStepEnd(30);
		Singleton<cAnalytics>.Instance.LogEvent("TUTORIAL_END");
	}

	void EnableFreeSummonAndAnyLiveOpsEventAvailable()
	{
		Singleton<cEvent>.Instance.LaunchEvent();
		Singleton<cHUDSpecialIconPriorityQueue>.Instance.InitializePriorityQueue();
		Singleton<cMarketBannerPriorityQueue>.Instance.InitializePriorityQueue();
		Singleton<cHUD>.Instance.CheckAndAddItemsInPriorityQueue();
		Singleton<cHUD>.Instance.ShowPriorityItems();
	}

	/// <summary>
	/// Waits the given seconds of scaled game time, because WaitForSeconds follows Time.timeScale,
	/// then calls the callback once. The returned enumerator only runs when passed to
	/// StartCoroutine.
	/// </summary>
	IEnumerator CallMethodAfterWait(System.Action callback, float delay)
	{
		yield return new WaitForSeconds(delay);
		callback();
	}

	public void RecoverAccount()
	{
		Singleton<cRecoverAccountDialog>.Instance.Open();
	}

	/// <summary>
	/// A plain enum increment with no bound check; it depends entirely on the declared member
	/// order.
	/// </summary>
	void TutorialStepComplete()
	{
		tutorialStep++;
	}

	/// <summary>
	/// Advances one step, then saves the completed flag so the next Open takes the completed path.
	/// isTutorialCompleted is set first, so IsTutorialMode returns false at once.
	/// </summary>
	void TutorialComplete()
	{
		TutorialStepComplete();
		isTutorialCompleted = true;
		Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted = isTutorialCompleted;
		Singleton<cUserFeedback>.Instance.Init();
	}

	/// <summary>
	/// Undoes the tutorial's HUD changes: restores default depths, re-enables the HUD and removes
	/// the menu blocker.
	/// </summary>
	public void EnableObjects()
	{
		Singleton<cTutorialViewNew>.Instance.SetHudDefaultDepth();
		Singleton<cTutorialViewNew>.Instance.SetHudEnableOrDisable(true);
		Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(false);
		Singleton<cChat>.Instance.CloseChatPanel();
	}

	public void Close()
	{
		Singleton<cTutorialViewNew>.Instance.Close();
	}

}
