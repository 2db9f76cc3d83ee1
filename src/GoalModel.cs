/*
 * Builds goal records from catalog dictionaries and from the player's server goal state. The mGoal
 * constructor reads the shared fields (type, category, rewards, sort order and localized texts)
 * from the catalog entry. It then looks up the same item id in GoalServerDic to fill currentCount
 * and isCompleted. Each subclass runs that base constructor first and then reads its own target
 * fields. Many subclasses expose completionCount under a goal-specific property name, so writing
 * that property changes the count that progress is measured against. kGoal holds the sprite-name
 * tables that the view uses to pick a goal's icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class kGoal {

    /// <summary>
    /// Sprite names per category, where WarPoints, WarRaids and Ops map to an empty name. Goals in
    /// the Hero category are not looked up here but in heroGoalIcons, by goal type.
    /// </summary>
    public static readonly Dictionary<GoalCategory, string> goalIcons = new Dictionary<GoalCategory, string>() {
        { GoalCategory.Farming, "FarmingIcon" },
        { GoalCategory.Quests, "QuestsIcon" },
        { GoalCategory.Raids, "RaidsIcon" },
        { GoalCategory.Market, "MarketIcon" },
        { GoalCategory.Gui, "GuiIcon" },
        { GoalCategory.Gifts, "GiftsIcon" },
        { GoalCategory.WarPoints, "" },
        { GoalCategory.WarRaids, "" },
        { GoalCategory.Ops, "" }
    };

    /// <summary>
    /// Sprite names for Hero-category goals, keyed by GoalType; both enhancement types share one
    /// sprite. A Hero goal whose type is missing here makes the dictionary indexer throw when its
    /// icon is looked up.
    /// </summary>
    public static readonly Dictionary<GoalType, string> heroGoalIcons = new Dictionary<GoalType, string>() {
        { GoalType.GOAL_CHAMPION_ASSIGNMENT, "AssignHeroIcon" },
        { GoalType.GOAL_ENHANCEMENT, "EnhanceHeroIcon" },
        { GoalType.GOAL_ENHANCEMENT_PER_FEEDER, "EnhanceHeroIcon" },
        { GoalType.GOAL_EVOLUTION, "EvolveHeroIcon" },
        { GoalType.GOAL_SUMMON, "SummonHeroIcon" },
        { GoalType.GOAL_BATTLE_MASTER_CARD, "BattleChampionIcon" }
    };

    public const string GSV_GOAL_EMAIL_NONE = "0";
    public const string GSV_GOAL_EMAIL_REG = "1";
    public const string GSV_GOAL_EMAIL_VERIFIED = "2";
    public const string GSV_GOAL_EMAIL_COMPLETED = "3";
}

/// <summary>
/// Base goal record whose public fields are filled once by a constructor; currentCount and
/// isCompleted reflect the server state at construction time and are not refreshed here.
/// </summary>
public class mGoal{

    /// <summary>
    /// These defaults survive only in the parameterless constructor; the dictionary constructor
    /// overwrites both.
    /// </summary>
    public GoalType type = GoalType.None;
    public int itemId = -1;

    public bool isCompleted;
    public bool isVisible = true;
    public GoalCategory categoryCode;
	public int sortOrder;
	public string name;
	public string shortDescription;
	public string longDescription;
	public int currentCount;
	public int completionCount;
    public int unlockLevel;
    public int rewardGold;
    public int rewardGems;
    public int rewardItemID;
    
    /// <summary>
    /// The integer codes are cast straight to GoalType and GoalCategory, so an unknown code yields
    /// an enum value with no named member rather than an error.
    /// </summary>
    public mGoal(Dictionary<string, object> dictionary, int itemId)
    {
        this.itemId = itemId;
        this.type = (GoalType)GenericHelper.GetInt("itemType", dictionary);
        this.unlockLevel = GenericHelper.GetInt("unlockLevel", dictionary);
        this.categoryCode = (GoalCategory)GenericHelper.GetInt("categoryCode", dictionary);
        this.completionCount = GenericHelper.GetInt("completionCount", dictionary);
        // Raises a completion count of 0 or less to 1 (for example 0 becomes 1), so currentCount /
        // completionCount in the view has a nonzero divisor; subclasses that later write
        // completionCount through their aliases replace this value.
        this.completionCount = this.completionCount < 1 ? 1 : this.completionCount;
        this.rewardGold = GenericHelper.GetInt("rewardCoins", dictionary);
        this.rewardGems = GenericHelper.GetInt("rewardDiamonds", dictionary);
		this.rewardItemID = GenericHelper.GetInt("rewardItem", dictionary);
        this.sortOrder = GenericHelper.GetInt("sortOrder", dictionary);
		
		String itemName = GenericHelper.GetString("itemName", dictionary);
        
        Dictionary<string, object> shortDescDictionary = GenericHelper.GetDictionary("shortDescMultiLingual", dictionary);
        Dictionary<string, object> longDescDictionary = GenericHelper.GetDictionary("longDescMultiLingual", dictionary);
        
		String shortDesc = GenericHelper.GetString("shortDesc", dictionary);
		String longDesc = GenericHelper.GetString("longDesc", dictionary);
        
        // Each text is resolved by cLocale from its multilingual dictionary together with the
        // plain string read above.
        this.shortDescription = Singleton<cLocale>.Instance.GetLocalizedDynamicString(shortDescDictionary, shortDesc);
		this.longDescription =  Singleton<cLocale>.Instance.GetLocalizedDynamicString(longDescDictionary, longDesc);
        
        Dictionary<string, object> itemNameDictionary = GenericHelper.GetDictionary("itemNameMultiLingual", dictionary);
        this.name = Singleton<cLocale>.Instance.GetLocalizedDynamicString(itemNameDictionary, itemName);
        
		// Server progress is keyed by the item id as a string; with no entry, currentCount stays 0
		// and isCompleted stays false.
		Dictionary<string, object> goalServerDictionary = GenericHelper.GetValue<string, Dictionary<string, object>>(Singleton<cData>.Instance.GameData.GoalServerDic, itemId.ToString());
		if(goalServerDictionary != null){
			string goalServerCount = GenericHelper.GetString("i331", goalServerDictionary);
			// The i331 value is comma separated and only its first element is used as the count
			// here, so "4,17" gives currentCount 4.
			string[] completedCountArray = goalServerCount.Split(',');
			
			this.currentCount = GenericHelper.IntValue(completedCountArray[0]);
			
			string goalServerState = GenericHelper.GetString("i332", goalServerDictionary);
			
			// Completion is set only when the i332 value is exactly the string 5002; any other
			// value leaves isCompleted false even when currentCount has reached completionCount.
			if(goalServerState != null && goalServerState.Equals("5002")){
				this.isCompleted = true;
			}
		}
    }

	/// <summary>
	/// Leaves every field at its default, including completionCount 0, without reading catalog or
	/// server data.
	/// </summary>
	public mGoal(){
		
	}
}

/// <summary>
/// cropToPlant comes from targetItem, and totalCropsToPlant is completionCount under another name.
/// </summary>
public class mGoalFarming: mGoal{
	
	public int cropToPlant;
	public int totalCropsToPlant{
		get{return this.completionCount;}
		set{this.completionCount = value;}
	}
	
	public mGoalFarming(): base(){
		
	}
	
	public mGoalFarming(Dictionary<string, object> dic, int itemId):base(dic, itemId) {
		this.cropToPlant =  GenericHelper.GetInt("targetItem", dic);
	}
}

public class mGoalQuest: mGoal{
	
	public int areaToCompleteQuests;
	

	/// <summary>
	/// The target area's itemType in LiveCatalogDictionary replaces completionCount: hub gives 10,
	/// zone 3 and city 4. Any other type keeps the base value, which is at least 1, so an area of
	/// type TYPE_ZONE needs 3 regardless of the catalog's completionCount.
	/// </summary>
	public mGoalQuest(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		this.areaToCompleteQuests = GenericHelper.GetInt("targetItem", dic);
		
		//set count based on area type
        Dictionary<string, object> areaDictionary = GenericHelper.GetDictionary(""+this.areaToCompleteQuests, Singleton<cData>.Instance.GameData.LiveCatalogDictionary);
		if(GenericHelper.GetInt("itemType", areaDictionary) == (int)kServer.TYPE_HUB){
			this.completionCount = 10;
		}else if(GenericHelper.GetInt("itemType", areaDictionary) == (int)kServer.TYPE_ZONE){
			this.completionCount = 3;
		}else if(GenericHelper.GetInt("itemType", areaDictionary) == (int)kServer.TYPE_CITY){
			this.completionCount = 4;
		}
		
	}
}

public class mGoalMarket: mGoal{
	
	public int[] itemSetToBuyFrom;
	public int totalItemsToBuy{
		get{return this.completionCount;}		
		set{this.completionCount = value;}
	}
	public List<int> itemSetBought;
	
	/// <summary>
	/// itemSet is a comma-separated list of item ids parsed with int.Parse, so "12,15" gives [12,
	/// 15]; a non-numeric element throws FormatException and stops construction.
	/// </summary>
	public mGoalMarket(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		string itemSet = GenericHelper.GetString("itemSet", dic);
		string[] itemIDArray = itemSet.Split(',');
		this.itemSetToBuyFrom = new int[itemIDArray.Length];
		for(int i = 0; i < itemIDArray.Length; i++){
			this.itemSetToBuyFrom[i] = int.Parse(itemIDArray[i]);
		}
				
		Dictionary<string, object> goalServerDictionary = GenericHelper.GetValue<string, Dictionary<string, object>>(Singleton<cData>.Instance.GameData.GoalServerDic, itemId.ToString());
		// The list is created empty even without a server entry, so readers never see null after
		// construction.
		this.itemSetBought = new List<int>();
		if(goalServerDictionary != null){
			string goalServerBoughtItemsSet = GenericHelper.GetString("i331", goalServerDictionary);
			string[] completedCountArray = goalServerBoughtItemsSet.Split(',');
			
			this.currentCount = GenericHelper.IntValue(completedCountArray[0]);
			
			// After the leading count, each further i331 element is a bought item id: "2,12,15"
			// gives currentCount 2 and itemSetBought [12, 15]. When the count is 0 or less, the
			// list stays empty whatever follows it.
			if(this.currentCount > 0){
				for(int i = 0; i < completedCountArray.Length - 1; i++){
					this.itemSetBought.Add(GenericHelper.IntValue(completedCountArray[i + 1]));
				}
			}
		}
		
	}
}

/// <summary>
/// Targets an item type taken from selectedType instead of a fixed set; the server entry is parsed
/// the same way as in mGoalMarket.
/// </summary>
public class mGoalMarketByType: mGoal{
	
	public int itemTypeToBuy = -1;
	public int totalItemsToBuy{
		get{return this.completionCount;}		
		set{this.completionCount = value;}
	}
	public List<int> itemSetBought;
	
	public mGoalMarketByType(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		this.itemTypeToBuy = GenericHelper.GetInt("selectedType", dic);
		
		Dictionary<string, object> goalServerDictionary = GenericHelper.GetValue<string, Dictionary<string, object>>(Singleton<cData>.Instance.GameData.GoalServerDic, itemId.ToString());
		this.itemSetBought = new List<int>();
		if(goalServerDictionary != null){
			string goalServerBoughtItemsSet = GenericHelper.GetString("i331", goalServerDictionary);
			string[] completedCountArray = goalServerBoughtItemsSet.Split(',');
			
			this.currentCount = GenericHelper.IntValue(completedCountArray[0]);
			
			if(this.currentCount > 0){
				for(int i = 0; i < completedCountArray.Length - 1; i++){
					this.itemSetBought.Add(GenericHelper.IntValue(completedCountArray[i + 1]));
				}
			}
		}
		
	}
}

public class mGoalMarketByRange: mGoalMarketByType{
	
	public int minRepOfItemToBuy = -1;
	public int maxRepOfItemToBuy = -1;
	
	/// <summary>
	/// Adds min and max bounds, then repeats the base constructor's selectedType read and server
	/// parsing, replacing itemSetBought with a new list built from the same entry.
	/// </summary>
	public mGoalMarketByRange(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		this.minRepOfItemToBuy = GenericHelper.GetInt("min", dic);
		this.maxRepOfItemToBuy = GenericHelper.GetInt("max", dic);
		this.itemTypeToBuy = GenericHelper.GetInt("selectedType", dic);
		
		Dictionary<string, object> goalServerDictionary = GenericHelper.GetValue<string, Dictionary<string, object>>(Singleton<cData>.Instance.GameData.GoalServerDic, itemId.ToString());
		this.itemSetBought = new List<int>();
		if(goalServerDictionary != null){
			string goalServerBoughtItemsSet = GenericHelper.GetString("i331", goalServerDictionary);
			string[] completedCountArray = goalServerBoughtItemsSet.Split(',');
			
			this.currentCount = GenericHelper.IntValue(completedCountArray[0]);
			
			if(this.currentCount > 0){
				for(int i = 0; i < completedCountArray.Length - 1; i++){
					this.itemSetBought.Add(GenericHelper.IntValue(completedCountArray[i + 1]));
				}
			}
		}
		
	}
}
public class mGoalChampionAssignment: mGoal{
	
	public ChampionSlot slotToAssignChampion = ChampionSlot.Any;
		
	public mGoalChampionAssignment(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		// championType is cast to ChampionSlot, replacing the Any default.
		this.slotToAssignChampion = (ChampionSlot) GenericHelper.GetInt("championType", dic);
	}
}

public class mGoalHeroEnchancement: mGoal{
	
	public int targetEnhancementLevel{
		get{return this.completionCount;}
		set{this.completionCount = value;}
	}
	public bool maxEnhance;
	public HeroSkill feederCardRequiredSkill = HeroSkill.Any;

	public mGoalHeroEnchancement(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		// Stored through the alias, so targetValue becomes completionCount and is raised to at
		// least 1 again on the next line; for example, 0 becomes 1.
		this.targetEnhancementLevel = GenericHelper.GetInt("targetValue", dic);
		this.targetEnhancementLevel = this.targetEnhancementLevel < 1 ? 1 : this.targetEnhancementLevel;
		
		// A target of exactly 1 requires a feeder with the Purity skill, while other targets keep
		// HeroSkill.Any.
		if(this.targetEnhancementLevel == 1)
			this.feederCardRequiredSkill = HeroSkill.Purity;
		
		// maxEnhance is set only for a target of exactly 100.
		if(this.targetEnhancementLevel == 100)
			this.maxEnhance = true;
		
	}

}

public class mGoalHeroEnchancementPerFeeder: mGoal{
	
	public int requiredFeederCards{
		get{return this.completionCount;}
		set{ this.completionCount = value;}
	}

	public mGoalHeroEnchancementPerFeeder(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		// Replaces the base completionCount with targetValue as the number of feeder cards
		// required.
		this.requiredFeederCards = GenericHelper.GetInt("targetValue", dic);
		
	}

}

public class mGoalHeroEvolution: mGoal{
	
	public int targetEvolutionState{
		get{return this.completionCount;}
		set{ this.completionCount = value;}
	}

	public mGoalHeroEvolution(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		// completionCount is set to the catalog's evolution value.
		this.targetEvolutionState = GenericHelper.GetInt("evolution", dic);
		
	}

}

public class mGoalBattleUseCard: mGoalHeroEvolution{
	
	public int totalCardsToUse{
		get{return this.completionCount;}
		set{this.completionCount = value;}
	}

	/// <summary>
	/// The mGoalHeroEvolution constructor first sets completionCount from evolution; this line then
	/// overwrites it with targetValue, so the evolution value does not survive.
	/// </summary>
	public mGoalBattleUseCard(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
		this.totalCardsToUse = GenericHelper.GetInt("targetValue", dic);
	}

}

public class mGoalSummonHero: mGoal{

	/// <summary>
	/// Adds no fields; target and progress come entirely from the base constructor.
	/// </summary>
	public mGoalSummonHero(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
	}

}


/// <summary>
/// This raid, scouting and deposit goal keeps the catalog's completionCount as its target and only
/// renames it.
/// </summary>
public class mGoalRaidKingdoms: mGoal{
	
	public int totalKingdomsToRaid{
		get{return this.completionCount;}		
		set{this.completionCount = value;}
	}

	public mGoalRaidKingdoms(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
	}
}

public class mGoalRaidsSpyKingdom: mGoal{
	
	public int totalKingdomsToScout{
		get{return this.completionCount;}		
		set{this.completionCount = value;}
	}

	public mGoalRaidsSpyKingdom(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
	}
}

public class mGoalDepositMoney: mGoal{
	
	public int totalDepositToMake{
		get{return this.completionCount;}		
		set{this.completionCount = value;}
	}

	public mGoalDepositMoney(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		
	}
}

public class mGoalWithdrawMoney: mGoal{
	
	public int totalWithdrawalsToMake{
		get{return this.completionCount;}		
		set{this.completionCount = value;}
	}

	/// <summary>
	/// Unlike the deposit goal, the target is replaced by targetValue instead of keeping the
	/// catalog's completionCount.
	/// </summary>
	public mGoalWithdrawMoney(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		this.totalWithdrawalsToMake = GenericHelper.GetInt("targetValue", dic);
	}
}

public class mGoalStoreItem: mGoal{
	
	public int subType;
	
	public mGoalStoreItem(Dictionary<string, object> dic, int itemId) : base(dic, itemId) {
		// subType is read from targetValue, and completionCount stays as the base constructor set
		// it.
		this.subType = GenericHelper.GetInt("targetValue", dic);
	}
}
