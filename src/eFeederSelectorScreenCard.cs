// UI Script
using UnityEngine;

public class eFeederSelectorScreenCard : MonoBehaviour 
{
	public enum EventType {feederCard, info};
	public EventType type;
	public rFeederSelectorScreenCard feederSelectorCardRef;

	/// <summary>
	/// Plays the press sound. A feederCard tap passes the whole card to FeederSelected, and any
	/// other type opens the detail book for the card's first hero, so feeders must be non-empty.
	/// </summary>
	public void OnClick ()
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
		if (type == EventType.feederCard)
		{
			Singleton<cFeederSelectorScreen>.Instance.FeederSelected (feederSelectorCardRef);
		}
		else
		{
			Singleton<cFeederSelectorScreen>.Instance.ShowHeroDetailBook (feederSelectorCardRef.feeders[0]);
		}
	}
}
