/*
 * Receives HUD button taps and forwards each one to the cHubHUD or cQuestHudInfo singleton; it
 * keeps no state of its own.
 */
using UnityEngine;

public class eHubHUD : MonoBehaviour
{
	public void DoQuestButtonTapped ()
	{
		Singleton<cHubHUD>.Instance.DoQuest ();
	}
	
	public void BackButtonTapped ()
	{
		Singleton<cHubHUD>.Instance.Back ();
	}
	
	public void CloseButtonTapped ()
	{
		Singleton<cHubHUD>.Instance.Close ();
	}

	public void LevelTapped(){
		Singleton<cQuestHudInfo>.Instance.Open(cQuestHudInfo.DialogType.level);
	}
	
	public void EnergyTapped(){
		Singleton<cQuestHudInfo>.Instance.Open(cQuestHudInfo.DialogType.energy);
	}
	
	public void AutoDrinkTapped(){
		Singleton<cHubHUD>.Instance.ShowAutoDrinkOffConfirmation();
	}
}
