/*
 * Button handlers for the base dialog; each one forwards a close, back or tab click (buildings,
 * defence, decor, floors) to the cBase singleton.
 */
using UnityEngine;

public class eBaseClick : MonoBehaviour
{
	public void CloseBaseDlg()
	{
		Singleton<cBase>.Instance.CloseBaseDlg();
	}

	public void Back()
	{
		Singleton<cBase>.Instance.BackToMain();
	}

	public void BuildingsTabClicked()
	{
		Singleton<cBase>.Instance.LoadBaseBuildings();
	}
	
	public void DefenceTabClicked()
	{
		Singleton<cBase>.Instance.LoadDefenceBuildings();
	}
	
	public void DecoreTabClicked()
	{
		Singleton<cBase>.Instance.LoadDecors();
	}
	
	public void FloorsTabClicked()
	{
		Singleton<cBase>.Instance.LoadFloors();
	}
}
