// UI Script
using UnityEngine;

/// <summary>
/// Button handlers for the feeder selector screen; each one forwards a single tap, with no
/// arguments, to the matching method on the cFeederSelectorScreen singleton.
/// </summary>
public class eFeederSelectorScreen : MonoBehaviour 
{
	public void CloseButtonTapped()
	{
		Singleton<cFeederSelectorScreen>.Instance.Close ();
	}

	public void CommonTabTapped()
	{
		Singleton<cFeederSelectorScreen>.Instance.OpenCommonTab ();
	}

	public void UncommonTabTapped()
	{
		Singleton<cFeederSelectorScreen>.Instance.OpenUncommonTab ();
	}

	public void RareTabTapped()
	{
		Singleton<cFeederSelectorScreen>.Instance.OpenRareTab ();
	}

	public void ResetButtonTapped()
	{
		Singleton<cFeederSelectorScreen>.Instance.ResetFeederSelection ();
	}

	public void DoneButtonTapped()
	{
		Singleton<cFeederSelectorScreen>.Instance.FeederSelectionDone ();
	}
}
