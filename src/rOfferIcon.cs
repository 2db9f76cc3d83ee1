/*
 * References for an offer icon's texture, timer label and title label.
 */
using UnityEngine;

public class rOfferIcon : MonoBehaviour {
	
	public UITexture icon;
	public UILabel   timerLbl;
	public UILabel   titleLbl;
}
