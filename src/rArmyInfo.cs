/*
 * Inspector-wired references for the army info panel, grouped into a title label, an attacker
 * column, a defender column and a help overlay. It has no logic of its own; other code reads these
 * fields to fill in text, hero textures and the scrolling item lists.
 */
using UnityEngine;

public class rArmyInfo : MonoBehaviour {

	// MainTitle
	public UILabel maintitleLbl;

	// Attacker
	public UITexture attackerHero;
	public UILabel attackerLevel_text;
	public UILabel attackerLevel_value;
	public UILabel attackerName;
	public UILabel attackerArmySize_text;
	public UILabel attackerArmySize_value;
	public UILabel attackerEquipmentUsed_text;
	public UILabel attackerEquipmentUsed_value;
	public UILabel attackerHappiness_Text;
	public UILabel attackerHappiness_Value;
	public UILabel attackerBonusDefense_Text;
	/// <summary>
	/// Each side pairs a scroll view with a grid for its list content.
	/// </summary>
	public UIScrollView attackerScroll;
	public UIGrid attackerGrid;

	// Defender
	public UITexture defenderHero;
	public UILabel defenderLevel_text;
	public UILabel defenderLevel_value;
	public UILabel defenderName;
	public UILabel defenderArmySize_text;
	public UILabel defenderArmySize_value;
	public UILabel defenderEquipmentUsed_text;
	public UILabel defenderEquipmentUsed_value;
	public UILabel defenderHappiness_Text;
	public UILabel defenderHappiness_Value;
	/// <summary>
	/// Only the defender has a defense text and value pair, while the attacker has a bonus defense
	/// text with no value label.
	/// </summary>
	public UILabel defenderDefense_Text;
	public UILabel defenderDefense_Value;
	public UILabel defenderBonusDamage_Text;
	public UIScrollView defenderScroll;
	public UIGrid defenderGrid;

	// Help
	public GameObject armyHelp;
	public UILabel titleLbl;
	public UILabel generalDesc;
	public UILabel weaponLbl;
	public UILabel armorLbl;
	public UILabel vehicleLbl;
	public UILabel soldierDesc;
	public UILabel repDesc;
	public UILabel defDesc;

}
