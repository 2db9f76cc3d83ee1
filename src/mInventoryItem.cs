/*
 * Holds one inventory entry's id, type, attack, defense, owned count, image name and instance id.
 * It is built from an mIsoObjectExt or copied from another entry. It turns back into an
 * mIsoObjectExt by looking up its catalog data in GameData.
 */
using UnityEngine;

public class mInventoryItem
{
	int itemID;
	int attack;
	int defense;
	int ownedCount;
	string guiImage;
	int itemType;
	string instanceId;
	
	public mInventoryItem(mIsoObjectExt item)
	{
		itemID = item.ItemID;
		itemType = item.ItemType;
		attack = item.Attack;
		defense = item.Defense;
		ownedCount = item.OwnedCount;
		guiImage = item.GuiImage;
		instanceId = item.InstanceId;
	}
	
	public mInventoryItem(mInventoryItem item)
	{
		itemID = item.ItemID;
		itemType = item.ItemType;
		attack = item.Attack;
		defense = item.Defense;
		ownedCount = item.OwnedCount;
		guiImage = item.GuiImage;
		instanceId = item.InstanceId;
	}
	
	/// <summary>
	/// ItemType 6, 7 or 20 picks WeaponItems, ArmorItems or VehicleItems, keyed by ItemID as a
	/// string. The clone then takes this entry's OwnedCount and InstanceId. Any other type gives a
	/// blank mIsoObjectExt that carries only those two values.
	/// </summary>
	public mIsoObjectExt ToMisoObjectExt()
	{
		mIsoObjectExt miso = new mIsoObjectExt();
		
		if( ItemType == 6 )
		{
			miso = miso.Clone((mIsoObjectExt)GenericHelper.GetObject(ItemID.ToString(), Singleton<cData>.Instance.GameData.WeaponItems));
		}
		else if( ItemType == 7 )
		{
			miso = miso.Clone((mIsoObjectExt)GenericHelper.GetObject(ItemID.ToString(), Singleton<cData>.Instance.GameData.ArmorItems));
		}
		else if( ItemType == 20 )
		{
			miso = miso.Clone((mIsoObjectExt)GenericHelper.GetObject(ItemID.ToString(), Singleton<cData>.Instance.GameData.VehicleItems));
		}
		
		miso.OwnedCount = OwnedCount;
		miso.InstanceId = InstanceId;
		
		return miso;
	}
	
	
	public int ItemID
	{
		get{ return itemID; }
		set{ itemID = value; }
	}
	
	
	public int Attack
	{
		get{ return attack; }
		set{ attack = value; }
	}
	
	public int ItemType
	{
		get{ return itemType; }
		set{ itemType = value; }
	}
	
	public int Defense
	{
		get{ return defense; }
		set{ defense = value; }
	}
	
	public int OwnedCount
	{
		get {return ownedCount; }
		set { ownedCount = value; }
	}
	
	public string GuiImage
	{
		get { return guiImage; }
		set { guiImage = value; }
	}
	
	public string InstanceId
	{
		get{ return instanceId; }
		set{ instanceId = value; }
	}
}
