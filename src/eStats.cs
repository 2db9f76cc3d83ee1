/*
 * Stats screen button handlers. Close goes through CheckToClose, so unsaved skill points raise a
 * prompt first.
 */
using UnityEngine;

public class eStats : MonoBehaviour 
{
	public void OpenSkillsTab()
	{
		Singleton<cStats>.Instance.LoadSkillsTab();
	}

	public void OpenArmoryTab()
	{
		Singleton<cStats>.Instance.LoadArmoryTab();		
	}
	public void Close()
	{
		Singleton<cStats>.Instance.CheckToClose();
	}
	
	public void ViewChampions()
	{
		Singleton<cViewChampionsDialog>.Instance.OpenMyChampionsDialog();
	}
}
