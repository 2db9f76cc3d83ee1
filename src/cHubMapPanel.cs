/*
 * Runs the hub map screen as a singleton: it holds the open hub and its quests, and passes
 * walking, HUD, reward and camera requests to the view and other singletons. Open must come first,
 * since it sets the hub that filters the quests and the camera the event switching uses. Quests
 * are kept sorted by unlock level, then sort order, and LoadLowerHUD records a 1-based quest
 * number into that list. UpdateHubMap reads that number when a quest attempt finishes. It stores
 * the rewards that the chest drop and the reward screens use later. A counter of nested disable
 * requests decides when the camera goes back to 2D events.
 */
using System.Collections.Generic;
using UnityEngine;

public class cHubMapPanel : Singleton<cHubMapPanel> {

    // the current hub's reference.
    private mHub currentHub;

    // Current Quest number the character is standing right now.
    private int currentQuestNumber;

    /// <summary>
    /// Rebuilt by every LoadHubSpecificQuests call; currentQuestNumber - 1 indexes it.
    /// </summary>
    private List<mQuest> hubSpecificQuests;

    private bool isQuestOpen;

    private bool isQuestCompleted;

    private mHero rewardedHero;

    private mHero hubCompletionRewardHero;

    private int rewardedGold;

    private int chestRewardedGold;

    private int hubCompletionRewardedGem;

    private mIsoObjectExt hubCompletionRewardedItem;

    private bool isChestDropAnimationInProgress;

    private bool isProgressBarAnimationInProgress;

    /// <summary>
    /// Starts true and becomes false in Open; nothing here sets it back.
    /// </summary>
    private bool ignoreCollision = true;

    private bool isCharacterMoving;

    private bool isHubCompleted;

    private UICamera currentCamera;

    /// <summary>
    /// Nesting depth of requests that switched the camera away from 2D events.
    /// </summary>
    private int dialogStackCount;

    #region Public Functions

    /// <summary>
    /// currentHub must be set before LoadHubSpecificQuests, which filters on it, and currentCamera
    /// before Enable2DCameraEventType. With the counter at 0, the final call leaves it at 0 and
    /// selects UI_2D.
    /// </summary>
    public void Open(mHub hub) {

        Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(0.4f, 0.5f);

        if(!Singleton<cTutorialNew>.Instance.IsTutorialMode()) {
            Singleton<cPlayerPrefs>.Instance.IsHubMapOpenedPreviously = true;
        }

        dialogStackCount = 0;

        isQuestCompleted = false;

        isChestDropAnimationInProgress = false;

        isProgressBarAnimationInProgress = false;

        isCharacterMoving = false;

        currentHub = hub;

        currentCamera = UICamera.mainCamera.GetComponent<UICamera>();

        ignoreCollision = false;

        LoadHubSpecificQuests();

        Singleton<cHubMapPanelView>.Instance.Open(currentHub.ItemID);

        Enable2DCameraEventType(true);
    }

    public void Close() {

        isQuestOpen = false;

        dialogStackCount = 0;

        currentHub = null;

        // After the reset above, this leaves the counter at 1 with 3D events; the next Open sets
        // it back to 0.
        Enable2DCameraEventType(false);

        Singleton<cHubMapPanelView>.Instance.Close();
    }

    public void WalkCharacter(int tileTapped) {

        // Taps are dropped while any of these animations runs.
        if (isChestDropAnimationInProgress || isProgressBarAnimationInProgress || Singleton<cHubHUD>.Instance.IsLowerHUDAnimationInProgress) return;

        isCharacterMoving = false;

        Singleton<cHubMapPanelView>.Instance.SetUpPathAndMoveCharacter(tileTapped);
    }

    public void LoadLowerHUD(bool show, int questNumber) {

        if (show) {

            currentQuestNumber = questNumber;

            // questNumber is 1-based, e.g. 1 reads element 0 of the sorted list.
            mQuest questItem = HubSpecificQuests[currentQuestNumber - 1];

            Singleton<cHubHUD>.Instance.ShowLowerHud(true, questItem);

        } else {

            Singleton<cHubHUD>.Instance.ShowLowerHud(false, null);
        }
    }

    public void ResetCharacterPosition() {

        Singleton<cHubMapPanelView>.Instance.ResetCharacterPosition();
    }

    // UPDATE the Hub map for things like resetting character position, starting animation, popup scripts etc.
    public void UpdateHubMap(int chestRewardGold, int rewardGold, int rewardExp,
                             bool isHeroRewarded, mHero hero, Dictionary<string, object> userData, bool isHubComplete,
                             int hubCompletionGem = 0, mHero hubCompletionHero = null, mIsoObjectExt hubCompletionItem = null) {

        LoadHubSpecificQuests();

        rewardedHero = hero;
        rewardedGold = rewardGold;
        chestRewardedGold = chestRewardGold;
        isHubCompleted = isHubComplete;
        hubCompletionRewardedGem = hubCompletionGem;
        hubCompletionRewardHero = hubCompletionHero;
        hubCompletionRewardedItem = hubCompletionItem;

        // Uses the number from the last LoadLowerHUD(true, …), applied to the list just reloaded
        // above.
        mQuest questItem = HubSpecificQuests[currentQuestNumber - 1];

        // E.g. AttemptCount1 3 with 3 user attempts gives 0 (completed), and with 1 user attempt
        // gives 2 (new attempt).
        int questRestingAttempts = questItem.AttemptCount1 - ((int)questItem.UserAttempts);

        bool isNewAttempt = false;

        // No attempts left (zero or fewer) means the quest is done. Any positive count counts
        // as a new attempt.
        if (questRestingAttempts <= 0) {

            isQuestCompleted = true;

            Singleton<cHubMapPanelView>.Instance.RunCharacterQuestCompleteAnimation();

        } else {

            isQuestCompleted = false;
            isNewAttempt = true;
            Singleton<cHubMapPanelView>.Instance.RunCharacterPostQuestAttemptAnimation();
        }

        // The new-attempt flag is passed along; null user data skips the update.
        if (userData != null)
            Singleton<cData>.Instance.UpdateUserData(userData, isNewAttempt);

        Singleton<cHubMapPanelView>.Instance.UpdateMapAndStopProgressBar(rewardedGold, rewardExp);
        Singleton<cHubHUD>.Instance.UpdateLowerHUD(rewardedGold, rewardExp, questItem);
    }

    public void CheckAndDropChestIfNeeded() {

        if (isQuestCompleted) {

            // Prevents a second drop; the flag stays set until Open or the
            // IsChestDropAnimationInProgress setter clears it.
            if (isChestDropAnimationInProgress) {
                return;
            }

            isChestDropAnimationInProgress = true;

            Singleton<cHubMapPanelView>.Instance.DropChest();
        }
    }

    public void ShowQuestRewardScreen() {

        // Shows the rewards stored by the last UpdateHubMap call.
        Singleton<cQuestRewardPanel>.Instance.Open(rewardedHero, chestRewardedGold, isHubCompleted);
    }

    public void RunRefillEnergyAnimationAndCheckEventType(bool shouldEnable) {

        CheckForHubMapOpenedAndEnable2DCameraEventType(shouldEnable);

        if(IsQuestOpen)
            RunEnergyRefillAnimation();
    }

    public void ShowHubCompletionScreen() {

        Singleton<cHubCompletionView>.Instance.Open(hubCompletionRewardedGem, hubCompletionRewardHero, hubCompletionRewardedItem);
    }

    public void CheckForHubMapOpenedAndEnable2DCameraEventType(bool shouldEnable) {

        if (isQuestOpen == true) {

            Enable2DCameraEventType(shouldEnable);
        }
    }

    /// <summary>
    /// E.g. two disables bring the counter to 2 with UI_3D. The first enable brings it to 1 and
    /// events stay 3D, and the second reaches 0 and selects UI_2D. An enable at 0 leaves it at 0.
    /// </summary>
    public void Enable2DCameraEventType(bool shouldEnable) {

        if (shouldEnable == true) {

            if(dialogStackCount > 0)
                dialogStackCount--;

            if(dialogStackCount == 0)
                currentCamera.eventType = UICamera.EventType.UI_2D;

        } else {
            
            dialogStackCount++;

            currentCamera.eventType = UICamera.EventType.UI_3D;
        }
        

        // The view's pinch/pan setting follows every call directly, not the counter.
        Singleton<cHubMapPanelView>.Instance.EnablePinchPan(shouldEnable);
    }

    public void StopGoldDropAnimation(bool shouldPerformQuest) {

        Singleton<cHubMapPanelView>.Instance.StopGoldDropAnimation(shouldPerformQuest);
    }

    public void UpdateMap() {

        Singleton<cHubMapPanelView>.Instance.UpdateMapTiles();
    }

    public void EnableTiles() {

        Singleton<cHubMapPanelView>.Instance.EnablePathTiles();
    }

    public void RunEnergyRefillAnimation() {

        Singleton<cHubMapPanelView>.Instance.RunEnergyRefillParticleAnimation();
    }

    public void UpdateHubCompletionGoal(int hubID){
        int questsCompleted = Singleton<cZone>.Instance.NumberOfQuestsCompleted(hubID);
        // Passes the hub ID and its number of completed quests, then asks the zone to check
        // completion.
        Singleton<cGoalsUpdate>.Instance.Update_GOAL_JOB(hubID, questsCompleted, 65);
        
        Singleton<cZone>.Instance.CheckCompletion();
    }

    public void DestroyEnergyFX() {

        Singleton<cHubMapPanelView>.Instance.DestroyEnergyFX();
    }

    public void HideMapAndClouds(bool shouldHide) {

        Singleton<cHubMapPanelView>.Instance.HideMapAndClouds(shouldHide);
    }

    public bool IgnoreCollision{ 
        get { return ignoreCollision; }
    }

    public void SortJobsOnLevelAndSortOrder() {

        // Orders by UnlockLevel ascending, with ties by SortOrder, e.g. (2,1), (1,5), (1,3) become
        // (1,3), (1,5), (2,1). List.Sort is not stable, so exact ties may land in any order.
        hubSpecificQuests.Sort((a, b) => {
            
            int result = a.UnlockLevel.CompareTo(b.UnlockLevel);

            if (result == 0)
                return a.SortOrder.CompareTo(b.SortOrder);

            return result;
        });
    }

    #endregion

    #region Private Functions

    private void LoadHubSpecificQuests() {

        // A new list each time, so a reference taken earlier from HubSpecificQuests keeps the old
        // contents.
        hubSpecificQuests = new List<mQuest>();

        foreach ( KeyValuePair<string, mQuest> pair in Singleton<cData>.Instance.GameData.QuestItems ) {
            
            mQuest currentQuest = pair.Value;

            // Needs currentHub set, which Open and the calls that follow it provide.
            if( currentQuest.HubID == currentHub.ItemID ) {
                hubSpecificQuests.Add( currentQuest );
            }
        }

        if (hubSpecificQuests.Count > 0) {
            SortJobsOnLevelAndSortOrder();
        }
    }

    #endregion

    #region Public Getters and Setters

    /// <summary>
    /// Returns the live list, which SortJobsOnLevelAndSortOrder reorders in place.
    /// </summary>
    public List<mQuest> HubSpecificQuests {

        get { return hubSpecificQuests;}
    }

    public bool IsQuestOpen{ 
        
        get { return isQuestOpen;}
        set { isQuestOpen = value;}
    }

    public bool IsProgressBarAnimationInProgress{ 
        
        get { return isProgressBarAnimationInProgress;}
        set { isProgressBarAnimationInProgress = value;}
    }

    public bool IsChestDropAnimationInProgress{ 
        
        get { return isChestDropAnimationInProgress;}
        set { isChestDropAnimationInProgress = value;}
    }

    public bool IsCharacterMoving{

        get { return isCharacterMoving; }
        set { isCharacterMoving = value; }
    }

    public UICamera CurrentCamera {

        get { return currentCamera; }
        set { currentCamera = value; }
    }

    #endregion

}
