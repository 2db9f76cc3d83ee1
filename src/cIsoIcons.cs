/*
 * Keeps one icon record per map object, keyed by its InstanceId, and decides which icon kind an
 * object should show. AddIcon and RemoveIcon maintain the dictionary, and IsObjectSetDirty reports
 * whether an object still lacks a record. GetTypeOfIcon works out the icon kind from the object's
 * farm-plot state or crop maturity. SetupIcon builds the icon sprite from an IconViewModel and
 * attaches it to the object's own sprite.
 */
using System.Collections.Generic;
using UnityEngine;
public class cIsoIcons : Singleton < cIsoIcons >
{
    protected cIsoIcons()
    {
        IconObjects = new Dictionary<string, mIsoIcon>();
    }
    private Dictionary<string, mIsoIcon> IconObjects { get; set; }
    private void AddIcon(mIsoObjectExt obj) 
    {
        // A second add for the same InstanceId is ignored, so the first mIsoIcon made for that id
        // stays in place.
        if (!IconObjects.ContainsKey(obj.InstanceId))
        {
            IconObjects.Add(obj.InstanceId, new mIsoIcon(obj));
        }
    }
    public void RemoveIcon(mIsoObjectExt obj) 
    {
        // Removing an id that has no record does nothing.
        if(IconObjects.ContainsKey(obj.InstanceId)){
            IconObjects.Remove(obj.InstanceId);
        }
    }
    /// <summary>
    /// Dirty here means the object has no icon record yet; an object whose InstanceId is stored
    /// reports false.
    /// </summary>
    public bool IsObjectSetDirty(mIsoObjectExt obj)
    {
        if(IconObjects.ContainsKey(obj.InstanceId))
        {
            return false;
        }
        else
        {
            return true;    
        }
    }
    public void HideIcon(mIsoObjectExt obj) 
    {
    }
    public void ShowIcon(mIsoObjectExt obj) 
    {
    }
    public void ShowAllIcons() 
    {
    }
    public void HideAllIcons() 
    {
    }
    private void IconClicked() 
    {
    }
    private void SetupIcon(IconViewModel iconData, mIsoIcon isoIcon){
        // IsoUserData must be an IsoObject, because the as-cast yields null for any other type and
        // reading sprite would then throw.
        CCSprite baseSprite = (isoIcon.BaseObject.IsoUserData as IsoObject).sprite;
        isoIcon.IconSprite = CCSprite.spriteWithCollectionData("EditorIcons", iconData.imageName, false);
        // Parenting the icon to the base sprite's transform makes it move with the object.
        isoIcon.IconSprite.transform.parent = baseSprite.transform;
        // Y is the base height divided by positionY, while X is positionX as given; a base 90 high
        // with positionY 1.8 places the icon at y 50.
        isoIcon.IconSprite.setPosition(Geometry.ccp(iconData.positionX, baseSprite.boundingBoxRect().size.height / iconData.positionY));
    }
    private IconType GetTypeOfIcon(mIsoObjectExt obj)
    {
        // A farm plot gets an icon only when it is on the map and not busy. Empty is tested first,
        // then grown, then wilted, and the first match wins; any other state gives None.
        if(obj.ItemType == (ushort) kServer.TYPE_FARM_PLOTS)
        {
            if (Singleton<cFarming>.Instance.IsFarmPlotOnMap(obj) && !Singleton<cIsoUI>.Instance.IsBusy(obj.InstanceId))
            {
                if (Singleton<cFarming>.Instance.IsFarmPlotEmpty(obj))
                {
                    return IconType.Plant;
                }
                else if (Singleton<cFarming>.Instance.IsFarmPlotGrown(obj))
                {
                    return IconType.Harvest;
                }
                else if (Singleton<cFarming>.Instance.IsFarmPlotWilted(obj))
                {
                    return IconType.Clear;
                }
            }
            return IconType.None;
        }
        else if (obj.ItemType == (ushort)kServer.TYPE_CROPS && obj.MaturityTime > 0)
        {
            // For example, GameTimer 1000, TimeStamp 400 and MaturityTime 600 give a difference of
            // 600, which reaches 600, so the result is Harvest. Crops with MaturityTime 0 or less
            // fall through to None.
            int difference = Singleton<cData>.Instance.GameData.GameTimer - obj.TimeStamp;
            if (difference >= obj.MaturityTime)
            {
                return IconType.Harvest;
            }
            else
            {
                return IconType.None;
            }
        }
        return IconType.None;
    }
}
