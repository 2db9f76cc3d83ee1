/*
 * Builds the level-up dialog from a prefab under the HUD camera, fills its labels, and lays out
 * unlocked-item icons in a row inside a scroll view. It starts an endlessly looping glow rotation
 * and tears the dialog down on Close. Every object made by the two create helpers is recorded so
 * that Close can destroy it. The dialog is pushed on the view stack with cLevelUp.Close as its
 * close action. The blocker starts hidden until EnableBlocker turns it on.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class cLevelUpView : Singleton<cLevelUpView>
{
    private const string PREFAB_LEVEL_UP = "LevelUp";
    private const string PREFAB_UNLOCKED_ITEM = "UnlockedItem";

    public rLevelUp levelUpRefs;
    /// <summary>
    /// Every GameObject created for the dialog; Close destroys each one.
    /// </summary>
    private List<GameObject> instantiatedObjects = new List<GameObject>();
    /// <summary>
    /// The first unlocked-item object is made from the prefab, and later ones are cloned from it.
    /// Its icon size is read as the reference size for scaling.
    /// </summary>
    private GameObject firstUnlockedItemContainer;
    private mLevelUpViewData viewData;
    private GameObject levelUpDialog;

    public void Open(mLevelUpViewData viewData)
    {
		Singleton<cAudioUtilities>.Instance.PlaySfxUserLevelUp();
        this.viewData = viewData;
        levelUpDialog = CreateGameObjectFromPrefab(PREFAB_LEVEL_UP, Singleton<cHUD>.Instance.hudRefs.camera.transform);

        // Closing through the view stack goes through cLevelUp.Close, which delays the close by
        // frames.
        Singleton<cViewStack>.Instance.PushView(levelUpDialog, Singleton<cLevelUp>.Instance.Close, ViewScreen.Dialog);

        levelUpRefs = levelUpDialog.GetComponent<rLevelUp>();
        // The dialog is raised 30 units and the blocker lowered 30 units, so the blocker's offset
        // cancels the dialog's.
        levelUpDialog.transform.SetLocalPositionY(30f);
        levelUpRefs.blocker.transform.SetLocalPositionY(-30f);
        // Hidden here; EnableBlocker, called from eScaleComplete, shows it.
        NGUITools.SetActive(levelUpRefs.blocker, false);

        UpdateLocalisedImages();
        UpdateLocalisedLabels();

        if (viewData.unlockedItems.Count > 0)
        {
            LoadUnlockedItemsScroll();
        }
        else
        {
            ResizeForNoUnlockedItems();
        }

        Sequence rotate = DOTween.Sequence();
        // Adds -360 degrees about Z over 25 seconds at constant speed, relative to the current
        // rotation; SetLoops(-1) repeats it without end.
        rotate.Append(levelUpRefs.bgGlowTransform.DORotate(new Vector3(0, 0, -360), 25f, RotateMode.LocalAxisAdd).
            SetEase(Ease.Linear));
        rotate.SetLoops(-1);
        rotate.Play();

        if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            // In tutorial mode the loader is hidden and the tutorial is told the dialog is open.
            Singleton<SNSLoader>.Instance.Hide();
            Singleton<cTutorialNew>.Instance.LevelUpDialogOpened();
        }
    }

    private void UpdateLocalisedImages()
    {
        Singleton<cLocale>.Instance.SetLocalTexture("KEY_IMG_LEVELUP_TITLE", levelUpRefs.title, true);
    }

    private void UpdateLocalisedLabels()
    {
        levelUpRefs.lblLevelCount.text = viewData.playerLevel.ToString();
        levelUpRefs.lblGemCount.text = "+" + viewData.gemsCount.ToString();
        Dictionary<string, string> itemsDictionary;
        // The skill-point count fills the FMT_SKILL_POINTS placeholder of the localized string.
        itemsDictionary = new Dictionary<string, string>() {{"FMT_SKILL_POINTS", viewData.skillPointsCount.ToString()}};
        levelUpRefs.lblGained.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_GAINED_SKILL_POINTS", itemsDictionary);

        itemsDictionary = new Dictionary<string, string>() {{"FMT_ITEM_COUNT", viewData.unlockedItems.Count.ToString()}};
        levelUpRefs.lblUnlocked.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_NEW_ITEMS_UNLOCKED", itemsDictionary);
        levelUpRefs.lblCongrats.text = Singleton<cLocale>.Instance.GetString("KEY_CONGRATS_LEVEL_UP");
        levelUpRefs.lblCongrats2.text = Singleton<cLocale>.Instance.GetString("KEY_CONGRATS_LEVEL_UP2");
        levelUpRefs.lblGems.text = Singleton<cLocale>.Instance.GetString("KEY_GEMS");
        levelUpRefs.lblEnergy.text = Singleton<cLocale>.Instance.GetString("KEY_ENERGY_REFILLED");
        levelUpRefs.lblStamina.text = Singleton<cLocale>.Instance.GetString("KEY_STAMINA_REFILLED");
        levelUpRefs.lblSpend.text = Singleton<cLocale>.Instance.GetString("KEY_SPEND");
        levelUpRefs.lblAdvice.text = Singleton<cLocale>.Instance.GetString("KEY_SKILL_POINTS_ADVICE");
    }

    private void LoadUnlockedItemsScroll()
    {
        // moveX grows by 130 per item, so item i sits 130 * i right of where AddToParent placed
        // it; the third item is at +260.
        float moveX = 0;
        int refWidth = 0;
        int refHeight = 0;
        foreach (mIsoObjectExt item in viewData.unlockedItems)
        {
            GameObject unlockedItem;
            if (firstUnlockedItemContainer == null)
            {
                firstUnlockedItemContainer = CreateGameObjectFromPrefab(PREFAB_UNLOCKED_ITEM, levelUpRefs.unlockedItemsScroll.transform);
                unlockedItem = firstUnlockedItemContainer;
                rUnlockedItem unlockedItemObj = unlockedItem.GetComponent<rUnlockedItem>();
                // The reference size is read from the prefab's icon before any texture is
                // assigned.
                refWidth = unlockedItemObj.itemIcon.width;
                refHeight = unlockedItemObj.itemIcon.height;
            }
            else
            {
                unlockedItem = CreateGameObjectAsClone(firstUnlockedItemContainer, levelUpRefs.unlockedItemsScroll.transform);
            }

            rUnlockedItem unlockedItemContainer = unlockedItem.GetComponent<rUnlockedItem>();
            unlockedItemContainer.itemIcon.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(item, unlockedItemContainer.itemIcon);
            unlockedItemContainer.itemIcon.MakePixelPerfect();
            // The icon is set pixel-perfect for its texture and then scaled by the factor
            // GenericHelper.GetImageScale derives from the reference and current icon sizes.
            unlockedItemContainer.itemIcon.transform.localScale *= GenericHelper.GetImageScale(refWidth, refHeight, unlockedItemContainer.itemIcon.width, unlockedItemContainer.itemIcon.height, true);
            Vector3 iconPos = unlockedItem.transform.localPosition;
            Vector3 newIconPos = new Vector3(iconPos.x + moveX, iconPos.y, iconPos.z);
            unlockedItem.transform.localPosition = newIconPos;
            moveX += 130;
            unlockedItemContainer.itemName.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(item.MultiLingualItemName, item.ItemName);
        }

        // items stick to the left if count is > 4, else they are center-aligned
        if (viewData.unlockedItems.Count > 4)
        {
            levelUpRefs.unlockedItemsScroll.contentPivot = UIWidget.Pivot.Left;
        }
        else
        {
            levelUpRefs.unlockedItemsScroll.contentPivot = UIWidget.Pivot.Center;
            // With four or fewer items, the row is centered and the drag area is deactivated.
            NGUITools.SetActive(levelUpRefs.dragScrollArea, false);
        }
        // Re-positions the scroll content after the pivot change.
        levelUpRefs.unlockedItemsScroll.ResetPosition();
    }

    private void ResizeForNoUnlockedItems()
    {
        // Fixed heights used when no unlocked items are listed; the divider and count are also
        // hidden.
        levelUpRefs.imgBackground.height = 292;
        levelUpRefs.paperBackground.height = 266;
        NGUITools.SetActive(levelUpRefs.dividerLine, false);
        NGUITools.SetActive(levelUpRefs.unlockedCount, false);
    }

    private GameObject CreateGameObjectFromPrefab(string prefabName, Transform parentContainer)
    {
        // Loads the prefab by name from Resources and instantiates it.
        GameObject newGameObject = Instantiate(Resources.Load(prefabName)) as GameObject;
        AddToParent(newGameObject, parentContainer);
        instantiatedObjects.Add(newGameObject);
        return newGameObject;
    }

    private GameObject CreateGameObjectAsClone(GameObject originalObject, Transform parentContainer)
    {
        GameObject newGameObject = Instantiate(originalObject) as GameObject;
        AddToParent(newGameObject, parentContainer);
        instantiatedObjects.Add(newGameObject);
        return newGameObject;
    }

    private void AddToParent(GameObject go, Transform parentContainer)
    {
        // Each object starts at its parent's origin at unit scale; LoadUnlockedItemsScroll offsets
        // items from that point.
        go.transform.parent = parentContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    public void EnableBlocker()
    {
        NGUITools.SetActive(levelUpRefs.blocker, true);
    }

    public void Close()
    {
        // Pops the view, destroys every created object, and drops the references.
        Singleton<cViewStack>.Instance.PopView(levelUpDialog);
        foreach (GameObject go in instantiatedObjects)
        {
            Destroy(go);
        }

        levelUpRefs = null;
        firstUnlockedItemContainer = null;
        viewData = null;
        GenericHelper.FreeMemory();
    }
}
