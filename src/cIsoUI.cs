/*
 * Drives the per-object UI of the isometric scene: tap dialogs, info dialogs, income timers and
 * the progress bars of timed actions such as purchase, sell, upgrade, store, income collection and
 * farm plot work. Each action's Start method returns early if IsBusy reports the object's instance
 * id, otherwise marks it busy, builds an mIsoUIItemData snapshot and asks cIsoUIView to start a
 * bar. The matching Complete, Cancel or Destroy method clears the busy mark and stops the bar. The
 * purchasing, pre-purchasing and dragging flags are shared state, and each change to the purchase
 * flags through their setters, and each drag transition, calls cIso's DisableNotificationIcons.
 */
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;

public class cIsoUI : Singleton<cIsoUI> {

    /// <summary>
    /// Snapshot of the most recently tapped object, read by InfoTapped and by HideIncomeTimer; it
    /// stays null until ObjectTapped or ScoutInfoTapped runs.
    /// </summary>
    private mIsoUIItemData tappedItemData = null;

    private bool isPurchasing = false; //For object disable on purchase
    private bool _isPrePurchasing = false;
    private bool isDragging = false;

    public cIsoInfoView lastInfoView = null;

    /// <summary>
    /// Object whose income timer was on screen when it was last hidden; RecreateIncomeTimer shows
    /// it again once and then clears it.
    /// </summary>
    private mIsoObjectExt lastIncomeTimerObject = null;
    private bool incomeTimerVisible = false;

    /// <summary>
    /// A List, not a set: a second Add of the same id would need two Removes. The Start methods
    /// bail out on busy ids, so normally each id appears at most once. Null or empty ids are never
    /// stored, and IsBusy reports them as not busy.
    /// </summary>
    private List<string> busyInstanceIds = new List<string>();

    public bool isPrePurchasing
    {
        get { return _isPrePurchasing; }
    }

    public void ObjectTapped(mIsoObjectExt isoObject) {
        // A tap on an object with a running action is ignored entirely, leaving the current
        // dialogs and timers as they are.
        if (IsBusy(isoObject.InstanceId))
            return;

        // Cleared first so a new tap never brings back a timer remembered from an earlier object
        // when a drag ends.
        lastIncomeTimerObject = null;
        incomeTimerVisible = false;

        tappedItemData = new mIsoUIItemData(isoObject);
        CloseInfoView();

        // Crop market items show their crop name directly; other items go through cLocale with the
        // item's multilingual name and tappedItemData.name.
        string name = string.Empty;
        if (tappedItemData.cropMarketItem != null)
        {
            name = tappedItemData.cropMarketItem.cropName;  
        }
        else
        {
            name = cLocale.Instance.GetLocalizedDynamicString(isoObject.MultiLingualItemName, tappedItemData.name);
        }

        // Type 19 items are checked with cFarming's plot queries: a grown plot is harvested and a
        // wilted one opens the revive dialog, both returning before the tapped dialog is shown. A
        // plot that is neither empty nor in those states shows its income timer and falls through
        // to the dialog.
        if (tappedItemData.itemType == 19) {
            if (cFarming.Instance.IsFarmPlotGrown(isoObject)) {
                cFarming.Instance.Harvest(isoObject);
                return;
            } else if (cFarming.Instance.IsFarmPlotWilted(isoObject)) {
                cFarming.Instance.ShowReviveDialog(isoObject);
                return;
            } else if (!cFarming.Instance.IsFarmPlotEmpty(isoObject)) {
                ShowIncomeTimer(tappedItemData);
            }
        }

        else if (tappedItemData.itemType == 5) {
            // Type 5 items show the timer only when their income is positive; an income of 0 shows
            // just the dialog.
            if (tappedItemData.income > 0) {
                ShowIncomeTimer(tappedItemData);
            }
        }
		
        // Reached by every tap that did not return early, including types other than 19 and 5.
        cIsoUIView.Instance.ShowObjTappedDlg(name, isoObject);
    }

    /// <summary>
    /// Tears down all tap-related UI. HideIncomeTimer runs before the flag is cleared, so a visible
    /// timer is remembered for RecreateIncomeTimer.
    /// </summary>
    public void ObjectUnselected() {
        cIsoUIView.Instance.HideObjTappedDlg();
        CloseInfoView();
        HideIncomeTimer();
        HideDefenceUpgradeLevel();
        cReviveView.Instance.Close();
    }

    /// <summary>
    /// Opens a dialog only while lastInfoView is null, so repeated taps do not stack dialogs. It
    /// uses the data from the last ObjectTapped call.
    /// </summary>
    public void InfoTapped() {
        if (lastInfoView == null) {
            lastInfoView = new cIsoInfoView();
            lastInfoView.ShowInfoDialog(tappedItemData, false);
        }
    }

    /// <summary>
    /// Unlike InfoTapped, this rebuilds the data from the given object, closes any tracked view and
    /// always opens a new one, passing true as the second argument.
    /// </summary>
    public void ScoutInfoTapped(mIsoObjectExt isoObject) {
        tappedItemData = new mIsoUIItemData(isoObject);
        CloseInfoView();
        lastInfoView = new cIsoInfoView();
        lastInfoView.ShowInfoDialog(tappedItemData, true);
    }

    /// <summary>
    /// Enters the pre-purchase state and shows the confirm dialog without marking the object busy.
    /// PurchaseStart or PurchaseCancel leaves this state.
    /// </summary>
    public void PrePurchase(mIsoObjectExt isoObject) {

        cHUD.Instance.DisableHud();
        cChat.Instance.HideChatPanel();

        if (IsBusy(isoObject.InstanceId))
            return;

        SetIsPrePurchasing(true);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.ShowPrepurchaseDialog(itemData.name);
    }

    /// <summary>
    /// Moves the state from pre-purchasing to purchasing. The two boolean arguments to
    /// StartProgressBar depend on income: income above 0 passes (false, true), otherwise (true,
    /// false).
    /// </summary>
    public void PurchaseStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);

        SetIsPrePurchasing(false);
        SetIsPurchasing(true);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);

        if (itemData.income > 0)
            cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_PURCHASING_BAR"), string.Empty, string.Empty, false, true);
        else
            cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_PURCHASING_BAR"), string.Empty, string.Empty, true, false);

        cIsoUIView.Instance.HidePrepurchaseDlg();
    }
    /// <summary>
    /// Clears both the busy mark and the purchasing flag; passing false as the second
    /// StopProgressBar argument separates it from DestroyPurchaseProgressBar, which passes true.
    /// </summary>
    public void PurchaseComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        
        SetIsPurchasing(false);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    /// <summary>
    /// Acts only during pre-purchase or purchase. It clears only the pre-purchase flag;
    /// isPurchasing and the busy mark are left to PurchaseComplete or DestroyPurchaseProgressBar.
    /// Chat is closed only outside tutorial mode.
    /// </summary>
    public void PurchaseCancel() {
       
            if (_isPrePurchasing || IsPurchasing())
        {
            SetIsPrePurchasing(false);
            cHUD.Instance.EnableHud();
            if (!cTutorialNew.Instance.IsTutorialMode())
                cChat.Instance.CloseChatPanel();
            cIsoUIView.Instance.HidePrepurchaseDlg();
        }
    }
    public void DestroyPurchaseProgressBar(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        
        SetIsPurchasing(false);
        cIsoUIView.Instance.StopProgressBar(0, true);
    }
    /// <summary>
    /// Hides the timer, defence level, tapped dialog and info view around the selling bar.
    /// </summary>
    public void SellStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);

        HideIncomeTimer();
        HideDefenceUpgradeLevel();

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);

        // Clamps the sale value, so -30 becomes 0 before its text is passed with the "jump_coins"
        // effect.
        itemData.sellValue = Mathf.Max(itemData.sellValue, 0);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_SELLING_BAR"), "jump_coins", itemData.sellValue.ToString(), false, false);

        cIsoUIView.Instance.HideObjTappedDlg();
        CloseInfoView();
    }
    /// <summary>
    /// Unlike purchase completion, this leaves the purchase flags untouched.
    /// </summary>
    public void SellComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    /// <summary>
    /// Same pattern as SellStart, but with no effect name or amount text.
    /// </summary>
    public void UpgradeStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);

        HideIncomeTimer();
        HideDefenceUpgradeLevel();

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_UPGRADING_BAR"), string.Empty, string.Empty, true, false);

        cIsoUIView.Instance.HideObjTappedDlg();
        CloseInfoView();
    }
    public void UpgradeComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    /// <summary>
    /// Clears the busy mark like UpgradeComplete but passes true to StopProgressBar.
    /// </summary>
    public void DestroyUpgradeProgressBar(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, true);
    }
    /// <summary>
    /// The bar arguments match a purchase of an object with income: (false, true).
    /// </summary>
    public void StoreStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);

        HideIncomeTimer();
        HideDefenceUpgradeLevel();

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_STORING_BAR"), string.Empty, string.Empty, false, true);

        cIsoUIView.Instance.HideObjTappedDlg();
        CloseInfoView();
    }
    public void StoreComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    /// <summary>
    /// Treated like a purchase: the HUD is disabled, the purchasing flag is set, and
    /// UnstoreComplete clears it again.
    /// </summary>
    public void UnstoreStart(mIsoObjectExt isoObject) {
        cHUD.Instance.DisableHud();

        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);

        SetIsPrePurchasing(false);
        SetIsPurchasing(true);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);

        int defenceBuff = 0;

        // For type 2 the bar shows a defence amount: Defense 10 at upgrade level 3 gives 30,
        // passed with "jump_base_defense". Other types use the same income rule as PurchaseStart.
        if (isoObject.ItemType == 2) {
            defenceBuff = isoObject.Defense * isoObject.CurrentUpgradeLevel;
            cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_RESTORING_BAR"), "jump_base_defense", defenceBuff.ToString(), false, false);
        } else {
            if (itemData.income > 0)
                cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_RESTORING_BAR"), string.Empty, string.Empty, false, true);
            else
                cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_RESTORING_BAR"), string.Empty, string.Empty, true, false);
        }

        cIsoUIView.Instance.HidePrepurchaseDlg();
    }
    public void UnstoreComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);

        SetIsPurchasing(false);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    /// <summary>
    /// The amount text is empty here; the coins are supplied when IncomeCollectComplete runs.
    /// </summary>
    public void IncomeCollectStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_COLLECTING_BAR"), "jump_coins", string.Empty, false, false);
    }
    /// <summary>
    /// The only completion that passes a non-zero first argument to StopProgressBar, namely the
    /// coins earned.
    /// </summary>
    public void IncomeCollectComplete(mIsoObjectExt isoObject, int coinsEarned) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(coinsEarned, false);
    }
    /// <summary>
    /// Like Clean, Revive and Plant, this asks cIso to prepare the plot after marking it busy and
    /// before starting the bar.
    /// </summary>
    public void HarvestStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);
        cIso.Instance.PrepareFarmPlotForAction(isoObject);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_HARVESTING_BAR"), string.Empty, string.Empty, true, false);
   }
    public void HarvestComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    /// <summary>
    /// Clears the busy mark like HarvestComplete but passes true to StopProgressBar.
    /// </summary>
    public void CancelHarvestBar(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, true);
    }
    public void CleanStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);
        cIso.Instance.PrepareFarmPlotForAction(isoObject);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_CLEANING_BAR"), string.Empty, string.Empty, true, false);
   }
    public void CleanComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    public void ReviveStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);
        cIso.Instance.PrepareFarmPlotForAction(isoObject);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_REVIVING_BAR"), string.Empty, string.Empty, true, false);
    }
    public void ReviveComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }
    public void PlantStart(mIsoObjectExt isoObject) {
        if (IsBusy(isoObject.InstanceId))
            return;
        
        SetBusy(isoObject.InstanceId);
        cIso.Instance.PrepareFarmPlotForAction(isoObject);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);
        cIsoUIView.Instance.StartProgressBar(itemData, cLocale.Instance.GetString("KEY_PLANTING_BAR"), string.Empty, string.Empty, true, false);
    }
    public void PlantComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }

    /// <summary>
    /// Clears the busy mark of every listed plot, then stops the bar once with true; an empty list
    /// only stops the bar.
    /// </summary>
    public void DestroyPlantProgressBar(List<mIsoObjectExt> farmPlots) {
        foreach (mIsoObjectExt farmplot in farmPlots) {
            UnsetBusy(farmplot.InstanceId);
        }
        cIsoUIView.Instance.StopProgressBar(0, true);
    }

    /// <summary>
    /// Sets the flag so that a later HideIncomeTimer remembers the tapped object.
    /// </summary>
    private void ShowIncomeTimer(mIsoUIItemData itemData) {
        incomeTimerVisible = true;
        cIsoUIView.Instance.ShowIncomeTimer(itemData);
    }
    /// <summary>
    /// Remembers the tapped object only while a timer was shown, then always hides it and clears
    /// the flag.
    /// </summary>
    public void HideIncomeTimer() {
        if (incomeTimerVisible)
            lastIncomeTimerObject = tappedItemData.isoObject;
        cIsoUIView.Instance.HideIncomeTimer();
        incomeTimerVisible = false;
    }

    public void HideDefenceUpgradeLevel() {
        cIsoUIView.Instance.HideDefenceUpgradeLevel();
    }

    /// <summary>
    /// Does nothing unless a hidden timer was remembered. It shows that timer again and clears the
    /// reference, so each hide allows at most one restore.
    /// </summary>
    public void RecreateIncomeTimer() {
        if (lastIncomeTimerObject != null) {
            incomeTimerVisible = true;
            cIsoUIView.Instance.ShowIncomeTimer(new mIsoUIItemData(lastIncomeTimerObject));
            lastIncomeTimerObject = null;
        }
    }

    public void RotateTapped() {
        Singleton<cIso>.Instance.RotateObject();
        CloseInfoView();        
    }
    public void UpgradeTapped() {
        cIso.Instance.UpgradeObject();
        CloseInfoView();
    }
    
    /// <summary>
    /// Null or empty ids are skipped, so such objects are never blocked by IsBusy.
    /// </summary>
    private void SetBusy(string instanceId) {
        if (instanceId == null || instanceId.Length == 0)
            return;
        
        busyInstanceIds.Add(instanceId);
    }
    private void UnsetBusy(string instanceId) {
        if (instanceId == null || instanceId.Length == 0)
            return;
        
        busyInstanceIds.Remove(instanceId);
    }
    public bool IsBusy(string instanceId) {
        if (instanceId == null || instanceId.Length == 0)
            return false;
        
        return busyInstanceIds.Contains(instanceId);
    }

    public bool IsPurchasing() { return isPurchasing; }

    /// <summary>
    /// True while any of purchase, pre-purchase or drag is in progress.
    /// </summary>
    public bool DisableNotificationIcons() {
        if (isPurchasing || _isPrePurchasing || isDragging)
            return true;
        
        return false;
    }

    /// <summary>
    /// Ignored during pre-purchase or while already dragging, so the timer is hidden and remembered
    /// only once per drag.
    /// </summary>
    public void Dragging() {
        if (!_isPrePurchasing && !isDragging) {
            HideIncomeTimer();
            HideDefenceUpgradeLevel();
            isDragging = true;
            Singleton<cIso>.Instance.DisableNotificationIcons();
        }
    }

    /// <summary>
    /// Runs whether or not Dragging took effect: it restores any remembered timer and clears the
    /// drag flag.
    /// </summary>
    public void DraggingEnd() {
        cIsoUI.Instance.RecreateIncomeTimer();
        isDragging = false;
        cIso.Instance.DisableNotificationIcons();
    }

    /// <summary>
    /// Each flag change calls cIso's DisableNotificationIcons right after the field is assigned.
    /// </summary>
    private void SetIsPurchasing(bool isPurchasing) {
        this.isPurchasing = isPurchasing;
        cIso.Instance.DisableNotificationIcons();
    }

    private void SetIsPrePurchasing(bool isPrePurchasing) {
        _isPrePurchasing = isPrePurchasing;
        cIso.Instance.DisableNotificationIcons();
    }

    /// <summary>
    /// Same busy guard as the other actions, but the view receives an explicit duration and
    /// caption; GeneralProgressBarComplete ends it.
    /// </summary>
    public void StartGeneralProgressBar(mIsoObjectExt isoObject, float time, string caption) {
        if (IsBusy(isoObject.InstanceId))
            return;

        SetBusy(isoObject.InstanceId);

        mIsoUIItemData itemData = new mIsoUIItemData(isoObject);

        cIsoUIView.Instance.ShowGeneralProgressBar(itemData, time, caption);
        cIsoUIView.Instance.HideObjTappedDlg();
        CloseInfoView();
    }

    public void GeneralProgressBarComplete(mIsoObjectExt isoObject) {
        UnsetBusy(isoObject.InstanceId);
        cIsoUIView.Instance.StopProgressBar(0, false);
    }

    public GameObject AddPrefabToIsoUI(string prefabName, Vector3 position) {
        return cIsoUIView.Instance.AddPrefabToIsoUI(prefabName, position);
    }

    /// <summary>
    /// After closing the dialog, asks the view to show the defence level of the iso view's selected
    /// object. The `as` cast gives null when that object's userData is not an mIsoObjectExt.
    /// </summary>
    public void CloseInfoView() {
        if (lastInfoView != null) {
            lastInfoView.Close();
            cIsoUIView.Instance.ShowDefenceUpgradeLevel(cIso.Instance.isoLib.theIsoView.selectedObject.userData as mIsoObjectExt);
        }
    }

    public void DestroyAllProgressBars() {
        cIsoUIView.Instance.DestroyAllProgressBars();
    }
}
