/*
 * Turns one battle step record into localized text lines and appends them, in call order, to the
 * battle log view, and also shows or hides that log panel. GenerateBattleLog stores the step in a
 * field, and every private text builder reads that field, so the builders only make sense after
 * GenerateBattleLog has set it. A step produces a result icon, an optional hero charge line, skill
 * cast lines for attacker then defender, the attack result line, debuff apply lines and a
 * separator. Each builder fills a dictionary of FMT_ placeholders and asks the locale singleton to
 * format a key, picking the _YOUR or _ENEMY variant from a side flag.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reached through Singleton&lt;cBattleLog&gt;.Instance; it holds no state other than the step
/// currently being written out.
/// </summary>
public class cBattleLog : Singleton<cBattleLog> {

	/// <summary>
	/// Set at the start of GenerateBattleLog and read by every builder below; it is null until the
	/// first call, so a builder running before then would throw when it dereferences it.
	/// </summary>
	private mBattleStep battleStep;

	/// <summary>
	/// The order of calls here is the order lines appear in the scroll. The icon comes first, then
	/// the charge line, cast lines, result line, debuff lines and finally the separator that closes
	/// this step's block.
	/// </summary>
	public void GenerateBattleLog (mBattleStep step){
		battleStep = step;

		// The icon depends only on AttackerWon, so it is added even when no text follows for this
		// step.
		Singleton<cBattleLogView>.Instance.AddStepIcon(battleStep.AttackerWon);

		// A charge line is written only for hero slots, and it precedes the skill lines so the
		// hero is named before its skill fires.
		if (IsHeroAttack ()) {
			GenerateLogForHeroProc ();
		}

		// The attacker's skill is logged before the defender's; each call writes nothing when that
		// side has no skill.
		CheckForSkill (true);
		CheckForSkill (false);

		string attackText = string.Empty;
		// IsHeroAttack is evaluated a second time here; the same step gives the same answer, so
		// the result line matches the charge line decision above.
		if (IsHeroAttack ()) {
			attackText = GenerateLogForHeroAttack ();
		} else {
			attackText = GenerateLogForArmyAttack ();
		}

		Singleton<cBattleLogView>.Instance.AddLogToScroll (attackText);
		// Debuff lines follow the attack result so the damage line is read before any lasting
		// effect.
		CheckForDebuffsApply ();
		Singleton<cBattleLogView>.Instance.AddLineSperator ();
	}

	/// <summary>
	/// Slots 0 to 4 are the hero slots named in GetHeroSlotLocalisedName; any other value, such as
	/// 5 or -1, is treated as an army attack.
	/// </summary>
	private bool IsHeroAttack(){
		switch (battleStep.AttackingSlot) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			return true;
		default:
			return false;
		}
	}


	/// <summary>
	/// Shadow word is checked for both sides before burning touch; each check adds a line only if
	/// that side's list holds the matching debuff.
	/// </summary>
	private void CheckForDebuffsApply(){
		CheckAndGetLogShadowWordApply (true);
		CheckAndGetLogShadowWordApply (false);
		CheckAndGetLogBurningTouchApply (true);
		CheckAndGetLogBurningTouchApply (false);
	}
		

	/// <summary>
	/// A null skill or a SkillType of zero or less writes nothing. Any other type writes the cast
	/// line first; types without a case here (6, 12, 18, or above 23) keep text empty, and that
	/// empty string is still passed to AddLogToScroll.
	/// </summary>
	private void CheckForSkill(bool isAttacker){
		mHeroSkill skill = isAttacker ? battleStep.AttackerSkill : battleStep.DefenderSkill;
		if (skill != null && skill.SkillType > 0) {
			
			Singleton<cBattleLogView>.Instance.AddLogToScroll (GetLogForSkillCast (isAttacker));

			string text = string.Empty;

			switch (skill.SkillType) {
			case 1:
				text = GetLogFireStrike(isAttacker);
				break;
			case 2:
				text = GetLogForFlammingWeapons (isAttacker);
				break;
			case 3:
				// Burning touch, fear and shadow word get the inverted flag, so the opposing
				// side's buff list is read and the opposite _YOUR or _ENEMY key is chosen. For
				// example, an attacker's cast reads the defender list and uses the _ENEMY key.
				text = GetLogBurningTouch (!isAttacker);
				break;
			case 4:
				text = GetLogFireLust (isAttacker);
				break;
			case 5:
				text = GetLogHellFire (isAttacker);
				break;
			case 7:
				text = GetLogFrostArmor (isAttacker);
				break;
			case 8:
				text = GetLogFrostShield (isAttacker);
				break;
			case 9:
				text = GetLogFrostFrenzy (isAttacker);
				break;
			case 10:
				text = GetLogIceStorm (isAttacker);
				break;
			case 11:
				text = GetLogFrostBite (isAttacker);
				break;
			case 13:
				text = GetLogFear (!isAttacker);
				break;
			case 14:
				text = GetLogShadowWord (!isAttacker);
				break;
			case 15:
				text = GetLogCripple (isAttacker);
				break;
			case 16:
				text = GetLogLifeSteal (isAttacker);
				break;
			case 17:
				text = GetLogFatalWind (isAttacker);
				break;
			case 19:
				text = GetLogHeroicStrike (isAttacker);
				break;
			case 20:
				text = GetLogBattleShout (isAttacker);
				break;
			case 21:
				text = GetLogHealingWave (isAttacker);
				break;
			case 22:
				text = GetLogHeroesCall (isAttacker);
				break;
			case 23:
				text = GetLogBladeFury (isAttacker);
				break;
			default:
				break;
			}
			// Runs for every handled skill type, including the empty default case.
			Singleton<cBattleLogView>.Instance.AddLogToScroll (text);
		}
	}


	/// <summary>
	/// On a win the defender's damage is shown in green; on a loss the attacker's damage is shown
	/// in red. The key strings must match the locale table exactly as spelled here.
	/// </summary>
	private string GenerateLogForArmyAttack(){
		string logText = string.Empty;

		Dictionary<string, string> dic = new Dictionary<string, string> ();

		if (battleStep.AttackerWon) {
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", battleStep.DefenderDamage.ToString());
			logText = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_AMRY_ATTACK_WON", dic);
		} else {
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", battleStep.AttackerDamage.ToString());
			logText = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_AMRY_ATTACK_LOSE", dic);
		}
		return logText;
	}

	/// <summary>
	/// Formats the charge line with the attacking slot's plain name, not the _S variant, and adds
	/// it to the scroll itself instead of returning it.
	/// </summary>
	private void GenerateLogForHeroProc(){
		Dictionary<string, string> dic = new Dictionary<string, string> ();
		dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
		string text = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_HERO_CHARGES", dic);
		Singleton<cBattleLogView>.Instance.AddLogToScroll (text);
	}

	/// <summary>
	/// Same win and lose split as the army line, with the attacking slot name added. The dictionary
	/// grows past its initial capacity of 2 when the third entry is added.
	/// </summary>
	private string GenerateLogForHeroAttack(){
		string logText = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (battleStep.AttackerWon) {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", battleStep.DefenderDamage.ToString());
			logText = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_HERO_ATTACK_WON", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", battleStep.AttackerDamage.ToString());
			logText = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_HERO_ATTACK_LOSE", dic);
		}
		return logText;
	}



	/// <summary>
	/// Maps slot 0 to left guardian, 1 to left hand, 2 to leader, 3 to right hand and 4 to right
	/// guardian. withS picks the _S key variant used for FMT_HERO_SLOT_S placeholders, and any
	/// other slot returns an empty string.
	/// </summary>
	private string GetHeroSlotLocalisedName(int slotType, bool withS){
		string local = string.Empty;
		switch (slotType) {
		case 2:
			local = Singleton<cLocale> .Instance.GetString(withS ? "KEY_LEADER_S" : "KEY_LEADER");
			break;
		case 1:
			local = Singleton<cLocale> .Instance.GetString(withS ? "KEY_LEFT_HAND_S" : "KEY_LEFT_HAND");
			break;
		case 0:
			local = Singleton<cLocale> .Instance.GetString(withS ? "KEY_LEFT_GUARDIAN_S" : "KEY_LEFT_GUARDIAN");
			break;
		case 4:
			local = Singleton<cLocale> .Instance.GetString(withS ? "KEY_RIGHT_GUARDIAN_S" : "KEY_RIGHT_GUARDIAN");
			break;
		case 3:
			local = Singleton<cLocale> .Instance.GetString(withS ? "KEY_RIGHT_HAND_S" : "KEY_RIGHT_HAND");
			break;
		default:
			break;
		}
		return local;
	}




	/// <summary>
	/// Both branches name AttackingSlot and look up the hero for that slot; only the bool passed to
	/// getHeroDataBySlotType, the skill read and the key differ. The text color comes from the
	/// looked-up hero's Order through GetOrderColor.
	/// </summary>
	private string GetLogForSkillCast(bool isAttacker){
		string logText = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			string logHex = GenericHelper.ColorToHex (GetOrderColor (Singleton<cBattleView>.Instance.getHeroDataBySlotType (battleStep.AttackingSlot, true)));
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_COLOR", logHex);
			// AttackerSkill is non-null here because CheckForSkill only calls this after its null
			// check.
			dic.Add ("FMT_HERO_SKILL", battleStep.AttackerSkill.GetSkillName ());
			logText = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_SKILL_PROC_YOUR", dic);
		} else {
			string logHex = GenericHelper.ColorToHex (GetOrderColor (Singleton<cBattleView>.Instance.getHeroDataBySlotType (battleStep.AttackingSlot, false)));
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_COLOR", logHex);
			dic.Add ("FMT_HERO_SKILL", battleStep.DefenderSkill.GetSkillName ());
			logText = Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_SKILL_PROC_ENEMY", dic);
		}
		return logText;

	}





	/// <summary>
	/// Both sides use the _S slot name; only the key differs.
	/// </summary>
	private string GetLogFireStrike(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FIRESTRIKE_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FIRESTRIKE_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Scans the side's buff list for type 2. If several match, the last one wins, and with none
	/// both numbers stay 0. Example: Modifier 1.25 gives (1.25 - 1) * 100 = 25, and
	/// OriginalInstanceCount becomes the turn count.
	/// </summary>
	private string GetLogForFlammingWeapons(bool isAttacker){
		string log = string.Empty;
		int turnsCount = 0;
		int percentNumber = 0;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 2) {
				turnsCount = buff.OriginalInstanceCount;
				float modif = (buff.Modifier - 1) * 100;
				// The cast to int truncates toward zero and does not round.
				percentNumber = (int)modif;
			}
		}

		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FLAMINGWEAPONS_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FLAMINGWEAPONS_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Unlike the percent builders, the type 3 buff's Modifier is cast directly, so 12.7 is shown
	/// as 12. The list read is the one selected by the already inverted flag from CheckForSkill.
	/// </summary>
	private string GetLogBurningTouch(bool isAttacker){
		string log = string.Empty;
		int turnsCount = 0;
		int percentNumber = 0;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 3) {
				turnsCount = buff.OriginalInstanceCount;
				percentNumber = (int)buff.Modifier;
			}
		}

		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BURNINGTOUCH_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BURNINGTOUCH_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// The percent is the skill's own Modifier times 100, for example 0.5 gives 50; no buff list is
	/// consulted.
	/// </summary>
	private string GetLogFireLust(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_PERCENT_NUMBER", ((int)(battleStep.AttackerSkill.Modifier*100)).ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FIRELUST_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_PERCENT_NUMBER", ((int)(battleStep.DefenderSkill.Modifier*100)).ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FIRELUST_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// The raw float Modifier is printed with float.ToString, so 12.5 stays "12.5" and the decimal
	/// separator follows the current culture. The color is green for the attacker and red for the
	/// defender.
	/// </summary>
	private string GetLogHellFire(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", battleStep.AttackerSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HELLFIRE_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", battleStep.DefenderSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HELLFIRE_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Same buff scan as flaming weapons but for type 7: last match wins, 0 when absent, and 1.25
	/// gives 25.
	/// </summary>
	private string GetLogFrostArmor(bool isAttacker){
		string log = string.Empty;
		int turnsCount = 0;
		int percentNumber = 0;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 7) {
				turnsCount = buff.OriginalInstanceCount;
				float modif = (buff.Modifier - 1) * 100;
				percentNumber = (int)modif;
			}
		}
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTARMOR_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTARMOR_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Prints the skill's raw Modifier, with no percent conversion.
	/// </summary>
	private string GetLogFrostShield(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_NUMBER", battleStep.AttackerSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTSHIELD_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_NUMBER", battleStep.DefenderSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTSHIELD_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Only the _S slot name is filled; the key carries the rest of the text.
	/// </summary>
	private string GetLogFrostFrenzy(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTFRENZY_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTFRENZY_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// The color and raw Modifier are handled the same way as in GetLogHellFire, with green for the
	/// attacker and red for the defender.
	/// </summary>
	private string GetLogIceStorm(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", battleStep.AttackerSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_ICESTORM_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", battleStep.DefenderSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_ICESTORM_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Uses the plain slot name, where the fire strike and frost frenzy lines use the _S variant.
	/// </summary>
	private string GetLogFrostBite(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTBITE_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FROSTBITE_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// This scan shows a reduction, so it uses 1 - Modifier: a type 13 buff with Modifier 0.75
	/// gives (1 - 0.75) * 100 = 25. The flag arrives inverted from CheckForSkill.
	/// </summary>
	private string GetLogFear(bool isAttacker){
		string log = string.Empty;
		int turnsCount = 0;
		int percentNumber = 0;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 13) {
				turnsCount = buff.OriginalInstanceCount;
				float modif = (1f- buff.Modifier) * 100;
				percentNumber = (int)modif;
			}
		}
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FEAR_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_FEAR_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Like burning touch, the type 14 Modifier is truncated directly to an int, with no percent
	/// scaling.
	/// </summary>
	private string GetLogShadowWord(bool isAttacker){
		string log = string.Empty;
		int turnsCount = 0;
		int percentNumber = 0;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 14) {
				turnsCount = buff.OriginalInstanceCount;
				percentNumber = (int)buff.Modifier;
			}
		}

		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_SHADOWWORD_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_SHADOWWORD_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Shows a reduction from the skill's own Modifier: 0.75 gives (1 - 0.75) * 100 = 25. Float
	/// error can land just under a whole number, and the int cast then drops it one lower.
	/// </summary>
	private string GetLogCripple(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			float percent = (1- battleStep.AttackerSkill.Modifier) * 100;
			dic.Add ("FMT_PERCENT_NUMBER", ((int)percent).ToString());
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_CRIPPLE_DESC_YOUR", dic);
		} else {
			float percent = (1- battleStep.DefenderSkill.Modifier) * 100;
			dic.Add ("FMT_PERCENT_NUMBER", ((int)percent).ToString());
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_CRIPPLE_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Plain slot name plus the skill's raw Modifier.
	/// </summary>
	private string GetLogLifeSteal(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_NUMBER", battleStep.AttackerSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_LIFESTEAL_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, false));
			dic.Add ("FMT_NUMBER", battleStep.DefenderSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_LIFESTEAL_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// The key takes no placeholders, so the plain GetString is used instead of
	/// GetStringWithFormat.
	/// </summary>
	private string GetLogFatalWind(bool isAttacker){
		string log = string.Empty;
		if (isAttacker) {
			log = Singleton<cLocale> .Instance.GetString ("KEY_FATALWIND_DESC_YOUR");
		} else {
			log = Singleton<cLocale> .Instance.GetString ("KEY_FATALWIND_DESC_ENEMY");
		}
		return log;
	}

	/// <summary>
	/// The bonus is taken from Modifier above 1: 1.5 gives (1.5 - 1) * 100 = 50.
	/// </summary>
	private string GetLogHeroicStrike(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			float percent = (battleStep.AttackerSkill.Modifier - 1) * 100;
			dic.Add ("FMT_PERCENT_NUMBER", ((int)percent).ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HEROICSTRIKE_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT_S", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			float percent = (battleStep.DefenderSkill.Modifier - 1) * 100;
			dic.Add ("FMT_PERCENT_NUMBER", ((int)percent).ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HEROICSTRIKE_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Turns come from the last type 22 buff in the side's list (0 if none), but the percent comes
	/// from the skill, as Modifier * 100 with no minus 1. For example, 0.25 gives 25.
	/// </summary>
	private string GetLogHeroesCall(bool isAttacker){
		string log = string.Empty;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		int turnsCount = 0;
		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 22) {
				turnsCount = buff.OriginalInstanceCount;
			}
		}

		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			float percent = battleStep.AttackerSkill.Modifier * 100;
			dic.Add ("FMT_PERCENT_NUMBER", ((int)percent).ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HEROESCALL_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			float percent = battleStep.DefenderSkill.Modifier * 100;
			dic.Add ("FMT_PERCENT_NUMBER", ((int)percent).ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HEROESCALL_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// The type 20 buff supplies both numbers; Modifier 1.25 gives 25, and with no match both stay
	/// 0.
	/// </summary>
	private string GetLogBattleShout(bool isAttacker){
		string log = string.Empty;

		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		int turnsCount = 0;
		int percentNumber = 0;
		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 20) {
				turnsCount = buff.OriginalInstanceCount;
				float percent = (buff.Modifier - 1) * 100;
				percentNumber = (int)percent;
			}
		}

		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BATTLESHOUT_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_PERCENT_NUMBER", percentNumber.ToString());
			dic.Add ("FMT_TURN_COUNT", turnsCount.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BATTLESHOUT_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// Raw skill Modifier, formatted as a float string.
	/// </summary>
	private string GetLogHealingWave(bool isAttacker){
		string log = string.Empty;

		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_NUMBER", battleStep.AttackerSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HEALINGWAVE_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_NUMBER", battleStep.DefenderSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_HEALINGWAVE_DESC_ENEMY", dic);
		}
		return log;
	}

	/// <summary>
	/// The FMT_HERO_SLOT placeholder is filled with the _S variant here. The color follows the same
	/// side rule as the hell fire and ice storm lines.
	/// </summary>
	private string GetLogBladeFury(bool isAttacker){
		string log = string.Empty;
		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", battleStep.AttackerSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BLADEFURY_DESC_YOUR", dic);
		} else {
			dic.Add ("FMT_HERO_SLOT", GetHeroSlotLocalisedName (battleStep.AttackingSlot, true));
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", battleStep.DefenderSkill.Modifier.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BLADEFURY_DESC_ENEMY", dic);
		}
		return log;
	}


	/// <summary>
	/// A percent of -1 marks that no type 3 debuff was found, and the method returns without
	/// logging. A buff whose Modifier truncates to -1 is handled the same way. If several match,
	/// the last one sets the number.
	/// </summary>
	private void CheckAndGetLogBurningTouchApply(bool isAttacker){
		string log = string.Empty;
		int percent = -1;
		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 3) {
				percent = (int)buff.Modifier;
			}
		}

		if (percent == -1) {
			return;
		}

		string skillName = string.Empty;
		// Scans every entry in the game's skill table and keeps the name of the last type 3 skill
		// met in enumeration order; the name is empty if none matches.
		foreach (var item in Singleton<cData>.Instance.GameData.SkillsDictionary) {
			if (item.Value.SkillType == 3) {
				skillName = item.Value.GetSkillName ();
			}
		}


		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		// The color rule is the reverse of the cast lines: a debuff sitting on the attacker's list
		// is shown red, and one on the defender's list green. Both sides use the same key.
		if (isAttacker) {
			dic.Add ("FMT_HERO_SKILL", skillName);
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", percent.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BURNINGTOUCH_APPLY", dic);
		} else {
			dic.Add ("FMT_HERO_SKILL", skillName);
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", percent.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_BURNINGTOUCH_APPLY", dic);
		}
		Singleton<cBattleLogView>.Instance.AddLogToScroll (log);
	}


	/// <summary>
	/// Mirrors CheckAndGetLogBurningTouchApply for type 14, with the same -1 sentinel, last match
	/// and skill name lookup.
	/// </summary>
	private void CheckAndGetLogShadowWordApply(bool isAttacker){
		string log = string.Empty;
		int percent = -1;
		List<mPlayerBuff> buffs = isAttacker ? battleStep.AttackerBuffsAndDebuffs : battleStep.DefenderBuffsAndDebuffs;

		foreach (mPlayerBuff buff in buffs) {
			if (buff.SkillType == 14) {
				percent = (int)buff.Modifier;
			}
		}

		if (percent == -1) {
			return;
		}

		string skillName = string.Empty;
		// The name is looked up by type, not taken from the buff, so it reflects the skill table
		// entry.
		foreach (var item in Singleton<cData>.Instance.GameData.SkillsDictionary) {
			if (item.Value.SkillType == 14) {
				skillName = item.Value.GetSkillName ();
			}
		}


		Dictionary<string, string> dic = new Dictionary<string, string> (2);
		if (isAttacker) {
			dic.Add ("FMT_HERO_SKILL", skillName);
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(Color.red));
			dic.Add ("FMT_NUMBER", percent.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_SHADOWWORD_APPLY", dic);
		} else {
			dic.Add ("FMT_HERO_SKILL", skillName);
			dic.Add ("FMT_COLOR", GenericHelper.ColorToHex(new Color(0f,0.7058824f,0f)));
			dic.Add ("FMT_NUMBER", percent.ToString());
			log = Singleton<cLocale> .Instance.GetStringWithFormat ("KEY_SHADOWWORD_APPLY", dic);
		}
		Singleton<cBattleLogView>.Instance.AddLogToScroll (log);
	}



	/// <summary>
	/// Orders 1 to 4 each map to a fixed color, and any other value falls back to a last fixed
	/// color. hero must be non-null because Order is read directly.
	/// </summary>
	private Color GetOrderColor(mHero hero){
		switch (hero.Order) {
		case 3:
			return new Color (0.49803921568627f, 0.21176470588235f, 0.61176470588235f);
		case 4:
			return new Color (0.08627450980392f, 0.39607843137255f, 0.03137254901961f);
		case 2:
			return new Color (0.09411764705882f, 0.72156862745098f, 1f);
		case 1:
			return new Color (0.94509803921569f, 0.56078431372549f, 0.11764705882353f);
		default:
			return new Color (0.61176470588235f, 0.16470588235294f, 0f);
		}
	}




	/// <summary>
	/// Ignored while an attack animation is running or tutorial mode is on, so the panel cannot
	/// open mid-attack or during the tutorial.
	/// </summary>
	public void BattleLogClicked(){
		if (Singleton<cBattleView> .Instance.attackInProgress || Singleton<cTutorialNew> .Instance.IsTutorialMode()) {
			return;
		}
		Singleton<cBattleLogView>.Instance.ShowBattleLog ();
	}

	/// <summary>
	/// Has no guard, so the panel can be hidden at any time.
	/// </summary>
	public void HideBattleLogClicked(){
		Singleton<cBattleLogView>.Instance.HideBattleLog ();
	}
}
