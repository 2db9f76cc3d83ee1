/*
 * Plain data holder for one battle step. For each side it keeps damage, frost shield damage,
 * health, hero attack, hero defense, hero skill and a buff list, plus the attacking slot and the
 * win flag. Every value is a public get/set property with no checks or logic, so it holds whatever
 * the caller last wrote.
 */
using System.Collections.Generic;


/*
 * mBattleStep 
 * This class controls the main members that change at every step.
 */
public class mBattleStep {
	private int attackingSlot;
	private bool attackerWon;
	/// <summary>
	/// Normal damage and frost shield damage have separate fields for each side, so one step can
	/// record both.
	/// </summary>
	private int attackerDamage;
	private int attackerFrostShieldDamage;
	private int defenderDamage;
	private int defenderFrostShieldDamage;
	private int attackerHealth;
	private int defenderHealth;
	private mHeroSkill attackerSkill;
	private int attackerHeroAttk;
	private int attackerHeroDef;
	private mHeroSkill defenderSkill;
	private int defenderHeroAttk;
	private int defenderHeroDef;
	private List<mPlayerBuff> attackerBuffsAndDebuffs;
	private List<mPlayerBuff> defenderBuffsAndDebuffs;

	/// <summary>
	/// Starts both buff lists empty and both skills as new mHeroSkill objects, so these four
	/// properties are not null unless a setter later assigns null.
	/// </summary>
	public mBattleStep() {
		attackerBuffsAndDebuffs = new List<mPlayerBuff>();
		defenderBuffsAndDebuffs = new List<mPlayerBuff>();

		attackerSkill = new mHeroSkill();
		defenderSkill = new mHeroSkill();
	}

	public int AttackingSlot {
		get {
			return attackingSlot;
		}
		set {
			attackingSlot = value;
		}
	}

	public bool AttackerWon {
		get {
			return attackerWon;
		}
		set {
			attackerWon = value;
		}
	}

	public int AttackerDamage {
		get {
			return attackerDamage;
		}
		set {
			attackerDamage = value;
		}
	}

	public int AttackerFrostShieldDamage {
		get {
			return attackerFrostShieldDamage;
		}
		set {
			attackerFrostShieldDamage = value;
		}
	}

	public int DefenderDamage {
		get {
			return defenderDamage;
		}
		set {
			defenderDamage = value;
		}
	}

	public int DefenderFrostShieldDamage {
		get {
			return defenderFrostShieldDamage;
		}
		set {
			defenderFrostShieldDamage = value;
		}
	}

	public int AttackerHealth {
		get {
			return attackerHealth;
		}
		set {
			attackerHealth = value;
		}
	}

	public int DefenderHealth {
		get {
			return defenderHealth;
		}
		set {
			defenderHealth = value;
		}
	}

	/// <summary>
	/// The setter replaces the whole skill object and drops the one made in the constructor.
	/// </summary>
	public mHeroSkill AttackerSkill {
		get {
			return attackerSkill;
		}
		set {
			attackerSkill = value;
		}
	}

	public int AttackerHeroAttk {
		get {
			return attackerHeroAttk;
		}
		set {
			attackerHeroAttk = value;
		}
	}

	public int AttackerHeroDef {
		get {
			return attackerHeroDef;
		}
		set {
			attackerHeroDef = value;
		}
	}

	public mHeroSkill DefenderSkill {
		get {
			return defenderSkill;
		}
		set {
			defenderSkill = value;
		}
	}

	public int DefenderHeroAttk {
		get {
			return defenderHeroAttk;
		}
		set {
			defenderHeroAttk = value;
		}
	}

	public int DefenderHeroDef {
		get {
			return defenderHeroDef;
		}
		set {
			defenderHeroDef = value;
		}
	}

	/// <summary>
	/// The getter returns the stored list itself, so adding to it changes this step; the setter
	/// swaps the reference.
	/// </summary>
	public List<mPlayerBuff> AttackerBuffsAndDebuffs {
		get {
			return attackerBuffsAndDebuffs;
		}
		set {
			attackerBuffsAndDebuffs = value;
		}
	}

	public List<mPlayerBuff> DefenderBuffsAndDebuffs {
		get {
			return defenderBuffsAndDebuffs;
		}
		set {
			defenderBuffsAndDebuffs = value;
		}
	}
}
