/*
 * Inspector references for skill effect objects and sprites, one group per skill. Most skills pair
 * an effect object with an exploding or absorb object. Fire lust and life steal keep separate
 * trails for attacker and defender.
 */
using UnityEngine;

public class rSkillAnimations : MonoBehaviour {

	public GameObject fireStrike;
	public GameObject fireStrike_exploding;
	public GameObject frostFrenzy;
	public GameObject frostFrenzy_exploding;

	public GameObject heroicStrike;
	public GameObject heroicStrike_exploding;	

	public GameObject frostBite; // this is the frost bite bullet
	public GameObject frostBite_explosion; // icecircles around hero with IceSprite
	public UISprite frostBite_IceSprite; // UI icesprite explosiondisappears

	public GameObject crippleEffect; // lightningclaw rotating wildly with bees
	public GameObject cripple_explosion; 
	public UISprite cripple_sprite;

	public GameObject fireLustTrail_Attacker;
	public GameObject fireLustTrail_Defender;
	public GameObject fireLustBall_Attacker;
	public GameObject fireLustBall_Defender;
	public GameObject fireLust_Absorb;
	public GameObject fireLust_FireStrike;
	
	/// <summary>
	/// Life steal has a trail and an effect object per side but one shared absorb object, as fire
	/// lust does.
	/// </summary>
	public GameObject lifeStealTrail_Attacker;
	public GameObject lifeStealTrail_Defender;
	
	public GameObject lifeSteal_Attacker;
	public GameObject lifeSteal_Defender;
	public GameObject lifeSteal_Absorb;

	public GameObject hellFire;
	public GameObject healingWave;
	public GameObject iceStorm_attacker;
	public GameObject iceStorm_defender;
	public GameObject fatalWind;

	/// <summary>
	/// The blade effect has one parent object and a sprite for the left and right blades.
	/// </summary>
	public GameObject blades;
	public UISprite bladeL;
	public UISprite bladeR;

	public GameObject slash;

}
