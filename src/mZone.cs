using System.Collections.Generic;

/// <summary>
/// A zone definition read from one content dictionary. Its only runtime state is the completion
/// flag.
/// </summary>
public class mZone 
{
	private int itemID;
	private string itemName;
	private Dictionary<string, object> multiLingualItemName;
	private int itemType;
	private int continentID;
	private int unlockLevel;
	private int sortOrder;
	
	// Runtime fields
	private bool isCompleted;
	
	public mZone(Dictionary<string,object> dictionary, int itemID)
	{
		this.itemID = itemID;
		itemName = GenericHelper.GetString("itemName", dictionary);
		multiLingualItemName = GenericHelper.GetDictionary("itemNameMultiLingual", dictionary);
		itemType = GenericHelper.GetInt("itemType", dictionary);
		// The continent id is loaded from the "cityId" key.
		continentID = GenericHelper.GetInt("cityId", dictionary);
		unlockLevel = GenericHelper.GetInt("unlockLevel", dictionary);
		sortOrder = GenericHelper.GetInt("sortOrder", dictionary);
		// Every zone starts as not completed. It changes only through UpdateIsZoneCompleted.
		isCompleted = false;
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
	/// Gets the city ID(continentID).
	/// </summary>
	/// <value>The city ID.</value>
	public int ContinentID
	{
		get {return continentID;}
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
	/// Gets the sort order.
	/// </summary>
	/// <value>The sort order.</value>
	public int SortOrder
	{
		get {return sortOrder;}
	}
	
	public bool IsCompleted
	{
		get {return isCompleted;}
	}
	/// <summary>
	/// Updates the  boolean  isCompleted , to decide given zone is completed or not
	/// </summary>
	/// <param name="isZoneCompleted">Whether the zone is completed.</param>
	public void UpdateIsZoneCompleted(bool isZoneCompleted)
	{
		// The flag is overwritten both ways, so passing false can clear a zone that was completed.
		isCompleted = isZoneCompleted;
	}
}
