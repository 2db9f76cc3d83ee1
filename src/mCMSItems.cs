/*
 * Data models for catalogue items. mCMSItem holds the fields common to every item: id, plain and
 * per-language names, category, type, unlock level, coin and gem prices, market and three flags.
 * mBoost extends it with descriptions, boost code, count, quantity and an image name. Both are
 * property bags. The base constructor sets defaults through the properties, so a new mBoost gets
 * those base defaults and leaves its own fields at C# defaults.
 */
using System.Collections.Generic;

/// <summary>
/// Its empty constructor still runs the mCMSItem constructor first.
/// </summary>
public class mBoost : mCMSItem {
    
    protected string shortDesc;                     
    /// <summary>
    /// Null unless assigned, unlike the base class's MultiLingualItemName, which starts empty.
    /// </summary>
    protected Dictionary<string, object> multiLingualLongDesc;  
    
    protected int boostCode;                        
    protected int boostCount;                       
    protected int boostQuantity;                    
    
    protected string guiImage;                      
    
    public mBoost() {
    }
    
    public string ShortDesc {
        get {
            return shortDesc;
        }
        set {
            shortDesc = value;
        }
    }

    public Dictionary<string, object> MultiLingualLongDesc {
        get {
            return multiLingualLongDesc;
        }
        set {
            multiLingualLongDesc = value;
        }
    }

    public int BoostCode {
        get {
            return boostCode;
        }
        set {
            boostCode = value;
        }
    }

    public int BoostCount {
        get {
            return boostCount;
        }
        set {
            boostCount = value;
        }
    }
	
	public int BoostQuantity {
        get {
            return boostQuantity;
        }
        set {
            boostQuantity = value;
        }
    }

    public string GuiImage {
        get {
            return guiImage;
        }
        set {
            guiImage = value;
        }
    }
}

public class mCMSItem
{
    protected string itemName;
    protected Dictionary<string, object> multiLingualItemName;
    protected int itemID;
    protected int category;
    protected int itemType;
    protected int unlockLevel;
    protected int coins;
    protected int gems;
    protected int market;
    protected bool isVip;
    protected bool isVisible;
	protected bool isBlackItem;
    
    /// <summary>
    /// Defaults are zero or false throughout, except IsVisible, which is true, a null ItemName, and
    /// an empty name dictionary.
    /// </summary>
    public mCMSItem() {
        ItemID = 0;
		Market = 0;
        Category = 0;
        ItemType = 0;
        UnlockLevel = 0;
        Coins = 0;
        Gems = 0;
        ItemName = null;
		// Starts as an empty dictionary rather than null.
		MultiLingualItemName = new Dictionary<string,object>();
		IsVip = false;
        IsVisible = true;
		IsBlackItem = false;
    }

    public bool IsVip {
        get {
            return isVip;
        }
        set {
            isVip = value;
        }
    }

    public int ItemID {
        get {
            return itemID;
        }
        set {
            itemID = value;
        }
    }
    
    public string ItemName {
        get {
            return itemName;
        }
        set {
            itemName = value;
        }
    }
    
    public Dictionary<string, object> MultiLingualItemName {
        get {
            return multiLingualItemName;
        }
        set {
            multiLingualItemName = value;
        }
    }
    
    public int Category {
        get {
            return category;
        }
        set {
            category = value;
        }
    }

    public int ItemType {
        get {
            return itemType;
        }
        set {
            itemType = value;
        }
    }

    public int UnlockLevel {
        get {
            return unlockLevel;
        }
        set {
            unlockLevel = value;
        }
    }
    
    public int Coins {
        get {
            return coins;
        }
        set {
            coins = value;
        }
    }

    public int Gems {
        get {
            return gems;
        }
        set {
            gems = value;
        }
    }

    public int Market {
        get {
            return market;
        }
        set {
            market = value;
        }
    }
	public bool IsVisible {
		get{return isVisible;}
		set{isVisible=value;}
	}
	public bool IsBlackItem {
		get{return isBlackItem;}
		set{isBlackItem=value;}
	}
}
