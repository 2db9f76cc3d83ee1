using UnityEngine;

/// <summary>
/// Combat and loot data for a weapon or armour item. It adds no placement fields, unlike vehicles.
/// </summary>
public class mWeaponsArmorItem:mCMSItem 
{
	protected int defense;
	protected int attack;
	protected int lootProbability;
	protected int crateCode;
	/// <summary>
	/// The black item flag is kept apart from the crate code and loot probability. This class never
	/// links them.
	/// </summary>
	protected bool isBlackItem;
	protected string guiImage;
	
	public mWeaponsArmorItem()
	{
		
	}
	public int CrateCode
	{
		get
		{
			return crateCode;
		}
		
		set
		{
			crateCode = value;
		}
	}
	/// <summary>
	/// Gets the loot probablity of current item.
	/// </summary>
	/// <value>The loot probablity of current item.</value>
	public int LootProbability
	{
		get
		{
			return lootProbability;
		}
		
		set
		{
			lootProbability = value;
		}
	}
	/// <summary>
	/// Gets the defence power of current item.
	/// </summary>
	/// <value>The defence power of current item.</value>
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
	/// Gets the attack power of current item.
	/// </summary>
	/// <value>The attack power of current item.</value>
	public int Attack
	{
		get
		{
			return attack;
		}
		
		set
		{
			attack = value;
		}
	}
	/// <summary>
	/// Gets Which kit or gear  current item comes under whether it is black or other.
	/// </summary>
	/// <value><c>true</c> if this instance is black item; otherwise, <c>false</c>.</value>
	public bool IsBlackItem
	{
		get
		{
			return isBlackItem;
		}
		
		set
		{
			isBlackItem = value;
		}
	}
	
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
}
