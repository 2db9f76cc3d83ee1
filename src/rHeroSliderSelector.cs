/*
 * Holds the slider panel's UI references, which cHeroSliderSelector fills and reads.
 */
using UnityEngine;

public class rHeroSliderSelector : MonoBehaviour 
{
	public UISlider slider;
	public UITexture feederImage;
	public UILabel feederNameLabel;
	public UILabel selectedLabel;
	public UILabel selectedCountLabel;
	public UISprite rarityBackground;
	public UISprite feederBorder;
}
