/*
 * Holds the labels, image sprite and quantity slider of a crop planting panel as assigned
 * references.
 */
using UnityEngine;

public class rCropPlant : MonoBehaviour {
	public GameObject cropPlant; 
	public UILabel saleLbl; 
	public UILabel expLbl; 
	public UILabel costLbl; 
	public UILabel quantityLbl; 
	public UILabel formPlotLbl; 
	public UILabel okButtonLbl;
	public UILabel CropNameLbl; 
	public UISprite cropImage; 
	public UISlider slider;
}
