/*
 * Relays the maintenance dialog's quit action to cMaintenanceDialogView's Quit method.
 */
using UnityEngine;

public class eMaintenanceDialog : MonoBehaviour {

	public void Quit()
	{
		Singleton<cMaintenanceDialogView>.Instance.Quit();		
	}
}
