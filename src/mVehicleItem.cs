using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Content data for a vehicle item. It has the same placement fields as real estate, such as
/// offsets, pivot map, water and overlap, plus the combat and loot fields from weapons. The empty
/// constructor leaves the references null and the numbers at zero.
/// </summary>
public class mVehicleItem : mCMSItem
{
    protected int defense;
    protected int attack;
    /// <summary>
    /// This is an int, so any probability is kept in whole units. The scale it is measured on is
    /// not defined in this class.
    /// </summary>
    protected int lootProbability;
    /// <summary>
    /// Only stored here. This class does not look up what the code stands for.
    /// </summary>
    protected int crateCode;
    protected string guiImage;
    protected int spriteOffsetX;
    protected int spriteOffsetY;
    /// <summary>
    /// This stays null until the loader sets it, because the constructor does not create a list.
    /// </summary>
    protected List<object> pivotMap;
    protected bool isAllowedOnWater;
    protected bool isOverlapAllowed;
    protected string devString;

    public mVehicleItem()
    {
    }

    public int CrateCode
    {
        get
        {
            return crateCode;
        }
        set
        {
            crateCode = value;
        }
    }

    /// <summary>
    /// Gets the loot probablity of current item.
    /// </summary>
    /// <value>The loot probablity of current item.</value>
    public int LootProbability
    {
        get
        {
            return lootProbability;
        }
        set
        {
            lootProbability = value;
        }
    }

    /// <summary>
    /// Gets or sets the defense.
    /// </summary>
    /// <value>The defense.</value>
    public int Defense
    {
        get
        {
            return defense;
        }
        set
        {
            defense = value;
        }
    }

    /// <summary>
    /// Gets or sets the attack.
    /// </summary>
    /// <value>The attack.</value>
    public int Attack
    {
        get
        {
            return attack;
        }
        set
        {
            attack = value;
        }
    }

    /// <summary>
    /// Gets or sets the gui image.
    /// </summary>
    /// <value>The gui image.</value>
    public string GuiImage
    {
        get
        {
            return guiImage;
        }
        set
        {
            guiImage = value;
        }
    }

    /// <summary>
    /// Gets or sets the sprite offset x.
    /// </summary>
    /// <value>The sprite offset x.</value>
    public int SpriteOffsetX
    {
        get
        {
            return spriteOffsetX;
        }
        set
        {
            spriteOffsetX = value;
        }
    }

    /// <summary>
    /// Gets or sets the sprite offset y.
    /// </summary>
    /// <value>The sprite offset y.</value>
    public int SpriteOffsetY
    {
        get
        {
            return spriteOffsetY;
        }
        set
        {
            spriteOffsetY = value;
        }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is allowed on water.
    /// </summary>
    /// <value><c>true</c> if this instance is allowed on water; otherwise, <c>false</c>.</value>
    public bool IsAllowedOnWater
    {
        get
        {
            return isAllowedOnWater;
        }
        set
        {
            isAllowedOnWater = value;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is overlap allowed.
    /// </summary>
    /// <value><c>true</c> if this instance is overlap allowed; otherwise, <c>false</c>.</value>
    public bool IsOverlapAllowed
    {
        get
        {
            return isOverlapAllowed;
        }
        set
        {
            isOverlapAllowed = value;
        }
    }

    /// <summary>
    /// Gets or sets the dev string.
    /// </summary>
    /// <value>The dev string.</value>
    public string DevString
    {
        get
        {
            return devString;
        }
        set
        {
            devString = value;
        }
    }

    /// <summary>
    /// Gets or sets the pivot map.
    /// </summary>
    /// <value>The pivot map.</value>
    public List<object> PivotMap
    {
        get
        {
            return pivotMap;
        }
        set
        {
            pivotMap = value;
        }
    }
}
