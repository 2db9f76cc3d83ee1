// UI Script
using UnityEngine;

/// <summary>
/// Close and tab button handlers for the hero selector screen. Each forwards the tap to the
/// matching method on the cHeroSelectorScreen singleton, with the All tab and the five rarity tabs
/// mapping one to one onto its Open...Tab methods.
/// </summary>
public class eHeroSelectorScreen : MonoBehaviour 
{
	public void CloseButtonTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.Close ();
	}

	public void AllTabTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenAllTab ();
	}
	
	public void LegendaryTabTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenLegendaryTab ();
	}

	public void EpicTabTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenEpicTab ();
	}

	public void RareTabTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenRareTab ();
	}

	public void UncommonTabTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenUncommonTab ();
	}

	public void CommonTabTapped()
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenCommonTab ();
	}
}
