/*
 * Represents one owned hero built on a shared mHeroBase template. The constructor fills
 * per-instance stats from a server dictionary keyed by short codes and falls back to template
 * values for some of them. UpdateHeroChangedAttributes later overwrites only the codes that are
 * present. Grade, Order, HeroID and FeedXP pass straight through to the template. Evolution and
 * Grade choose name suffixes, portrait images and offsets, and they pick keys in the game settings
 * tables for the level, mastery and experience caps. The skill is rebuilt as a private copy of the
 * catalogue skill after construction and after every update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class mHero
{
	#region Private_Members
	/// <summary>
	/// Shared template that must be non-null, because the constructor always dereferences it
	/// through UpdateHeroSkill and most getters read from it.
	/// </summary>
	private mHeroBase heroBase;
	private int baseAttack;
	private int baseDefense;
	private int mastery;
	/// <summary>
	/// Stays null when no instance ID is passed, and UpdateHeroChangedAttributes replaces it only
	/// with a non-null value.
	/// </summary>
	private string heroInstanceID;
	/// <summary>
	/// Current stats, kept apart from baseAttack and baseDefense; they come from f200 and f201, or
	/// are copied from the base values only when no dictionary is given.
	/// </summary>
	private int attack;
	private int defense;
	private int level;
	private int exp;
	private mHeroSkill skill;
	private int evolution;
	private bool isChampion;
	/// <summary>
	/// -1 while the hero is not a champion; it always changes together with isChampion.
	/// </summary>
	private int championType;
	private bool isVip;
	private int feedXP;
	#endregion
	#region Constructors
	/// <summary>
	/// dictionary may be null, which builds a fresh hero from the template alone; instanceID
	/// defaults to null.
	/// </summary>
	public mHero (Dictionary<string,object> dictionary, mHeroBase heroBase, string instanceID = null)
	{
		this.heroBase = heroBase;
		heroInstanceID = instanceID;
		
		if (dictionary != null) {
			
			// A GetInt result of -1 is treated as "code not supplied", so for f13 the template's
			// base attack is used instead.
			if (GenericHelper.GetInt("f13",
				                         dictionary) != -1) {
				baseAttack = GenericHelper.GetInt("f13", 
					                                  dictionary);
			} else {
				baseAttack = this.heroBase.BaseAttack;
			}
			
			if (GenericHelper.GetInt("f12", 
				                         dictionary) != -1) {
				baseDefense = GenericHelper.GetInt("f12", 
					                                   dictionary);
			} else {
				baseDefense = this.heroBase.BaseDefense;
			}
			
			// Unlike the base stats, current attack has no template fallback here, so when f200 is
			// absent it keeps the int default 0 (f201 and defense behave the same way).
			if (GenericHelper.GetInt("f200",
				                         dictionary) != -1) {
				attack = GenericHelper.GetInt("f200", 
					                              dictionary);
			}
			
			if (GenericHelper.GetInt("f201",
				                         dictionary) != -1) {
				defense = GenericHelper.GetInt("f201", 
					                               dictionary);
			}
			
			if (GenericHelper.GetInt("f131",
				                         dictionary) != -1) {
				level = GenericHelper.GetInt("f131", 
					                             dictionary);
			} else {
				level = 0;
			}
			
			// exp has no fallback either and stays 0 when f134 is absent.
			if (GenericHelper.GetInt("f134", 
				                         dictionary) != -1) {
				exp = GenericHelper.GetInt("f134", 
					                          dictionary);
			}
			
			if (GenericHelper.GetInt("f136",
				                         dictionary) != -1) {
				mastery = GenericHelper.GetInt("f136", 
					                               dictionary);
			} else {
				mastery = heroBase.Mastery;
			}
			
			
			
			
			// Defaults to 1, the stage that the naming and image methods treat as the base stage.
			if (GenericHelper.GetInt("f135", 
				                         dictionary) != -1) {
				evolution = GenericHelper.GetInt("f135", 
					                                 dictionary);
			} else {
				evolution = 1;
			}
		} else {
			// Without a dictionary, current attack and defense start equal to the template's base
			// values and exp stays 0.
			level = 0;
			baseAttack = this.heroBase.BaseAttack;
			baseDefense = this.heroBase.BaseDefense;
			attack = baseAttack;
			defense = baseDefense;
			mastery = heroBase.Mastery;
			evolution = 1;
		}
		
		// Champion state is never read from the dictionary, so it starts cleared whatever the
		// input.
		isChampion = false;
		championType = -1;
		
		// Runs last in both branches so that every hero starts with its own skill copy, or null
		// when the template has no skill.
		UpdateHeroSkill();
	}
	#endregion
	#region Public_Properties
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
	
	public string HeroInstanceID {
		get {
			return heroInstanceID;
		}
	}
	
	public int Mastery {
		get {
			return mastery;
		}
	}
	
	public int HeroID {
		get {
			return heroBase.HeroID;
		}
	}
	
	public int Order {
		get {
			return heroBase.Order;
		}
	}
	
	
	public int Grade {
		get {
			return heroBase.Grade;
		}
	}
	
	public int Attack {
		get {
			return attack;
		}
	}
	
	public int Defense {
		get {
			return defense;
		}
	}
	
	public int Level {
		get {
			return level;
		}
	}
	
	public int Exp {
		get {
			return exp;
		}
	}
	
	public mHeroSkill Skill {
		get {
			return skill;
		}
	}
	
	/// <summary>
	/// The only property with a setter. A change here immediately affects the name, evolution
	/// label, image, offsets and mastery cap.
	/// </summary>
	public int Evolution {
		get {
			return evolution;
		}
		set {
			evolution = value;
		}
	}
	
	public bool IsChampion {
		get {
			return isChampion;
		}
	}
	
	public int ChampionType {
		get {
			return championType;
		}
	}
	
	public bool IsVip {
		get {
			return isVip;
		}
	}
	
	/// <summary>
	/// Read from the template, so every instance of the same hero reports the same value whatever
	/// its level.
	/// </summary>
	public int FeedXP {
		get {
			return heroBase.FeedXP;
		}
	}
	
	#endregion
	
	#region Public_Methods
	
	
	/// <summary>
	/// Applies a partial server update: each code whose GetInt result is not -1 overwrites its
	/// field, and the others keep their current values. A null instanceID leaves the stored ID
	/// unchanged. There are no template fallbacks here, so a missing f136 keeps the current mastery
	/// instead of resetting it.
	/// </summary>
	public void UpdateHeroChangedAttributes (Dictionary<string, object> dictionary, string instanceID)
	{
		if (instanceID != null) {
			heroInstanceID = instanceID;
		}
		
		if (GenericHelper.GetInt("f200", 
			                         dictionary) != -1) {
			attack = GenericHelper.GetInt("f200", 
				                              dictionary);
		}
		
		if (GenericHelper.GetInt("f201",
			                         dictionary) != -1) {
			defense = GenericHelper.GetInt("f201", 
				                               dictionary);
		}
		
		if (GenericHelper.GetInt("f13", 
			                         dictionary) != -1) {
			baseAttack = GenericHelper.GetInt("f13", 
				                                  dictionary);
		}
		
		if (GenericHelper.GetInt("f12", 
			                         dictionary) != -1) {
			baseDefense = GenericHelper.GetInt("f12", 
				                                   dictionary);
		}
		
		if (GenericHelper.GetInt("f131", 
			                         dictionary) != -1) {
			level = GenericHelper.GetInt("f131", 
				                             dictionary);
		}
		
		if (GenericHelper.GetInt("f134", 
			                         dictionary) != -1) {
			exp = GenericHelper.GetInt("f134", 
				                          dictionary);
		}
		
		if (GenericHelper.GetInt("f136",
			                         dictionary) != -1) {
			mastery = GenericHelper.GetInt("f136", 
				                               dictionary);
		}
		
		if (GenericHelper.GetInt("f135", 
			                         dictionary) != -1) {
			evolution = GenericHelper.GetInt("f135", 
				                                 dictionary);
		}
		
		// Replaces the skill with a fresh copy of the catalogue entry, so a modifier or instance
		// ID set on the previous copy through updateData is lost after an update.
		UpdateHeroSkill();
	}
	
	/// <summary>
	/// Evolution 1 or -1 gives the plain localized name, 2 and 3 append " +" and " ++", and 4
	/// prefixes the localized KEY_MASTER text and a space. Any other value returns null.
	/// </summary>
	public string GetModifiedHeroName ()
	{
		string heroName = Singleton<cLocale>.Instance.
							GetLocalizedDynamicString(heroBase.LocalizedHeroNameDictionary,
				                          			  heroBase.HeroName);
		string modifiedHeroName = null;
		if (Evolution == 1 || Evolution == -1) {
			modifiedHeroName = heroName;
		} else if (Evolution == 2) {
			modifiedHeroName = heroName + " +";
		} else if (Evolution == 3) {
			modifiedHeroName = heroName + " ++";
		} else if (Evolution == 4) {
			modifiedHeroName = Singleton<cLocale>.Instance.GetString("KEY_MASTER") + 
				" " + heroName;
		}		
		return modifiedHeroName;		
	}
	
	/// <summary>
	/// Uses the same evolution mapping as GetModifiedHeroName but returns only the stage label.
	/// Evolution 1 or -1 gives the localized KEY_BASE text, and unmatched values give null.
	/// </summary>
	public string GetHeroEvoGradeName(){
		string evoGradeName = null;
		if (Evolution == 1 || Evolution == -1) {
			evoGradeName = Singleton<cLocale>.Instance.GetString("KEY_BASE");
		} else if (Evolution == 2) {
			evoGradeName = "+";
		} else if (Evolution == 3) {
			evoGradeName = "++";
		} else if (Evolution == 4) {
			evoGradeName = Singleton<cLocale>.Instance.GetString("KEY_MASTER");
		}
		
		return evoGradeName;
	}
	
	public string GetHeroName ()
	{
		string heroName = Singleton<cLocale>.Instance.
							GetLocalizedDynamicString(heroBase.LocalizedHeroNameDictionary,
				                          			  heroBase.HeroName);
		return heroName;
	}
	
	public string GetHeroDescription(){
		string description = Singleton<cLocale>.Instance.
				GetLocalizedDynamicString(heroBase.LocalizedHeroShortDescDictionary,
				                          heroBase.Description);
		return description;
	}
	
	
	/// <summary>
	/// Grade 1 and 2 heroes always use the stage-1 image whatever their evolution. Other grades
	/// pick stage 1 to 4 by evolution, -1 falls back to stage 1, and any other evolution passes a
	/// null dictionary to GetHeroImage.
	/// </summary>
	public Texture GetImageNameAccToEvolution ()
	{
		Dictionary<string,object> evolutionImage = null;
		if (Grade == 1 || Grade == 2) {
			evolutionImage=heroBase.HeroImageStage1;
		}else if(Evolution == 1){
			evolutionImage=heroBase.HeroImageStage1;
		} else if (Evolution == 2) {
			evolutionImage = heroBase.HeroImageStage2;
		} else if (Evolution == 3) {
			evolutionImage = heroBase.HeroImageStage3;
		} else if (Evolution == 4) {
			evolutionImage = heroBase.HeroImageStage4;
		} else if (Evolution == -1) {
			evolutionImage = heroBase.HeroImageStage1;
		}

		return Singleton<cCatalog>.Instance.GetHeroImage (evolutionImage, 
		                                                  heroBase.IsDownloadedImage);
	}
	
	/// <summary>
	/// Uses the same grade and evolution selection as GetImageNameAccToEvolution, so the offsets
	/// belong to the portrait that method picks.
	/// </summary>
	public Vector2 GetImageOffsetsAccToEvolution(){
		string imageOffsets =null;		
		if (Grade == 1 || Grade == 2) {
			imageOffsets = heroBase.Portrait1Offsets;
		}else if(Evolution == 1){
			imageOffsets=heroBase.Portrait1Offsets;
		} else if (Evolution == 2) {
			imageOffsets = heroBase.Portrait2Offsets;
		} else if (Evolution == 3) {
			imageOffsets = heroBase.Portrait3Offsets;
		} else if (Evolution == 4) {
			imageOffsets = heroBase.Portrait4Offsets;
		} else if (Evolution == -1) {
			imageOffsets = heroBase.Portrait1Offsets;
		}


		// A null offset string, from an unmatched evolution or a template without that value,
		// yields Vector2.zero.
		if (imageOffsets != null) {
			string[] portraitOffsetsString = imageOffsets.Split (new[]{","}, StringSplitOptions.None);
			Vector2 portraitOffsets=new Vector2();


			// The string needs at least two comma-separated parts. The first becomes x (index 0),
			// the second becomes y (index 1), and later parts are ignored; for example "12,-40"
			// sets x from "12" and y from "-40".
			for(int i=0;i<2;i++){
				portraitOffsets[i]=GenericHelper.IntValue(portraitOffsetsString[i]);
			}

			return portraitOffsets;
		}
		
		return Vector2.zero;
	}
	
	
	/// <summary>
	/// Grades 2 to 5 map to their own localized keys, and every other grade, including 1 and
	/// out-of-range values, gets KEY_COMMON.
	/// </summary>
	public string GetGradeName ()
	{
		if (Grade == 5) {
			return Singleton<cLocale>.Instance.GetString("KEY_LEGENDARY");
		} else if (Grade == 4) {
			return Singleton<cLocale>.Instance.GetString ("KEY_EPIC");
		} else if (Grade == 3) {
			return Singleton<cLocale>.Instance.GetString ("KEY_RARE");
		} else if (Grade == 2) {
			return Singleton<cLocale>.Instance.GetString ("KEY_UNCOMMON");
		} else {
			return Singleton<cLocale>.Instance.GetString ("KEY_COMMON");
		}
	}
	
	/// <summary>
	/// Orders 1 to 3 map to the fire, ice and arcane keys, and every other value falls through to
	/// KEY_STRENGTH.
	/// </summary>
	public string GetOrderName ()
	{
		if (Order == 1) {
			return Singleton<cLocale>.Instance.GetString("KEY_FIRE");
		} else if (Order == 2) { 
			return Singleton<cLocale>.Instance.GetString("KEY_ICE");
		} else if (Order == 3) { 
			return Singleton<cLocale>.Instance.GetString("KEY_ARCANE");
		} else {
			return Singleton<cLocale>.Instance.GetString("KEY_STRENGTH");
		}
	}
	
	/// <summary>
	/// Compares against the kHero position constants. Any unmatched value, including -1 for a hero
	/// that is not a champion, returns the KEY_RIGHT_GUARDIAN text, so read IsChampion before
	/// relying on this.
	/// </summary>
	public string GetChampionName ()
	{
		if (championType == kHero.GSV_USER_LEFT_GUARDIAN) {
			return Singleton<cLocale>.Instance.GetString("KEY_LEFT_GUARDIAN");
		} else if (championType == kHero.GSV_USER_LEFT_HAND) { 
			return Singleton<cLocale>.Instance.GetString("KEY_LEFT_HAND");
		} else if (championType == kHero.GSV_USER_BATTLE_LEADER) { 
			return Singleton<cLocale>.Instance.GetString("KEY_LEADER");
		} else if (championType == kHero.GSV_USER_RIGHT_HAND) { 
			return Singleton<cLocale>.Instance.GetString("KEY_RIGHT_HAND");
		} else {
			return Singleton<cLocale>.Instance.GetString("KEY_RIGHT_GUARDIAN");
		}
	}
	
	/// <summary>
	/// Stores championType as given, without checking it against the kHero constants.
	/// </summary>
	public void AssignChampion (int championType)
	{
		isChampion = true;
		this.championType = championType;
	}
	
	/// <summary>
	/// Restores the same -1 value that the constructor sets.
	/// </summary>
	public void RemoveChampion ()
	{
		isChampion = false;
		championType = -1;
	}
	#endregion
	
	#region Private_Methods
	
	
	/// <summary>
	/// A template SkillID of -1 means no skill. Otherwise the skill is looked up in the shared
	/// SkillsDictionary by its ID as a string and copied, so per-hero changes leave the catalogue
	/// entry alone. The copy still shares the name and description dictionaries by reference.
	/// </summary>
	private void UpdateHeroSkill()
	{
		if(heroBase.SkillID!=-1)
		{
			mHeroSkill localSkill=GenericHelper.GetValue<string, mHeroSkill>(Singleton<cData>.Instance.GameData.SkillsDictionary,heroBase.SkillID.ToString());
			skill= new mHeroSkill(localSkill);
		}else{
			skill=null;
		}
		
	}
	
	/// <summary>
	/// Falls back to the literal "None", which is not passed through localization.
	/// </summary>
	public string GetHeroSkillName(){
		if(skill!=null)
		{
			return skill.GetSkillName();
		}
		return "None";
	}
	
	public string GetHeroSkillDescription(){
		if(skill!=null)
		{
			return skill.GetSkillDescription();
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Returns -1 when there is no skill, matching the template's no-skill value.
	/// </summary>
	public int GetHeroSkillType(){
		if(skill!=null)
		{
			return skill.SkillType;
		}
		return -1;
	}
	#endregion
	
	/// <summary>
	/// Grade n reads key i(3022+n) from EnhancementSettings; for example grade 3 reads "i3025". A
	/// grade outside 1 to 5 returns 0.
	/// </summary>
	public int GetMaxLevel ()
	{
		int maxLevel = 0;
		
		if (Grade == 5) {
			maxLevel = Convert.ToInt32(GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.EnhancementSettings, "i3027"));
		} else if (Grade == 4) {
			maxLevel = Convert.ToInt32(GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.EnhancementSettings, "i3026"));
		} else if (Grade == 3) {
			maxLevel = Convert.ToInt32(GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.EnhancementSettings, "i3025"));
		} else if (Grade == 2) {
			maxLevel = Convert.ToInt32(GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.EnhancementSettings, "i3024"));
		} else if (Grade == 1) {
			maxLevel = Convert.ToInt32(GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.EnhancementSettings, "i3023"));
		}
		
		return maxLevel;
	}
	
	/// <summary>
	/// The key is i3045 + 4*(Grade-1) + (evolution-1), so grade 3 at evolution 2 gives 3045+8+1 =
	/// "i3054". The setting is returned as a string, not a number. It is empty for a grade outside
	/// 1 to 5 or an evolution outside 1 to 4, including -1.
	/// </summary>
	public string GetMasteryCap ()
	{
		string masteryCap = string.Empty;
		
		if (Grade == 1) {
			
			if (evolution == 1) {
				masteryCap = GenericHelper.GetString ("i3045", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 2) {
				masteryCap = GenericHelper.GetString ("i3046", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 3) {
				masteryCap = GenericHelper.GetString ("i3047", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 4) {
				masteryCap = GenericHelper.GetString ("i3048", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}
			
		} else if (Grade == 2) {
			
			if (evolution == 1) {
				masteryCap = GenericHelper.GetString ("i3049", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			} else if (evolution == 2) {
				masteryCap = GenericHelper.GetString ("i3050", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			} else if (evolution == 3) {
				masteryCap = GenericHelper.GetString ("i3051", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			} else if (evolution == 4) {
				masteryCap = GenericHelper.GetString ("i3052", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}
			
		} else if (Grade == 3) {
			
			if (evolution == 1) {
				masteryCap = GenericHelper.GetString ("i3053", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 2) {
				masteryCap = GenericHelper.GetString ("i3054", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 3) {
				masteryCap = GenericHelper.GetString ("i3055", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 4) {
				masteryCap = GenericHelper.GetString ("i3056", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}
			
		} else if (Grade == 4) {
			
			if (evolution == 1) {
				masteryCap = GenericHelper.GetString ("i3057", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 2) {
				masteryCap = GenericHelper.GetString ("i3058", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 3) {
				masteryCap = GenericHelper.GetString ("i3059", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 4) {
				masteryCap = GenericHelper.GetString ("i3060", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}
			
		} else if (Grade == 5) {
			
			if (evolution == 1) {
				masteryCap = GenericHelper.GetString ("i3061", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 2) {
				masteryCap = GenericHelper.GetString ("i3062", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 3) {
				masteryCap = GenericHelper.GetString ("i3063", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}  else if (evolution == 4) {
				masteryCap = GenericHelper.GetString ("i3064", 
				                                      Singleton<cData>.Instance.GameData.EvolutionSettings);
			}
			
		}
		
		return masteryCap;
	}
	
	/// <summary>
	/// heroLevel is the row key into EnhancementTable, and the row is cast with as, so a
	/// non-dictionary value becomes null. Grade n then reads column i(3028+n); for example grade 4
	/// reads "i3032". For a grade outside 1 to 5, expCap stays null and Convert.ToInt32 turns it
	/// into 0.
	/// </summary>
	public int GetExpCap (string heroLevel)
	{
		Dictionary<string,object> expData =GenericHelper.GetValue< string,object>( Singleton<cData>.Instance.GameData.EnhancementTable,heroLevel) as Dictionary<string,object>;
		
		string expCap =null;
		
		if (Grade == 5) {
			expCap = GenericHelper.GetValue< string,object>(expData, "i3033").ToString();
		} else if (Grade == 4) {
			expCap = GenericHelper.GetValue< string,object>(expData, "i3032").ToString();
		} else if (Grade == 3) {
			expCap = GenericHelper.GetValue< string,object>(expData, "i3031").ToString();
		} else if (Grade == 2) {
			expCap = GenericHelper.GetValue< string,object>(expData, "i3030").ToString();
		} else if (Grade == 1) {
			expCap = GenericHelper.GetValue< string,object>(expData, "i3029").ToString();
		} 
		
		return Convert.ToInt32(expCap);
		
		
	}
}
