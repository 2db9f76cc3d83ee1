/*
 * Skills tab button handlers, each calling one cSkills method. Saving here passes false to
 * AssignSkills, while the save-before-close path in cStats passes true.
 */
using UnityEngine;

public class eSkills : MonoBehaviour 
{
	public void AddAttackSkill()
	{
		Singleton<cSkills>.Instance.AddAttackSkill();
	}

	public void AddDefenceSkill()
	{
		Singleton<cSkills>.Instance.AddDefenceSkill();
	}

	public void AddHealthSkill()
	{
		Singleton<cSkills>.Instance.AddHealthSkill();
	}

	public void AddEnergySkill()
	{
		Singleton<cSkills>.Instance.AddEnergySkill();
	}

	public void AddStaminaSkill()
	{
		Singleton<cSkills>.Instance.AddStaminaSkill();
	}
	
	public void UndoChanges()
	{
		Singleton<cSkills>.Instance.UndoChanges();
	}
	
	public void AssignSkills()
	{
		Singleton<cSkills>.Instance.AssignSkills(false);
	}
	
	public void ReallocateSkills()
	{
		Singleton<cSkills>.Instance.ConfirmSkillReallocation();
	}
}
