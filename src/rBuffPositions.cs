/*
 * Ten attacker and ten defender position objects, numbered one to ten and set in the inspector as
 * separate fields. Because there is no array, code that uses a numbered slot must map the index to
 * the named field itself.
 */
using UnityEngine;

public class rBuffPositions : MonoBehaviour {
	public GameObject attacker_1;
	public GameObject attacker_2;
	public GameObject attacker_3;
	public GameObject attacker_4;
	public GameObject attacker_5;
	public GameObject attacker_6;
	public GameObject attacker_7;
	public GameObject attacker_8;
	public GameObject attacker_9;
	public GameObject attacker_10;

	public GameObject defender_1;
	public GameObject defender_2;
	public GameObject defender_3;
	public GameObject defender_4;
	public GameObject defender_5;
	public GameObject defender_6;
	public GameObject defender_7;
	public GameObject defender_8;
	public GameObject defender_9;
	public GameObject defender_10;

}
