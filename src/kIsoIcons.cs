/*
 * Pairs each icon kind with a sprite name and placement. SetupIcon uses positionX as the X offset
 * and divides the base sprite's height by positionY.
 */
using System.Collections.Generic;
using UnityEngine;
public struct IconViewModel
{
    public string imageName;
    public float positionX;
    public float positionY;
    public IconViewModel(string imageName, float positionX, float positionY)
    {
        this.imageName = imageName;
        this.positionX = positionX;
        this.positionY = positionY;
    }
}
public static class kIsoIcons
{
    /// <summary>
    /// A smaller positionY places the icon higher. On a base 120 high, Altar at 1.6 sits at 75 and
    /// Gift at 3 sits at 40.
    /// </summary>
    public static readonly Dictionary<IconType, IconViewModel> IconDictionary =
        new Dictionary<IconType, IconViewModel>(){
        {IconType.Harvest, new IconViewModel(kIso.ISO_OBJ_ICON_HARVEST, 0,1.8f)},
        {IconType.Altar, new IconViewModel(kIso.ISO_OBJ_ICON_ALTEROFHEROS, 70,1.6f)},
        {IconType.Embassy, new IconViewModel(kIso.ISO_OBJ_ICON_EMBASSY, 0,1.8f)},
        {IconType.Gift, new IconViewModel(kIso.ISO_OBJ_ICON_GIFT, 30,3f)},
        {IconType.Clear, new IconViewModel(kIso.ISO_OBJ_ICON_CLEAR, 0,2.2f)},
        {IconType.Plant, new IconViewModel(kIso.ISO_OBJ_ICON_PLANT, 0,2.2f)},
        };
}
