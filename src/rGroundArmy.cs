/*
 * Scene references for the two ground armies and their defend, hit and attacker-hit objects.
 */
using UnityEngine;

public class rGroundArmy : MonoBehaviour {
	public GameObject attackerArmy;
	public GameObject defenderArmy;
	public GameObject defend;
	public GameObject hit;
	public GameObject hitOnAttacker;
}
