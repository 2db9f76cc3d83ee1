/*
 * Shows a dialog with a slider for choosing how many heroes to take from a feeder card's stack.
 * Open stores the card and the remaining allowance, builds the panel and calls Init, which sets
 * the step count to the smaller of the stack size and the allowance. SliderValueUpdate turns each
 * slider change into a count. SelectFeeders then passes that many heroes from the front of the
 * stack to cFeederSelectorScreen and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class cHeroSliderSelector : Singleton<cHeroSliderSelector> 
{
	GameObject feederSliderSelector;
	rHeroSliderSelector heroSliderSelectorRef;

	rFeederSelectorScreenCard feederCardRef;
	List <mHero> selectedFeederList;

	int allowedCount = 0;
	int selectedCount = 0;
	
	private cHeroSliderSelector() { }

	public void Open (rFeederSelectorScreenCard feederCard, int remainingAllowedCount)
	{
		feederCardRef = feederCard;
		allowedCount = remainingAllowedCount;
		selectedCount = 0;
		feederSliderSelector = Instantiate (Resources.Load ("HeroSelectorSliderPanel")) as GameObject;
		Singleton<cViewStack>.Instance.PushView (feederSliderSelector, Close, ViewScreen.Dialog);
		
		feederSliderSelector.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		feederSliderSelector.transform.localPosition = Vector3.zero;
		feederSliderSelector.transform.localScale = Vector3.one;
		heroSliderSelectorRef = feederSliderSelector.GetComponent<rHeroSliderSelector>();
		Init ();
	}

	public void Init ()
	{
		// Grade is 1-based, so Grade-1 indexes the color tables; the first hero in the stack
		// stands for the whole card.
		heroSliderSelectorRef.rarityBackground.color = kAltarOfHeroes.GLOW_COLORS[feederCardRef.feeders[0].Grade-1];
		heroSliderSelectorRef.feederBorder.color = kAltarOfHeroes.BASE_COLORS[feederCardRef.feeders[0].Grade-1];
		heroSliderSelectorRef.feederImage.mainTexture = feederCardRef.feeders[0].GetImageNameAccToEvolution ();
		heroSliderSelectorRef.feederNameLabel.text = feederCardRef.feeders[0].GetModifiedHeroName ();
		if (feederCardRef.feeders.Count > allowedCount)
		{
			heroSliderSelectorRef.slider.numberOfSteps = allowedCount;
		}
		else
		{
			heroSliderSelectorRef.slider.numberOfSteps = feederCardRef.feeders.Count;
		}
	}
	
	public void SliderValueUpdate ()
	{
		// Maps the value to a count from 1 up to numberOfSteps: with 4 steps, 0 gives 1, 0.5 gives
		// 3, and 1 would give 5, so the check below pulls it back to 4.
		selectedCount = (int) (heroSliderSelectorRef.slider.value * heroSliderSelectorRef.slider.numberOfSteps) + 1;
		if (heroSliderSelectorRef.slider.value == 1)
		{
			selectedCount -= 1;
		}
		heroSliderSelectorRef.selectedCountLabel.text = selectedCount.ToString () + "/" + heroSliderSelectorRef.slider.numberOfSteps;		
	}

	public void SelectFeeders ()
	{
		selectedFeederList = new List <mHero> ();
		// If the slider has not changed since Open, selectedCount is still 0 and an empty list is
		// passed on.
		for (int i = 0; i < selectedCount; i++)
		{
			selectedFeederList.Add (feederCardRef.feeders[i]);
		}
		Singleton<cFeederSelectorScreen>.Instance.MultipleFeederSelected (selectedFeederList, feederCardRef.feeders.Count, feederCardRef);
		Close ();
	}
	
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView (feederSliderSelector);
		feederSliderSelector = null;
		// feederSliderSelector was nulled above, so the same panel is destroyed through its
		// component's GameObject.
		Destroy(heroSliderSelectorRef.gameObject);
		heroSliderSelectorRef = null;
	}
}
