/*
 * Builds and runs the dialog for planting seeds bought from the crop market. OpenPlantDialog
 * creates the prefab under the HUD camera, pushes it on the view stack, fills in the labels,
 * resizes the crop image and sets up the slider from how many plots can be planted. Each slider
 * change reaches UpdateNumberOfPlots through ePlantSlider. That method turns the slider value into
 * a plot count and a cost and hands the count to the dialog's ePlantTapped. ClosePlantDialog
 * destroys what OpenPlantDialog created. The fields hold the state of a single open dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class cPlantView : Singleton<cPlantView>
{
    rPlantDlg refs;
    ePlantTapped plantEvent;

    /// <summary>
    /// Upper bound on the plots this dialog can plant: the smaller of the empty farm plots and the
    /// seeds left in stock.
    /// </summary>
    int emptyPlotsCount;
    /// <summary>
    /// Slider value covered by one plot. UpdateNumberOfPlots divides by it to turn the slider
    /// position into a count.
    /// </summary>
    float sliderIncrement;
    mCropMarketItem itemData;

    private const string DLG_PREFAB = "PlantDlg";
    GameObject dlg;

    List<GameObject> instantiatedObjects;

    /// <summary>
    /// Holds the cost label's prefab color, so the label can be restored after it was tinted for
    /// lack of gold.
    /// </summary>
    private Color costOriginalColor = Color.black;

    #region Open Plant Dialog

    public void OpenPlantDialog(mCropMarketItem itemData)
    {
        this.itemData = itemData;
        instantiatedObjects = new List<GameObject>();

        // The created dialog is also recorded in instantiatedObjects, so ClosePlantDialog can
        // destroy it.
        dlg = CreateGameObjectFromPrefab(DLG_PREFAB, Singleton<cHUD>.Instance.hudRefs.camera.transform);
        Singleton<cViewStack>.Instance.PushView(dlg, Singleton<cCropMarket>.Instance.PlantCanceled, ViewScreen.Dialog);

        // AddToParent centred the dialog, and this lifts it 30 units up inside the camera's space.
        Vector3 pos = dlg.transform.localPosition;
        pos.y += 30f;
        dlg.transform.localPosition = pos;

        refs = dlg.GetComponent<rPlantDlg>();
        plantEvent = dlg.GetComponent<ePlantTapped>();

        Singleton<cHUD>.Instance.DisableHud();
        Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);

        // The crop widget's size is read before its texture is replaced. GetImageScale compares
        // this box with the size read afterwards.
        int imageWidth = refs.imgCrop.width;
        int imageHeight = refs.imgCrop.height;
        float scale = 0;

        // Captured before the gold check below can tint the label.
        costOriginalColor = refs.lblCostValue.color;

        mIsoObjectExt catalogItem = itemData.catalogItem;
        refs.lblCropName.text = itemData.cropName;
        refs.lblInstructions.text = Singleton<cLocale>.Instance.GetString("KEY_PLANT_INSTRUCTIONS");
		
		refs.lblPlantBtn.text = Singleton<cLocale>.Instance.GetString("KEY_ISO_PLANT");
        refs.imgCrop.mainTexture = Singleton<cCatalog>.Instance.GetCropUIImage(catalogItem);

        // scale is still 0 here, so this branch always runs.
        if (scale == 0)
        {
            scale = GetImageScale(imageWidth, imageHeight, refs.imgCrop.width, refs.imgCrop.height);
        }

        Dictionary<string, string> replaceMap = new Dictionary<string, string>();
        replaceMap.Add("FMT_QUANTITY", itemData.remainingCount.ToString());
		refs.seedsInStock.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_SEEDS_IN_STOCK", replaceMap);
		// Multiplies rather than assigns, so any scale the prefab already gave the image is kept.
		refs.imgCrop.transform.localScale *= scale;

        // For example, 7 empty plots and 3 seeds left gives 3 slider steps.
        emptyPlotsCount = Mathf.Min(Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count, itemData.remainingCount);
        refs.slider.numberOfSteps = emptyPlotsCount;

        // With a single step there is nothing to choose: the slider is pinned at its end and the
        // thumb's collider is turned off so it cannot be dragged.
        if (emptyPlotsCount == 1)
        {
            sliderIncrement = 1;
            refs.thumbCollider.enabled = false;
            refs.slider.value = 1;
        }
        else
        {
            // Spreads the steps evenly over 0..1. For 5 steps the increment is 0.25, giving
            // positions 0, 0.25, 0.5, 0.75 and 1.
            sliderIncrement = 1f / (emptyPlotsCount - 1);
        }

        // Compares gold with the price of one seed. UpdateNumberOfPlots repeats the check with the
        // full cost once the slider moves.
        if (Singleton<cData>.Instance.PlayerData.Gold < GenericHelper.IntValue(itemData.costValue))
        {
            GenericHelper.SetLessCurrencyTextColor(refs.lblCostValue);
        }

        // In this code count is written only by UpdateNumberOfPlots.
        plantEvent.itemData = itemData;
    }

    #endregion

    #region Update Number of plots

    public void UpdateNumberOfPlots()
    {
        // Trace with 5 steps and increment 0.25: value 0.5 gives 0.5/0.25 = 2, then ceil 2 + 1 = 3
        // plots; value 0 gives 1 plot; value 1 gives 5. The Min caps the count when rounding
        // pushes the ceiling up, and also the single-step case (value 1 / increment 1 + 1 = 2,
        // capped to 1).
        int numberOfPlots = Mathf.Min(emptyPlotsCount, Mathf.CeilToInt(refs.slider.value / sliderIncrement) + 1);
        int cost = itemData.coins * numberOfPlots;

        refs.lblCostValue.text = cost.ToString();
        refs.lblPlotsRemaining.text = numberOfPlots.ToString() + "/" + emptyPlotsCount.ToString();       

        // Tints the label when the player cannot afford the selected count, and restores the saved
        // color otherwise, so moving back to an affordable count clears the warning.
        if (Singleton<cData>.Instance.PlayerData.Gold < cost)
        {
            GenericHelper.SetLessCurrencyTextColor(refs.lblCostValue);
        }
        else
        {
            refs.lblCostValue.color = costOriginalColor;
        }

        plantEvent.count = numberOfPlots;

        // Turns off the iso object action buttons each time the slider moves.
        Singleton<cIsoUIView>.Instance.DisablePlantButton();
        Singleton<cIsoUIView>.Instance.DisableSellButton();
        Singleton<cIsoUIView>.Instance.DisableStoreButton();
        Singleton<cIsoUIView>.Instance.DisableRotateButton();
        Singleton<cIsoUIView>.Instance.DisableInfoButton();
    }

    #endregion
    
    #region helper Methods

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

    public void ClosePlantDialog()
    {
        // instantiatedObjects is null before the first open and after a close, so a repeated close
        // returns here without touching the HUD or the view stack.
        if (instantiatedObjects == null)
        {
            return;
        }

        Singleton<cHUD>.Instance.EnableHud();
        // The menu blocker is switched off a frame later rather than now.
        Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();

        for (int i = 0; i < instantiatedObjects.Count; i++)
        {
            DestroyObject(instantiatedObjects[i]);
        }

        Singleton<cViewStack>.Instance.PopView(dlg);

        // Clearing the list marks the dialog as closed for the guard above.
        instantiatedObjects = null;
        refs = null;

        GenericHelper.FreeMemory();
    }

    /// <summary>
    /// Returns the factor that fits the image inside the box without ever enlarging it. Example:
    /// box 100x100 and image 200x150 give width ratio 2 and height ratio 1.5, so the result is 1/2
    /// = 0.5. An image of 80x60 keeps 1.
    /// </summary>
    float GetImageScale(float boxWidth, float boxHeight, int imageWidth, int imageHeight)
    {
        float imageScale = 1f;

        float widthScale = (float)imageWidth / boxWidth;
        float heightScale = (float)imageHeight / boxHeight;

        // Only an image larger than the box in some dimension is shrunk, and the larger ratio
        // decides so that both sides fit.
        if (widthScale > 1 || heightScale > 1)
        {
            if (widthScale > heightScale)
            {
                imageScale = 1 / widthScale;
            }
            else
            {
                imageScale = 1 / heightScale;
            }
        }

        return imageScale;
    }

    #endregion
}
