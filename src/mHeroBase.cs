/*
 * Holds the catalogue definition of one hero type, read once from a content dictionary by string
 * keys and exposed only through getters, so it does not change after construction. mHero instances
 * share one of these as a template. They fall back to its base attack, defense and mastery, pass
 * through its grade, order and ID, and use evolution to choose among its four stage images and
 * portrait offset strings. The localized name and description come from multilingual dictionaries
 * resolved through cLocale, with the plain strings passed as fallback.
 */
using System.Collections.Generic;
using UnityEngine;

public class mHeroBase
{
	#region Private_Members
	private int heroID;
	private int baseAttack;
	private int baseDefense;
	private int mastery;
	private int order;
	private int grade;
	private string description;
	private Dictionary<string,object>localizedHeroShortDescDictionary;
	private string heroName;
	private Dictionary<string,object>localizedHeroNameDictionary;
	/// <summary>
	/// One image descriptor per evolution stage, handed unchanged to cCatalog.GetHeroImage.
	/// </summary>
	private Dictionary<string,object>heroImageStage1;
	private Dictionary<string,object>heroImageStage2;
	private Dictionary<string,object>heroImageStage3;
	private Dictionary<string,object>heroImageStage4;
	/// <summary>
	/// mHero treats -1 here as a hero with no skill.
	/// </summary>
	private int skillID;
	/// <summary>
	/// Comma-separated offset strings, one per stage; mHero splits them and reads the first two
	/// values as x and y.
	/// </summary>
	private string portrait1Offsets;
	private string portrait2Offsets;
	private string portrait3Offsets;
	private string portrait4Offsets;
	/// <summary>
	/// Passed alongside the image dictionary to GetHeroImage.
	/// </summary>
	private bool isDownloadedImage;
	private bool isVip;
	private int unlockLevel;
	private int maxCount;
	private int gems;
	private int feedXP;
	#endregion
	#region Constructors
	/// <summary>
	/// heroID comes from the itemID argument, not from the dictionary. Every other field is read by
	/// key, and several keys differ from the field names: cardOrder for order, diamonds for gems
	/// and feedXp for feedXP.
	/// </summary>
	public mHeroBase (Dictionary<string,object> dictionary, int itemID)
	{
		heroID = itemID;
		// Populated Data
		
		baseAttack = GenericHelper.GetInt("attack", 
		                                  dictionary);
		baseDefense =  GenericHelper.GetInt("defense", 
		                                    dictionary);
		mastery = GenericHelper.GetInt ("mastery", dictionary); 
		
		heroImageStage1 = GenericHelper.GetDictionary ("heroImageStage1", 
		                                               dictionary);
		heroImageStage2 = GenericHelper.GetDictionary ("heroImageStage2", 
		                                               dictionary);
		heroImageStage3 = GenericHelper.GetDictionary ("heroImageStage3", 
		                                               dictionary);
		heroImageStage4 = GenericHelper.GetDictionary ("heroImageStage4", 
		                                               dictionary);
		
		portrait1Offsets = GenericHelper.GetString("fullPortrait1Offset", 
		                                           dictionary);
		portrait2Offsets = GenericHelper.GetString("fullPortrait2Offset", 
		                                           dictionary);
		portrait3Offsets = GenericHelper.GetString("fullPortrait3Offset", 
		                                           dictionary);
		portrait4Offsets = GenericHelper.GetString("fullPortrait4Offset", 
		                                           dictionary);
		
		heroName = GenericHelper.GetString ("itemName",
		                                    dictionary);
		localizedHeroNameDictionary = GenericHelper.
		GetDictionary ("itemNameMultiLingual", dictionary);
		
		localizedHeroShortDescDictionary = GenericHelper.
		GetDictionary ("descriptionMultiLingual", dictionary);
		
		order = GenericHelper.GetInt ("cardOrder",
		                              dictionary);		        
		grade = GenericHelper.GetInt ("grade",
		                              dictionary);
		skillID =GenericHelper.GetInt ("skill",
		                               dictionary);
		description = GenericHelper.GetString( "description", dictionary);
		isDownloadedImage = GenericHelper.GetBool("isDownloadedImage", 
		                                          dictionary);
		isVip =GenericHelper.GetBool ("isVIPItem",
		                              dictionary);
		unlockLevel =GenericHelper.GetInt ("unlockLevel",
		                                   dictionary);
		maxCount = GenericHelper.GetInt ("maxCount", dictionary);
		gems = GenericHelper.GetInt ("diamonds", dictionary);
		feedXP = GenericHelper.GetInt ("feedXp", dictionary);
	}
	#endregion
	#region Public_Properties
	
	
	public int HeroID {
		get {
			return heroID;
		}
	}
	
	public int Gems {
		get {
			return gems;
		}
	}
	
	public int BaseAttack {
		get {
			return baseAttack;
		}
	}
	
	public int BaseDefense {
		get {
			return baseDefense;
		}
	}
	
	public bool IsVip {
		get {
			return isVip;
		}
	}
	
	
	public int Mastery {
		get {
			return mastery;
		}
	}
	
	public int MaxCount {
		get {
			return maxCount;
		}
	}
	
	public int Order {
		get {
			return order;
		}
	}
	
	public int UnlockLevel {
		get {
			return unlockLevel;
		}
	}
	
	
	public int Grade {
		get {
			return grade;
		}
	}
	public string Description {
		get {
			return description;
		}
	}
	
	public string Portrait1Offsets {
		get {
			return portrait1Offsets;
		}
	}
	
	public string Portrait2Offsets {
		get {
			return portrait2Offsets;
		}
	}
	
	public string Portrait3Offsets {
		get {
			return portrait3Offsets;
		}
	}
	
	public string Portrait4Offsets {
		get {
			return portrait4Offsets;
		}
	}
	
	public string HeroName {
		get {
			return heroName;
		}
	}


	/// <summary>
	/// Resolves the name from itemNameMultiLingual, passing the plain itemName as the fallback
	/// argument.
	/// </summary>
	public string GetHeroName()
	{
		string heroName = Singleton<cLocale>.Instance.
		GetLocalizedDynamicString(this.LocalizedHeroNameDictionary,this.HeroName);
		return heroName;
	}
	
	public Dictionary<string, object> LocalizedHeroNameDictionary {
		get {
			return localizedHeroNameDictionary;
		}
	}
	
	public Dictionary<string, object> LocalizedHeroShortDescDictionary {
		get {
			return localizedHeroShortDescDictionary;
		}
	}
	
	public Dictionary<string, object> HeroImageStage1 {
		get {
			return heroImageStage1;
		}
	}
	
	public Dictionary<string, object> HeroImageStage2 {
		get {
			return heroImageStage2;
		}
	}
	
	public Dictionary<string, object> HeroImageStage3 {
		get {
			return heroImageStage3;
		}
	}
	
	public Dictionary<string, object> HeroImageStage4 {
		get {
			return heroImageStage4;
		}
	}
	
	public int SkillID {
		get {
			return skillID;
		}
	}
	
	public bool IsDownloadedImage {
		get {
			return isDownloadedImage;
		}
	}
	
	public int FeedXP {
		get {
			return feedXP;
		}
	}
	
	#endregion
	#region Public_Methods
	
	/// <summary>
	/// Always uses the stage-1 image; picking a stage by evolution happens in
	/// mHero.GetImageNameAccToEvolution.
	/// </summary>
	public Texture GetImage(){
		return Singleton< cCatalog>.Instance.GetHeroImage (heroImageStage1, isDownloadedImage);
	}
	#endregion
}
