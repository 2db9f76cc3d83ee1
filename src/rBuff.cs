/*
 * References for one buff icon: count label, glow, name image and name label; eBuff passes this on
 * click.
 */
using UnityEngine;

public class rBuff : MonoBehaviour {

	// Skill Count
	public UILabel countLbl;

	public UISprite glowImg;
	//Text
	public UISprite nameImg;

	public UILabel nameLbl;
}
