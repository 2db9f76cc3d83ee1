/*
 * Forwards the evolve panel's three button taps to the cEvolvePanel singleton.
 */
using UnityEngine;

public class eEvolvePanel : MonoBehaviour
{
	public void HeroToBeEvolvedTapped()
	{
		cEvolvePanel.Instance.SelectHeroToBeEvolved();
	}
	
	public void FeederTapped()
	{
		cEvolvePanel.Instance.SelectFeeder();
	}
	
	public void EvolveButtonTapped()
	{
		cEvolvePanel.Instance.BeginEvolution();
	}
}
