/*
 * Label and background references on the hudInfoDialog prefab, which cHudInfo fills and resizes.
 */
using UnityEngine;

public class rHudInfo : MonoBehaviour {

	public UILabel   title;
	public UILabel   shorDesc;
	public UILabel   longDesc;
	public UITexture bgImage;

}
