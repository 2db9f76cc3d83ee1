/*
 * Battle screen button handlers with no state that pass each click to the cBattle or cBattleView
 * singleton. Most calls go straight through, but the four skill handlers change a skill field on
 * cBattleView and then refresh its labels.
 */
using UnityEngine;

public class eBattle : MonoBehaviour {
	
	public void FleeBtnClicked() {
		Singleton<cBattle>.Instance.FleeBtnClicked();
	}

	public void AttackBtnClicked() {
		Singleton<cBattle>.Instance.AttackBtnClicked();
	}

	public void ArmyInfoClicked() {
		Singleton<cBattle>.Instance.ArmyInfoBtnClicked();
	}

	/// <summary>
	/// Unlike the other action buttons, this one goes to cBattleView and calls
	/// SubmitBattleResultsDebug instead of a cBattle method.
	/// </summary>
	public void AutoAttackClicked() {
		Singleton<cBattleView>.Instance.SubmitBattleResultsDebug();
	}

	public void DoneBtnClicked() {
		Singleton<cBattle>.Instance.DoneBtnClicked();
	}

	public void CloseFleeBtnClicked() {
		Singleton<cBattle>.Instance.CloseFleeBtnClicked();
	}

	public void ContinueFleeBtnClicked() {
		Singleton<cBattle>.Instance.ContinueFleeBtnClicked();
	}

	/// <summary>
	/// Each skill handler moves the value by exactly one and then calls updateSkillsLbls so the
	/// shown labels match the field.
	/// </summary>
	public void AttackerSkillPlusClicked() {
		Singleton<cBattleView>.Instance.attackerSkill += 1;
		Singleton<cBattleView>.Instance.updateSkillsLbls();
	}
	public void AttackerSkillMinusClicked() {
		Singleton<cBattleView>.Instance.attackerSkill -= 1;
		Singleton<cBattleView>.Instance.updateSkillsLbls();
	}

	public void DefenderSkillPlusClicked() {
		Singleton<cBattleView>.Instance.defenderSkill += 1;
		Singleton<cBattleView>.Instance.updateSkillsLbls();
	}
	public void DefenderSkillMinusClicked() {
		Singleton<cBattleView>.Instance.defenderSkill -= 1;
		Singleton<cBattleView>.Instance.updateSkillsLbls();
	}
	
}
