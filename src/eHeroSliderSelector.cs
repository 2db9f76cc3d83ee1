/*
 * Forwards the slider panel's OK button and slider change events to cHeroSliderSelector.
 */
using UnityEngine;

public class eHeroSliderSelector : MonoBehaviour 
{
	public void OkButtonTapped ()
	{
		Singleton<cHeroSliderSelector>.Instance.SelectFeeders ();
	}

	public void SliderValueUpdated ()
	{
		Singleton<cHeroSliderSelector>.Instance.SliderValueUpdate ();
	}
}
