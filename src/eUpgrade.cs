/*
 * A tap on upgrade upgrades the item and then closes the upgrade view. A tap on close only closes
 * the view.
 */
using UnityEngine;

public class eUpgrade : MonoBehaviour 
{
	public void UpgradeTap()
	{
		Singleton<cUpgrade>.Instance.UpgradeItem();
		Singleton<cUpgradeView>.Instance.Close();
	}
	
	public void CloseTap()
	{
		Singleton<cUpgradeView>.Instance.Close();
	}
}
