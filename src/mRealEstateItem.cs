using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Content data for a placeable real-estate item, such as a building or crop plot. The constructor
/// sets everything to zero, false or null and marks the item visible.
/// </summary>
public class mRealEstateItem:mCMSItem 
{
	protected int cropItemID;
	protected int defense;
	protected int reputation;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	protected List<object> pivotMap;	
	protected bool isAllowedOnWater;	
	protected bool isOverlapAllowed;
	protected string devString;
	protected int maxCount;
	protected string guiImage;
	protected int armyCapacity;
	protected int buildingEnergy;
	protected int income;
	protected int stamina;
	
	public mRealEstateItem() 
	{
		CropItemID = 0;	
		Defense = 0;			
		Reputation = 0;		
		SpriteOffsetX = 0;
		SpriteOffsetY = 0;	
		IsAllowedOnWater = false;	
		// IsVisible comes from mCMSItem. It is set true here because, unlike the other fields, it
		// does not default to hidden.
		IsVisible = true;
		IsOverlapAllowed = false;
		// PivotMap and DevString start as null, not empty, so readers must check for null before
		// using them.
		DevString = null;
		PivotMap = null;
		MaxCount = 0;
		BuildingEnergy = 0;
		// This line and the stamina line assign the backing fields directly; the other lines go
		// through the setters. The result is the same, since those setters only store the value.
		armyCapacity = 0;
		Income = 0;
		stamina = 0;
		GuiImage = null;
	}
	
	public int Income
	{
		get
		{
			return income;
		}
		
		set
		{
			income = value;
		}
	}
	public int Stamina
	{
		get
		{
			return stamina;
		}
		
		set
		{
			stamina = value;
		}
	}
				
	/// <summary>
	/// Gets the MaxCount
	/// </summary>
	/// <value>The MaxCount in city.</value>
	public int MaxCount
	{
		get
		{
			return maxCount;
		}
		
		set
		{
			maxCount = value;
		}
	}
	/// <summary>
	/// Gets the CropItemID
	/// </summary>
	/// <value>The crop ID of the mRealEstateItem.</value>
	public int CropItemID
	{
		get
		{
			return cropItemID;
		}
		
		set
		{
			cropItemID = value;
		}
	}
	/// <summary>
	/// Gets the PivotMap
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
	/// <summary>
	/// Gets the Defense
	/// </summary>
	/// <value>The defense .</value>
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
	/// Gets the Reputation
	/// </summary>
	/// <value>reputation of mRealEstate item.</value>
	public int Reputation
	{
		get
		{
			return reputation;
		}
		
		set
		{
			reputation = value;
		}
	}
	/// <summary>
	/// Gets the SpriteOffsetX
	/// </summary>
	/// <value>SpriteOffsetX.</value>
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
	/// Gets the SpriteOffsetY
	/// </summary>
	/// <value>The SpriteOffsetY.</value>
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
	/// Gets the IsAllowedOnWater
	/// </summary>
	/// <value>The IsAllowedOnWater .</value>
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
	/// Gets the IsOverlapAllowed
	/// </summary>
	/// <value>The IsOverlapAllowed.</value>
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
	/// Gets the GuiImage of mRealEstateItem.
	/// </summary>
	/// <value>GuiImage.</value>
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
	/// Gets the DevString
	/// </summary>
	/// <value>Dev string of mRealEstateitem.</value>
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
	/// Gets the ArmyCapacity
	/// </summary>
	/// <value>ArmyCapacity of mRealEstateitem.</value>
	public int ArmyCapacity
	{
		get
		{
			return armyCapacity;
		}
		set
		{
			armyCapacity = value;
		}
	}
	/// <summary>
	/// Gets the BuildingEnergy
	/// </summary>
	/// <value>BuildingEnergy of mRealEstateitem.</value>
	public int BuildingEnergy
	{
		get
		{
			return buildingEnergy;
		}
		set
		{
			buildingEnergy = value;
		}
	}
}
