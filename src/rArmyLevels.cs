/*
 * Holds six level objects per side, set in the inspector as separate numbered fields, not arrays,
 * so code picks one by its field.
 */
using UnityEngine;

public class rArmyLevels : MonoBehaviour {

	public GameObject attackerLevel1;
	public GameObject attackerLevel2;
	public GameObject attackerLevel3;
	public GameObject attackerLevel4;
	public GameObject attackerLevel5;
	public GameObject attackerLevel6;
	
	
	public GameObject defenderLevel1;
	public GameObject defenderLevel2;
	public GameObject defenderLevel3;
	public GameObject defenderLevel4;
	public GameObject defenderLevel5;
	public GameObject defenderLevel6;

}
