/*
 * Read-only continent record. The item id is passed in separately, and the name, per-language name
 * dictionary, type and sort order are read by key through GenericHelper. Properties have only
 * getters, so the values are fixed after construction.
 */
using System.Collections.Generic;
public class mContinent
{
	#region private variables
	private int itemID;
	private string itemName;
	private Dictionary<string, object> multiLingualItemName;
	private int itemType;
	private int sortOrder;
	#endregion

	#region Properties
	public int ItemID {
		get{
			return itemID;
		}
	}
	
	public string ItemName  {
		get{
			return itemName;
		}
	}
	
	public Dictionary<string,object> MultiLingualItemName {
		get{
			return multiLingualItemName;
		}
	}
	
	public int ItemType {
		get{
			return itemType;
		}
	}
	
	public int SortOrder {
		get{
			return sortOrder;
		}
	}
	#endregion
	
	public mContinent(Dictionary<string, object> dictionary,int itemID) {
		this.itemID = itemID;
		this.itemName = GenericHelper.GetString("itemName", dictionary);
		this.multiLingualItemName = GenericHelper.GetDictionary("itemNameMultiLingual", dictionary);
		this.itemType = GenericHelper.GetInt("itemType", dictionary);
		this.sortOrder = GenericHelper.GetInt("sortOrder", dictionary);
	}
}
