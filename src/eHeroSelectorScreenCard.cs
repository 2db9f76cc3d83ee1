// UI Script
using UnityEngine;

public class eHeroSelectorScreenCard : MonoBehaviour 
{
	public enum EventType {card, info};
	public EventType type;
	public rHeroSelectorScreenCard heroSelectorCardRef;

	public void OnClick ()
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
		// In this branch the lookup below hides the serialized heroSelectorCardRef field with a
		// component found on this same GameObject; the info branch uses the field instead.
		if (type == EventType.card)
		{
			rHeroSelectorScreenCard heroSelectorCardRef = gameObject.GetComponent <rHeroSelectorScreenCard> ();
			// The selector type string chooses the receiver: cards built for evolution feeders
			// report to cEvolutionFeederSelectorScreen, and all others report to
			// cHeroSelectorScreen.
			if (heroSelectorCardRef.selectorType == "HERO_SELECTOR_FOR_EVOLUTION_FEEDER")
			{
				Singleton<cEvolutionFeederSelectorScreen>.Instance.HeroSelected (heroSelectorCardRef.hero);
			}
			else
			{
				Singleton<cHeroSelectorScreen>.Instance.HeroSelected (heroSelectorCardRef.hero);
			}
		}
		else
		{
			Singleton<cHeroSelectorScreen>.Instance.ShowHeroDetailBook (heroSelectorCardRef.hero);
		}
	}

	public void InfoButtonTapped ()
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
		rHeroSelectorScreenCard heroSelectorCardRef = gameObject.GetComponent <rHeroSelectorScreenCard> ();
		Singleton<cHeroSelectorScreen>.Instance.ShowHeroDetailBook (heroSelectorCardRef.hero);
	}
}
