/*
 * Creates and tears down the goal screens: the goals list panel with active and completed tabs, a
 * per-goal info dialog and a delayed goal-completion dialog. Each panel is instantiated from a
 * Resources prefab and parented under the HUD camera with a reset local transform. It is then
 * pushed on cViewStack with a close callback that pops it and destroys it. The list panel and the
 * latest info panel are held in fields, so OpenGoalsPanel must run before CreateScroll, the tab
 * handlers or CloseGoalsPanel, and OpenGoalInfoPanel before CloseGoalInfoPanel. Goal data comes
 * from cGoals' model and each mGoal's public fields, which the view only reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class cGoalsView : Singleton<cGoalsView>{
	
	/// <summary>
	/// Set by OpenGoalsPanel and read by every list method; a second OpenGoalsPanel call replaces
	/// it, leaving the earlier panel reachable only through the view stack.
	/// </summary>
	private rGoalsPanel goalsPanelRef;
    /// <summary>
    /// Refers to the most recently opened info panel, which CloseGoalInfoPanel pops and destroys.
    /// </summary>
    private rGoalInfoPanel goalInfoPanelRef;

	public void OpenGoalsPanel() {
       // The HUD stays disabled until CloseNextFrame re-enables it, after the panel is popped.
       Singleton<cHUD>.Instance.DisableHud();
       GameObject goalPanel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GoalsPanel"));
		// CloseGoalsPanel is registered as the close callback, so the stack closes the panel
		// through it.
		Singleton<cViewStack>.Instance.PushView(goalPanel, CloseGoalsPanel, ViewScreen.FullScreenBlurr);
		goalPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		goalPanel.transform.localPosition = Vector3.zero;
		goalPanel.transform.localScale = Vector3.one;
		goalsPanelRef = goalPanel.GetComponent<rGoalsPanel>();
		// Opening the list clears the new-goal counter and refreshes the HUD badge before any cell
		// is built.
		Singleton<cGoals>.Instance.countOfNewGoals = 0;
		Singleton<cHUD>.Instance.UpdateGoalsCountNotification();
        // goalsPanelRef must be assigned before these calls, because Localize and CreateScroll
        // dereference it.
        Localize();
        // Both lists are built up front, and the tab handlers only toggle which scroll is visible.
        CreateScroll(Singleton<cGoals>.Instance.goalsModel.activeGoalsToDisplay, goalsPanelRef.activeGoalScroll, goalsPanelRef.activeGoalCellsGrid);
        CreateScroll(Singleton<cGoals>.Instance.goalsModel.completedGoals, goalsPanelRef.completedGoalScroll, goalsPanelRef.completedGoalCellsGrid);
	}
	
	private void Localize() {
        // The character text has three cases: displayable active goals give
        // KEY_GOAL_CHARACTER_TEXT, active goals with none displayable give KEY_RAISE_LEVEL, and no
        // active goals give KEY_CONGRATULATIONS.
        if(Singleton<cGoals>.Instance.goalsModel.activeGoalsToDisplay.Count > 0)
            goalsPanelRef.characterLabel.text = Singleton<cLocale>.Instance.GetString("KEY_GOAL_CHARACTER_TEXT");
        else if(Singleton<cGoals>.Instance.goalsModel.activeGoals.Count > 0)//raise village level
            goalsPanelRef.characterLabel.text = Singleton<cLocale>.Instance.GetString("KEY_RAISE_LEVEL");
        else//congratulations
            goalsPanelRef.characterLabel.text = Singleton<cLocale>.Instance.GetString("KEY_CONGRATULATIONS");

        goalsPanelRef.activeTabLabel.text = Singleton<cLocale>.Instance.GetString("KEY_ACTIVE");
        goalsPanelRef.compeltedTabLabel.text = Singleton<cLocale>.Instance.GetString("KEY_COMPLETED");
        goalsPanelRef.goalColumnLabel.text = Singleton<cLocale>.Instance.GetString("KEY_GOALS");
        goalsPanelRef.progressColumnLabel.text = Singleton<cLocale>.Instance.GetString("KEY_PROGRESS");
        goalsPanelRef.rewardColumnLabel.text = Singleton<cLocale>.Instance.GetString("KEY_REWARD");

        // The empty-list message separates having active goals with none to show from having no
        // active goals left at all.
        if(Singleton<cGoals>.Instance.goalsModel.activeGoals.Count > 0)
            goalsPanelRef.noGoalsLabel.text = Singleton<cLocale>.Instance.GetString("KEY_NO_GOALS");
        else
            goalsPanelRef.noGoalsLabel.text = Singleton<cLocale>.Instance.GetString("KEY_ALL_GOALS_COMPLETED");
	}
	
	/// <summary>
	/// Adds one cell per goal in list order without removing existing children, then asks the grid
	/// to lay out again and moves the scroll back to its start. The index is passed so AddGoal can
	/// shade alternate rows.
	/// </summary>
	public void CreateScroll(List<mGoal> goals, UIScrollView scroll, UIGrid grid) {

        for (int i = 0; i < goals.Count; i++)
        {
            mGoal goalModel = goals[i];
            AddGoal(goalModel, grid, i);
        }
        grid.repositionNow = true;
        scroll.ResetPosition();
	}
	
	public void OpenGoalInfoPanel(mGoal goalModel) {
		GameObject goalInfoPanel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GoalInfoPanel"));
	    Singleton<cViewStack>.Instance.PushView(goalInfoPanel, CloseGoalInfoPanel, ViewScreen.Dialog);
		goalInfoPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		goalInfoPanel.transform.localPosition = Vector3.zero;
		goalInfoPanel.transform.localScale = Vector3.one;
		goalInfoPanelRef = goalInfoPanel.GetComponent<rGoalInfoPanel>();
        // Hero goals take their icon from heroGoalIcons by type and the others from goalIcons by
        // category; the key must be present or the indexer throws.
        goalInfoPanelRef.goalIcon.spriteName = goalModel.categoryCode == GoalCategory.Hero ? kGoal.heroGoalIcons[goalModel.type] : kGoal.goalIcons[goalModel.categoryCode];
		goalInfoPanelRef.panelTitle.text = goalModel.name;
		goalInfoPanelRef.description.text = goalModel.shortDescription;
		// Only one reward is shown, chosen in the order item, gold, gems: rewardItemID 0,
		// rewardGold 50 and rewardGems 10 show the gold icon with 50. With no positive reward
		// nothing is activated, and the description keeps its prefab text.
		if(goalModel.rewardItemID > 0){
			goalInfoPanelRef.rewardItem.gameObject.SetActive(true);
			// The reward item is built from its LiveCatalogDictionary entry to get its UI image,
			// which is then scaled to fit a 100 by 70 box.
			mIsoObjectExt isoObject = new mIsoObjectExt(GenericHelper.GetDictionary(goalModel.rewardItemID.ToString(), Singleton<cData>.Instance.GameData.LiveCatalogDictionary), goalModel.rewardItemID);
			goalInfoPanelRef.rewardItem.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoObject, goalInfoPanelRef.rewardItem);
			goalInfoPanelRef.rewardItem.transform.localScale *= GenericHelper.GetImageScale(100, 70, goalInfoPanelRef.rewardItem.width, goalInfoPanelRef.rewardItem.height);
			goalInfoPanelRef.rewardDescription.text = "x 1";
		}else if(goalModel.rewardGold > 0){
			goalInfoPanelRef.rewardGold.gameObject.SetActive(true);
			goalInfoPanelRef.rewardDescription.text = "" + goalModel.rewardGold;
		}else if(goalModel.rewardGems > 0){
			goalInfoPanelRef.rewardGems.gameObject.SetActive(true);
			goalInfoPanelRef.rewardDescription.text = "" + goalModel.rewardGems;
		}
		goalInfoPanelRef.tips.text = goalModel.longDescription;
		goalInfoPanelRef.tipsTitleLabel.text = Singleton<cLocale>.Instance.GetString("KEY_TIPS");
		goalInfoPanelRef.descriptionTitleLabel.text = Singleton<cLocale>.Instance.GetString("KEY_DESCRIPTION");
		goalInfoPanelRef.rewardDescriptionTitleLabel.text = Singleton<cLocale>.Instance.GetString("KEY_REWARD");
	}
	
	public void CloseGoalInfoPanel() {
        // Pops and destroys in the same frame, unlike the list and completion panels, which are
        // destroyed a frame later.
        Singleton<cViewStack>.Instance.PopView(goalInfoPanelRef.gameObject);
		NGUITools.Destroy(goalInfoPanelRef.gameObject);
	}
	
	IEnumerator GoalCompletionCoroutine(mGoal goalModel){
		// Waits one second of scaled game time before showing the dialog; the hub map call with
		// false here is undone with true in CloseGoalCompletionPanel.
		yield return new WaitForSeconds(1f);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);
		GameObject goalCompletionPanel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GoalCompletionPanel"));

	    // The close delegate captures this panel instance and no field holds it, so several
	    // completion dialogs can be open at once and each closes its own object.
	    Singleton<cViewStack>.Instance.PushView(goalCompletionPanel, delegate {
	        CloseGoalCompletionPanel(goalCompletionPanel);
	    }, ViewScreen.Dialog);
		goalCompletionPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		goalCompletionPanel.transform.localPosition = Vector3.zero;
		goalCompletionPanel.transform.localScale = Vector3.one;
		
		rGoalCompletionPanel goalCompletionPanelRef = goalCompletionPanel.GetComponent<rGoalCompletionPanel>();
		// Uses the same reward precedence as the info panel, but the text is the item's name or
		// the amount followed by the localized currency word, so 50 gold becomes "50 " plus
		// KEY_GOLD.
		if(goalModel.rewardItemID > 0){
			goalCompletionPanelRef.rewardItemIcon.gameObject.SetActive(true);
			mIsoObjectExt isoObject = new mIsoObjectExt(GenericHelper.GetDictionary(goalModel.rewardItemID.ToString(), Singleton<cData>.Instance.GameData.LiveCatalogDictionary), goalModel.rewardItemID);
			goalCompletionPanelRef.rewardItemIcon.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoObject, goalCompletionPanelRef.rewardItemIcon);
			goalCompletionPanelRef.rewardItemIcon.transform.localScale *= GenericHelper.GetImageScale(100, 70, goalCompletionPanelRef.rewardItemIcon.width, goalCompletionPanelRef.rewardItemIcon.height);
			goalCompletionPanelRef.rewardDescription.text = isoObject.GetName();
		}else if(goalModel.rewardGold > 0){
			goalCompletionPanelRef.rewardGoldIcon.gameObject.SetActive(true);
			goalCompletionPanelRef.rewardDescription.text = "" + goalModel.rewardGold + " " + Singleton<cLocale>.Instance.GetString("KEY_GOLD"); 
		}else if(goalModel.rewardGems > 0){
			goalCompletionPanelRef.rewardGemsIcon.gameObject.SetActive(true);
			goalCompletionPanelRef.rewardDescription.text = "" + goalModel.rewardGems + " " + Singleton<cLocale>.Instance.GetString("KEY_GEMS"); 
		}
		
		goalCompletionPanelRef.goalName.text = goalModel.name;
		goalCompletionPanelRef.congratulationsTitle.text = Singleton<cLocale>.Instance.GetString("KEY_CONGRATULATIONS");
		goalCompletionPanelRef.rewawrdText.text = Singleton<cLocale>.Instance.GetString("KEY_REWARD");
		
	}
	
	public void OpenGoalCompletionPanel(mGoal goalModel){
		// Returns at once; the dialog appears after the coroutine's one-second wait.
		StartCoroutine(GoalCompletionCoroutine(goalModel));
	}
	
	public void CloseGoalCompletionPanel(GameObject goalCompletionPanel){
	    Singleton<cViewStack>.Instance.PopView(goalCompletionPanel.gameObject);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		// Destruction is deferred one frame, so the object still exists for the rest of the frame
		// in which PopView returns.
		StartCoroutine(CloseGoalCompletionPanelInNextFrame(goalCompletionPanel));
    }
	
	public IEnumerator CloseGoalCompletionPanelInNextFrame(GameObject goalCompletionPanel){
		yield return null;
		NGUITools.Destroy(goalCompletionPanel);
	}
	
	public void ActiveGoalsTabClicked() {
        // UIToggle.current is the toggle whose change is being reported; NGUI reports both
        // checking and unchecking, so only the newly checked tab acts.
        if (UIToggle.current.value)
            ShowActiveGoals();
	}

	public void CompletedGoalsTabClicked()
    {
        if (UIToggle.current.value)
            ShowCompletedGoals();
	}

	public void ShowActiveGoals() {

		GenericHelper.SetSelectedTabTextColor(goalsPanelRef.activeTabLabel);
		GenericHelper.SetUnselectedTabTextColor(goalsPanelRef.compeltedTabLabel);
	
        // A null or empty displayable list shows the no-goals frame and hides the column headers,
        // background and both scrolls; otherwise only the active scroll is shown.
        if(Singleton<cGoals>.Instance.goalsModel.activeGoalsToDisplay == null || Singleton<cGoals>.Instance.goalsModel.activeGoalsToDisplay.Count == 0) {
            goalsPanelRef.noGoalsFrame.gameObject.SetActive(true);
            goalsPanelRef.goalColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.progressColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.backgroundPaper.gameObject.SetActive(false);
            goalsPanelRef.activeGoalScroll.gameObject.SetActive(false);
            goalsPanelRef.completedGoalScroll.gameObject.SetActive(false);
        }
        else {
            goalsPanelRef.activeGoalScroll.gameObject.SetActive(true);
            goalsPanelRef.completedGoalScroll.gameObject.SetActive(false);
            goalsPanelRef.noGoalsFrame.gameObject.SetActive(false);
            goalsPanelRef.goalColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.progressColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.backgroundPaper.gameObject.SetActive(true);
        }
	}
	
	public void ShowCompletedGoals() {
		
		GenericHelper.SetSelectedTabTextColor(goalsPanelRef.compeltedTabLabel);
		GenericHelper.SetUnselectedTabTextColor(goalsPanelRef.activeTabLabel);
		
        // Mirrors ShowActiveGoals for completedGoals, showing only the completed scroll when it
        // has entries.
        if(Singleton<cGoals>.Instance.goalsModel.completedGoals == null || Singleton<cGoals>.Instance.goalsModel.completedGoals.Count == 0) {
            goalsPanelRef.noGoalsFrame.gameObject.SetActive(true);
            goalsPanelRef.goalColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.progressColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(false);
            goalsPanelRef.backgroundPaper.gameObject.SetActive(false);
            goalsPanelRef.activeGoalScroll.gameObject.SetActive(false);
            goalsPanelRef.completedGoalScroll.gameObject.SetActive(false);
        }
        else {
            goalsPanelRef.completedGoalScroll.gameObject.SetActive(true);
            goalsPanelRef.goalColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.progressColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.rewardColumnLabel.gameObject.SetActive(true);
            goalsPanelRef.backgroundPaper.gameObject.SetActive(true);
            goalsPanelRef.activeGoalScroll.gameObject.SetActive(false);
            goalsPanelRef.noGoalsFrame.gameObject.SetActive(false);
        }
	}
	
	void AddGoal(mGoal goalModel, UIGrid grid, int position) {
		
		// Clones the panel's goalsCell template into the grid; SetActive(true) makes the copy
		// visible even if the template object is inactive.
		GameObject goalsCellGameObject = (GameObject)UnityEngine.Object.Instantiate(goalsPanelRef.goalsCell);
		goalsCellGameObject.SetActive(true);
		goalsCellGameObject.transform.parent = grid.transform;
		goalsCellGameObject.transform.localPosition = Vector3.zero;
		goalsCellGameObject.transform.localScale = Vector3.one;
		
		rGoalCell goalCell = goalsCellGameObject.GetComponent<rGoalCell>();
		
		goalCell.goalModel = goalModel;
        goalCell.goalIcon.spriteName = goalModel.categoryCode == GoalCategory.Hero ? kGoal.heroGoalIcons[goalModel.type] : kGoal.goalIcons[goalModel.categoryCode];
		goalCell.goalLabel.text = goalModel.name;
        goalCell.infoButtonLabel.text = Singleton<cLocale>.Instance.GetString("KEY_INFO");
        goalCell.newTagLabel.text = Singleton<cLocale>.Instance.GetString("KEY_NEW");

        // Odd positions 1, 3, 5 and so on get the dark background, giving striped rows.
        if (position % 2 != 0) {
			NGUITools.SetActive(goalCell.darkCellBackground.gameObject, true);
		}
		
		// Completed goals show a full bar whatever their counts.
		if(goalModel.isCompleted)
			goalCell.progressBarFill.fillAmount = 1;
		else{
			// Progress is currentCount over completionCount clamped to 0..1: 3 of 10 gives 0.3,
			// while 12 of 10 gives 1.
			goalCell.progressBarFill.fillAmount = Mathf.Clamp(((float)goalModel.currentCount) / ((float)goalModel.completionCount), 0, 1);
			// The new tag is considered only for incomplete goals and only when the saved
			// ActiveGoalsDictionary has entries; it shows when GetBool for the goal id returns
			// false.
			Dictionary<string, object> cellDict = Singleton<cPlayerPrefs>.Instance.ActiveGoalsDictionary;
			if(cellDict != null && cellDict.Count > 0){
				bool newGoal = GenericHelper.GetBool(goalModel.itemId.ToString(), cellDict);
				if(!newGoal)
					goalCell.newTag.SetActive(true);
			}
		}
		
		// The label derives from the fill, so 0.3 shows 30% and 1 of 3 (0.333...) rounds to 33%.
		goalCell.progressBarLabel.text = Mathf.RoundToInt(goalCell.progressBarFill.fillAmount * 100) + "%";
		
		// The reward cell follows the item, gold, gems precedence, with item images fitted to a 54
		// by 54 box.
		if(goalModel.rewardItemID > 0){
			goalCell.rewardItem.gameObject.SetActive(true);
			mIsoObjectExt isoObject = new mIsoObjectExt(GenericHelper.GetDictionary(goalModel.rewardItemID.ToString(), Singleton<cData>.Instance.GameData.LiveCatalogDictionary), goalModel.rewardItemID);
			goalCell.rewardItem.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoObject, goalCell.rewardItem);
			goalCell.rewardItem.transform.localScale *= GenericHelper.GetImageScale(54, 54, goalCell.rewardItem.width, goalCell.rewardItem.height);
			goalCell.rewardLabel.text = "x1";
		}else if(goalModel.rewardGold > 0){
			goalCell.rewardGold.gameObject.SetActive(true);
			goalCell.rewardLabel.text = "" + goalModel.rewardGold;
		}else if(goalModel.rewardGems > 0){
			goalCell.rewardGems.gameObject.SetActive(true);
			goalCell.rewardLabel.text = "" + goalModel.rewardGems;
		}
	}
	
	public void CloseGoalsPanel(){
		// The panel is popped at once, but re-enabling the HUD and destroying the panel wait for
		// the next frame.
		Singleton<cViewStack>.Instance.PopView(goalsPanelRef.gameObject);
        StartCoroutine(CloseNextFrame());
	}
	
	/// <summary>
	/// Runs one frame after CloseGoalsPanel, so the HUD returns only after the pop has completed.
	/// </summary>
	IEnumerator CloseNextFrame(){
        yield return null;
		Singleton<cHUD>.Instance.EnableHud();
		NGUITools.Destroy(goalsPanelRef.gameObject);
	}
}
