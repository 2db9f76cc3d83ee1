/*
 * Holds one in-app store offer. The constructor copies the name, the description, their
 * multilingual tables and the product group from a server entry. cInappHelper.LoadInAppData then
 * fills the product ID, price, gem count, discount, item type and image table through the setters.
 * It finds those values by using the product group as the key into a product group table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Merchandize item.
/// </summary>
public class mStoreItem 
{
	private string		name;
	private Dictionary<string, object>		nameMultiLingDic;
	private string		description;
	private Dictionary<string, object>		descMultiLingDic;
	private string		productID;
	private int			itemType;
	
	private string 		productGroup;
	private int			diamonds;
	private float		inAppPrice;
	private float		discountedPercentage;
	
	// Image Stuff
	private Dictionary<string, object> 		imageDic;
	
	public string Name
	{
		get { return this.name; }
		set { this.name = value; }
	}
	
	public Dictionary<string, object> NameMultiLingDic
	{
		get { return this.nameMultiLingDic; }
		set { this.nameMultiLingDic = value; }
	}
	
	public string Description
	{
		get { return this.description; }
		set { this.description = value; }
	}
	
	public Dictionary<string, object> DescMultiLingDic
	{
		get { return this.descMultiLingDic; }
		set { this.descMultiLingDic = value; }
	}
	
	public string ProductID
	{
		get { return this.productID; }
		set { this.productID = value; }
	}
	
	public int ItemType
	{
		get { return this.itemType; }
		set { this.itemType = value; }
	}
	
	public string ProductGroup
	{
		get { return this.productGroup; }
		set { this.productGroup = value;}
	}
	
	public int Diamonds
	{
		get { return this.diamonds; }
		set { this.diamonds = value; }
	}
	
	public float InAppPrice
	{
		get { return this.inAppPrice; }
		set { this.inAppPrice = value; }
	}
	
	public float DiscountedPercentage
	{
		get { return this.discountedPercentage; }
		set { this.discountedPercentage = value;}
	}
	
	public Dictionary<string, object> ImageDic
	{
		get { return this.imageDic; }
		set { this.imageDic = value; }
	}
	
	public mStoreItem(Dictionary<string, object>		dict)
	{
		name					= GenericHelper.GetValue<string, object>(dict, "i3403").ToString();
		// The as cast leaves the table null when the stored value is not a Dictionary<string,
		// object>.
		nameMultiLingDic		= GenericHelper.GetValue<string, object>(dict, "i3405") as Dictionary<string, object>;
		description				= GenericHelper.GetValue<string, object>(dict, "i3408").ToString();
		descMultiLingDic		= GenericHelper.GetValue<string, object>(dict, "i3410") as Dictionary<string, object>;
		
		// The product group is the only link to price data. LoadInAppData looks up the group entry
		// by this string, so the regular and sale copies of one entry share the same group.
		productGroup			= GenericHelper.GetValue<string, object>(dict, "i3411").ToString();
	}
} // END
