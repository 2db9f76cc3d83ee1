/*
 * Holds scene references to the maintenance dialog's text, OK label and name texture.
 */
using UnityEngine;

public class rMaintenanceDialog : MonoBehaviour {
	
	public UILabel textLbl;
	public UILabel okBtnLbl;
	public UITexture gameName;
}
