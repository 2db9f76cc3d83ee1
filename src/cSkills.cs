/*
 * Keeps a pending allocation of skill points across attack, defense, health, energy and stamina
 * until it is sent to the server. Open and ResetData copy the stored SkillPoints into playerSkills
 * and zero the five pending counters. Each Add method moves one GameData unit from playerSkills
 * into its counter and redraws that stat's labels as stored value plus pending. AssignSkills
 * passes the counters to cSkillsServer. AssignSkillsResponse and ReallocationComplete both reset
 * from PlayerData and show a success dialog. SetSkillsButtonsState gates the add buttons on
 * remaining points and on the health and stamina caps.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSkills : Singleton<cSkills> {

	private rSkills skillsRef;
	/// <summary>
	/// Points added to attack in this session and not yet saved. Display code adds this counter to
	/// the matching PlayerData value, and Open and ResetData zero it.
	/// </summary>
	private int addedAttackSkills;
	private int addedDefenceSkills;
	private int addedHealthSkills;
	private int addedEnergySkills;
	private int addedStaminaSkills;
	/// <summary>
	/// Points still free on screen: the stored SkillPoints minus every unit taken by the Add
	/// methods. In tutorial mode AddEnergySkill sets it straight to zero.
	/// </summary>
	private int playerSkills;
	/// <summary>
	/// Set true by Open.
	/// </summary>
	public bool isOpen = false;

    /// <summary>
    /// Bonus labels use this color when the stat's stored plus pending skill is positive, and
    /// snsBrown when it is zero or less.
    /// </summary>
    private Color bonusTextColor = new Color(52f/255f,144f/255f,41f/255f);
    private Color snsBrown = new Color(82f/255f,61f/255f,0f);

	protected cSkills() {
	}

	public void Open()
	{
		// Every other method reads skillsRef, so Open must run before them.
		skillsRef = Singleton<cStats>.Instance.statsRef.skillsViewRef;
		addedAttackSkills = 0;
		addedDefenceSkills = 0;
		addedHealthSkills = 0;
		addedEnergySkills = 0;
		addedStaminaSkills = 0;
		playerSkills = Singleton<cData>.Instance.PlayerData.SkillPoints;
        // cSkillsView.Open runs before SetData and the button states are written.
        Singleton<cSkillsView>.Instance.Open();
		SetData();
		SetSkillsButtonsState();
		// Nothing is pending yet, so undo and save start disabled; every successful Add call
		// enables them.
		skillsRef.undoBtn.isEnabled = false;
		skillsRef.saveBtn.isEnabled = false;
		isOpen = true;
	}
	
	/// <summary>
	/// Discards all pending additions at once; there is no per-step undo.
	/// </summary>
	public void UndoChanges()
	{
		ResetData();
	}

	private void ResetData()
	{
		addedAttackSkills = 0;
		addedDefenceSkills = 0;
		addedHealthSkills = 0;
		addedEnergySkills = 0;
		addedStaminaSkills = 0;
		playerSkills = Singleton<cData>.Instance.PlayerData.SkillPoints;
		SetData();
		SetSkillsButtonsState();
		skillsRef.undoBtn.isEnabled = false;
		skillsRef.saveBtn.isEnabled = false;
		// Restores the notification count to the stored points, replacing the reduced count the
		// Add methods pushed to cStats.
		Singleton<cStats>.Instance.SetSkillNotifications(Singleton<cData>.Instance.PlayerData.SkillPoints);
	}


	/// <summary>
	/// The loader stays up until AssignSkillsResponse hides it. shouldClose goes through the server
	/// call so the response can decide whether to close the stats screen.
	/// </summary>
	public void AssignSkills(bool shouldClose = false)
	{
		Singleton<SNSLoader>.Instance.Show(false);		
		Singleton<cSkillsServer>.Instance.AssignSkillPoints(addedAttackSkills,addedDefenceSkills,addedHealthSkills,addedEnergySkills,addedStaminaSkills,shouldClose);
	}

	public void AssignSkillsResponse(bool shouldClose)
	{
		// ResetData reads SkillPoints and the skill values from PlayerData again, so the labels
		// show whatever PlayerData holds when the response arrives.
		ResetData();
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cHUD>.Instance.RefreshHudLabels();
		// In tutorial mode the stats screen closes at once and the success dialog is skipped.
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
            Singleton<cTutorialNew>.Instance.SkillSaved();
			Singleton<cStats>.Instance.Close();
			return;
		}
		if(shouldClose){
			// cStats.Close is the dialog's Ok callback, so the screen closes only after the player
			// dismisses the dialog.
			Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS","KEY_SKILL_POINTS_SUCC_ALLOC",cCommonDialog.dialogButtonType.Ok,Singleton<cStats>.Instance.Close);
		}
		else{
			Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS","KEY_SKILL_POINTS_SUCC_ALLOC",cCommonDialog.dialogButtonType.Ok,null);
		}
	}

	public void ConfirmSkillReallocation() 
	{
		// With 10 gems and a reset cost of 25, the need-diamonds dialog opens and no confirmation
		// is asked.
		if(Singleton<cData>.Instance.PlayerData.Gems < Singleton<cData>.Instance.GameData.SkillResetCost){
			Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
			return;
		}
		// Yes calls ReallocateSkills, which only sends the server request. No calls
		// CancelReallocation, which changes nothing.
		Singleton<cYesNoDialog>.Instance.Show("KEY_CONFIRMATION","KEY_ARE_YOU_SURE_REALLOCATION","KEY_YES","KEY_NO",ReallocateSkills,CancelReallocation);
	}

	public void ReallocateSkills()
	{
		Singleton<cSkillsServer>.Instance.ReallocateSkillPoints();
	}

	public void CancelReallocation()
	{
	}

	public void ReallocationComplete(Dictionary<string,object> dictionary)
	{
		// Any pending additions are dropped along with the reallocation, and every label is
		// redrawn from PlayerData.
		ResetData();
		Singleton<cCommonDialog>.Instance.Show("KEY_SUCCESS","KEY_REALLOCATION_SUCCESFULL",cCommonDialog.dialogButtonType.Ok,null);
		Singleton<cHUD>.Instance.RefreshHudLabels();
	}
	
	/// <summary>
	/// There is no points check here; the method relies on SetSkillsButtonsState disabling the
	/// attack button once playerSkills falls below AttackSkillUnit.
	/// </summary>
	public void AddAttackSkill ()
	{
		addedAttackSkills+=Singleton<cData>.Instance.GameData.AttackSkillUnit;
		skillsRef.addAttackLbl.text = (Singleton<cData>.Instance.PlayerData.SkillAttack+addedAttackSkills).ToString();
		playerSkills-=Singleton<cData>.Instance.GameData.AttackSkillUnit;
		skillsRef.currentSkillPoints.text = playerSkills.ToString();
		// The bonus is total attack skill times army size: SkillAttack 3 plus 2 pending with
		// ArmyCount 10 shows "+50".
		skillsRef.bonusAttack.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillAttack+addedAttackSkills)*Singleton<cData>.Instance.PlayerData.ArmyCount;
		// Only the pending part is multiplied by army size and added to the stored score:
		// AttackScore 200, 2 pending and ArmyCount 10 show 220.
		skillsRef.currentAttack.text    = (Singleton<cData>.Instance.PlayerData.AttackScore+addedAttackSkills*Singleton<cData>.Instance.PlayerData.ArmyCount).ToString();
		SetSkillsButtonsState();
		// cStats receives the remaining count from GetRemainingSkills, which is derived from the
		// stored points rather than read from playerSkills.
		Singleton<cStats>.Instance.SetSkillNotifications(GetRemainingSkills());
		skillsRef.undoBtn.isEnabled = true;
		skillsRef.saveBtn.isEnabled = true;
        skillsRef.bonusAttack.color = (Singleton<cData>.Instance.PlayerData.SkillAttack+addedAttackSkills) > 0 ? bonusTextColor : snsBrown;
	}

	public void AddDefenceSkill ()
	{
		// Follows the same steps as AddAttackSkill with the defense unit, labels and score.
		addedDefenceSkills+=Singleton<cData>.Instance.GameData.DefenseSkillUnit;
		skillsRef.addDefenceLbl.text = (Singleton<cData>.Instance.PlayerData.SkillDefense+addedDefenceSkills).ToString();
		playerSkills-=Singleton<cData>.Instance.GameData.DefenseSkillUnit;
		skillsRef.currentSkillPoints.text = playerSkills.ToString();
		skillsRef.bonusDefence.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillDefense+addedDefenceSkills)*Singleton<cData>.Instance.PlayerData.ArmyCount;
		skillsRef.currentDefence.text = (Singleton<cData>.Instance.PlayerData.DefenseScore+addedDefenceSkills*Singleton<cData>.Instance.PlayerData.ArmyCount).ToString();
		SetSkillsButtonsState();
		Singleton<cStats>.Instance.SetSkillNotifications(GetRemainingSkills());
		skillsRef.undoBtn.isEnabled = true;
		skillsRef.saveBtn.isEnabled = true;
        skillsRef.bonusDefence.color = (Singleton<cData>.Instance.PlayerData.SkillDefense+addedDefenceSkills) > 0 ? bonusTextColor : snsBrown;
	}

	public void AddHealthSkill ()
	{
		// The cap is checked before a unit is added. At or over the cap the button is disabled and
		// no counter or label changes.
		if(Singleton<cData>.Instance.PlayerData.SkillHealth + addedHealthSkills >= Singleton<cData>.Instance.GameData.HealthSkillCap){
			skillsRef.healthBtn.isEnabled = false;
			return;
		}
		addedHealthSkills+=Singleton<cData>.Instance.GameData.HealthSkillUnit;
		skillsRef.addHealthLbl.text = (Singleton<cData>.Instance.PlayerData.SkillHealth+addedHealthSkills).ToString();
		playerSkills-=Singleton<cData>.Instance.GameData.HealthSkillUnit;
		skillsRef.currentSkillPoints.text = playerSkills.ToString();
		// Multiplication runs before division: SkillHealth 4 plus 2 pending, HealthUnitBonus 10
		// and HealthSkillUnit 2 give 6*10/2, shown as "+30".
		skillsRef.bonusHealth.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillHealth+addedHealthSkills)*Singleton<cData>.Instance.GameData.HealthUnitBonus/Singleton<cData>.Instance.GameData.HealthSkillUnit;
		// Only pending health is converted and added to the stored cap: HealthCap 100 with 2
		// pending gives 100 + 2*10/2 = 110.
		skillsRef.currentHealth.text = (Singleton<cData>.Instance.PlayerData.HealthCap+addedHealthSkills*Singleton<cData>.Instance.GameData.HealthUnitBonus/Singleton<cData>.Instance.GameData.HealthSkillUnit).ToString();
		SetSkillsButtonsState();
		Singleton<cStats>.Instance.SetSkillNotifications(GetRemainingSkills());
		skillsRef.undoBtn.isEnabled = true;
		skillsRef.saveBtn.isEnabled = true;
        skillsRef.bonusHealth.color = (Singleton<cData>.Instance.PlayerData.SkillHealth+addedHealthSkills) > 0 ? bonusTextColor : snsBrown;
		// This step may have reached the cap, so the maxed-out text is rechecked.
		SetMaxedOutLabelsState();
	}

	public void AddEnergySkill ()
	{
		// In tutorial mode one click moves every remaining point into energy and sets playerSkills
		// to zero before the tutorial is notified.
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
			addedEnergySkills+=playerSkills;
			playerSkills=0;
            Singleton<cTutorialNew>.Instance.SkillsAssigned();
		}
		else{
			addedEnergySkills+=Singleton<cData>.Instance.GameData.EnergySkillUnit;
			playerSkills-=Singleton<cData>.Instance.GameData.EnergySkillUnit;
		}
		skillsRef.addEnergyLbl.text = (Singleton<cData>.Instance.PlayerData.SkillEnergy+addedEnergySkills).ToString();
		skillsRef.currentSkillPoints.text = playerSkills.ToString();
		// Uses the same bonus formula as health, with the energy unit bonus and unit; the current
		// energy below adds only the converted pending part to EnergyCap.
		skillsRef.bonusEnergy.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillEnergy+addedEnergySkills)*Singleton<cData>.Instance.GameData.EnergyUnitBonus/Singleton<cData>.Instance.GameData.EnergySkillUnit;
		skillsRef.currentEnergy.text =(Singleton<cData>.Instance.PlayerData.EnergyCap+addedEnergySkills*Singleton<cData>.Instance.GameData.EnergyUnitBonus/Singleton<cData>.Instance.GameData.EnergySkillUnit).ToString();
		SetSkillsButtonsState();
		Singleton<cStats>.Instance.SetSkillNotifications(GetRemainingSkills());
		skillsRef.undoBtn.isEnabled = true;
		skillsRef.saveBtn.isEnabled = true;
        skillsRef.bonusEnergy.color = (Singleton<cData>.Instance.PlayerData.SkillEnergy+addedEnergySkills) > 0 ? bonusTextColor : snsBrown;
	}

	public void AddStaminaSkill()
	{
		// Mirrors the health cap check: at or over StaminaSkillCap the button is disabled and
		// nothing else changes.
		if(Singleton<cData>.Instance.PlayerData.SkillStamina + addedStaminaSkills >= Singleton<cData>.Instance.GameData.StaminaSkillCap){
			skillsRef.staminaBtn.isEnabled = false;
			return;
		}
		addedStaminaSkills+=Singleton<cData>.Instance.GameData.StaminaSkillUnit;
		skillsRef.addStaminaLbl.text = (Singleton<cData>.Instance.PlayerData.SkillStamina+addedStaminaSkills).ToString();
		playerSkills-=Singleton<cData>.Instance.GameData.StaminaSkillUnit;
		skillsRef.currentSkillPoints.text = playerSkills.ToString();
		skillsRef.bonusStamina.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillStamina+addedStaminaSkills)*Singleton<cData>.Instance.GameData.StaminaUnitBonus/Singleton<cData>.Instance.GameData.StaminaSkillUnit;
		skillsRef.currentStamina.text = (Singleton<cData>.Instance.PlayerData.StaminaCap+addedStaminaSkills*Singleton<cData>.Instance.GameData.StaminaUnitBonus/Singleton<cData>.Instance.GameData.StaminaSkillUnit).ToString();
		SetSkillsButtonsState();
		Singleton<cStats>.Instance.SetSkillNotifications(GetRemainingSkills());
		skillsRef.undoBtn.isEnabled = true;
		skillsRef.saveBtn.isEnabled = true;
        skillsRef.bonusStamina.color = (Singleton<cData>.Instance.PlayerData.SkillStamina+addedStaminaSkills) > 0 ? bonusTextColor : snsBrown;
		SetMaxedOutLabelsState();
	}

	/// <summary>
	/// Shows only stored PlayerData values and ignores the pending counters. Open and ResetData
	/// call it right after zeroing those counters, so the two agree there.
	/// </summary>
	public void SetData ()
	{
		skillsRef.reallocationCost.text = Singleton<cData>.Instance.GameData.SkillResetCost.ToString();
		skillsRef.currentSkillPoints.text = Singleton<cData>.Instance.PlayerData.SkillPoints.ToString();

		skillsRef.addAttackLbl.text = Singleton<cData>.Instance.PlayerData.SkillAttack.ToString();
		skillsRef.addDefenceLbl.text = Singleton<cData>.Instance.PlayerData.SkillDefense.ToString();
		skillsRef.addEnergyLbl.text = Singleton<cData>.Instance.PlayerData.SkillEnergy.ToString();
		skillsRef.addHealthLbl.text = Singleton<cData>.Instance.PlayerData.SkillHealth.ToString();
		skillsRef.addStaminaLbl.text = Singleton<cData>.Instance.PlayerData.SkillStamina.ToString();

		skillsRef.currentAttack.text    = Singleton<cData>.Instance.PlayerData.AttackScore.ToString();
		skillsRef.currentDefence.text   = Singleton<cData>.Instance.PlayerData.DefenseScore.ToString();
		skillsRef.currentHealth.text    = Singleton<cData>.Instance.PlayerData.HealthCap.ToString();
		skillsRef.currentEnergy.text    = Singleton<cData>.Instance.PlayerData.EnergyCap.ToString();
		skillsRef.currentStamina.text   = Singleton<cData>.Instance.PlayerData.StaminaCap.ToString();

		skillsRef.bonusAttack.text = "+"+Singleton<cData>.Instance.PlayerData.SkillAttack*Singleton<cData>.Instance.PlayerData.ArmyCount;
		skillsRef.bonusDefence.text = "+"+Singleton<cData>.Instance.PlayerData.SkillDefense*Singleton<cData>.Instance.PlayerData.ArmyCount;
		skillsRef.bonusHealth.text = "+"+Singleton<cData>.Instance.PlayerData.SkillHealth*Singleton<cData>.Instance.GameData.HealthUnitBonus/Singleton<cData>.Instance.GameData.HealthSkillUnit;
		skillsRef.bonusEnergy.text = "+"+Singleton<cData>.Instance.PlayerData.SkillEnergy*Singleton<cData>.Instance.GameData.EnergyUnitBonus/Singleton<cData>.Instance.GameData.EnergySkillUnit;
		skillsRef.bonusStamina.text = "+"+Singleton<cData>.Instance.PlayerData.SkillStamina*Singleton<cData>.Instance.GameData.StaminaUnitBonus/Singleton<cData>.Instance.GameData.StaminaSkillUnit;
		SetBonusLabelsColor();
		SetMaxedOutLabelsState();
	}

	/// <summary>
	/// At the stamina cap the cost label is swapped for the maxed-out text. For health only the
	/// maxed-out text is toggled and no cost label is touched.
	/// </summary>
	private void SetMaxedOutLabelsState()
	{
		if(Singleton<cData>.Instance.PlayerData.SkillStamina + addedStaminaSkills >= Singleton<cData>.Instance.GameData.StaminaSkillCap){
            NGUITools.SetActive(skillsRef.staminaCost.gameObject,false);
            NGUITools.SetActive(skillsRef.maxedOutStaminaText.gameObject,true);
		}
		else{
            NGUITools.SetActive(skillsRef.staminaCost.gameObject,true);
            NGUITools.SetActive(skillsRef.maxedOutStaminaText.gameObject,false);
		}			

		if(Singleton<cData>.Instance.PlayerData.SkillHealth + addedHealthSkills >= Singleton<cData>.Instance.GameData.HealthSkillCap){
            NGUITools.SetActive(skillsRef.maxedOutHealthText.gameObject,true);
		}
		else{
            NGUITools.SetActive(skillsRef.maxedOutHealthText.gameObject,false);
		}			
	}

    /// <summary>
    /// Each add button needs at least one unit of remaining points; health and stamina also need
    /// stored plus pending to be below the cap. For example, playerSkills 1 with HealthSkillUnit 2
    /// disables health even when it is under the cap.
    /// </summary>
    public void SetSkillsButtonsState()
    {
        skillsRef.attackBtn.isEnabled = playerSkills >= Singleton<cData>.Instance.GameData.AttackSkillUnit ? true : false;
        skillsRef.defenceBtn.isEnabled = playerSkills >= Singleton<cData>.Instance.GameData.DefenseSkillUnit ? true : false;
        skillsRef.healthBtn.isEnabled = playerSkills >= Singleton<cData>.Instance.GameData.HealthSkillUnit && (Singleton<cData>.Instance.PlayerData.SkillHealth + addedHealthSkills < Singleton<cData>.Instance.GameData.HealthSkillCap) ? true : false;
        skillsRef.energyBtn.isEnabled = playerSkills >= Singleton<cData>.Instance.GameData.EnergySkillUnit ? true : false;
        skillsRef.staminaBtn.isEnabled = playerSkills >= Singleton<cData>.Instance.GameData.StaminaSkillUnit && (Singleton<cData>.Instance.PlayerData.SkillStamina + addedStaminaSkills < Singleton<cData>.Instance.GameData.StaminaSkillCap) ? true : false;
		// Reallocation depends only on the stored skill values, so pending additions alone never
		// enable it.
		if(Singleton<cData>.Instance.PlayerData.SkillAttack + Singleton<cData>.Instance.PlayerData.SkillDefense + Singleton<cData>.Instance.PlayerData.SkillHealth + Singleton<cData>.Instance.PlayerData.SkillEnergy + Singleton<cData>.Instance.PlayerData.SkillStamina <= 0){
            skillsRef.reallocationBtn.isEnabled = false;
		}
        else
        {
            skillsRef.reallocationBtn.isEnabled = true;
        }
    }

	/// <summary>
	/// Sets all five bonus colors from stored plus pending totals, matching the per-stat color
	/// lines in the Add methods.
	/// </summary>
	public void SetBonusLabelsColor()
	{
        skillsRef.bonusAttack.color = (Singleton<cData>.Instance.PlayerData.SkillAttack+addedAttackSkills) > 0 ? bonusTextColor : snsBrown;
        skillsRef.bonusDefence.color = (Singleton<cData>.Instance.PlayerData.SkillDefense+addedDefenceSkills) > 0 ? bonusTextColor : snsBrown;
        skillsRef.bonusHealth.color = (Singleton<cData>.Instance.PlayerData.SkillHealth+addedHealthSkills) > 0 ? bonusTextColor : snsBrown;
        skillsRef.bonusEnergy.color = (Singleton<cData>.Instance.PlayerData.SkillEnergy+addedEnergySkills) > 0 ? bonusTextColor : snsBrown;
        skillsRef.bonusStamina.color = (Singleton<cData>.Instance.PlayerData.SkillStamina+addedStaminaSkills) > 0 ? bonusTextColor : snsBrown;
     }

	/// <summary>
	/// Rebuilds every stat label from stored values plus the pending counters, unlike SetData, so
	/// pending additions stay visible after the labels are redrawn.
	/// </summary>
	public void SetLabelsOnTabSwitch()
	{
		skillsRef.addAttackLbl.text = (Singleton<cData>.Instance.PlayerData.SkillAttack+addedAttackSkills).ToString();
		skillsRef.bonusAttack.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillAttack+addedAttackSkills)*Singleton<cData>.Instance.PlayerData.ArmyCount;
		skillsRef.currentAttack.text    = (Singleton<cData>.Instance.PlayerData.AttackScore+addedAttackSkills*Singleton<cData>.Instance.PlayerData.ArmyCount).ToString();
		skillsRef.addDefenceLbl.text = (Singleton<cData>.Instance.PlayerData.SkillDefense+addedDefenceSkills).ToString();
		skillsRef.bonusDefence.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillDefense+addedDefenceSkills)*Singleton<cData>.Instance.PlayerData.ArmyCount;
		skillsRef.currentDefence.text = (Singleton<cData>.Instance.PlayerData.DefenseScore+addedDefenceSkills*Singleton<cData>.Instance.PlayerData.ArmyCount).ToString();
		skillsRef.addHealthLbl.text = (Singleton<cData>.Instance.PlayerData.SkillHealth+addedHealthSkills).ToString();
		skillsRef.bonusHealth.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillHealth+addedHealthSkills)*Singleton<cData>.Instance.GameData.HealthUnitBonus/Singleton<cData>.Instance.GameData.HealthSkillUnit;
		skillsRef.currentHealth.text = (Singleton<cData>.Instance.PlayerData.HealthCap+addedHealthSkills*Singleton<cData>.Instance.GameData.HealthUnitBonus/Singleton<cData>.Instance.GameData.HealthSkillUnit).ToString();
		skillsRef.addEnergyLbl.text = (Singleton<cData>.Instance.PlayerData.SkillEnergy+addedEnergySkills).ToString();
		skillsRef.bonusEnergy.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillEnergy+addedEnergySkills)*Singleton<cData>.Instance.GameData.EnergyUnitBonus/Singleton<cData>.Instance.GameData.EnergySkillUnit;
		skillsRef.currentEnergy.text =(Singleton<cData>.Instance.PlayerData.EnergyCap+addedEnergySkills*Singleton<cData>.Instance.GameData.EnergyUnitBonus/Singleton<cData>.Instance.GameData.EnergySkillUnit).ToString();
		skillsRef.addStaminaLbl.text = (Singleton<cData>.Instance.PlayerData.SkillStamina+addedStaminaSkills).ToString();
		skillsRef.bonusStamina.text = "+"+(Singleton<cData>.Instance.PlayerData.SkillStamina+addedStaminaSkills)*Singleton<cData>.Instance.GameData.StaminaUnitBonus/Singleton<cData>.Instance.GameData.StaminaSkillUnit;
		skillsRef.currentStamina.text = (Singleton<cData>.Instance.PlayerData.StaminaCap+addedStaminaSkills*Singleton<cData>.Instance.GameData.StaminaUnitBonus/Singleton<cData>.Instance.GameData.StaminaSkillUnit).ToString();
		skillsRef.currentSkillPoints.text = playerSkills.ToString();
		SetBonusLabelsColor();
		SetSkillsButtonsState();
	}

	/// <summary>
	/// Reports true when any pending counter is positive. All counters are zero after Open or
	/// ResetData.
	/// </summary>
	public bool HasUpdatedSkills()
	{
		if(addedAttackSkills>0 || addedDefenceSkills>0 || addedHealthSkills>0 || addedEnergySkills>0 || addedStaminaSkills>0)
			return true;
		return false;
	}

	/// <summary>
	/// Stored SkillPoints minus all pending counters: 10 points with 2 attack and 3 energy pending
	/// leave 5. This equals playerSkills while both start from the same SkillPoints.
	/// </summary>
	private int GetRemainingSkills()
	{
		return(Singleton<cData>.Instance.PlayerData.SkillPoints-(addedAttackSkills+addedDefenceSkills+addedHealthSkills+addedEnergySkills+addedStaminaSkills));
	}
}
