using System.Collections.Generic;

/// <summary>
/// A quest definition built from one content dictionary. The static fields are set only in the
/// constructor and exposed read-only. The two runtime counters change only through UpdateQuestData.
/// </summary>
public class mQuest
{
	private int itemID;
	private string itemName;
	private Dictionary<string, object> multiLingualItemName;
	private int itemType;
	private int unlockLevel;
	private int gold;
	private int questChest;
	private int hubID;
	private int attemptCount1;
	private int experience;
	private int heroDrop;
	private int requiredAttack;
	private int requiredDefense;
	private int requiredArmySize;
	private int requiredEnergy;
	private int sortOrder;
	
	// Runtime fields
	private float userAttempts;
	private float completionCount;
	
	/// <summary>
	/// The item id is passed in separately and never read from the dictionary. The name is the same
	/// for all items here, but the dictionary keys differ from it: coins, jobChest, heroDropPct,
	/// reqMobSize and reqEnergy.
	/// </summary>
	public mQuest(Dictionary<string,object> dictionary, int itemID)
	{
		this.itemID = itemID;
		itemName = GenericHelper.GetString("itemName", dictionary);
		multiLingualItemName = GenericHelper.GetDictionary("itemNameMultiLingual", dictionary);
		itemType = GenericHelper.GetInt("itemType", dictionary);
		unlockLevel = GenericHelper.GetInt("unlockLevel", dictionary);
		gold = GenericHelper.GetInt("coins", dictionary);
		questChest = GenericHelper.GetInt("jobChest", dictionary);
		hubID = GenericHelper.GetInt("hubId", dictionary);
		attemptCount1 = GenericHelper.GetInt("attemptCount1", dictionary);
		experience = GenericHelper.GetInt("experience", dictionary);
		heroDrop = GenericHelper.GetInt("heroDropPct", dictionary);
		requiredAttack = GenericHelper.GetInt("requiredAttackScore", dictionary);
		requiredDefense = GenericHelper.GetInt("requiredDefenseScore", dictionary);
		requiredArmySize = GenericHelper.GetInt("reqMobSize", dictionary);
		requiredEnergy = GenericHelper.GetInt("reqEnergy", dictionary);
		sortOrder = GenericHelper.GetInt("sortOrder", dictionary);
		// Progress starts at zero and stays there until UpdateQuestData is called with player
		// data.
		userAttempts = 0;
		completionCount = 0;
	}
	
	/// <summary>
	/// Gets the item ID.
	/// </summary>
	/// <value>The item identifier.</value>
	public int ItemID
	{
		get {return itemID;}
	}
	/// <summary>
	/// Gets the name of the item.
	/// </summary>
	/// <value>The name of the item.</value>
	public string ItemName
	{
		get {return itemName;}
	}
	
	public Dictionary<string, object> MultiLingualItemName
	{
		get {return multiLingualItemName;}
	}
	
	/// <summary>
	/// Gets the type of the item.
	/// </summary>
	/// <value>The type of the item.</value>
	public int ItemType
	{
		get {return itemType;}
	}
	/// <summary>
	/// Gets the unlock level.
	/// </summary>
	/// <value>The unlock level.</value>
	public int UnlockLevel
	{
		get {return unlockLevel;}
	}
	/// <summary>
	/// Gets the gold.
	/// </summary>
	/// <value>The gold.</value>
	public int Gold
	{
		get {return gold;}
	}
	
	public int QuestChest
	{
		get {return questChest;}
	}
	/// <summary>
	/// Gets the hub Id(Mission Id).
	/// </summary>
	/// <value>The hub identifier.</value>
	public int HubID
	{
		get {return hubID;}
	}
	public int AttemptCount1
	{
		get {return attemptCount1;}
	}
	/// <summary>
	/// Gets the experience.
	/// </summary>
	/// <value>The experience.</value>
	public int Experience
	{
		get {return experience;}
	}
	/// <summary>
	/// Gets the hero drop.
	/// </summary>
	/// <value>The hero drop.</value>
	public int HeroDrop
	{
		get {return heroDrop;}
	}
	/// <summary>
	/// Gets the required attack.
	/// </summary>
	/// <value>The required attack.</value>
	public int RequiredAttack
	{
		get {return requiredAttack;}
	}
	/// <summary>
	/// Gets the required defense.
	/// </summary>
	/// <value>The required defense.</value>
	public int RequiredDefense
	{
		get {return requiredDefense;}
	}
	/// <summary>
	/// Gets the required army size.
	/// </summary>
	/// <value>The required army size.</value>
	public int RequiredArmySize
	{
		get {return requiredArmySize;}
	}
	/// <summary>
	/// Gets the required energy.
	/// </summary>
	/// <value>The required energy.</value>
	public int RequiredEnergy
	{
		get {return requiredEnergy;}
	}
	 /// <summary>
	/// Gets the sort order.
	/// </summary>
	/// <value>The sort order.</value>
	public int SortOrder
	{
		get {return sortOrder;}
	}
	/// <summary>
	/// Held as a float because UpdateQuestData reads it with GetFloat, even though it counts
	/// attempts.
	/// </summary>
	public float UserAttempts
	{
		get {return userAttempts;}
	}
	public float CompletionCount
	{
		get {return completionCount;}
	}
	/// <summary>
	/// Updates the quest data.
	/// </summary>
	/// <param name="dictionary">Dictionary.</param>
	public void UpdateQuestData(Dictionary<string,object> dictionary)
	{
		// Both counters are overwritten from these two keys on every call. Any missing key gets
		// whatever GetFloat returns for it, so the old value is not kept.
		userAttempts = GenericHelper.GetFloat("i3137", dictionary);
		completionCount = GenericHelper.GetFloat("i3138", dictionary);
	}
}
