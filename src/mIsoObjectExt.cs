/*
 * Describes one game item built from a dictionary of raw item data, with a static per-id cache so
 * that each id is parsed only once. The first construction for an id reads every field through
 * GetInt, GetString and GetBool, applies defaults and clamps, then stores a separate master copy
 * in the cache. Later constructions for the same id copy from that master instead of reading their
 * own dictionary. CopyItem moves values property by property, so reference-typed values such as
 * image dictionaries and multilingual maps end up shared between the master and every copy. The
 * parameterless constructor supplies defaults and is used both for the master and by Clone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class mIsoObjectExt {
	#region Factory Dictionary
	/// <summary>
	/// Static and keyed by item id, so all instances share it for the life of the process; the data
	/// constructor creates it lazily and fills it with master copies that are only ever read back
	/// through CopyItem.
	/// </summary>
	private static Dictionary<int, mIsoObjectExt> cache;
	#endregion
	
	private int itemID;
	/// <summary>
	/// The four category lists are set to empty lists only by the parameterless constructor; the
	/// data constructor and CopyItem never assign them, so objects built from data hold null here.
	/// </summary>
	private ArrayList catCommon;
	private ArrayList catUncommon;
	private ArrayList catRare;
	private ArrayList catEpic;
	private int cropItemID = GenericHelper.IntValue ("5010");
	
	/// <summary>
	/// Each is -1 both as the parameterless default and when the data lacks the key, since GetInt
	/// returns -1 for an absent value.
	/// </summary>
	private int probability_1;
	private int probability_2;
	private int probability_3;
	private int probability_4;
	
	private bool isSpwanable;
	
	// The properties below represent the basic properties of an Item 
	private int market;
	private int category;
	private int itemType;
	private int unlockLevel;
	private int coins;
	private int diamonds;
	private int attack;
	private int defense;
	private int reputation;
	private int abilityCode;
	private int mapSize;
	private int boostCount;
	private int boostCode;
	/// <summary>
	/// Holds the data value already doubled by the data constructor, kept as a float although it is
	/// read as an integer.
	/// </summary>
	private float spriteOffsetX;
	private float spriteOffsetY;
	private int lootProbability;
	private int maturityTime;
	private int income;
	private int experience;
	private int animationType;
	private int iconType;
	private int timeStamp;
	private int cropTimeStamp;
	private int ownedCount;
	private int wiltTime;
	private int crateCode;
	private int maxCount;
	private int regionID;
	private int harvestItemID;
	private int harvestedDiamonds;
	/// <summary>
	/// Not read from the item data; the data constructor only raises it to at least 1.
	/// </summary>
	private int level;
	private int isoLayer;
	private int armyCapacity;
	private int buildingStamina;
	private int buildingEnergy;
	private int opsAppliedType;
	private int boostQuantity;
	
	private bool isGroundTile;
	private bool isWaterTile;
	private bool isAllowedOnWater;
	/// <summary>
	/// An int rather than a bool: -1 means unset, both as the parameterless default and as GetInt's
	/// result for a missing key, and any other value comes straight from the data.
	/// </summary>
	private int isVisible;
	private bool isStored;
	private bool isProgressBarVisible;
	private bool isOverlapAllowed;
	private bool isPirated;
	private bool isNotificationEnabled;
	
	private bool isDownloadedImage;
	private string productId;
    private string papayaProductId;
    private string itemName;
	private Dictionary<string,object> multiLingualItemName;
	private string guiImage;
	private string guiImageDisabled;
	/// <summary>
	/// Set to null by both constructors and copied by reference in CopyItem; nothing here reads it
	/// from the data.
	/// </summary>
	private Dictionary<string, object> seededImage;
	private Dictionary<string, object> wiltedImage;	
	private Dictionary<string, object> displayImage;		
	private Dictionary<string, object> cropHalfGrownImage;	
	private Dictionary<string, object> cropFullGrownImage;
	private string spriteSheet;
	private string animationFile;
	private string shortDesc;
	private string longDesc;
	private Dictionary<string,object> multiLingualShortDesc;
	private Dictionary<string,object> multiLingualLongDesc;
	private string instanceId;
	private string devString;
	private string pirateName;
	private string attackSet;
	private string defenseSet;
	private List<object> pivotMap;
	/// <summary>
	/// The raw dictionary that GetInt, GetString and GetBool read; only the data constructor sets
	/// it, and on a cache hit it is stored but not consulted for any property.
	/// </summary>
	private Dictionary<string, object> itemData;
	/// <summary>
	/// Not assigned by either constructor or by CopyItem, so it stays 0 until set through its
	/// property.
	/// </summary>
	private int currentPowerPlotState;
	private object isoUserData;
	/// <summary>
	/// A Vector2 struct, so CopyItem gives each copy its own value; it is zero after either
	/// constructor.
	/// </summary>
	private Vector2 farmPlotOffset;
	private string denizenSound1;
	private string denizenSound2;
	private string denizenSound3;
	private string denizenSound4;
	
	private bool canTalk;
	private bool canWalk;
	
	private bool isVip;	
	private bool isThemed;

	private string stackingVehicleInstanceId;

	private int regenInterval;

	private int maxUpgradeLevel;
	private int currentUpgradeLevel;
	#region constructure
	
	/// <summary>
	/// Initializes a new instance of the <see cref="mIsoObjectExt"/> class.
	/// </summary>
	/// <param name='itemData'>
	/// Item data.
	/// </param>
	/// <param name='itemId'>
	/// Item identifier.
	/// </param>
	public mIsoObjectExt (Dictionary<string, object> itemData, int itemId) {
		
		// Must be stored before any Get helper call below, since they all read this field.
		this.itemData = itemData;
		 
		if (cache == null) {				 					 		
			cache = new Dictionary<int, mIsoObjectExt>();
		}
		
		// A null result counts as a miss, so the first item with a given id parses the data and
		// every later one with that id copies from the cached master.
		mIsoObjectExt retrieved = GenericHelper.GetValue<int, mIsoObjectExt>(cache, itemId);
		
		if(retrieved == null)
		{
			// Values absent from the data come back as -1 from GetInt, null from GetString and
			// false from GetBool; a few of them are clamped further below.
			ItemID = itemId;
			Market = GetInt ("market");			
			Category = GetInt ("category");			
			ItemType = GetInt ("itemType");						
			UnlockLevel = GetInt ("unlockLevel");			
			Coins = GetInt ("coins");			
			Diamonds = GetInt ("diamonds");			
			Attack = GetInt ("attack");
			Defense = GetInt ("defense");
			Reputation = GetInt ("reputation");
			AbilityCode = GetInt ("abilityCode");
			MapSize = GetInt ("mapSize");			
			BoostCount = GetInt ("boostCount");
			BoostCode = GetInt ("boostCode");	
			// Offsets are doubled: a stored 15 becomes 30, while a missing key gives -1 and so -2.
			SpriteOffsetX = GetInt ("spriteOffsetX") * 2;
			SpriteOffsetY = GetInt ("spriteOffsetY") * 2;
			LootProbability = GetInt ("lootProbability");
			MaturityTime = GetInt ("maturityTime");		
			Income = GetInt ("income");			
			Experience = GetInt ("experience");
			AnimationType = GetInt ("animationType");
			WiltTime = GetInt ("wiltTime");
			CrateCode = GetInt ("crateCode");
			MaxCount = GetInt ("maxCount");
			Probability_1 = GetInt ("probability_1");
			Probability_2 = GetInt ("probability_2");
			Probability_3 = GetInt ("probability_3");
			Probability_4 = GetInt ("probability_4");
			ArmyCapacity = GetInt ("armyCapacity");
			// The energy, stamina and quantity keys fill BuildingEnergy, BuildingStamina and
			// BoostQuantity, and each is -1 when absent.
			BuildingEnergy = GetInt ("energy");
			BuildingStamina = GetInt ("stamina");
			BoostQuantity =  GetInt ("quantity");			
			SpriteSheet = GetString ("spriteSheet");										
			ShortDesc = GetString("shortDesc");			
			LongDesc = GetString("longDesc");
			DevString = GetString("devString");
			// Per-instance state such as pirate name, stored and progress flags, icon type,
			// timestamps and owned count starts cleared rather than being read from the data.
			PirateName = null;
			// IsWaterTile is filled from the isProp key and IsAllowedOnWater from isWaterEnabled;
			// both are false when the key is absent.
			IsWaterTile = GetBool("isProp");
			IsAllowedOnWater = GetBool("isWaterEnabled");
			IsVisible = GetInt ("isVisible");
			IsStored = false;
			IsProgressBarVisible = false;
			IsOverlapAllowed = GetBool("isOverlapAllowed");
			IsPirated = false;
			FarmPlotOffset = new Vector2(0f,0f);
			
			// The attack and defense sets are kept as raw strings; nothing in this type parses
			// them.
			AttackSet = GetString("attackSet");
			DefenseSet = GetString("defenseSet");
			
			IconType = 0;
			TimeStamp = 0;
			CropTimeStamp = 0;
			OwnedCount = 0;
			IsoLayer = GetInt ("isoLayer");
			// The plain name is later passed to the localization call in GetName together with the
			// multilingual map.
			ItemName = GetString ("itemName");			
			SeededImage = null;
			WiltedImage = null;
			IsDownloadedImage = GetBool ("isDownloadedImage");
			IsVip = GetBool ("isVIPItem");			
			IsThemed = GetBool ("themed");
			StackingVehicleInstanceId = null;
			RegenInterval = GetInt ("regenInterval");

			MaxUpgradeLevel = GetInt ("maxUpgradeLevel");
			CurrentUpgradeLevel = GetInt ("currentUpgradeLevel");
			// Floors the upgrade level at 1, so a missing key (-1) and a stored 0 both end up as
			// 1; MaxUpgradeLevel above is taken as read.
			if (CurrentUpgradeLevel < 1)
			{
				CurrentUpgradeLevel = 1;
			}

			// A missing isoLayer (-1) or any negative value becomes layer 0.
			if (IsoLayer < 0)
			{
				IsoLayer = 0;
			}
			
			// Level is never read from the data, so at this point it still holds the field default
			// 0 and is always raised to 1.
			if (Level <= 1)
			{
				Level = 1;
			}   
			
			// Each multilingual map is assigned only when present; when it is absent the field
			// stays null, because this path does not run the parameterless constructor that would
			// set empty dictionaries.
			if (GenericHelper.GetDictionary ("itemNameMultiLingual", itemData) != null)
			{
				MultiLingualItemName = GenericHelper.GetDictionary ("itemNameMultiLingual", itemData);					    
			}
			
			if (GenericHelper.GetDictionary ("longDescMultiLingual", itemData) != null)
			{
				MultiLingualLongDesc = GenericHelper.GetDictionary ("longDescMultiLingual", itemData);					    
			}
			
			if (GenericHelper.GetDictionary ("shortDescMultiLingual", itemData) != null)
			{
				MultiLingualShortDesc = GenericHelper.GetDictionary ("shortDescMultiLingual", itemData);					    
			}
			
			// Isles denizens are handled here
			if (ItemType == 39)
			{
				ArrayList defence = null;
				if (defence != null)
					Attack = GenericHelper.IntValue(defence[Level-1]);
				
				ArrayList attack = null;				
				if (attack != null)
					Defense = GenericHelper.IntValue (attack[Level - 1]);
			}
			
			// Negative region ids, including the -1 for a missing key, are clamped to 0.
			RegionID = GetInt("regionId");
			if(RegionID < 0)
			{
				RegionID = 0;
			}
						
			// Only item type 3 is marked as a ground tile; every other type gets false.
			if(ItemType == 3)
			{
				IsGroundTile = true;
			}
			else
			{
				IsGroundTile = false;
			}				
			
			// For types 13 and 14 the product id falls back to the second key when the first is
			// absent; for other types ProductId stays null on this path.
			if(ItemType == 13 || ItemType == 14)
			{
				ProductId = GetString("dranoNexAppleProductId"); //For IOS application
				if (ProductId == null) //For Android Application
				{
					ProductId = GetString("appleProductId");
				}
			}
			
			// The image values are read with as, so a value of another type leaves the property
			// null instead of throwing, and an absent key also leaves it null.
			if(GenericHelper.GetValue <string ,object>(itemData ,"image") != null)
			{
				DisplayImage = GenericHelper.GetValue <string ,object>(itemData ,"image") as Dictionary<string ,object>;	
			}
			
			if(GenericHelper.GetValue <string ,object>(itemData ,"cropHalfGrownImage") != null)
			{					
				CropHalfGrownImage = GenericHelper.GetValue <string ,object>(itemData ,"cropHalfGrownImage") as Dictionary<string ,object>;	
			}
			
			if(GenericHelper.GetValue <string ,object>(itemData ,"cropFullGrownImage") != null)
			{
				CropFullGrownImage = GenericHelper.GetValue <string ,object>(itemData ,"cropFullGrownImage") as Dictionary<string ,object>;	
			}
			
			// PivotMap likewise stays null unless the stored value is a List<object>.
			if (GenericHelper.GetValue <string ,object> (itemData , "pivotMap") != null)
			{
				PivotMap = GenericHelper.GetValue <string ,object>(itemData ,"pivotMap") as List <object>;
			}

			// The cache gets a separate master object rather than this one, so later changes to
			// this instance's value-typed fields don't leak into items created afterwards;
			// reference-typed values such as the image dictionaries and PivotMap are still shared.
			mIsoObjectExt master = new mIsoObjectExt ();
			CopyItem (this, master);
			// Add the master copy to cache
			cache.Add (itemId, master);
		}
		else
		{
			// Clone the item from cache
			CopyItem (retrieved, this);
		}
	}	
	
	/// <summary>
	/// Initializes a new instance with the default values of an item.
	/// </summary>
	public mIsoObjectExt () {
		// These defaults differ from the data constructor: probabilities and IsVisible use -1,
		// Level and both upgrade levels use 1, and the category lists and multilingual maps get
		// empty collections rather than null.
		ItemID = 0;
		CropItemID = GenericHelper.IntValue ("5010");
		Probability_1 = -1;
		Probability_2 = -1;
		Probability_3 = -1;
		Probability_4 = -1;
		
		// Numeric values
		Market = 0;
		Category = 0;
		ItemType = 0;
		UnlockLevel = 0;
		Coins = 0;
		Diamonds = 0;
		Attack = 0;
		Defense = 0;
		Reputation = 0;
		AbilityCode = 0;
		MapSize = 0;
		BoostCount = 0;
		BoostCode = 0;
		SpriteOffsetX = 0f;
		SpriteOffsetY = 0f;
		LootProbability = 0;
		MaturityTime = 0;
		Income = 0;
		Experience = 0;
		AnimationType = 0;
		IconType = 0;
		TimeStamp = 0;
		OwnedCount = 0;
		WiltTime = 0;
		CrateCode = 0;
		MaxCount = 0;
		RegionID = 0;
		HarvestItemID = 0;
		HarvestedDiamonds = 0;
		Level = 1;
		IsoLayer = 0;
		ArmyCapacity = 0;
		BuildingEnergy = 0;
		buildingStamina = 0;
		OpsAppliedType = 0;
		BoostQuantity = 0;
		
		// Flags
		IsNotificationEnabled = false;
		IsGroundTile = false;
		IsWaterTile = false;
		IsAllowedOnWater = false;
		IsVisible = -1;
		IsStored = false;
		IsProgressBarVisible = false;
		IsOverlapAllowed = false;
		IsPirated = false;
		FarmPlotOffset = default (Vector2);
		
		// Texts and images
		ProductId = null;
		PapayaProductId = null;
		ItemName = null;
		GuiImage = null;
		GuiImageDisabled = null;
		SeededImage = null;
		WiltedImage = null;
		DisplayImage = null;
		CropHalfGrownImage = null;
		CropFullGrownImage = null;
		SpriteSheet = null;
		AnimationFile = null;
		ShortDesc = null;
		LongDesc = null;
		InstanceId = null;
		DevString = null;
		PirateName = null;
		AttackSet = null;
		DefenseSet = null;
		PivotMap = null;
		IsoUserData = null;
		// Denizen sounds default to empty strings rather than null, and CopyItem does not transfer
		// them.
		denizenSound1 = string.Empty;
		DenizenSound2 = string.Empty;
		DenizenSound3 = string.Empty;
		DenizenSound4 = string.Empty;
		CanTalk = false;
		CanWalk = false;
		
		// Collections
		CatCommon = new ArrayList ();
		CatUncommon = new ArrayList ();
		CatRare = new ArrayList ();
		CatEpic = new ArrayList ();
		MultiLingualItemName = new Dictionary<string, object> ();
		MultiLingualShortDesc = new Dictionary<string, object> ();
		MultiLingualLongDesc = new Dictionary<string, object> ();
		
		isDownloadedImage = false;
		IsVip = false;
		IsThemed = false;
		stackingVehicleInstanceId = null;
		RegenInterval = 0;
		// Starts at 1, whereas the data constructor takes MaxUpgradeLevel straight from the data.
		MaxUpgradeLevel = 1;
		CurrentUpgradeLevel = 1;
	}
	
	/// <summary>
	/// Copies from the source item given as parameter thereby initializing the new item in the process.
	/// </summary>
	/// <param name='source'>
	/// Source.
	/// </param>
	/// <param name='target'>
	/// Target.
	/// </param>
	private void CopyItem (mIsoObjectExt source, mIsoObjectExt target) {
				
		// Assigns property by property, so reference-typed values such as the multilingual maps,
		// image dictionaries and PivotMap are shared between source and target rather than
		// duplicated; properties not listed here, such as the category lists, GUI images,
		// InstanceId, IsoUserData, denizen sounds, CanTalk and CanWalk, keep whatever the target
		// already holds.
		target.ItemID = source.ItemID;
		target.Market = source.Market;
		target.Category = source.Category;
		target.ItemType =  source.ItemType;
		target.UnlockLevel = source.UnlockLevel;
		target.Coins = source.Coins;
		target.Diamonds = source.Diamonds;
		target.Attack = source.Attack;
		target.Defense = source.Defense;
		target.Reputation = source.Reputation;
		target.AbilityCode = source.AbilityCode;
		target.MapSize = source.MapSize;
		target.BoostCount = source.BoostCount;
		target.BoostCode = source.BoostCode;
		target.SpriteOffsetX = source.SpriteOffsetX;
		target.SpriteOffsetY = source.SpriteOffsetY;
		target.LootProbability = source.LootProbability;
		target.MaturityTime = source.MaturityTime;
		target.Income = source.Income;
		target.Experience = source.Experience;
		target.AnimationType = source.AnimationType;
		target.WiltTime = source.WiltTime;
		target.CrateCode = source.CrateCode;
		target.MaxCount = source.MaxCount;
		target.Probability_1 = source.Probability_1;
		target.Probability_2 = source.Probability_2;
		target.Probability_3 = source.Probability_3;
		target.Probability_4 = source.Probability_4;
		target.ArmyCapacity = source.ArmyCapacity;
		target.BuildingEnergy = source.BuildingEnergy;
		target.BuildingStamina = source.BuildingStamina;
		target.BoostQuantity = source.BoostQuantity;
		target.IsoLayer = source.IsoLayer;
		target.Level = source.Level;
		target.AttackSet = source.AttackSet;
		target.DefenseSet = source.DefenseSet;
		target.RegionID = source.RegionID;
		target.IconType = source.IconType;
		target.TimeStamp = source.TimeStamp;
		target.CropTimeStamp = source.CropTimeStamp;
		target.OwnedCount = source.OwnedCount;
		target.IsWaterTile = source.IsWaterTile;
		target.IsAllowedOnWater = source.IsAllowedOnWater;
		target.IsVisible = source.IsVisible;
		target.IsStored = source.IsStored;
		target.IsProgressBarVisible = source.IsProgressBarVisible;
		target.IsOverlapAllowed = source.IsOverlapAllowed;
		target.IsPirated = source.IsPirated;
		target.FarmPlotOffset = source.FarmPlotOffset;
		target.ItemName = source.ItemName;
		target.SeededImage = source.SeededImage;
		target.WiltedImage = source.WiltedImage;
		target.SpriteSheet = source.SpriteSheet;
		target.ShortDesc = source.ShortDesc;
		target.LongDesc = source.LongDesc;
		target.DevString = source.DevString;
		target.PirateName = source.PirateName;
		target.IsDownloadedImage = source.IsDownloadedImage;
		target.IsVip = source.IsVip;
		target.IsThemed = source.IsThemed;
		target.MultiLingualItemName = source.MultiLingualItemName;
		target.MultiLingualLongDesc = source.MultiLingualLongDesc;
		target.MultiLingualShortDesc = source.MultiLingualShortDesc;
		target.Attack = source.Attack;
		target.HarvestItemID = source.HarvestItemID;
		target.HarvestedDiamonds	= source.HarvestedDiamonds;		
		target.IsGroundTile = source.IsGroundTile;		
		target.ProductId = source.ProductId;
		target.DisplayImage = source.DisplayImage;
		target.CropHalfGrownImage = source.CropHalfGrownImage;
		target.CropFullGrownImage = source.CropFullGrownImage;
		target.PivotMap = source.PivotMap;
		target.IsThemed = source.IsThemed;
		target.RegenInterval = source.RegenInterval;
		target.MaxUpgradeLevel = source.MaxUpgradeLevel;
		target.CurrentUpgradeLevel = source.CurrentUpgradeLevel;
	}
	
		/// <summary>
		/// Ignores the instance it is called on: it builds a default object and copies source into
		/// it, so the fields CopyItem skips take the parameterless defaults, for example empty
		/// category lists and empty denizen sounds.
		/// </summary>
		public mIsoObjectExt Clone (mIsoObjectExt source) {
		mIsoObjectExt copy = new mIsoObjectExt ();
		copy.CopyItem (source, copy);
		return copy;
	}	
	#endregion
	
	#region  UTILITY
	/// <summary>
	/// Returns null when the lookup yields null; a present non-string value makes the cast throw
	/// InvalidCastException.
	/// </summary>
	public string GetString (string key) {
		object val = GenericHelper.GetValue<string, object>(itemData, key);
		if (val != null)
			return (string)val;
		return null;
	}
	
	/// <summary>
	/// Convert.ToInt32 accepts boxed numbers and numeric strings, so "12" gives 12 and a double 2.5
	/// rounds to even, giving 2; a null lookup gives -1, which several constructor steps then
	/// clamp.
	/// </summary>
	public int GetInt (string key) {
		object val = GenericHelper.GetValue <string, object>(itemData, key);
		if (val != null)
			return Convert.ToInt32 (val);
		return -1 ;
	}
	
	/// <summary>
	/// A null lookup gives false; Convert.ToBoolean maps nonzero numbers to true and accepts "true"
	/// or "false" strings in any letter case, while other strings throw FormatException.
	/// </summary>
	public bool GetBool (string key) {
		object val = GenericHelper.GetValue <string, object>(itemData, key);
		if (val != null)
			return Convert.ToBoolean (val);
		return false;
	}
	#endregion
	
	#region properties
	public ArrayList CatRare {
		get {
			return catRare;
		}
		set {
			catRare  = value;
		}
	}
	
	public ArrayList CatEpic {
		get {
			return catEpic;
		}
	
		set {
			catEpic = value;
			
		}
	}
	
	public ArrayList CatUncommon {
		get {
			return catUncommon;
		}
		set {
			catUncommon = value;
		}
	}
	
	public ArrayList CatCommon {
		get {
			return catCommon;
		}
		set {
			catCommon = value;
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
	
	public int CurrentPowerPlotState {
		get {
			return currentPowerPlotState;
		}
		set {
			currentPowerPlotState = value;
		}
	}
	
	/// <summary>
	/// Set from the same string literal by the field initializer and by the parameterless
	/// constructor; CopyItem does not copy it.
	/// </summary>
	public int CropItemID {
		get {
			return cropItemID;
		}
		set {
			cropItemID = value;
		}
	}	
	
	/// <summary>
	/// Probability_1 to Probability_4 are four separate values read from matching keys; nothing in
	/// this type combines or checks them.
	/// </summary>
	public int Probability_1 {
		get {
			return probability_1;
		}
		set {
			probability_1 = value;
		}
	}
	
	public int Probability_2 {
		get {
			return probability_2;
		}
		set {
			probability_2 = value;
		}
	}
	
	public int Probability_3 {
		get {
			return probability_3;
		}
		set {
			probability_3 = value;
		}
	}
	
	public int Probability_4 {
		get {
			return probability_4;
		}
		set {
			probability_4 = value;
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
	
	public int Diamonds {
		get {
			return diamonds;
		}
		set {
			diamonds = value;
		}
	}
	
	public int Attack {
		get {
			return attack;
		}
		set {
			attack = value;
		}
	}

	public bool IsVip {
		get {
			return isVip;
		}
		set {
			isVip = value;
		}
	}
	
	public int Defense {
		get {
			return defense;
		}
		set {
			defense = value;
		}
	}
	
	public int Reputation {
		get {
			return reputation;
		}
		set {
			reputation = value;
		}
	}
	
	public int AbilityCode {
		get {
			return abilityCode;
		}
		set {
			abilityCode = value;
		}
	}

	public bool IsThemed {
		get {
			return isThemed;
		}
		set {
			isThemed = value;
		}
	}

	public int BuildingStamina {
		get {
			return buildingStamina;
		}
		set {
			buildingStamina = value;
		}
	}
	
	/// <summary>
	/// Not set by either constructor and not copied, so it starts false.
	/// </summary>
	public bool IsSpwanable {
		get{ return isSpwanable;}
		set{ isSpwanable = value;}
	}
	
	public string ProductId {
		get {
			return productId;
		}
		set {
			productId = value;
		}
	}
	
    public string PapayaProductId {
        get {
            return papayaProductId;
        }
        set {
            papayaProductId = value;
        }
    }
	
	public int MapSize {
		get {
			return mapSize;
		}
		set {
			mapSize = value;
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
	
	public int BoostCode {
		get {
			return boostCode;
		}
		set {
			boostCode = value;
		}
	}
	
	/// <summary>
	/// The setter stores the value as given; the doubling happens only in the data constructor.
	/// </summary>
	public float SpriteOffsetX {
		get {
			return spriteOffsetX;
		}
		set {
			spriteOffsetX = value;
		}
	}
	
	public float SpriteOffsetY {
		get {
			return spriteOffsetY;
		}
		set {
			spriteOffsetY = value;
		}
	}
	
	public int LootProbability {
		get {
			return lootProbability;
		}
		set {
			lootProbability = value;
		}
	}
	
	public int MaturityTime {
		get {
			return maturityTime;
		}
		set {
			maturityTime = value;
		}
	}
	
	public int Income {
		get {
			return income;
		}
		set {
			income = value;
		}
	}
	
	public int Experience {
		get {
			return experience;
		}
		set {
			experience = value;
		}
	}
	
	public int AnimationType {
		get {
			return animationType;
		}
		set {
			animationType = value;
		}
	}
	
	public int IconType {
		get {
			return iconType;
		}
		set {
			iconType = value;
		}
	}
	
	public int TimeStamp {
		get {
			return timeStamp;
		}
		set {
			timeStamp = value;
		}
	}
	
	public int CropTimeStamp {
		get {
			return cropTimeStamp;
		}
		set {
			cropTimeStamp = value;
		}
	}
	
	public int OwnedCount {
		get {
			return ownedCount;
		}
		set {
			ownedCount = value;
		}
	}
	
	public int WiltTime {
		get {
			return wiltTime;
		}
		set {
			wiltTime = value;
		}
	}
	
	public int CrateCode {
		get {
			return crateCode;
		}
		set {
			crateCode = value;
		}
	}
	
	public int MaxCount {
		get {
			return maxCount;
		}
		set {
			maxCount = value;
		}
	}
	
	public int RegionID {
		get {
			return regionID;
		}
		set {
			regionID = value;
		}
	}
	
	public int HarvestItemID {
		get {
			return harvestItemID;
		}
		set {
			harvestItemID = value;
		}
	}
	
	public int HarvestedDiamonds {
		get {
			return harvestedDiamonds;
		}
		set {
			harvestedDiamonds = value;
		}
	}
	
	public int Level {
		get {
			return level;
		}
		set {
			level = value;
		}
	}
	
	/// <summary>
	/// The setter accepts negative values, although construction from data floors IsoLayer at 0.
	/// </summary>
	public int IsoLayer {
		get {
			return isoLayer;
		}
		set {
			isoLayer = value;
		}
	}
	
	public int ArmyCapacity {
		get {
			return armyCapacity;
		}
		set {
			armyCapacity = value;
		}
	}
	
	public int BuildingEnergy {
		get {
			return buildingEnergy;
		}
		set {
			buildingEnergy = value;
		}
	}

	public int OpsAppliedType {
		get {
			return opsAppliedType;
		}
		set {
			opsAppliedType = value;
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
	
	public bool IsNotificationEnabled {
		get {
			return isNotificationEnabled;
		}
		set {
			isNotificationEnabled = value;
		}
	}
	
	public bool IsGroundTile {
		get {
			return isGroundTile;
		}
		set {
			isGroundTile = value;
		}
	}

	public bool IsWaterTile {
		get {
			return isWaterTile;
		}
		set {
			isWaterTile = value;
		}
	}
	
	public bool IsAllowedOnWater {
		get {
			return isAllowedOnWater;
		}
		set {
			isAllowedOnWater = value;
		}
	}
		
	public int IsVisible {
		get {
			return isVisible;
		}
		set {
			isVisible = value;
		}
	}

	public bool IsStored {
		get {
			return isStored;
		}
		set {
			isStored = value;
		}
	}
	
	public bool IsProgressBarVisible {
		get {
			return isProgressBarVisible;
		}
		set {
			isProgressBarVisible = value;
		}
	}
	
	public bool IsOverlapAllowed {
		get {
			return isOverlapAllowed;
		}
		set {
			isOverlapAllowed = value;
		}
	}
	
	public bool IsPirated {
		get {
			return isPirated;
		}
		set {
			isPirated = value;
		}
	}
	
	/// <summary>
	/// 	This method will be used in every class where an item will need to access its name
	/// </summary>
	/// <returns>
	/// The name.
	/// </returns>
	public string GetName () {
		// The multilingual map may be null for items built from data without an
		// itemNameMultiLingual entry, and itemName may be null too; both are handed to
		// GetLocalizedDynamicString as they are.
		return Singleton<cLocale>.Instance.GetLocalizedDynamicString(multiLingualItemName, itemName);		
	}
	
	public string ItemName {
		get {
			return itemName;
		}
		set {
			itemName = value;
		}
	}
	
	/// <summary>
	/// Empty by default, null for data-built items without the key, and shared by reference after
	/// CopyItem.
	/// </summary>
	public Dictionary<string,object> MultiLingualItemName {
		get {
			return multiLingualItemName;
		}
		set {
			multiLingualItemName = value;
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
	
	public string GuiImageDisabled {
		get {
			return guiImageDisabled;
		}
		set {
			guiImageDisabled = value;
		}
	}
	
	public Dictionary<string,object> SeededImage {
		get {
			return seededImage;
		}
		set {
			seededImage = value;
		}
	}
	
	public Dictionary<string,object> WiltedImage {
		get {
			return wiltedImage;
		}
		set {
			wiltedImage = value;
		}
	}
	
	public Dictionary<string,object> DisplayImage {
		get {
			return displayImage;
		}
		set {
			displayImage = value;
		}
	}
	
	public Dictionary<string,object> CropHalfGrownImage {
		get {
			return cropHalfGrownImage;
		}
		set {
			cropHalfGrownImage = value;
		}
	}
	
	public Dictionary<string,object> CropFullGrownImage {
		get {
			return cropFullGrownImage;
		}
		set {
			cropFullGrownImage = value;
		}
	}
	
	public string SpriteSheet {
		get {
			return spriteSheet;
		}
		set {
			spriteSheet = value;
		}
	}
	
	public string AnimationFile {
		get {
			return animationFile;
		}
		set {
			animationFile = value;
		}
	}
	
	public string ShortDesc {
		get {
			return shortDesc;
		}
		set {
			shortDesc = value;
		}
	}
	
	public string LongDesc {
		get {
			return longDesc;
		}
		set {
			longDesc = value;
		}
	}
	
	public Dictionary<string,object> MultiLingualLongDesc {
		get {
			return multiLingualLongDesc;
		}
		set {
			multiLingualLongDesc = value;
		}
	}
	
	public Dictionary<string,object> MultiLingualShortDesc {
		get {
			return multiLingualShortDesc;
		}
		set {
			multiLingualShortDesc = value;
		}
	}
	
	/// <summary>
	/// Neither constructor sets it and CopyItem does not copy it, so it is per instance and starts
	/// null.
	/// </summary>
	public string InstanceId {
		get {
			return instanceId;
		}
		set {
			instanceId = value;
		}
	}

  public string DevString {
		get {
			return devString;
		}
		set {
			devString = value;
		}
	}
		
	public string PirateName {
		get {
			return pirateName;
		}
		set {
			pirateName = value;
		}
	}
	
	public string AttackSet {
		get {
			return attackSet;
		}
		set {
			attackSet = value;
		}
	}
	
	public string DefenseSet {
		get {
			return defenseSet;
		}
		set {
			defenseSet = value;
		}
	}
	
	/// <summary>
	/// Shared by reference between the master and its copies, so changing the list's contents
	/// affects every item built with the same id.
	/// </summary>
	public List <object> PivotMap {
		get {
			return pivotMap;
		}
		set {
			pivotMap = value;
		}
	}
	
	/// <summary>
	/// An untyped slot that CopyItem does not touch, so each object starts with its own null.
	/// </summary>
	public object IsoUserData {
		get {
			return isoUserData;
		}
		set {
			isoUserData = value;
		}
	}
	
	public Vector2 FarmPlotOffset {
		get {
			return farmPlotOffset;
		}
		set {
			farmPlotOffset = value;
		}
	}
	
	public string DenizenSound1 {
		get {
			return denizenSound1;
		}
		set {
			denizenSound1 = value;
		}
	}

	public string DenizenSound2 {
		get {
			return denizenSound2;
		}
		set {
			denizenSound2 = value;
		}
	}
	
	public string DenizenSound3 {
		get {
			return denizenSound3;
		}
		set {
			denizenSound3 = value;
		}
	}
	
	public string DenizenSound4 {
		get {
			return denizenSound4;
		}
		set {
			denizenSound4 = value;
		}
	}

	public bool CanTalk {
		get {
			return canTalk;
		}
		set {
			canTalk = value;
		}
	}

	public bool CanWalk {
		get {
			return canWalk;
		}
		set {
			canWalk = value;
		}
	}

	public bool IsDownloadedImage {
		get {
			return isDownloadedImage;
		}
		set {
			isDownloadedImage = value;
		}
	}

	/// <summary>
	/// Nulled by both constructors and not copied by CopyItem.
	/// </summary>
	public string StackingVehicleInstanceId {
		get {
			return stackingVehicleInstanceId;
		}
		set {
			stackingVehicleInstanceId = value;
		}
	}

	public int RegenInterval {
		get {
			return regenInterval;
		}
		set {
			regenInterval = value;
		}
	}

	public int MaxUpgradeLevel {
		get {
			return maxUpgradeLevel;
		}
		set {
			maxUpgradeLevel = value;
		}
	}

	/// <summary>
	/// Data-built items hold at least 1 here after the constructor's floor, but the setter itself
	/// applies no floor.
	/// </summary>
	public int CurrentUpgradeLevel {
		get {
			return currentUpgradeLevel;
		}
		set {
			currentUpgradeLevel = value;
		}
	}
	#endregion
}
