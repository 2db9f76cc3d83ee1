/*
 * Holds one crate's data, which the constructor copies field by field out of a string-keyed
 * dictionary. That data covers the id, name, type and gem price, three tier probabilities, six
 * item ids for each of the uncommon, rare, epic and legendary tiers, and the image and
 * localized-name dictionaries. After construction every property is a plain getter and setter over
 * its field, with no checks, events or derived values. The constructor also fills two members
 * inherited from mCMSItem, so a crate's base-class state comes from here too.
 */
using UnityEngine;
using System.Collections.Generic;

public class mCrate:mCMSItem{
	/// <summary>
	/// Price read from the diamonds key, not a gems key; it is exposed as Gems.
	/// </summary>
	protected int gems;
	/// <summary>
	/// The image, banner and localized-name dictionaries are stored as the references GetDictionary
	/// returns, and their getters hand back that same object, so changes made through a property
	/// reach this crate.
	/// </summary>
	protected Dictionary<string,object> image;
	protected Dictionary<string,object> bannerImage;
	protected Dictionary<string,object> multiLingualItemName;
	
	
	
    /// <summary>
    /// Taken from the itemId argument rather than the dictionary, and only when dict is non-null.
    /// </summary>
    protected int crateId;
    protected string crateName;
    /// <summary>
    /// Tier chances are stored as raw ints; no scale, range or total is checked, and setting one
    /// does not adjust the others.
    /// </summary>
    protected int probabilityRare;
    protected int probabilityEpic;
    protected int probabilityLegendary;
    protected int crateType;


    /// <summary>
    /// Six fixed slots per tier, each holding an item id; the slot count is built into the field
    /// names, so another slot needs a field, a key read and a property.
    /// </summary>
    protected int uncommonItem1;
	protected int uncommonItem2;
	protected int uncommonItem3;
	protected int uncommonItem4;
	protected int uncommonItem5;
	protected int uncommonItem6;
	
	
	protected int rareItem1;
	protected int rareItem2;
	protected int rareItem3;
	protected int rareItem4;
	protected int rareItem5;
	protected int rareItem6;
	
	
    protected int epicItem1;
    protected int epicItem2;
    protected int epicItem3;
    protected int epicItem4;
    protected int epicItem5;
    protected int epicItem6;
    protected int legendaryItem1;
    protected int legendaryItem2;
    protected int legendaryItem3;
    protected int legendaryItem4;
    protected int legendaryItem5;
    protected int legendaryItem6;
    /// <summary>
    /// Read from the dictionary like the other fields; nothing in this class derives it from image
    /// or downloads anything.
    /// </summary>
    protected bool isDownloadedImage;

    /// <summary>
    /// With a null dict the whole body is skipped, so crateId stays 0 even though itemId was
    /// passed, ints stay 0, flags stay false, and the name and dictionaries stay null. Otherwise,
    /// what GenericHelper returns for an absent key decides each field.
    /// </summary>
    public mCrate(Dictionary<string,object> dict,int itemId)
    {
		if(dict != null)
		{
		    CrateId 				= itemId;
		    // crateType is assigned again from the crateType key a few lines below, so the value
		    // kept comes from that later read, not from itemType.
		    crateType 			    = GenericHelper.GetInt("itemType",dict);
		    crateName 				= GenericHelper.GetString("itemName",dict);
			// unlockLevel and isVisible are not declared in this class, so they belong to mCMSItem
			// and are set here alongside the crate's own fields.
			unlockLevel 			= GenericHelper.GetInt("unlockLevel",dict);
			gems 					= GenericHelper.GetInt("diamonds",dict);
			isVisible 				= GenericHelper.GetBool("isVisible",dict);
			// Numbered keys map by position (probability_1 to rare, probability_2 to epic,
			// probability_3 to legendary), so the key order here fixes which tier gets which
			// chance.
			probabilityRare 		= GenericHelper.GetInt("probability_1",dict);
		    probabilityEpic         = GenericHelper.GetInt("probability_2", dict);
		    probabilityLegendary    = GenericHelper.GetInt("probability_3", dict);
		    crateType               = GenericHelper.GetInt("crateType", dict);
		    // Each slot reads only its own key, named crate plus the tier plus Item plus the slot
		    // number, so slot 3 of uncommon comes only from crateUncommonItem3.
		    uncommonItem1           = GenericHelper.GetInt("crateUncommonItem1", dict);
		    uncommonItem2           = GenericHelper.GetInt("crateUncommonItem2", dict);
		    uncommonItem3           = GenericHelper.GetInt("crateUncommonItem3", dict);
		    uncommonItem4           = GenericHelper.GetInt("crateUncommonItem4", dict);
		    uncommonItem5           = GenericHelper.GetInt("crateUncommonItem5", dict);
		    uncommonItem6           = GenericHelper.GetInt("crateUncommonItem6", dict);

		    rareItem1               = GenericHelper.GetInt("crateRareItem1", dict);
		    rareItem2               = GenericHelper.GetInt("crateRareItem2", dict);
		    rareItem3               = GenericHelper.GetInt("crateRareItem3", dict);
		    rareItem4               = GenericHelper.GetInt("crateRareItem4", dict);
		    rareItem5               = GenericHelper.GetInt("crateRareItem5", dict);
		    rareItem6               = GenericHelper.GetInt("crateRareItem6", dict);
		    epicItem1               = GenericHelper.GetInt("crateEpicItem1", dict);
		    epicItem2               = GenericHelper.GetInt("crateEpicItem2", dict);
		    epicItem3               = GenericHelper.GetInt("crateEpicItem3", dict);
		    epicItem4               = GenericHelper.GetInt("crateEpicItem4", dict);
		    epicItem5               = GenericHelper.GetInt("crateEpicItem5", dict);
		    epicItem6               = GenericHelper.GetInt("crateEpicItem6", dict);
		    legendaryItem1          = GenericHelper.GetInt("crateLegendaryItem1", dict);
		    legendaryItem2          = GenericHelper.GetInt("crateLegendaryItem2", dict);
		    legendaryItem3          = GenericHelper.GetInt("crateLegendaryItem3", dict);
		    legendaryItem4          = GenericHelper.GetInt("crateLegendaryItem4", dict);
		    legendaryItem5          = GenericHelper.GetInt("crateLegendaryItem5", dict);
		    legendaryItem6          = GenericHelper.GetInt("crateLegendaryItem6", dict);


            // The banner comes from the crateBannerImage key and the localized name from
            // itemNameMultiLingual, not from keys that match the field names.
            image                   = GenericHelper.GetDictionary("image", dict);
            bannerImage             = GenericHelper.GetDictionary("crateBannerImage", dict);
		    multiLingualItemName    = GenericHelper.GetDictionary("itemNameMultiLingual",dict);
		    isDownloadedImage       = GenericHelper.GetBool("isDownloadedImage", dict);
		}
    }

	public int ProbabilityRare {
		get {
			return this.probabilityRare;
		}
		set {
			probabilityRare = value;
		}
	}

    /// <summary>
    /// Item-slot properties are declared out of order, with legendary running 5, 6, 1, 4, 2, 3;
    /// each still maps to the field with its own number, so look them up by name.
    /// </summary>
    public int LegendaryItem5
    {
        get
        {
            return this.legendaryItem5;
        }
        set
        {
            legendaryItem5 = value;
        }
    }

    public int LegendaryItem6
    {
        get
        {
            return this.legendaryItem6;
        }
        set
        {
            legendaryItem6 = value;
        }
    }

    
public int LegendaryItem1
	{
		get
		{
			return this.legendaryItem1;
		}
		set
		{
			legendaryItem1 = value;
		}
	}


public int LegendaryItem4
	{
		get
		{
			return this.legendaryItem4;
		}
		set
		{
			legendaryItem4 = value;
		}
	}

    /// <summary>
    /// The setter only changes the stored flag; it does not fetch, load or clear any image.
    /// </summary>
    public bool IsDownloadedImage
    {
        get
        {
            return this.isDownloadedImage;
        }
        set
        {
            isDownloadedImage = value;
        }
    }

    public int LegendaryItem2
	{
		get
		{
			return this.legendaryItem2;
		}
		set
		{
			legendaryItem2 = value;
		}
	}

public int LegendaryItem3
	{
		get
		{
			return this.legendaryItem3;
		}
		set
		{
			legendaryItem3 = value;
		}
	}

public int EpicItem4
	{
		get
		{
			return this.epicItem4;
		}
		set
		{
			epicItem4 = value;
		}
	}


public int EpicItem3
	{
		get
		{
			return this.epicItem3;
		}
		set
		{
			epicItem3 = value;
		}
	}


public int EpicItem2
	{
		get
		{
			return this.epicItem2;
		}
		set
		{
			epicItem2 = value;
		}
	}

public int EpicItem6
	{
		get
		{
			return this.epicItem6;
		}
		set
		{
			epicItem6 = value;
		}
	}


public int EpicItem5
	{
		get
		{
			return this.epicItem5;
		}
		set
		{
			epicItem5 = value;
		}
	}


public int RareItem2
	{
		get
		{
			return this.rareItem2;
		}
		set
		{
			rareItem2 = value;
		}
	}

public int EpicItem1
	{
		get
		{
			return this.epicItem1;
		}
		set
		{
			epicItem1 = value;
		}
	}

public int RareItem6
	{
		get
		{
			return this.rareItem6;
		}
		set
		{
			rareItem6 = value;
		}
	}


public int RareItem4
	{
		get
		{
			return this.rareItem4;
		}
		set
		{
			rareItem4 = value;
		}
	}

    public Dictionary<string, object> MultiLingualItemName
    {
        get
        {
            return this.multiLingualItemName;
        }
        set
        {
            multiLingualItemName = value;
        }
    }

public int RareItem5
	{
		get
		{
			return this.rareItem5;
		}
		set
		{
			rareItem5 = value;
		}
	}


public int RareItem3
	{
		get
		{
			return this.rareItem3;
		}
		set
		{
			rareItem3 = value;
		}
	}


public int UncommonItem5
	{
		get
		{
			return this.uncommonItem5;
		}
		set
		{
			uncommonItem5 = value;
		}
	}

public int RareItem1
	{
		get
		{
			return this.rareItem1;
		}
		set
		{
			rareItem1 = value;
		}
	}

public int UncommonItem6
	{
		get
		{
			return this.uncommonItem6;
		}
		set
		{
			uncommonItem6 = value;
		}
	}


public int UncommonItem4
	{
		get
		{
			return this.uncommonItem4;
		}
		set
		{
			uncommonItem4 = value;
		}
	}


public int UncommonItem3
	{
		get
		{
			return this.uncommonItem3;
		}
		set
		{
			uncommonItem3 = value;
		}
	}

public int UncommonItem1
	{
		get
		{
			return this.uncommonItem1;
		}
		set
		{
			uncommonItem1 = value;
		}
	}

public int UncommonItem2
	{
		get
		{
			return this.uncommonItem2;
		}
		set
		{
			uncommonItem2 = value;
		}
	}


    public int CrateType
    {
        get
        {
            return this.crateType;
        }
        set
        {
            crateType = value;
        }
    }

    /// <summary>
    /// The constructor assigns through this property, so any logic added to the setter also runs
    /// during construction.
    /// </summary>
    public int CrateId
    {
        get
        {
            return this.crateId;
        }
        set
        {
            crateId = value;
        }
    }

    public string CrateName
    {
        get
        {
            return this.crateName;
        }
        set
        {
            crateName = value;
        }
    }

    public int Gems
	{
		get
		{
			return this.gems;
		}
		set
		{
			gems = value;
		}
	}

    public Dictionary<string, object> Image
	{
		get
		{
			return this.image;
		}
		set
		{
			image = value;
		}
	}

    public Dictionary<string, object> BannerImage
    {
        get
        {
            return this.bannerImage;
        }
        set
        {
            bannerImage = value;
        }
    }

    public int ProbabilityEpic
    {
        get
        {
            return this.probabilityEpic;
        }
        set
        {
            probabilityEpic = value;
        }
    }

    public int ProbabilityLegendary
    {
        get
        {
            return this.probabilityLegendary;
        }
        set
        {
            probabilityLegendary = value;
        }
    }
}
