/*
 * Finds images for game items and turns them into CCSprite world sprites or textures for UITexture
 * widgets. Each item carries image dictionaries read through GenericHelper.GetValue: "prefab_name"
 * is a path under the ShippingAssetsPrefabs resources folder or a sprite name in the Main or
 * General sprite collections, and "bundle_name" is a key into the downloaded asset bundles that
 * cUpdates holds. Several getters try bundle and prefab sources in turn and end on the image named
 * by imageNotFound. Textures that GetWorldImage loads from bundles are cached by bundle name until
 * Clear.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class cCatalog : Singleton<cCatalog> {
    private const int BRACKET_RANGE = 50;

    private const string ATLAS_FOLDER_PATH = "CollectionData/Building Data/";
    private const string ATLAS_NAME = "atlas0";
    private const string COLLECTION_NAME = "Building";

    /// <summary>
    /// Created on first use by GetWorldImage and dropped by Clear; maps a bundle name to the
    /// texture loaded for it, a null result included.
    /// </summary>
    private Dictionary<string, Texture2D> bundlesTextureCache = null;

    /// <summary>
    /// Resource name under ShippingAssetsPrefabs, used when no real image is found.
    /// </summary>
    private string imageNotFound = "imageNotFoundImage";
    
    public CCSprite GetWorldImage(IsoObject isoObject) {
        CCSprite sprite = null;

        // Not from a bundle: try the Main and then the General collection by prefab name, and only
        // after both fail go to the crop lookup.
        if (!isoObject.isDownloadedImage) {
            sprite = GetSrpiteFromCollectin(isoObject);
            if (sprite == null) {
                sprite = GetCropIsoImage(isoObject);
            }
        } else {
            string bundleName = GenericHelper.GetValue<string, object>(isoObject.spriteFileName, 
                                                                        "bundle_name").ToString();
            Texture2D spriteTexture = null;

            if (bundlesTextureCache == null) bundlesTextureCache = new Dictionary<string, Texture2D>();

            // A bundle name already seen reuses its texture, so each bundle is loaded at most once
            // until Clear; a missing bundle stores null, and later calls get that null back too.
            if (bundlesTextureCache.ContainsKey(bundleName)) {
                spriteTexture = bundlesTextureCache[bundleName];
            } else {
                spriteTexture = GetTextureFromAssetBundle(bundleName);
                bundlesTextureCache.Add(bundleName, spriteTexture);
            }

            sprite = CCSprite.spriteWithTexture(spriteTexture);
        }

        return sprite;
    }
    
    public CCSprite GetWorldImage(mIsoObjectExt isoObject) {
        CCSprite sprite = null;
        
        // Here prefab_name is a texture path under ShippingAssetsPrefabs, not a collection sprite
        // name; the bundle branch below has no not-found fallback and no cache.
        if (!isoObject.IsDownloadedImage) {
            sprite = CCSprite.spriteWithTexture("ShippingAssetsPrefabs/" + GenericHelper.GetValue<string, object>(isoObject.DisplayImage, 
                                                                                                                "prefab_name").ToString());
            if (sprite == null) {
                sprite = CCSprite.spriteWithTexture("ShippingAssetsPrefabs/" + imageNotFound);
            }
        } else {
            sprite = CCSprite.spriteWithTexture(GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(isoObject.DisplayImage, 
                                                                                                                  "bundle_name").ToString()));
        }
        
        return sprite;
    }

    /// <summary>
    /// Loads a resource texture, or the bundle texture when the item is downloaded, sets it as the
    /// widget's whole texture and returns the same widget.
    /// </summary>
    public UITexture GetUIImageForIsoItem(mIsoObjectExt isoObject, UITexture uiTex, float boxX, float boxY)
    {
        Texture tex = null;
        if (!isoObject.IsDownloadedImage)
        {
            tex = Resources.Load("ShippingAssetsPrefabs/" + GenericHelper.GetValue<string, object>(isoObject.DisplayImage,
                                                                                                                "prefab_name").ToString()) as Texture;
            if (tex == null)
            {
                tex = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
            }
        }
        else
        {
            tex = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(isoObject.DisplayImage,
                                                                                                                  "bundle_name").ToString());
        }
        uiTex.mainTexture = tex;
        uiTex.MakePixelPerfect();
        return uiTex;
    }

    public bool isIsoItem(mIsoObjectExt item) 
    {
        // Item types 5, 20, 2, 1 and 3 count as iso items; GetUIImage sends only these through the
        // collection sprite path with rotation.
        if (item.ItemType == 5
                       || item.ItemType == 20
                       || item.ItemType == 2
                       || item.ItemType == 1
                       || item.ItemType == 3)
        {
            return true;
        }
        return false;
    }

    public UITexture GetUIImageForIsoItemsWithRotation(mIsoObjectExt isoObject, UITexture uiTex)
    {
        // Returns null at once when there is no widget to fill.
        if (uiTex == null)
        {
            return null;
        }
        if (!isoObject.IsDownloadedImage)
        {
            
            // Builds a temporary collection sprite only to read its atlas placement; its
            // GameObject is destroyed once the widget is set up.
            CCSprite sprite = GetSrpiteFromCollectin(isoObject);
            if (sprite == null)
            {
                // No sprite in either collection: show the not-found image whole and unrotated,
                // resetting any crop or rotation left from an earlier use of the widget.
                uiTex.mainTexture = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
                uiTex.uvRect = new Rect(0, 0, 1, 1);
                uiTex.transform.localRotation = Quaternion.identity;
                uiTex.MakePixelPerfect();
                return uiTex;
            }
            // The widget shows the whole atlas texture and crops it through uvRect; the crop
            // origin is the first UV of the sprite definition.
            uiTex.mainTexture = sprite.Collection.textures[0];
            Rect r = uiTex.uvRect;

            Mesh mesh = sprite.mesh;
            tk2dSpriteDefinition spriteDef = sprite.GetCurrentSpriteDef();
            r.x = spriteDef.uvs[0].x;
            r.y = spriteDef.uvs[0].y;

            // For a flipped definition the widget turns 90 degrees about z and the mesh's height
            // and width swap roles. UV size is mesh size over atlas pixels: a 128 × 64 mesh in a
            // 1024 × 512 atlas gives 0.125 × 0.125 unflipped, and 64/1024 by 128/512 = 0.0625 ×
            // 0.25 flipped.
            if(spriteDef.flipped != tk2dSpriteDefinition.FlipMode.None )
            {
              uiTex.transform.localRotation = Quaternion.Euler(new Vector3(0,0,90));
              r.width = mesh.bounds.size.y / uiTex.mainTexture.width;
              r.height = mesh.bounds.size.x / uiTex.mainTexture.height;
             }
            else
            {
                uiTex.transform.localRotation = Quaternion.identity;
                r.width = mesh.bounds.size.x / uiTex.mainTexture.width;
                r.height = mesh.bounds.size.y / uiTex.mainTexture.height;
            }
            uiTex.uvRect = r;
            // Width and height are set after MakePixelPerfect so the mesh-bound sizes, swapped
            // when flipped, are the ones that remain.
            uiTex.MakePixelPerfect();
            if (spriteDef.flipped != tk2dSpriteDefinition.FlipMode.None)
            {
                uiTex.width = (int)mesh.bounds.size.y;
                uiTex.height = (int)mesh.bounds.size.x;
            }
            else
            {
                uiTex.width = (int)mesh.bounds.size.x;
                uiTex.height = (int)mesh.bounds.size.y;
            }
            GameObject.Destroy(sprite.gameObject);
        }
        else
        {
            // Bundle images are shown whole and unrotated.
            uiTex.mainTexture = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(isoObject.DisplayImage,
                                                                                                                  "bundle_name").ToString());
            uiTex.uvRect = new Rect(0, 0, 1, 1);
            uiTex.transform.localRotation = UnityEngine.Quaternion.identity;
            uiTex.MakePixelPerfect();
        }
        return uiTex;
    }

    /// <summary>
    /// Returns only the texture: for a collection sprite that is the whole atlas, not the cropped
    /// region, because the crop settings live on a scratch widget that is then discarded.
    /// </summary>
    public UnityEngine.Texture GetUIImageForIsoItem(mIsoObjectExt isoObject)
    {
        UITexture uiTex = new UITexture();
        GameObject go = new GameObject();
        // If the constructed component compares equal to null, a component added to the new,
        // inactive GameObject is used instead.
        if (uiTex == null)
        {
            go.SetActive(false);
            go.AddComponent<UITexture>();
            uiTex = go.GetComponent<UITexture>();
        }
        if (!isoObject.IsDownloadedImage)
        {
            CCSprite sprite = GetSrpiteFromCollectin(isoObject);
            if (sprite == null)
            {
                GameObject.Destroy(go);
                // A missing sprite returns the not-found texture directly, after destroying the
                // scratch object.
                return Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
            }
            uiTex.mainTexture = sprite.Collection.textures[0];
            Rect r = uiTex.uvRect;

            Mesh mesh = sprite.mesh;
            tk2dSpriteDefinition spriteDef = sprite.GetCurrentSpriteDef();
            r.x = spriteDef.uvs[0].x;
            r.y = spriteDef.uvs[0].y;

            uiTex.transform.localRotation = UnityEngine.Quaternion.identity;
            r.width = mesh.bounds.size.x / uiTex.mainTexture.width;
            r.height = mesh.bounds.size.y / uiTex.mainTexture.height;
            uiTex.uvRect = r;
            uiTex.MakePixelPerfect();
            uiTex.width = (int)mesh.bounds.size.x;
            uiTex.height = (int)mesh.bounds.size.y;
            GameObject.Destroy(sprite.gameObject);
        }
        else
        {
            uiTex.mainTexture = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(isoObject.DisplayImage,
                                                                                                                  "bundle_name").ToString());
            uiTex.MakePixelPerfect();
        }

        // The scratch GameObject is destroyed on both branches that reach here.
        GameObject.Destroy(go);
        return uiTex.mainTexture;
    }
    
    /// <summary>
    /// Tries the bundle first when the item is marked downloaded; otherwise, or if that texture is
    /// missing, falls back to sprite collections chosen by crop item.
    /// </summary>
    public CCSprite GetCropIsoImage(IsoObject isoObject) {
        CCSprite sprite = null;

        if (isoObject.isDownloadedImage) {
            Texture2D tex = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(isoObject.spriteFileName, 
                                                                                             "bundle_name").ToString());
            
            if (tex != null) {
                sprite = CCSprite.spriteWithTexture(tex);
            } else {
                sprite = null;
            }
        }

        if (sprite == null) {
            // userData must be an mIsoObjectExt; otherwise the as cast gives null and this line
            // throws.
            string cropItemId = (isoObject.userData as mIsoObjectExt).CropItemID.ToString();

            string cropFileName = GenericHelper.GetValue<string, object>(isoObject.spriteFileName, 
                                                                         "prefab_name").ToString();

            // Crop id 5010 goes straight to the General collection; any other id looks up its crop
            // item and tries the collection named Crop plus its ItemName, such as CropWheat for
            // Wheat, before General. A General lookup is returned as is, null included.
            if (!cropItemId.Equals("5010")) {
                mIsoObjectExt cropItem = Singleton<cData>.Instance.GameData.CropItems[cropItemId] as mIsoObjectExt;

                sprite = CCSprite.spriteWithCollectionData("Crop" + cropItem.ItemName, cropFileName, false);
                if (sprite == null) {
                    return CCSprite.spriteWithCollectionData("General", cropFileName, false);
                }
            } else {
                return CCSprite.spriteWithCollectionData("General", cropFileName, false);
            }

            if (sprite == null) {
                sprite = CCSprite.spriteWithTexture("ShippingAssetsPrefabs/" + imageNotFound);
            }
        }
        
        return sprite;
    }

    public Texture GetHeroImage(Dictionary<string, object> heroImage, bool isDownloadedImage) {
        Texture texture = null;
        
        // Order is bundle (only when isDownloadedImage), then the prefab under
        // ShippingAssetsPrefabs, then the not-found image; each step runs only if the one before
        // gave null.
        if (isDownloadedImage) {
            texture = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(heroImage, 
                                                                                            "bundle_name").ToString());
        }           
        
        if (texture == null) {
            texture = Resources.Load("ShippingAssetsPrefabs/" + 
                                     (GenericHelper.GetValue<string, object>(heroImage, 
                                                                             "prefab_name"))) as Texture;
        }
        
        if (texture == null) {
            texture = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
        }

        return texture;
    }

    public Texture GetUIImage(mIsoObjectExt isoObject, UITexture uiTex)
    {
        // Iso items get the atlas crop and rotation; others get a full, unrotated texture, with
        // uvRect and rotation reset so a widget reused from an iso item shows no leftover crop.
        if (isIsoItem(isoObject))
        {
            uiTex = GetUIImageForIsoItemsWithRotation(isoObject, uiTex);
        }
        else
        {
            uiTex.uvRect = new Rect(0, 0, 1, 1);
            uiTex.transform.localRotation = Quaternion.identity;
            uiTex.mainTexture = GetNonIsoImage(isoObject);
            uiTex.MakePixelPerfect();
        }
        return uiTex.mainTexture;
    }

    public Texture GetNonIsoImage(mIsoObjectExt isoObject)
    {
        Texture texture = null;
        string imageName;

        if (!isoObject.IsDownloadedImage)
        {
            imageName = GenericHelper.GetValue<string, object>(isoObject.DisplayImage, "prefab_name").ToString();
            // Type 15 items swap the last character of the image name for 3, so tree_1 becomes
            // tree_3; the name needs at least one character or Substring throws.
            if (isoObject.ItemType == 15)
            {
                imageName = imageName.Substring(0, imageName.Length - 1) + "3";
            }
            texture = Resources.Load("ShippingAssetsPrefabs/" + (imageName)) as Texture;

            if (texture == null)
            {
                texture = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
            }
        }
        else
        {
            imageName = GenericHelper.GetValue<string, object>(isoObject.DisplayImage, "bundle_name").ToString();
            if (isoObject.ItemType == 15)
            {
                imageName = imageName.Substring(0, imageName.Length - 1) + "3";
            }
            // This branch returns null when the bundle is missing, with no not-found fallback.
            texture = GetTextureFromAssetBundle(imageName);
        }
        return texture;
    }

    public Texture GetCropUIImage(mIsoObjectExt isoObject) {
        Texture texture = null;
        
        // Same bundle, prefab, not-found order as GetHeroImage, using the full-grown crop image
        // dictionary.
        if (isoObject.IsDownloadedImage) {
            texture = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(isoObject.CropFullGrownImage, 
                                                                                        "bundle_name").ToString());
        }
        
        if (texture == null) {
            texture = Resources.Load("ShippingAssetsPrefabs/" + 
                                     (GenericHelper.GetValue<string, object>(isoObject.CropFullGrownImage, 
                                                                             "prefab_name")).ToString()) as Texture;
        }
        
        if (texture == null) {
            texture = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
        }
        
        return texture;
    }
    
    public Texture GetSplashImage() {
        // No fallback: returns null when the active promo splash has no loadable texture.
        return Resources.Load("ShippingAssetsPrefabs/" + 
                              GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.ActivePromoSplash, 
                                                                     "prefab_name")) as Texture;
    }

    public Texture GetFixedSplash() {
        return Resources.Load("Splash/GameFixedSplash") as Texture;
    }

    public void Test(GameObject go) {
    }
    
    public CCSprite GetWorldImage(Dictionary<string, object> item) {
        CCSprite sprite = null;
        
        // Loads the texture path from prefab_name only, with the not-found image as fallback.
        sprite = CCSprite.spriteWithTexture("ShippingAssetsPrefabs/" + GenericHelper.GetValue<string, object>(item, 
                                                                                                              "prefab_name"));
        if (sprite == null) {
            sprite = CCSprite.spriteWithTexture("ShippingAssetsPrefabs/" + imageNotFound);
        }
        
        return sprite;
    }

    public Texture GetCrateImage(mCrate crateObj, bool isBannerImage) {
        Texture tex = null;
        string prefabName;
        string bundleName;

        // Both names are read from the banner or the regular image dictionary before any lookup.
        if (isBannerImage) {
            prefabName = GenericHelper.GetValue<string, object>(crateObj.BannerImage, "prefab_name").ToString();
            bundleName = GenericHelper.GetValue<string, object>(crateObj.BannerImage, "bundle_name").ToString();
        } else {
            prefabName = GenericHelper.GetValue<string, object>(crateObj.Image, "prefab_name").ToString();
            bundleName = GenericHelper.GetValue<string, object>(crateObj.Image, "bundle_name").ToString();
        }

        // Then the same bundle, prefab, not-found order as GetHeroImage applies.
        if (crateObj.IsDownloadedImage) {
            tex = GetTextureFromAssetBundle(bundleName);
        }

        if (tex == null) {
            tex = Resources.Load("ShippingAssetsPrefabs/" + prefabName) as Texture;
        }

        if (tex == null) {
            tex = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
        }
        
        return tex;
    }

    public Texture GetImage(Dictionary<string, object> image) {
        // Unlike the other getters, this one tries the resource prefab first and the bundle
        // second.
        Texture tex = Resources.Load("ShippingAssetsPrefabs/" + GenericHelper.GetValue<string, object>(image, 
                                        "prefab_name")) as Texture;

        if (tex == null) {            
            tex = GetTextureFromAssetBundle(GenericHelper.GetValue<string, object>(image, "bundle_name").ToString());
        }

        if (tex == null) {
            tex = Resources.Load("ShippingAssetsPrefabs/" + imageNotFound) as Texture;
        }
        
        return tex;
    }
    
    public Texture2D GetTextureFromAssetBundle(string assetName) {
        // Looks the name up in the bundles cUpdates has downloaded; an unknown name returns null.
        mAssetBundleObj abo = GenericHelper.GetValue<string, mAssetBundleObj>(Singleton<cUpdates>.Instance.downloadedBundlesDict, assetName);
        if (abo == null) {
            return null;
        }

        // Loads the entry's AssetId from its bundle; the as cast yields null when that asset is
        // not a Texture2D.
        Texture2D texture = abo.Bundle.LoadAsset(abo.AssetId) as Texture2D;
        return texture;
    }

    public bool IsImageAvailable(string imageName) {
        // Checks only the ShippingAssetsPrefabs resources, not downloaded bundles.
        return ((Resources.Load("ShippingAssetsPrefabs/" + imageName) as Texture) != null);
    }
    
    /// <summary>
    /// Empties the bundle texture cache and calls CCSprite.Clear, so later GetWorldImage calls load
    /// bundle textures again.
    /// </summary>
    public void Clear() {
        if (bundlesTextureCache != null) {
            bundlesTextureCache.Clear();
            bundlesTextureCache = null;
        }

        CCSprite.Clear();
    }

    private bool IsItemFromGeneralCollection(int itemType) {
        // True only for item types 19, 3 and 1.
        return ((itemType == 19)
                || (itemType == 3)
                || (itemType == 1))? true : false;
    }

    /// <summary>
    /// Looks the prefab name up in the Main collection, then General, and returns null when neither
    /// has it; the overload below does the same with DisplayImage in place of spriteFileName.
    /// </summary>
    private CCSprite GetSrpiteFromCollectin(IsoObject isoObject) {
        string spriteName = GenericHelper.GetValue<string, object>(isoObject.spriteFileName, 
                                                                         "prefab_name").ToString();
        string collectionName = "Main";

        CCSprite sprite = CCSprite.spriteWithCollectionData(collectionName, spriteName, false);
        if (sprite == null) {
            collectionName = "General";
            sprite = CCSprite.spriteWithCollectionData(collectionName, spriteName, false);
        }

        return sprite;
    }
    private CCSprite GetSrpiteFromCollectin(mIsoObjectExt isoObject)
    {
        string spriteName = GenericHelper.GetValue<string, object>(isoObject.DisplayImage, "prefab_name").ToString();
        string collectionName = "Main";

        CCSprite sprite = CCSprite.spriteWithCollectionData(collectionName, spriteName, false);
        if (sprite == null)
        {
            collectionName = "General";
            sprite = CCSprite.spriteWithCollectionData(collectionName, spriteName, false);
        }
        return sprite;
    }
}
