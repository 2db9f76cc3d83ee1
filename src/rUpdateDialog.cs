/*
 * Holds scene references to the update dialog's message, yes/no labels and name texture.
 */
using UnityEngine;

public class rUpdateDialog : MonoBehaviour {
	
	public UILabel textLbl;
	public UILabel yesBtnLbl;
	public UILabel noBtnLbl;
	
	public UITexture gameName;
}
