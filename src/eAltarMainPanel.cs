using UnityEngine;

/// <summary>
/// Button handlers on the altar prefab that pass taps to cAltarMainPanel or the view singleton.
/// </summary>
public class eAltarMainPanel : MonoBehaviour
{

	#region Buttons
	/// <summary>
	/// Shows the assign screen
	/// </summary>
	public void AssignButtonTapped ()
	{
		Singleton<cAltarMainPanel>.Instance.OpenAssignTab ();
	}

	/// <summary>
	/// Shows the enhance screen
	/// </summary>
	public void EnhanceButtonTapped ()
	{
		Singleton<cAltarMainPanel>.Instance.OpenEnhanceTab ();
	}

	/// <summary>
	/// Shows the evolve screen
	/// </summary>
	public void EvolveButtonTapped ()
	{
		Singleton<cAltarMainPanel>.Instance.OpenEvolveTab ();
	}

	/// <summary>
	/// Shows the summon screen
	/// </summary>
	public void SummonButtonTapped ()
	{
		Singleton<cAltarMainPanel>.Instance.OpenSummonTab ();
	}

	public void ViewHeroesButtonTapped ()
	{
		Singleton<cAltarMainPanel>.Instance.OpenViewAllHeroes ();
	}

	public void FreeSummonButtonTapped ()
	{
		// Called from the chest collider, which is enabled only while the free summon is
		// available.
		Singleton<cAltarMainPanel>.Instance.FreeSummonTap ();
	}

	public void FinishTweenScale()
	{
		// Plays both summon button scale tweens in reverse once a tween has finished.
		Singleton<cAltarMainPanelView>.Instance.DisableSummonScaleTween ();
	}

	/// <summary>
	/// Closes the altar
	/// </summary>
	public void CloseButtonTapped ()
	{
		Singleton<cAltarMainPanel>.Instance.CloseAltarOfHeroes ();
	}
	#endregion
}
