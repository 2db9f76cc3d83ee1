/*
 * Runs the isometric world's overlay UI as a singleton: a dialog shown before placing a purchase,
 * a dialog for a tapped object, progress and income bars over objects, and a defence level label.
 * Awake caches each dialog's rIsoDlgBtn references and localizes its labels, and every other
 * method depends on those fields. Show methods snap a dialog to local y -245 and tween it to -120,
 * while hide methods do the reverse; both dialogs share one tween field. Bars and labels are
 * instantiated under the iso UI transform, and each one's position and widget depths come from an
 * mIsoUIItemData.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class cIsoUIView : Singleton<cIsoUIView>
{
    /// <summary>
    /// Parent of every object created through AddToParent; Awake takes it from gState.world.isoUI.
    /// </summary>
    private Transform isoUITransform;

    private Transform isoUIDlgPrepurchase;
    /// <summary>
    /// Background sprites of the prepurchase dialog, faded in each time ShowPrepurchaseDialog runs.
    /// </summary>
    private List<UISprite> prepurchaseBtnBgs;
    private UILabel prepurchaseCaption;

    private Transform isoUIDlgObjTapped;
    private List<UISprite> objTappedBtnBgs;
    private UILabel objTappedCaption;

    /// <summary>
    /// Holds only the most recent income bar. ShowIncomeTimer overwrites it, so HideIncomeTimer and
    /// SetIncomeTimerVisibility act on that bar alone.
    /// </summary>
    private GameObject lastIncomeBar;
    /// <summary>
    /// Works as a queue: StartProgressBar appends and StopProgressBar removes index 0, so bars stop
    /// oldest first. The element at index 0 also serves as the template for new bars.
    /// </summary>
    private List<GameObject> allProgressBars = new List<GameObject>();

    /// <summary>
    /// The label object made by ShowDefenceUpgradeLevel; HideDefenceUpgradeLevel destroys it and
    /// clears the field.
    /// </summary>
    private GameObject defenceUpgradeLevel;

    private GameObject infoBtn;
    private GameObject sellBtn;
    private GameObject plantBtn;
    private GameObject upgradeBtn;

    private TweenScale plantBtnTweenScale;
    private UISprite plantBtnSprite;
    private UIButton plantBtnUIButton;

    private UISprite storeBtnSprite;
    private UIButton storeBtnUIButton;

    private UISprite sellBtnSprite;
    private UIButton sellBtnUIButton;

    private UISprite rotateBtnSprite;
    private UISprite infoBtnSprite;
    private UISprite placeBtnSprite;
    private UIButton rotateBtnUIButton;
    private UIButton infoBtnUIButton;
    private UIButton placeBtnUIButton;

    private UIButton upgradeBtnUIButton;
    private UISprite upgradeBtnSprite;

    /// <summary>
    /// One tween is shared by both dialogs, so only one dialog movement runs at a time.
    /// </summary>
    private Tweener moveTransfromTween;

    /// <summary>
    /// The caption's local position as found in Awake. Each ShowObjTappedDlg restores its x from
    /// here, because defence objects move the caption to x -97.
    /// </summary>
    private Vector3 objTappedCaptionPosition;

    public cIsoUIView()
    {
    }

    /// <summary>
    /// Fills every cached field; all public methods dereference these, so Awake must run before any
    /// of them.
    /// </summary>
    private void Awake()
    {
        isoUITransform = gState.world.isoUI.transform;

        isoUIDlgPrepurchase = Singleton<cHUD>.Instance.hudRefs.isoDlgPrePurchase.transform;
        rIsoDlgBtn buttonDlgRef = isoUIDlgPrepurchase.GetComponent<rIsoDlgBtn>();
        prepurchaseBtnBgs = buttonDlgRef.buttonBgs;
        prepurchaseCaption = buttonDlgRef.caption;

        buttonDlgRef.rotateLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_ROTATE");
        buttonDlgRef.cancelLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_CANCEL");
        buttonDlgRef.placeLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_PLACE");

        // -245 is the y that each Show method starts from and each Hide method ends at. Setting it
        // here makes the first show slide in from the same place.
        GenericHelper.SetLocalPositionY(isoUIDlgPrepurchase, -245);

        isoUIDlgObjTapped = Singleton<cHUD>.Instance.hudRefs.isoDlgObjTapped.transform;
        // The same local is reused for the second dialog's component; the prepurchase fields were
        // already copied out above.
        buttonDlgRef = isoUIDlgObjTapped.GetComponent<rIsoDlgBtn>();
        objTappedBtnBgs = buttonDlgRef.buttonBgs;
        objTappedCaption = buttonDlgRef.caption;
        // Captured before any show method moves the caption, so it keeps the prefab's position.
        objTappedCaptionPosition = objTappedCaption.transform.localPosition;

        buttonDlgRef.rotateLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_ROTATE");
        buttonDlgRef.infoLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_INFO");
        buttonDlgRef.storeLbl.text = Singleton<cLocale>.Instance.GetString("KEY_VAULT");
        buttonDlgRef.sellLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_SELL");
        buttonDlgRef.plantLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_PLANT");
        buttonDlgRef.upgradeLbl.text = Singleton<cLocale>.Instance.GetString("KEY_UPGRADE");

        GenericHelper.SetLocalPositionY(isoUIDlgObjTapped, -245);

        infoBtn = buttonDlgRef.infoBtn;
        plantBtn = buttonDlgRef.plantBtn;
        sellBtn = buttonDlgRef.sellBtn;
        upgradeBtn = buttonDlgRef.upgradeBtn;

        plantBtnSprite = buttonDlgRef.plantBtnSprite;
        plantBtnTweenScale = buttonDlgRef.plantBtnTweenScale;
        plantBtnUIButton = buttonDlgRef.plantBtnUIButton;

        storeBtnSprite = buttonDlgRef.storeBtnSprite;
        storeBtnUIButton = buttonDlgRef.storeBtnUIButton;

        sellBtnSprite = buttonDlgRef.sellBtnSprite;
        sellBtnUIButton = buttonDlgRef.sellBtnUIButton;

        rotateBtnSprite = buttonDlgRef.rotateBtnSprite;
        infoBtnSprite = buttonDlgRef.infoBtnSprite;
        placeBtnSprite = buttonDlgRef.placeBtnSprite;
        rotateBtnUIButton = buttonDlgRef.rotateBtnUIButton;
        infoBtnUIButton = buttonDlgRef.infoBtnUIButton;
        placeBtnUIButton = buttonDlgRef.placeBtnUIButton;

        upgradeBtnUIButton = buttonDlgRef.upgradeBtnUIButton;
        upgradeBtnSprite = buttonDlgRef.upgradeBtnSprite;
    }

    /// <summary>
    /// Kills a still-playing tween before starting a new one, so a show or hide cuts off the other
    /// dialog's movement at whatever point it had reached. The getter and setter read and write
    /// transform.localPosition on every tween step.
    /// </summary>
    private void LocalPositionTween(Transform transform, Vector3 pos, float time, Ease easeType)
    {
        if (moveTransfromTween != null && moveTransfromTween.IsPlaying())
        {
            moveTransfromTween.Kill();
        }
        moveTransfromTween = DOTween.To(() => transform.localPosition, x => transform.localPosition = x, pos, time).SetEase(easeType);
    }

    public void ShowPrepurchaseDialog(string caption)
    {
        // Snapping first makes every show slide the full distance from -245 to -120, even if a
        // hide tween left the dialog part way.
        GenericHelper.SetLocalPositionY(isoUIDlgPrepurchase, -245);

        LocalPositionTween(isoUIDlgPrepurchase, new Vector3(0, -120, 0), 0.5f, Ease.OutExpo);

        // Transparent white: each background starts invisible and is tweened to alpha 0.86 over
        // the same 0.5 seconds as the slide.
        Color colour = Color.white;
        colour.a = 0;
        for (int i = 0; i < prepurchaseBtnBgs.Count - 1; i++)
        {
            UISprite sprite = prepurchaseBtnBgs[i];
            sprite.color = colour;
            // sprite is declared inside the loop, so each lambda captures its own sprite and every
            // tween fades a different background.
            DOTween.ToAlpha(() => sprite.color, x => sprite.color = x, 0.86f, 0.5f);
        }
        prepurchaseCaption.text = caption;
    }

    /// <summary>
    /// Resets the buttons and caption position first, then sets up farm-plot and defence cases,
    /// slides the dialog in and fades the backgrounds. The farm and upgrade flags are applied last,
    /// so the disabled look set at the end is not undone by the resets at the start.
    /// </summary>
    public void ShowObjTappedDlg(string caption, mIsoObjectExt selectedObject)
    {
        infoBtn.SetActive(true);
        plantBtn.SetActive(false);

        ResetStoreButton();
        ResetSellButton();
        // Undoes a caption shift left over from an earlier defence selection.
        GenericHelper.SetLocalPositionX(this.objTappedCaption.transform, this.objTappedCaptionPosition.x);

        // Set only when cFarming.IsFarmPlotEmpty returns false for a farm plot; the store and sell
        // buttons are then disabled at the end.
        bool isFarmPlotEmpty = false;
        bool shouldDisableUpgrade = false;

        // Farm plots never offer sell. When IsFarmPlotEmpty returns true, the plant button appears
        // and its scale tween is started.
        if (selectedObject.ItemType == kServer.TYPE_FARM_PLOTS)
        {
            this.sellBtn.SetActive(false);
            if (Singleton<cFarming>.Instance.IsFarmPlotEmpty(selectedObject))
            {
                objTappedCaption.transform.localPosition = objTappedCaptionPosition;

                this.plantBtn.SetActive(true);
                this.plantBtnTweenScale.enabled = true;
            }
            else
            {
                isFarmPlotEmpty = true;
            }
        }
        if (selectedObject.ItemType == kServer.TYPE_DEFENSE)
        {
            // Defence objects shift the whole dialog to x 50 and the caption to x -97, and they
            // also get the floating level label.
            GenericHelper.SetLocalPositionX(isoUIDlgObjTapped, 50f);
            GenericHelper.SetLocalPositionX(this.objTappedCaption.transform, -97f);

            // At or above the maximum level the upgrade button stays visible but is disabled
            // further down; for example, level 5 of 5 disables it.
            if (selectedObject.CurrentUpgradeLevel >= selectedObject.MaxUpgradeLevel)
            {
                shouldDisableUpgrade = true;
            }

            this.upgradeBtn.SetActive(true);
            ShowDefenceUpgradeLevel(selectedObject);
        }
        else
        {
            this.upgradeBtn.SetActive(false);
        }

        // Hands the chosen object to the dialog's eIsoDlgTaps component.
        isoUIDlgObjTapped.GetComponent<eIsoDlgTaps>().selectedItem = selectedObject;

        GenericHelper.SetLocalPositionY(isoUIDlgObjTapped, -245);

        // Keeps the current x and z, so the defence x of 50 set above survives the slide.
        LocalPositionTween(isoUIDlgObjTapped, new Vector3(isoUIDlgObjTapped.transform.localPosition.x, -120, isoUIDlgObjTapped.transform.localPosition.z), 0.5f, Ease.OutExpo);

        Color colour = Color.white;
        colour.a = 0;
        for (int i = 0; i < objTappedBtnBgs.Count - 1; i++)
        {
            UISprite sprite = objTappedBtnBgs[i];
            // Only enabled backgrounds are reset and faded; disabled ones keep their colour.
            if (sprite.enabled)
            {
                sprite.color = colour;
                DOTween.ToAlpha(() => sprite.color, x => sprite.color = x, 0.86f, 0.5f);
            }
        }
        this.objTappedCaption.text = caption;

        // Runs after ResetStoreButton and ResetSellButton at the top, so these disables are what
        // the user sees.
        if (isFarmPlotEmpty)
        {
            DisableStoreButton();
            DisableSellButton();
        }

        // The upgrade state is decided on every call, so a button disabled for one object is
        // restored for the next.
        if (shouldDisableUpgrade)
        {
            DisableUpgradeButton();
        }
        else
        {
            ResetUpgradeButton();
        }
    }

    public void HideObjTappedDlg()
    {
        // When the dialog already sits at -245, nothing happens, so repeated hide calls do not
        // restart the tween.
        if (isoUIDlgObjTapped.localPosition.y != -245)
        {
            // Snapping to the fully shown y makes the 0.1-second exit always cover the same
            // distance.
            GenericHelper.SetLocalPositionY(isoUIDlgObjTapped, -120);

            LocalPositionTween(isoUIDlgObjTapped, new Vector3(isoUIDlgObjTapped.transform.localPosition.x, -245, isoUIDlgObjTapped.transform.localPosition.z), 0.1f, Ease.Linear);
            // Stops the plant button's scale tween together with the dialog.
            plantBtnTweenScale.enabled = false;
        }
    }

    public void HidePrepurchaseDlg()
    {
        if (isoUIDlgPrepurchase.localPosition.y != -245)
        {
            GenericHelper.SetLocalPositionY(isoUIDlgPrepurchase, -120);

            LocalPositionTween(isoUIDlgPrepurchase, new Vector3(0, -245, 0), 0.1f, Ease.Linear);
        }
    }

    /// <summary>
    /// Creates a bar at the item's pivot with the item's depths and queues it. Unless the animation
    /// is skipped, it fills up to two icon and value slots and passes them to
    /// eProgressBar.SetupAnimation. A farm plot with attributeBasedIcon false always skips the
    /// animation.
    /// </summary>
    public void StartProgressBar(mIsoUIItemData targetItem, string caption, string customIcon, string customValue, bool attributeBasedIcon = true, bool skipAnimation = false)
    {
        // When at least one bar is queued, the new bar is cloned from the oldest one instead of
        // loaded from resources.
        GameObject progressBar = allProgressBars.Count > 0 ? allProgressBars[0] : null;
        GameObject currentBar = null;
        if (progressBar == null)
        {
            currentBar = CreateGameObjectFromPrefab("IsoUIProgressBar");
        }
        else
        {
            currentBar = CreateGameObjectAsClone(progressBar);
        }
        eProgressBar bar = currentBar.GetComponent<eProgressBar>();

        currentBar.transform.localPosition = targetItem.uiPivot;
        // The background sits one below the bar, and the animation uses zDepth + 1, so the three
        // layers stack in order above the item.
        bar.barWidget.depth = targetItem.zDepth;
        bar.barBgWidget.depth = targetItem.zDepth - 1;

        bar.caption.text = caption;

        // Appended after setup, so a later StopProgressBar call reaches this bar only once all
        // older bars are stopped.
        allProgressBars.Add(currentBar);

        int i = 0;
        // Two slots, filled in order by index i. An unused second slot stays an empty string when
        // only one value is found.
        string[] iconKeys = { string.Empty, string.Empty };
        string[] iconValues = { string.Empty, string.Empty };

        if (targetItem.itemType == kServer.TYPE_FARM_PLOTS && !attributeBasedIcon)
        {
            skipAnimation = true;
        }

        if (!skipAnimation)
        {
            if (attributeBasedIcon)
            {
                // Attack and defense are checked first without the i < 2 guard; together they can
                // fill at most the two slots.
                if (targetItem.attack > 0)
                {
                    iconKeys[i] = "jump_attack";
                    // Multiplied by the owned count when more than one is owned: attack 5 with 3
                    // owned shows "15", and with 1 owned it shows "5".
                    iconValues[i] = (targetItem.ownedCount > 1) ? (targetItem.attack * targetItem.ownedCount).ToString() : targetItem.attack.ToString();
                    i++;
                }

                if (targetItem.defense > 0)
                {
                    // Three listed item types use the jump_defense key; every other type uses
                    // jump_base_defense.
                    if (targetItem.itemType == 20 || targetItem.itemType == 7 || targetItem.itemType == 6)
                    {
                        iconKeys[i] = "jump_defense";
                    }
                    else
                    {
                        iconKeys[i] = "jump_base_defense";
                    }
                    iconValues[i] = (targetItem.ownedCount > 1) ? (targetItem.defense * targetItem.ownedCount).ToString() : targetItem.defense.ToString();
                    i++;
                }

                // Each later stat only takes a slot that is still free. With defense 4, energy 2
                // and income 10, the slots hold defense and energy, and income is dropped.
                if (targetItem.army > 0 && i < 2)
                {
                    iconKeys[i] = "jump_army";
                    iconValues[i] = targetItem.army.ToString();
                    i++;
                }

                if (targetItem.energy > 0 && i < 2)
                {
                    iconKeys[i] = "jump_energy";
                    iconValues[i] = targetItem.energy.ToString();
                    i++;
                }

                if (targetItem.stamina > 0 && i < 2)
                {
                    iconKeys[i] = "jump_stamina";
                    iconValues[i] = targetItem.stamina.ToString();
                    i++;
                }

                if (targetItem.reputation > 0 && i < 2)
                {
                    iconKeys[i] = "jump_rep";
                    iconValues[i] = targetItem.reputation.ToString();
                    i++;
                }

                if (targetItem.income > 0 && i < 2)
                {
                    iconKeys[i] = "jump_coins";
                    iconValues[i] = targetItem.income.ToString();
                    i++;
                }

                if (targetItem.experience > 0 && i < 2)
                {
                    iconKeys[i] = "jump_xp";
                    iconValues[i] = targetItem.experience.ToString();
                    i++;
                }
            }
            else
            {
                // With attribute icons off, the caller's single icon and value fill slot 0 and
                // slot 1 stays empty.
                iconKeys[i] = customIcon;
                iconValues[i] = customValue;
                i++;
            }

            // When no stat is above zero, i stays 0 and no animation is set up.
            if (i > 0)
            {
                bar.SetupAnimation(i, targetItem.uiCenter, targetItem.zDepth + 1, iconKeys[0], iconValues[0], iconKeys[1], iconValues[1]);
            }
        }
    }

    /// <summary>
    /// Marks the oldest queued bar readyForDestroy and removes it from the queue; it does not
    /// destroy the object here. Nothing happens when the queue is empty.
    /// </summary>
    public void StopProgressBar(int coinsEarned = 0, bool cancelAnimation = false)
    {
        if (allProgressBars.Count > 0)
        {
            GameObject progressBar = allProgressBars[0];
            allProgressBars.RemoveAt(0);

            eProgressBar bar = progressBar.GetComponent<eProgressBar>();
            // Only a positive amount overrides the coin value shown; the default of 0 leaves it as
            // it was.
            if (coinsEarned > 0)
            {
                bar.CoinsValueOverride(coinsEarned.ToString());
            }

            if (cancelAnimation == true)
            {
                bar.CancelAnimation();
            }

            bar.readyForDestroy = true;
        }
    }

    /// <summary>
    /// Ends only because each StopProgressBar call removes one element; every bar is stopped with
    /// its animation cancelled.
    /// </summary>
    public void DestroyAllProgressBars()
    {
        while (allProgressBars.Count > 0)
        {
            StopProgressBar(0, true);
        }
    }

    /// <summary>
    /// Loads a new TimeBar for the item, starts it from the matching maturity time and start stamp,
    /// places it at the item's pivot and remembers it in lastIncomeBar.
    /// </summary>
    public void ShowIncomeTimer(mIsoUIItemData targetItem)
    {
        GameObject currentBar = CreateGameObjectFromPrefab("TimeBar");

        int maturityTime = 0; //Seconds
        int startTime = 0;

        // Crops use the market item's maturity time with the object's CropTimeStamp; other items
        // use their own maturityTime and startTime.
        if (targetItem.cropMarketItem != null)
        {
            maturityTime = targetItem.cropMarketItem.maturityTime;
            startTime = targetItem.isoObject.CropTimeStamp;
        }
        else
        {
            maturityTime = targetItem.maturityTime;
            startTime = targetItem.startTime;
        }

        eIncomeBar bar = currentBar.GetComponent<eIncomeBar>();
        bar.Initialize(maturityTime, startTime, true);

        currentBar.transform.localPosition = targetItem.uiPivot;
        bar.barWidget.depth = targetItem.zDepth;
        bar.barBgWidget.depth = targetItem.zDepth - 1;
        // The icon and label share zDepth + 1, one layer above the bar, which itself sits above
        // its background at zDepth - 1.
        bar.barIconWidget.depth = targetItem.zDepth + 1;
        bar.barLblWidget.depth = bar.barIconWidget.depth;

        lastIncomeBar = currentBar;
        currentBar.SetActive(true);
    }

    public void HideIncomeTimer()
    {
        if (lastIncomeBar != null)
        {
            // Only the remembered bar is destroyed; clearing the field keeps later calls from
            // acting on a destroyed object.
            DestroyObject(lastIncomeBar);
            lastIncomeBar = null;
        }
    }

    public void SetIncomeTimerVisibility(bool visibility)
    {
        if (lastIncomeBar != null)
        {
            lastIncomeBar.SetActive(visibility);
        }
    }

    /// <summary>
    /// Only for defence objects: each call instantiates a new label at the pivot of a freshly built
    /// mIsoUIItemData. The text is the KEY_LEVEL string, a space and the current level, with " ("
    /// plus the KEY_MAX string plus ")" added once the level reaches the maximum.
    /// </summary>
    public void ShowDefenceUpgradeLevel(mIsoObjectExt selectedObject)
    {
        if (selectedObject.ItemType == kServer.TYPE_DEFENSE)
        {
            this.defenceUpgradeLevel = CreateGameObjectFromPrefab("DefenceUpgradeLevel");
            this.defenceUpgradeLevel.transform.localPosition = new mIsoUIItemData(selectedObject).uiPivot;

            rDefenceUpgradeLevel bar = this.defenceUpgradeLevel.GetComponent<rDefenceUpgradeLevel>();
            if (selectedObject.CurrentUpgradeLevel < selectedObject.MaxUpgradeLevel)
            {
                bar.level.text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL") + " " + selectedObject.CurrentUpgradeLevel;
            }
            else
            {
                bar.level.text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL") + " " + selectedObject.CurrentUpgradeLevel + " (" + Singleton<cLocale>.Instance.GetString("KEY_MAX") + ")";
            }
        }
    }

    public void HideDefenceUpgradeLevel()
    {
        if (this.defenceUpgradeLevel != null)
        {
            DestroyObject(this.defenceUpgradeLevel);
            this.defenceUpgradeLevel = null;
        }
    }

    /// <summary>
    /// Places a prefab so that it appears on screen over a world position. The point is taken to
    /// iso-camera viewport coordinates, back to world coordinates through the UI camera, then into
    /// isoUI local space. For example, a point at the centre of the iso view maps to the centre of
    /// the UI view.
    /// </summary>
    public GameObject AddPrefabToIsoUI(string prefabName, Vector3 position)
    {
        GameObject newObject = CreateGameObjectFromPrefab(prefabName);

        //Get desired world point of particle system so that it is same on screen wherever the camera is placed
        Vector3 point = gState.world.isoCamera.ScreenCamera.WorldToViewportPoint(position);

        Vector3 desiredPosition = gState.world.uiCamera.GetComponent<Camera>().ViewportToWorldPoint(point);

        Vector3 finalPosition = gState.world.isoUI.transform.InverseTransformPoint(desiredPosition);

        // Flattens depth so the object lies on the UI plane.
        finalPosition.z = 0;
        newObject.transform.localPosition = finalPosition;

        return newObject;
    }

    /// <summary>
    /// Loads the named prefab from a Resources folder and parents it under the iso UI.
    /// </summary>
    private GameObject CreateGameObjectFromPrefab(string prefabName)
    {
        GameObject newObject = Instantiate(Resources.Load(prefabName)) as GameObject;
        AddToParent(newObject);

        return newObject;
    }

    private GameObject CreateGameObjectAsClone(GameObject originalObject)
    {
        GameObject newObject = Instantiate(originalObject) as GameObject;
        AddToParent(newObject);

        return newObject;
    }

    /// <summary>
    /// Setting transform.parent keeps the world position, so local position and scale are reset to
    /// the parent's origin and unit scale. Callers then set their own local position.
    /// </summary>
    private void AddToParent(GameObject go)
    {
        go.transform.parent = this.isoUITransform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The bar is not tracked here: it fills over the given seconds and then destroys itself.
    /// </summary>
    public void ShowGeneralProgressBar(mIsoUIItemData targetItem, float time, string caption)
    {
        GameObject currentBar = CreateGameObjectFromPrefab("IsoUIGeneralProgressBar");

        currentBar.transform.localPosition = targetItem.uiPivot;

        eGeneralProgressBar bar = currentBar.GetComponent<eGeneralProgressBar>();
        bar.Initialize(time, caption, targetItem.isoObject);
        bar.barWidget.depth = targetItem.zDepth;
        bar.barBgWidget.depth = targetItem.zDepth - 1;
    }

    /// <summary>
    /// Disable methods turn the UIButton off and paint its sprite with the button's disabled
    /// colour. Reset methods restore the default colour and turn it back on.
    /// </summary>
    public void DisablePlantButton()
    {
        this.plantBtnUIButton.enabled = false;
        this.plantBtnSprite.color = this.plantBtnUIButton.disabledColor;
        this.plantBtnTweenScale.enabled = false;
    }

    /// <summary>
    /// Unlike the store and sell resets, this always resets, and it also restarts the plant scale
    /// tween.
    /// </summary>
    public void ResetPlantButton()
    {
        this.plantBtnUIButton.ResetDefaultColor();
        this.plantBtnUIButton.enabled = true;
        this.plantBtnTweenScale.enabled = true;
    }

    public void DisableStoreButton()
    {
        this.storeBtnUIButton.enabled = false;
        this.storeBtnSprite.color = this.storeBtnUIButton.disabledColor;
    }

    /// <summary>
    /// Guarded, so an already enabled button keeps its current colour.
    /// </summary>
    public void ResetStoreButton()
    {
        if (!this.storeBtnUIButton.enabled)
        {
            this.storeBtnUIButton.ResetDefaultColor();
            this.storeBtnUIButton.enabled = true;
        }
    }

    public void DisableSellButton()
    {
        this.sellBtnUIButton.enabled = false;
        this.sellBtnSprite.color = this.sellBtnUIButton.disabledColor;
    }

    public void ResetSellButton()
    {
        if (!this.sellBtnUIButton.enabled)
        {
            this.sellBtnUIButton.ResetDefaultColor();
            this.sellBtnUIButton.enabled = true;
        }
    }

    public void DisableRotateButton()
    {
        this.rotateBtnUIButton.enabled = false;
        this.rotateBtnSprite.color = this.rotateBtnUIButton.disabledColor;
    }

    public void ResetRotateButton()
    {
        this.rotateBtnUIButton.ResetDefaultColor();
        this.rotateBtnUIButton.enabled = true;
    }

    public void DisableInfoButton()
    {
        this.infoBtnUIButton.enabled = false;
        this.infoBtnSprite.color = this.infoBtnUIButton.disabledColor;
    }

    public void ResetInfoButton()
    {
        this.infoBtnUIButton.ResetDefaultColor();
        this.infoBtnUIButton.enabled = true;
    }

    /// <summary>
    /// Guarded, so repeated disables leave the sprite alone once it is already disabled.
    /// </summary>
    public void DisablePlaceButton()
    {
        if (this.placeBtnUIButton.enabled)
        {
            this.placeBtnUIButton.enabled = false;
            this.placeBtnSprite.color = this.placeBtnUIButton.disabledColor;
        }
    }

    public void ResetPlaceButton()
    {
        if (!this.placeBtnUIButton.enabled)
        {
            this.placeBtnUIButton.ResetDefaultColor();
            this.placeBtnUIButton.enabled = true;
        }
    }

    /// <summary>
    /// The second check repaints the sprite even when the button was already disabled, in case its
    /// colour was changed after the first disable.
    /// </summary>
    public void DisableUpgradeButton()
    {
        if (this.upgradeBtnUIButton.enabled)
        {
            this.upgradeBtnSprite.color = this.upgradeBtnUIButton.disabledColor;
            this.upgradeBtnUIButton.enabled = false;
        }

        if (this.upgradeBtnSprite.color != this.upgradeBtnUIButton.disabledColor)
        {
            this.upgradeBtnSprite.color = this.upgradeBtnUIButton.disabledColor;
        }
    }

    /// <summary>
    /// Uses the button's defaultColor directly instead of ResetDefaultColor, and changes nothing
    /// when the button is already enabled.
    /// </summary>
    public void ResetUpgradeButton()
    {
        if (!this.upgradeBtnUIButton.enabled)
        {
            this.upgradeBtnSprite.color = this.upgradeBtnUIButton.defaultColor;
            this.upgradeBtnUIButton.enabled = true;
        }
    }
}
