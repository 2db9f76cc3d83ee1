/*
 * Builds a buff record from a dictionary with coded string keys, reading each value through
 * GenericHelper. Every field is private and has only a getter, so nothing changes after
 * construction.
 */
using System;
using System.Collections.Generic;

public class mPlayerBuff {
	private string instanceID;
	private int skillType;
	private int numberOfInstances;
	private float modifier;
	private string buffType;
	private bool appliedInCurrentStep;
	private int originalInstanceCount; // serves for the battle log, so it wouldnt show incorrect count
	/// <summary>
	/// Each key is read once here; the stored values are then exposed only through the getters
	/// below.
	/// </summary>
	public mPlayerBuff(Dictionary<string,object> dict) {
		instanceID = GenericHelper.GetString("i3116", dict);
		numberOfInstances = GenericHelper.GetInt("i3095", dict);
		// The raw int is converted by GenericHelper.GetSkillType before it is stored, so SkillType
		// holds the converted value.
		skillType = GenericHelper.GetSkillType(GenericHelper.GetInt("i3100", dict));
		String type = GenericHelper.GetString("i3175", dict);
		modifier = GenericHelper.GetFloat("i3094", dict);
		// appliedInCurrentStep is true only when the type string equals "5002"; any other string
		// gives false.
		if(type.Equals("5002")) {
			appliedInCurrentStep = true;
		} else {
			appliedInCurrentStep = false;
		}
		originalInstanceCount = GenericHelper.GetInt("i3177", dict);
	}

	public string InstanceID {
		get {
			return instanceID;
		}
	}

	public int SkillType {
		get {
			return skillType;
		}
	}

	public int NumberOfInstances {
		get {
			return numberOfInstances;
		}
	}

	public float Modifier {
		get {
			return modifier;
		}
	}

	public string BuffType {
		get {
			return buffType;
		}
	}

	public bool AppliedInCurrentStep {
		get {
			return appliedInCurrentStep;
		}
	}

	public int OriginalInstanceCount {
		get {
			return originalInstanceCount;
		}
	}
}
