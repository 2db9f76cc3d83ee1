/*
 * Shows the dialog for a wilted crop, with clean, revive and buy-potions actions routed here from
 * eReviveTaps. ShowReviveDialog remembers the plot, creates the prefab and fills in the crop name
 * and the owned potion count. Close pops the view and hides the listed labels and sprites at once.
 * It then destroys the created objects one frame later through a coroutine; refs stays set until
 * that happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cReviveView : Singleton<cReviveView>
{
    public const string PREFAB_REVIVE_DLG = "ReviveDlg";
    private rReviveDlg refs;

    public mIsoObjectExt selectedItem;
    public bool isCoroutineCanceled;
    private GameObject infoDlg;
    /// <summary>
    /// Created once with the field and added to on each show; CloseExecute destroys the objects
    /// recorded in it.
    /// </summary>
    private List<GameObject> instantiatedObjects = new List<GameObject>();

    #region Show revive Dialog

    public void ShowReviveDialog(mIsoObjectExt item)
    {
        // Kept for CleanTapped and ReviveTapped, which run after the dialog is shown.
        selectedItem = item;

        infoDlg = CreateGameObjectFromPrefab(PREFAB_REVIVE_DLG, Singleton<cHUD>.Instance.hudRefs.camera.transform);
        Singleton<cViewStack>.Instance.PushView(infoDlg, Close, ViewScreen.Dialog);

        refs = infoDlg.GetComponent<rReviveDlg>();
        refs.potionValue.text = "x" + Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount.ToString();

        // Looks up the crop's catalog entry by its ID turned into a string key, in order to build
        // the localized name for the title.
        mIsoObjectExt crop = Singleton<cData>.Instance.GameData.CropItems[item.CropItemID.ToString()] as mIsoObjectExt;
        string cropName = Singleton<cLocale>.Instance.GetLocalizedDynamicString(crop.MultiLingualItemName, crop.ItemName);

        refs.titleLbl.text = cropName + " " + Singleton<cLocale>.Instance.GetString("KEY_HAS_WILTED");

        refs.cleanLbl.text = Singleton<cLocale>.Instance.GetString("KEY_CLEAN");
        refs.reviveLbl.text = Singleton<cLocale>.Instance.GetString("KEY_REVIVE");
        refs.buyLbl.text = Singleton<cLocale>.Instance.GetString("KEY_BUY_POTIONS");
        refs.instructionsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_REVIVE_GUIDE");
    }
    #endregion

    public void BuyPotionsTapped()
    {
        // Each action closes the dialog before starting its follow-up. Because of the coroutine,
        // destruction still happens a frame later.
        Close();
        Singleton<cMarket>.Instance.Open(cMarket.MarketType.expansionMarket);
    }

    public void CleanTapped()
    {
        Close();
        Singleton<cFarming>.Instance.CleanCrop(selectedItem);
    }

    public void ReviveTapped()
    {
        // With no potions owned the dialog stays open: the instructions change to an
        // out-of-potions message and the animation moves from the revive button to the buy button.
        if (Singleton<cData>.Instance.GameData.ReGrowthBoostObject.OwnedCount == 0)
        {
            refs.instructionsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_OUT_OF_POTIONS");
            refs.buyTween.enabled = true;
            refs.reviveTween.enabled = false;
        }
        else
        {
            Close();
            Singleton<cFarming>.Instance.ReviveCrop(selectedItem);
        }
    }

    GameObject CreateGameObjectFromPrefab(string prefabName, Transform parentContainer)
    {
        GameObject go = Instantiate(Resources.Load(prefabName)) as GameObject;
        AddToParent(go, parentContainer);
        instantiatedObjects.Add(go);
        return go;
    }

    void AddToParent(GameObject go, Transform parentContainer)
    {
        go.transform.parent = parentContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    public void Close()
    {
        // refs is set only while a dialog is shown, so a second Close before a new show does
        // nothing.
        if (refs == null)
        {
            return;
        }

        Singleton<cViewStack>.Instance.PopView(infoDlg);

        // Hiding the renderers makes the dialog vanish at once, while the objects themselves are
        // destroyed on the next frame.
        foreach (UILabel label in refs.renderLabels)
        {
            label.enabled = false;
        }

        foreach (UISprite sprite in refs.renderSprites)
        {
            sprite.enabled = false;
        }        

        StartCoroutine(CloseNextFrameCoroutine());
    }

    /// <summary>
    /// Yielding null waits one frame before CloseExecute runs.
    /// </summary>
    IEnumerator CloseNextFrameCoroutine()
    {
        yield return null;
        CloseExecute();
    }

    /// <summary>
    /// Public, so it can also be called directly to destroy the dialog without waiting a frame.
    /// </summary>
    public void CloseExecute()
    {
        foreach (GameObject go in instantiatedObjects)
        {
            Destroy(go);
        }

        refs = null;
        selectedItem = null;

        GenericHelper.FreeMemory();
    }
}
