/*
 * Describes a hero skill. The dictionary constructor builds the catalogue entry, the copy
 * constructor gives each mHero its own instance, and updateData fills per-instance values from a
 * server dictionary. Only skills whose type is in the buff list receive an instance ID there.
 */
using UnityEngine;
using System.Collections.Generic;

public class mHeroSkill {
	
	#region Private_Members
	private int itemID;
	private string instanceID;
	private int skillType;
	private float modifier;
	private string name;
	private Dictionary< string,object> nameMultiLingual;
	private string description;
	private Dictionary< string,object> descriptionMultiLingual;
	#endregion
	#region Constructors
	/// <summary>
	/// A newly built catalogue skill has modifier 0 and no instance ID until updateData runs on a
	/// copy.
	/// </summary>
	public mHeroSkill (Dictionary<string,object> dictionary,int itemID)
	{
		this.itemID=itemID;
		
		instanceID = null;
		modifier = 0;
		skillType = GenericHelper.GetInt("skillType", 
		                                 dictionary);
		
		name = GenericHelper.GetString("itemName",dictionary);
		nameMultiLingual = GenericHelper.GetDictionary ("itemNameMultiLingual",
		                                                dictionary);
		description= GenericHelper.GetString( "description",dictionary);
		descriptionMultiLingual= GenericHelper.GetDictionary( "descriptionMultiLingual",dictionary);
	}

	public mHeroSkill ()
	{

	}

	
	/// <summary>
	/// Scalar fields are copied, while the two multilingual dictionaries are shared by reference
	/// with the source skill.
	/// </summary>
	public mHeroSkill(mHeroSkill heroSkill)
	{
		
		this.itemID=heroSkill.ItemID;
		
		instanceID = heroSkill.InstanceID;
		modifier = heroSkill.Modifier;
		skillType = heroSkill.SkillType;
		
		name = heroSkill.Name;
		nameMultiLingual = heroSkill.NameMultiLingual;
		description= heroSkill.Description;
		descriptionMultiLingual= heroSkill.DescriptionMultiLingual;
	}
	#endregion
	#region Public_Properties
	public int ItemID {
		get {
			return itemID;
		}
	}
	
	public string InstanceID {
		get {
			return instanceID;
		}
		set
		{
			this.instanceID=value;
		}
	}
	

	public int SkillType {
		get {
			return skillType;
		}
		set
		{
			skillType=value;
		}
	}
	
	public float Modifier {
		get {
			return modifier;
		}
	}
	
	public string Name {
		get {
			return name;
		}
	}
	
	public string Description {
		get {
			return description;
		}
	}
	
	public Dictionary<string, object> NameMultiLingual {
		get {
			return nameMultiLingual;
		}
	}
	
	public Dictionary<string, object> DescriptionMultiLingual {
		get {
			return descriptionMultiLingual;
		}
	}
	
	#endregion

	#region Public_Methods
	
	/// <summary>
	/// Always overwrites modifier from i3094. instanceID changes only for buff types and takes the
	/// integer from i3116 as a string.
	/// </summary>
	public void updateData(Dictionary<string, object> dictionary){
		
		modifier = GenericHelper.GetFloat("i3094", 
		                                 	dictionary);
		
		if(isBuff()){
			instanceID = GenericHelper.GetInt("i3116", 
			                                  dictionary).ToString();
		}
	}
	#endregion
	#region Private_Methods
	/// <summary>
	/// Skill types 2, 3, 7, 8, 13, 14, 20 and 22 count as buffs, and every other type does not.
	/// </summary>
	private bool isBuff(){
		switch (skillType) {
			case 2:
			case 3:
			case 7:
			case 8:
			case 20:
			case 22:
			case 13:
			case 14:
				return true;
		default:
			return false;
		}
		
		
	}
	
	public string GetSkillName(){
		return Singleton<cLocale>.Instance.GetLocalizedDynamicString(this.nameMultiLingual,this.name);
	}
	
	public string GetSkillDescription(){
		return Singleton<cLocale>.Instance.GetLocalizedDynamicString(this.descriptionMultiLingual,this.description);
	}
	#endregion
}
