/*
 * Builds the crop market window with one tile per crop, and tears it all down when the market
 * closes. OpenMarket makes the window from a prefab, pushes it on the view stack with
 * cCropMarket.CloseMarket as its close handler, and lays the tiles out in two rows. The first tile
 * comes from the prefab and is kept as a template, and later tiles clone it. Every created object
 * is recorded in instantiatedObjects, which CloseMarket destroys and then nulls along with the
 * cached template and references.
 */
using UnityEngine;
using System.Collections.Generic;

public class cCropMarketView : Singleton<cCropMarketView>
{
    // constants
    const string MARKET_PREFAB = "CropMarket";
    const string CROP_PREFAB = "CropItem";

    // list of GameObject instances created
    List<GameObject> instantiatedObjects;

    // cached cropItemContainer to reuse the clone operation
    GameObject cropItemContainerCache;

    // declared script reference
    rCropMarketFrame marketFrameRefs;

    // market inner widget
    public GameObject marketWindow;

    #region Display Opened Market Methods

    /// <summary>
    /// Opens the market.
    /// </summary>
    public void OpenMarket(mCropMarketData viewData)
    {
        // Created first because every helper below adds to it; CloseMarket sets it back to null.
        instantiatedObjects = new List<GameObject> ();

        marketWindow = CreateGameObjectFromPrefab(MARKET_PREFAB, Singleton<cHUD>.Instance.hudRefs.camera.transform);

        Singleton<cViewStack>.Instance.PushView(marketWindow, Singleton<cCropMarket>.Instance.CloseMarket, ViewScreen.Dialog);

        Vector3 pos = marketWindow.transform.localPosition;
        pos.y += 30;
        marketWindow.transform.localPosition = pos;

        // set the references to the prefab script
        marketFrameRefs = marketWindow.GetComponent<rCropMarketFrame>();

        Singleton<cHUD>.Instance.DisableHud();
        Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);

        marketFrameRefs.marketTitle.text = Singleton<cLocale>.Instance.GetString("KEY_CROP_MARKET");

        GameObject cropItem = null;
        GameObject mainCropContainer = marketFrameRefs.scrollView;
        
        float nextXPos = 0;
        float nextYPos = 0;
        int cacheWidth = 0;
        int cacheHeight = 0;

        // initialize values
        float xPos = 272f;
        float yPos = -149f;
        float imageScale = 0f;
        Color cachedCostColor = Color.black;
        Color cachedRemainingColor = Color.black;
        Vector3 cachedImageScale = Vector3.one;
        
        int viewCount = 1;

        foreach (mCropMarketItem itemData in viewData.cropItems)
        {
            rCropMarketItem cropItemRefs=null;
            // Only the first tile is built from the prefab; its image size, label colors and image
            // scale are read here before any tile changes them, so later tiles can be reset to
            // these values.
            if (cropItemContainerCache == null)
            {
                cropItem = CreateGameObjectFromPrefab(CROP_PREFAB, mainCropContainer.transform);
                cropItemContainerCache = cropItem;
                cropItemRefs = cropItem.GetComponent<rCropMarketItem>();
                cacheWidth = cropItemRefs.imgCrop.width;
                cacheHeight = cropItemRefs.imgCrop.height;
                cachedCostColor = cropItemRefs.lblCostValue.color;
                cachedRemainingColor = cropItemRefs.lblRemaining.color;
                cachedImageScale = cropItemRefs.imgCrop.transform.localScale;
            }
            else
            {
                // A clone copies the first tile as it now stands, including its scaled image and
                // any recolored labels, which is why the scale and colors are applied again below.
                cropItem = CreateGameObjectAsClone(cropItemContainerCache, mainCropContainer.transform);
                cropItemRefs = cropItem.GetComponent<rCropMarketItem>();
            }

            // viewCount starts at 1 and is raised before the test, so tiles alternate between the
            // top row (even) and the row 149 below (odd). Each new top-row tile moves one column,
            // 272 to the right. Example: tiles 1 to 4 land at (0,0), (0,-149), (272,0) and
            // (272,-149).
            viewCount++;
            if (viewCount%2==0) // the first item is counted
            {
                nextYPos = 0;
                if (viewCount != 2) // the first item does not need adjusting
                {
                    nextXPos += xPos;
                }
            }
            else
            {
                nextYPos = yPos;
            }
            cropItem.transform.localPosition = new Vector3(nextXPos, nextYPos, 0);

            mIsoObjectExt catalogItem = itemData.catalogItem;
            cropItemRefs.lblCropName.text = itemData.cropName;
            cropItemRefs.imgCrop.mainTexture = Singleton<cCatalog>.Instance.GetCropUIImage(catalogItem);
            // The scale is worked out once, from the first tile's box size and the size its image
            // reports after the texture is set, and is reused for every later tile.
            if (imageScale == 0f)
            {
                imageScale = GetImageScale(cacheWidth, cacheHeight, cropItemRefs.imgCrop.width, cropItemRefs.imgCrop.height);
            }
            // Applies the scale to the first item's original image scale, since clones copy the already-scaled image.
            cropItemRefs.imgCrop.transform.localScale = cachedImageScale * imageScale;
            
            // Locked crops show the required-level set and cannot be tapped.
            if (itemData.isLocked)
            {
                cropItemRefs.disabledSet.SetActive(true);
                cropItemRefs.enabledSet.SetActive(false);
                cropItemRefs.lblRequireslevel.text = itemData.requiredLevelCaption;
                cropItemRefs.button.enabled = false;
            }
            else
            {
                cropItemRefs.disabledSet.SetActive(false);
                cropItemRefs.enabledSet.SetActive(true);
                cropItemRefs.lblRequireslevel.text = string.Empty;
                cropItemRefs.button.enabled = true;

                // The colors are restored from the cached values because a cloned tile may carry
                // the warning color set on an earlier tile.
                cropItemRefs.lblCostValue.color = cachedCostColor;
                cropItemRefs.lblRemaining.color = cachedRemainingColor;

                cropItemRefs.lblTimeCaption.text = itemData.timeCaption;
                cropItemRefs.lblTimeValue.text = itemData.timeValue;
                cropItemRefs.lblCostCaption.text = itemData.costCaption;
                cropItemRefs.lblCostValue.text = itemData.costValue;
                cropItemRefs.lblSaleCaption.text = itemData.saleCaption;
                cropItemRefs.lblSaleValue.text = itemData.saleValue;
                cropItemRefs.lblExpCaption.text = itemData.expCaption;
                cropItemRefs.lblExpValue.text = itemData.expValue;
                cropItemRefs.lblRemaining.text = itemData.remainingCount.ToString() + "/" + itemData.maxCount.ToString();

                // Each balance is compared to the cost on its own, not their sum. Example: a cost
                // of 50 with 40 Gold and 40 BankCoins is flagged, while 60 in either one is not.
                if (Singleton<cData>.Instance.PlayerData.Gold < GenericHelper.IntValue(itemData.costValue) &&
                    Singleton<cData>.Instance.PlayerData.BankCoins < GenericHelper.IntValue(itemData.costValue))
                {
                    GenericHelper.SetLessCurrencyTextColor(cropItemRefs.lblCostValue);
                }

                // A maxed-out crop keeps its details but shows the sold-out text, and its button
                // is turned off.
                if (itemData.isMaxedOut)
                {
                    GenericHelper.SetLessCurrencyTextColor(cropItemRefs.lblRemaining);
                    cropItemRefs.lblRemaining.text = Singleton<cLocale>.Instance.GetString("KEY_SOLD_OUT");
                    cropItemRefs.button.enabled = false;
                }
            }

            // Every tile, locked or not, receives its item data on its tap component.
            cropItemRefs.tapEvent.itemData = itemData;
        }
    }
    #endregion

    #region other helper methods

    // Create a GameObject from the specified prefab, add to the specified container, track for deletion at menu closing
    GameObject CreateGameObjectFromPrefab (string prefabName, Transform parentContainer)
    {
        GameObject go = (GameObject) GameObject.Instantiate(Resources.Load(prefabName));
        AddToParent(go, parentContainer);
        instantiatedObjects.Add(go);
        return go;
    }

    // Create a GameObject from the clone of an original one, add to the specified container, track for deletion at menu closing
    GameObject CreateGameObjectAsClone (GameObject originalObject, Transform parentContainer)
    {
        GameObject go = GameObject.Instantiate(originalObject) as GameObject;
        AddToParent(go, parentContainer);
        instantiatedObjects.Add(go);
        return go;
    }

    // Add the specified GameObject to the specified parent container
    void AddToParent (GameObject go, Transform parentContainer)
    {
        // Resets position to the parent's origin and scale to one after parenting; OpenMarket then
        // moves the window and each tile.
        go.transform.parent = parentContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    // Destroy created items, remove references for garbage collection, done at closing of the menu
    public void CloseMarket (bool disableMenuBlocker = true)
    {
        // With disableMenuBlocker false the blocker stays up, which cCropMarket.PurchaseSeeds
        // relies on while the plant dialog opens.
        Singleton<cHUD>.Instance.EnableHud();

        if (disableMenuBlocker)
        { Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame(); }

        // The window and every tile are in this list, so one loop destroys the whole market.
        // Nulling the cache makes the next OpenMarket build its first tile from the prefab again.
        for (int i = 0; i < instantiatedObjects.Count; i ++)
        {
            GameObject.DestroyObject(instantiatedObjects[i]);
        }

        instantiatedObjects = null;
        cropItemContainerCache = null;
        marketFrameRefs = null;
    }

    /// <summary>
    /// Calculate image scale
    /// </summary>
    private float GetImageScale(float boxWidth, float boxHeight, int imageWidth, int imageHeight) {
        float fScale = 1.0f;                                            
        // Example: a 100 by 80 box and a 200 by 100 image give ratios 2 and 1.25; the larger one
        // wins, so the scale is 0.5. An image no larger than the box in either direction keeps
        // scale 1, so images are shrunk but never enlarged.
        float fWScale = (float)imageWidth / boxWidth;                   
        float fHScale = (float)imageHeight / boxHeight;                 

        if (fWScale > 1.0f || fHScale > 1.0f )                          
        {
            if (fWScale > fHScale)                                      
            {
                fScale = 1.0f / fWScale;                                
            }
            else
            {
                fScale = 1.0f / fHScale;                                
            }
        }

        return fScale;
    }
    #endregion
    /// <summary>
    /// Goes through cCropMarket so the view stack pop and the button resets happen as with any
    /// other close.
    /// </summary>
    public void CloseMarketFromAndroidBackButton()
    {
        Singleton<cCropMarket>.Instance.CloseMarket();
    }
}
