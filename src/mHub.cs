/*
 * Holds one hub record read by key from a content dictionary, with its ID supplied by the caller.
 * All fields are fixed after construction except isCompleted, which starts false and changes only
 * through UpdateIsHubCompleted.
 */
using System.Collections.Generic;
using System.Text;


public class mHub
{
	#region Private_Members
	private int itemID;
	private string itemName;
	private Dictionary< string,object> multiLingualItemName;
	private int itemType;
	private int zoneID;
	private int parentHub;
	private bool isCompleted;
	#endregion
	#region Constructors
	public mHub (Dictionary<string,object> dictionary,int itemID)
	{
		this.itemID=itemID;
		this.itemName= GenericHelper.GetString("itemName",dictionary);
		this.multiLingualItemName= GenericHelper.GetDictionary("itemNameMultiLingual",dictionary);
		this.itemType= GenericHelper.GetInt("itemType",dictionary);
		this.zoneID= GenericHelper.GetInt("zoneId",dictionary);
		// Another hub's ID as read from the dictionary; this class does not resolve it to a hub.
		this.parentHub= GenericHelper.GetInt("parentHub",dictionary);
		this.isCompleted=false;		
	}
	#endregion
	#region Public_Properties
	public int ItemID {
		get {
			return itemID;
		}
	}
	
	public string ItemName {
		get {
			return itemName;
		}
	}
	
	public Dictionary<string, object> MultiLingualItemName {
		get {
			return multiLingualItemName;
		}
	}
	
	public int ItemType {
		get {
			return itemType;
		}
	}
	
	public int ZoneID {
		get {
			return zoneID;
		}
	}
	
	public int ParentHub {
		get {
			return parentHub;
		}
	}
	
	public bool IsCompleted {
		get {
			return isCompleted;
		}
	}
	
	
	#endregion
	
	
	#region Public_Methods
	
	public void UpdateIsHubCompleted(bool isHubCompleted){
		this.isCompleted=isHubCompleted;
	}
	#endregion
}
