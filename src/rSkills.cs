/*
 * Widget references for the skills tab, reached through statsRef.skillsViewRef. cSkillsView
 * localizes its text labels and writes the current attack and defense values.
 */
using UnityEngine;

public class rSkills : MonoBehaviour 
{
	public UILabel currentText;
	public UILabel bonusText;

	public UILabel attackText;
	public UILabel currentAttack;
	public UILabel bonusAttack;
	
	public UILabel defenceText;
	public UILabel currentDefence;
	public UILabel bonusDefence;
	
	public UILabel healthText;
	public UILabel maxedOutHealthText;
	public UILabel currentHealth;
	public UILabel bonusHealth;
	
	public UILabel energyText;
	public UILabel currentEnergy;
	public UILabel bonusEnergy;
	/// <summary>
	/// cSkillsView shows this only at player level 20 or below.
	/// </summary>
	public UILabel energyRecommentationLbl;

	public UILabel staminaText;
	public UILabel maxedOutStaminaText;
	public UILabel currentStamina;
	public UILabel bonusStamina;
	/// <summary>
	/// Gets the formatted stamina skill point cost instead of a plain localized string.
	/// </summary>
	public UILabel staminaCost;
	
	public UILabel skillPointsTitle;
	public UILabel currentSkillPoints;
	public UILabel availableSkillPointsText;
	public UILabel reallocateText;
	public UILabel reallocationCost;
	/// <summary>
	/// Shares cStats.disableStateColor as its disabled color with saveBtn and undoBtn.
	/// </summary>
	public UIButton reallocationBtn;
	
	public UILabel saveText;
	
	public UILabel addAttackLbl;
	public UILabel addDefenceLbl;
	public UILabel addHealthLbl;
	public UILabel addEnergyLbl;
	public UILabel addStaminaLbl;
	
	public UIButton attackBtn;
	public UIButton defenceBtn;
	public UIButton healthBtn;
	public UIButton energyBtn;
	public UIButton staminaBtn;
	
	public UIButton saveBtn;
	public UIButton undoBtn;

	public UILabel bottomDescLbl;
}
