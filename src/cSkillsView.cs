/*
 * Fills in the skills tab of the stats screen. Open takes its rSkills reference from
 * cStats.statsRef, so cStats must already have created its prefab. Open then localizes the labels
 * and gives the save, undo and reallocation buttons the shared disabled color. RefreshLabels
 * rewrites only the current attack and defense figures from PlayerData.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSkillsView : Singleton<cSkillsView>
{
	
	rSkills skillsRef;
	
	protected cSkillsView()
	{
	}
	
	public void Open()
	{
		// Open must run first, because LocalizeSkillsView and RefreshLabels read skillsRef, and
		// skillsRef stays null until this line sets it.
		skillsRef = Singleton<cStats>.Instance.statsRef.skillsViewRef;
		
		LocalizeSkillsView();
		
		skillsRef.saveBtn.disabledColor = Singleton<cStats>.Instance.disableStateColor;
		skillsRef.undoBtn.disabledColor = Singleton<cStats>.Instance.disableStateColor;
		skillsRef.reallocationBtn.disabledColor = Singleton<cStats>.Instance.disableStateColor;
		
	}
	
	public void LocalizeSkillsView()
	{
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_CURRENT",	skillsRef.currentText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BONUS",		skillsRef.bonusText);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK",	skillsRef.attackText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE",	skillsRef.defenceText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_HEALTH",skillsRef.healthText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_ENERGY",skillsRef.energyText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_RECOMMENDED",skillsRef.energyRecommentationLbl);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAX_STAMINA",skillsRef.staminaText);

		Singleton<cLocale>.Instance.SetLabelString("KEY_SKILL_POINTS",skillsRef.skillPointsTitle);
		Singleton<cLocale>.Instance.SetLabelString("KEY_REALLOCATE",skillsRef.reallocateText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SKILL_POINTS_AVAILABLE",skillsRef.availableSkillPointsText);

		Singleton<cLocale>.Instance.SetLabelString("KEY_SAVE",skillsRef.saveText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CURRENT",skillsRef.currentText);

		Singleton<cLocale>.Instance.SetLabelString("KEY_SKILLS_BOTTOM_DESC",skillsRef.bottomDescLbl);

		Singleton<cLocale>.Instance.SetLabelString("KEY_MAXED_OUT",skillsRef.maxedOutHealthText);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MAXED_OUT",skillsRef.maxedOutStaminaText);
		
		// The FMT_SKILL_POINTS placeholder in "KEY_STAMINA_SP_COST" takes
		// GameData.StaminaSkillUnit, so a unit of 5 puts "5" into the cost text.
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add("FMT_SKILL_POINTS",  Singleton<cData>.Instance.GameData.StaminaSkillUnit.ToString());
		skillsRef.staminaCost.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_STAMINA_SP_COST", dict);


		// The recommendation label is shown through level 20 and hidden from level 21 on.
		NGUITools.SetActive(skillsRef.energyRecommentationLbl.gameObject, Singleton<cData>.Instance.PlayerData.Level <=20);
	}
	
	public void RefreshLabels()
	{
		skillsRef.currentAttack.text	= Singleton<cData>.Instance.PlayerData.AttackScore.ToString();
		skillsRef.currentDefence.text	= Singleton<cData>.Instance.PlayerData.DefenseScore.ToString();
	}
	
}
