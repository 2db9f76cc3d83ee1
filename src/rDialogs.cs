/*
 * Singleton holding the blocker and dialog prefabs; its object is also the parent for sell and
 * currency dialogs.
 */
using UnityEngine;

public class rDialogs : Singleton<rDialogs>
{
	public GameObject dlgBlocker;
	public GameObject sellBuyDlg;
	public GameObject sellObjectDlg;
	public GameObject needCurrencyDlg;
	public GameObject vaultDlg;
	
	protected rDialogs()
	{
		
	}
	
}
